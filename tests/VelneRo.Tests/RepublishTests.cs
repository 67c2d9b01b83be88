/*
 * Tests that build task files through the shared TaskHelper.Instance in a temporary folder, then
 * check four things. Running VelneRo.exe under mono with a /c: argument leaves a newer PublishDate
 * and a checksum that verifies. Editing a signed document, or removing its checksum instruction,
 * makes VerifyChecksum fail. A ContentUploadRequest task saved with a security key has no plain
 * Task element and reloads only with the key file it was saved with. ValidityTask refuses unknown
 * categories and text that is not XML. xUnit makes a new instance per test, so each test gets its
 * own folder.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Studio.Class;
using Xunit;

namespace VelneRo.Tests
{
    /// <summary>
    /// The studio's task file jobs: the /c republish switch run as the program runs it, the
    /// checksum the agent checks on import, and the content-upload task's encrypted save.
    /// </summary>
    [Collection("TaskHelper")]
    public class RepublishTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each instance's folder name is
        /// unique and safe in a path.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "velnero-" + Guid.NewGuid().ToString("N"));

        public RepublishTests()
        {
            // The folder is created per test instance and removed with all its task and key files
            // in Dispose.
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static string StudioExe
        {
            // The studio executable is expected to sit next to the test assembly.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VelneRo.exe"); }
        }

        /// <summary>
        /// A task made the way the New menu makes one: the category's template, a name and a GUID,
        /// one step, saved.
        /// </summary>
        private string NewTaskFile(TaskCategory category, string name)
        {
            TaskHelper.Instance.CreateTask();
            // The template path comes from the enum name, e.g. TaskCategory.PowerShell gives
            // TaskTemplate/PowerShell.template.xml under the base directory.
            TaskHelper.Instance.LoadTask(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskTemplate", category + ".template.xml"));
            TaskHelper.Instance.Task.Name = name;
            // A fresh GUID per call keeps two tasks made from the same template distinct.
            TaskHelper.Instance.Task.Guid = Guid.NewGuid().ToString();
            // The "Count" step and its script are what the later assertions look for after
            // republishing and after decrypting.
            TaskHelper.Instance.Steps.Add(new StepEntity { Name = "Count", TechType = "QuerySql", Type = StepType.Sql, Script = "SELECT COUNT(*) FROM OADM" });
            string path = Path.Combine(folder, name + ".xml");
            // Asserting here fails the test at the save instead of handing back a path to a file
            // that was never written.
            Assert.True(TaskHelper.Instance.SaveTask(path));
            return path;
        }

        private static XmlDocument Read(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return doc;
        }

        [Fact]
        public void RepublishSwitchStampsThePublishDateAndSignsTheFile()
        {
            string path = NewTaskFile(TaskCategory.GenericHealthCheck, "Republish");
            // The file is made read-only before the /c run, so the run is exercised against a
            // read-only file.
            File.SetAttributes(path, FileAttributes.ReadOnly);
            // One second back absorbs stamps with whole-second precision: with before =
            // 10:00:04.700, a stamp written as 10:00:05 still passes.
            DateTime before = DateTime.Now.AddSeconds(-1);

            // The path is quoted together with "/c:" so it reaches the program as one argument
            // even when it contains spaces.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + StudioExe + "\" \"/c:" + path + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            using (Process studio = Process.Start(start))
            {
                // WaitForExit returns false after two minutes, which fails the test instead of
                // hanging it.
                Assert.True(studio.WaitForExit(120000));
                Assert.Equal(0, studio.ExitCode);
            }

            XmlDocument doc = Read(path);
            // RoundtripKind keeps the kind written in the attribute, and the invariant culture
            // makes parsing independent of the machine's locale.
            DateTime published = DateTime.Parse(doc.SelectSingleNode("/Definition/Tasks/Task/@PublishDate").Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            Assert.True(published >= before);
            Assert.Equal("Republish", doc.SelectSingleNode("/Definition/Tasks/Task/@Name").Value);
            Assert.Equal("SELECT COUNT(*) FROM OADM", doc.SelectSingleNode("/Definition/Tasks/Task/Steps/Step[@Name='Count']/Content/Script").InnerText);
            Assert.True(TaskValidator.Current.VerifyChecksum(doc));
        }

        [Fact]
        public void TaskChangedAfterSigningIsRefusedByTheAgentsChecksum()
        {
            string path = NewTaskFile(TaskCategory.GenericHealthCheck, "Tampered");
            XmlDocument doc = Read(path);
            Assert.True(TaskValidator.Current.VerifyChecksum(doc));

            ((XmlElement)doc.SelectSingleNode("/Definition/Tasks/Task/Steps/Step")).SetAttribute("Name", "Other");
            Assert.False(TaskValidator.Current.VerifyChecksum(doc));

            // A file without the instruction is refused as well.
            XmlDocument unsigned = Read(path);
            // The checksum is a processing instruction directly under the document node, so it is
            // removed from the document itself.
            unsigned.RemoveChild(unsigned.SelectSingleNode("/processing-instruction('checksum')"));
            Assert.False(TaskValidator.Current.VerifyChecksum(unsigned));
        }

        [Fact]
        public void ContentUploadTaskIsSavedEncryptedAndLoadsBackWithItsKeyFile()
        {
            string path = NewTaskFile(TaskCategory.ContentUploadRequest, "Upload");
            string key = Guid.NewGuid().ToString("N");
            // The key must be set before SaveTaskContentUpload, which overwrites the plain file
            // that NewTaskFile saved.
            TaskHelper.Instance.SecurityKey = key;
            Assert.True(TaskHelper.Instance.SaveTaskContentUpload(path));
            // The key file shares the task file's base name (Upload.xml, Upload.key), which is how
            // the later loads find it.
            File.WriteAllText(Path.Combine(folder, "Upload.key"), key);

            XmlDocument doc = Read(path);
            Assert.Null(doc.SelectSingleNode("/Definition/Tasks/Task"));
            // The encrypted form has no Task element; instead the Tasks element carries an iv
            // attribute.
            Assert.NotNull(doc.SelectSingleNode("/Definition/Tasks/@iv"));
            // The checksum still verifies on the encrypted document, and ValidityTask accepts it.
            Assert.True(TaskValidator.Current.VerifyChecksum(doc));
            Assert.True(TaskHelper.Instance.ValidityTask(path));

            TaskHelper.Instance.CreateTask();
            TaskHelper.Instance.LoadTask(path);
            Assert.Equal("Upload", TaskHelper.Instance.Task.Name);
            Assert.Equal(TaskCategory.ContentUploadRequest, TaskHelper.Instance.Task.Category);
            Assert.Equal("SELECT COUNT(*) FROM OADM", TaskHelper.Instance.GetStepEntity("Count").Script);

            // Without the right key the task cannot be read.
            File.WriteAllText(Path.Combine(folder, "Upload.key"), new string('0', 32));
            TaskHelper.Instance.CreateTask();
            Assert.ThrowsAny<Exception>(() => TaskHelper.Instance.LoadTask(path));
        }

        [Fact]
        public void OnlyTaskFilesOfAKnownCategoryAreOpened()
        {
            string path = NewTaskFile(TaskCategory.PowerShell, "Known");
            Assert.True(TaskHelper.Instance.ValidityTask(path));

            XmlDocument doc = Read(path);
            ((XmlElement)doc.SelectSingleNode("/Definition/Tasks/Task")).SetAttribute("Category", "NoSuchCategory");
            doc.Save(path);
            Assert.False(TaskHelper.Instance.ValidityTask(path));

            // An exception would also fail the test, so the assertion shows that ValidityTask
            // returns false for text that is not XML.
            File.WriteAllText(path, "not xml");
            Assert.False(TaskHelper.Instance.ValidityTask(path));
        }
    }
}
