/*
 * Tests on the studio's task model, run through the shared TaskHelper.Instance in the same
 * "TaskHelper" collection as the republish tests, so xUnit never runs them in parallel with each
 * other. One shows that TaskEntity.Equals ignores PublishDate but detects a changed step script or
 * an added step parameter. The other saves every template under TaskTemplate the way its category
 * is saved (ContentUploadRequest with a fresh key and key file, every other category plain). It
 * then validates and reloads each file and checks category-specific content. It ends by running
 * VelneRo.exe /c on the encrypted upload task and loading it again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Studio.Class;
using Xunit;

namespace VelneRo.Tests
{
    /// <summary>
    /// The studio's unsaved-change check (Confirm, import) and the New menu's templates.
    /// </summary>
    [Collection("TaskHelper")]
    public class TaskFileTests
    {
        private static string Template(string category)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskTemplate", category + ".template.xml");
        }

        [Fact]
        public void AnEditToAStepIsAChangeThePublishStampIsNot()
        {
            TaskHelper.Instance.CreateTask();
            TaskHelper.Instance.LoadTask(Template("GenericHealthCheck"));
            TaskHelper.Instance.Steps.Add(new StepEntity { Name = "Count", TechType = "QuerySql", Type = StepType.Sql, Script = "SELECT 1" });
            TaskEntity task = TaskHelper.Instance.Task;
            // The copy is taken before any change, so each Equals below compares against the state
            // as loaded.
            TaskEntity original = TaskEntity.Copy(task);

            // Moving only the publish date a day ahead must still compare equal.
            task.PublishDate = DateTime.Now.AddDays(1);
            Assert.True(task.Equals(original));
            task.Steps[0].Script = "SELECT 2";
            Assert.False(task.Equals(original));
            // The script is restored so that the next inequality comes from the added parameter
            // alone.
            task.Steps[0].Script = "SELECT 1";
            task.Steps[0].Parameters.Add(new StepParameterEntity { Reference = "@p" });
            Assert.False(task.Equals(original));
        }

        /// <summary>
        /// Each template saves as the studio saves its category and loads back with what the
        /// category's pages read; /c signs the content-upload task again, still encrypted.
        /// </summary>
        [Fact]
        public void EveryTemplateSavesAndLoadsBack()
        {
            // A separate temporary folder, deleted in the finally block even when an assertion
            // throws partway through the loop.
            string folder = Path.Combine(Path.GetTempPath(), "velnero-t-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                foreach (string template in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskTemplate"), "*.template.xml"))
                {
                    // The category is the file name up to its first dot, e.g.
                    // "SpecificHealthCheck.template.xml" gives SpecificHealthCheck; a name that is
                    // not a TaskCategory member makes Enum.Parse throw and fails the test.
                    TaskCategory category = (TaskCategory)Enum.Parse(typeof(TaskCategory), Path.GetFileName(template).Split('.')[0]);
                    TaskHelper.Instance.CreateTask();
                    TaskHelper.Instance.LoadTask(template);
                    // Naming the task after its category lets the reload check below tell each
                    // saved file apart.
                    TaskHelper.Instance.Task.Name = category.ToString();
                    TaskHelper.Instance.Task.Guid = Guid.NewGuid().ToString();
                    string path = Path.Combine(folder, category + ".xml");
                    if (category == TaskCategory.ContentUploadRequest)
                    {
                        TaskHelper.Instance.SecurityKey = Guid.NewGuid().ToString("N");
                        // The key file is written under the category's name next to the task file,
                        // so the later loads and the /c run can read the encrypted task.
                        File.WriteAllText(Path.Combine(folder, category + ".key"), TaskHelper.Instance.SecurityKey);
                        Assert.True(TaskHelper.Instance.SaveTaskContentUpload(path));
                    }
                    else
                        Assert.True(TaskHelper.Instance.SaveTask(path));

                    Assert.True(TaskHelper.Instance.ValidityTask(path));
                    TaskHelper.Instance.CreateTask();
                    TaskHelper.Instance.LoadTask(path);
                    Assert.Equal(category, TaskHelper.Instance.Task.Category);
                    Assert.Equal(category.ToString(), TaskHelper.Instance.Task.Name);
                    // Workflow is expected to be empty for SimplePowerShell only, and set for
                    // every other category.
                    Assert.Equal(category == TaskCategory.SimplePowerShell, string.IsNullOrEmpty(TaskHelper.Instance.Task.Workflow));
                }

                // These files were written by the loop above and are reused here.
                TaskHelper.Instance.LoadTask(Path.Combine(folder, "ContentUploadRequest.xml"));
                Assert.True(new CurRequestInformation().Parse(TaskHelper.Instance.Steps.Find(s => s.TechType == "CurInformationStep").Script, null));
                TaskHelper.Instance.LoadTask(Path.Combine(folder, "SpecificHealthCheck.xml"));
                // The specific health check template must declare these six sys.* parameters.
                foreach (string name in new[] { "sys.customized", "sys.systemnumber", "sys.installationnumber", "sys.incidentnumber", "sys.incidenturl", "sys.consultants" })
                    Assert.Contains(TaskHelper.Instance.Parameters, p => p.Name == name);

                string upload = Path.Combine(folder, "ContentUploadRequest.xml");
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VelneRo.exe") + "\" \"/c:" + upload + "\"")
                {
                    UseShellExecute = false,
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
                };
                using (Process studio = Process.Start(start))
                    Assert.True(studio.WaitForExit(120000) && studio.ExitCode == 0);
                XmlDocument doc = new XmlDocument();
                doc.Load(upload);
                // After the /c run the task is still encrypted, still verifies, and still loads
                // with the key file written in the loop.
                Assert.Null(doc.SelectSingleNode("/Definition/Tasks/Task"));
                Assert.True(TaskValidator.Current.VerifyChecksum(doc));
                TaskHelper.Instance.LoadTask(upload);
                Assert.Equal("ContentUploadRequest", TaskHelper.Instance.Task.Name);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
