/*
 * Exercises importing and managing tasks through ITaskService, the agent's importer and its task
 * container. Tasks are built as signed XML, written to Folder and imported by path, then read
 * back, approved, rejected and given channels, parameters and a schedule. Other tests cover
 * encrypted content that needs its key file, checksum checks on import and on reload, built-in
 * imports from a folder, direct content import, and a new container whose checksums are updated
 * twice. Calls that may meet an ambient transaction run on a thread of their own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class TaskServiceTests
    {
        private readonly AgentHost host;

        public TaskServiceTests(AgentHost host)
        {
            this.host = host;
        }

        public static string Folder
        {
            // A fixed folder under the system temp path; the other test classes write their task
            // files here too.
            get { return Path.Combine(Path.GetTempPath(), "taskjobs-tasks"); }
        }

        [Fact]
        public void ImportedTaskIsListedApprovedAndGetsChannelsParametersAndSchedule()
        {
            // The task carries an Int parameter named limit with value 5, which is read back and
            // later changed to 9.
            string file = TaskFiles.Write(Folder, "T7-import.xml", TaskFiles.Signed(TaskFiles.Task("T700000001", "Job one", "SQLSimpleTask",
                TaskFiles.Parameter("limit", "Int", "5"),
                TaskFiles.Step("Count", "Sql", "SQLStep", "SELECT 1 AS N"), "")));
            ITaskService service = host.Tasks;

            Assert.True(service.ImportTaskWithFullPath(file, TaskSourceType.Import));
            TaskEntity task = service.GetTaskByGuid("T700000001");
            Assert.Equal("Job one", task.Name);
            Assert.Contains(service.GetTasksByCategory(TaskCategory.SQLSimpleTask), t => t.Guid == "T700000001");
            Assert.Equal("5", service.GetTaskParameters("T700000001").Single(p => p.Name == "limit").Value);

            // A task imported by hand waits on hold until it is approved.
            Assert.Equal(TaskStatus.Inactive, task.Status);
            Assert.True(service.ApproveTask("T700000001"));
            Assert.Equal(TaskStatus.Active, service.GetTaskByGuid("T700000001").Status);
            Assert.True(service.RejectTask("T700000001"));
            Assert.Equal(TaskStatus.Inactive, service.GetTaskByGuid("T700000001").Status);

            task = service.GetTaskByGuid("T700000001");
            // One enabled Directory channel is saved and must read back enabled.
            task.Channels = new List<TaskChannelEntity> { new TaskChannelEntity { TaskID = task.ID, Type = ChannelType.Directory, Enabled = true } };
            Assert.True(service.SaveTaskChannels(task));
            Assert.Contains(service.GetTaskChannels(task.ID), c => c.Type == ChannelType.Directory && c.Enabled);

            task.Parameters.Single(p => p.Name == "limit").Value = "9";
            Assert.True(service.SaveTaskParameters(task));
            Assert.Equal("9", service.GetTaskParameters("T700000001").Single(p => p.Name == "limit").Value);

            // The schedule starts tomorrow at 03:00, recurs daily for a year, and must come back
            // with both its recurrence and its exact start.
            DateTime start = DateTime.Today.AddDays(1).AddHours(3);
            task.Schedule = new ScheduleEntity { TaskID = task.ID, RecurrenceType = RecurrenceType.Daily, RecurrenceUnit = 1, StartTime = start, RangeStart = start, RangeEnd = start.AddYears(1) };
            Assert.True(service.SaveTaskSchedule(task));
            ScheduleEntity schedule = service.GetTaskSchedule("T700000001");
            Assert.Equal(RecurrenceType.Daily, schedule.RecurrenceType);
            Assert.Equal(start, schedule.StartTime);
        }

        [Fact]
        public void EncryptedContentUploadTaskIsImportedWithItsKeyFileOnly()
        {
            string key = "0123456789abcdef0123456789ABCDEF";
            string plain = TaskFiles.Signed(TaskFiles.Task("T700000002", "Upload request", "ContentUploadRequest", "",
                TaskFiles.Step("Information", "Other", "CurInformationStep", "<Information><IncidentNumber>4711</IncidentNumber></Information>"), ""));
            // The same key is later written as the key file; the encrypted text must no longer
            // show the step type.
            string encrypted = TaskValidator.Current.EncryptContentUploadXML(plain, false, key);
            Assert.DoesNotContain("CurInformationStep", encrypted);
            string file = TaskFiles.Write(Folder, "T7-cur.xml", encrypted);
            // Any key file left from an earlier run is removed so that the first import has to
            // fail.
            File.Delete(Path.Combine(Folder, "T7-cur.key"));
            ITaskService service = host.Tasks;

            // Without its key file the task cannot be read.
            Assert.False(service.ImportTaskWithFullPath(file, TaskSourceType.Import));
            // The key file shares the task file's base name, with the .key extension.
            TaskFiles.Write(Folder, "T7-cur.key", key);
            Assert.True(service.ImportTaskWithFullPath(file, TaskSourceType.Import));
            TaskEntity task = service.GetTaskByGuid("T700000002");
            Assert.Equal(TaskCategory.ContentUploadRequest, task.Category);
            // Unlike a task imported by hand, this content-upload task comes in as New rather than
            // Inactive.
            Assert.Equal(TaskStatus.New, task.Status);

            // A file whose content no longer matches its checksum is refused.
            string tampered = TaskFiles.Write(Folder, "T7-tampered.xml", TaskFiles.Signed(TaskFiles.Task("T700000003", "Tampered", "SQLSimpleTask", "",
                TaskFiles.Step("Count", "Sql", "SQLStep", "SELECT 1 AS N"), "")).Replace("SELECT 1", "SELECT 2"));
            // Swapping SELECT 1 for SELECT 2 after signing breaks the checksum, so the import
            // fails and no task with that GUID is stored.
            Assert.False(service.ImportTaskWithFullPath(tampered, TaskSourceType.Import));
            Assert.Null(service.GetTaskByGuid("T700000003"));
        }

        /// <summary>The importer's call on a thread of its own (the test thread may carry an ambient transaction).</summary>
        private static bool OnThread(Func<bool> call)
        {
            bool result = false;
            // The lambda sets result on the new thread, and Join makes that value visible before
            // it is returned.
            System.Threading.Thread thread = new System.Threading.Thread(() => result = call());
            thread.Start();
            thread.Join();
            return result;
        }

        [Fact]
        public void BuiltInImportLeavesTheRunningAgentRunning()
        {
            string folder = Path.Combine(Folder, "builtin");
            TaskFiles.Write(folder, "Default_T7.xml", TaskFiles.Signed(TaskFiles.Task("T700000006", "Built in", "SQLSimpleTask", "",
                TaskFiles.Step("Count", "Sql", "SQLStep", "SELECT 1 AS N"), "")));
            // The finally block restarts the controller in Full mode whatever the outcome, so
            // later tests find the agent running.
            try
            {
                // The built-in import must succeed and leave the controller reporting Started.
                Assert.True(OnThread(() => TaskImporter.Current.ImportBuiltInTasks(folder)));
                Assert.Equal(ControllerStatus.Started, AgentController.Current.Status);
            }
            finally { AgentController.Current.Start(ManagerMode.Full); }
        }

        [Fact]
        public void BuiltInImportOfATaskThatFailsReportsTheFailure()
        {
            string folder = Path.Combine(Folder, "builtin-failing");
            // The file is written without Signed, so importing the folder fails and the task is
            // not stored.
            TaskFiles.Write(folder, "Default_T7.xml", TaskFiles.Task("T700000007", "Unsigned", "SQLSimpleTask", "", TaskFiles.Step("Count", "Sql", "SQLStep", "SELECT 1 AS N"), ""));
            Assert.False(OnThread(() => TaskImporter.Current.ImportBuiltInTasks(folder)));
            Assert.Null(host.Tasks.GetTaskByGuid("T700000007"));
        }

        [Fact]
        public void UnencryptedTaskContentIsImportedWithoutAKeyFile()
        {
            string task = TaskFiles.Signed(TaskFiles.Task("T700000008", "Plain content", "SQLSimpleTask", "", TaskFiles.Step("Count", "Sql", "SQLStep", "SELECT 1 AS N"), ""));
            // The content string is imported directly, with an empty dictionary, instead of from a
            // file.
            Assert.True(OnThread(() => TaskImporter.Current.ImportTaskContent(task, new Dictionary<string, string>(), false)));
            Assert.Equal("Plain content", host.Tasks.GetTaskByGuid("T700000008").Name);
        }

        [Fact]
        public void TaskWhoseChecksumIsClearedInTheDatabaseIsUninstalledOnReload()
        {
            string file = TaskFiles.Write(Folder, "T7-cleared.xml", TaskFiles.Signed(TaskFiles.Task("T700000004", "Cleared", "SQLSimpleTask", "",
                TaskFiles.Step("Count", "Sql", "SQLStep", "SELECT 1 AS N"), "")));
            Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
            // The agent database's connection string comes from the master one, with "master"
            // replaced by the agent database name.
            string agentDb = AgentHost.Master.Replace("master", AgentHost.Database);
            AgentHost.Execute(agentDb, "UPDATE [Task] SET [Checksum] = NULL WHERE [GUID] = N'T700000004'");

            // On a thread of its own: the test thread may carry an ambient transaction that the stand-in cannot join.
            System.Threading.Thread reload = new System.Threading.Thread(() => AgentController.Current.GetManager<TaskManager>().TaskContainer.Refresh());
            reload.Start();
            reload.Join();
            // The status is read straight from the Task table and compared as an int with
            // Uninstalled.
            Assert.Equal((int)TaskStatus.Uninstalled, Convert.ToInt32(AgentHost.Scalar(agentDb, "SELECT [Status] FROM [Task] WHERE [GUID] = N'T700000004'")));
        }

        [Fact]
        public void ChecksumUpdateOfAFilledContainerKeepsEachTaskOnce()
        {
            string file = TaskFiles.Write(Folder, "T7-checksum.xml", TaskFiles.Signed(TaskFiles.Task("T700000005", "Checksum", "SQLSimpleTask", "",
                TaskFiles.Step("Count", "Sql", "SQLStep", "SELECT 1 AS N"), "")));
            Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
            // A new container, separate from the controller's, has its checksums updated twice,
            // and the task imported above must still appear in it exactly once.
            TaskContainer container = new TaskContainer();
            Assert.True(container.UpdateAllTaskChecksum());
            Assert.True(container.UpdateAllTaskChecksum());
            Assert.Single(container.Tasks, t => t.Guid == "T700000005");
        }
    }
}
