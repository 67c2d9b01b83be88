using BELTARIA.Agent.Common.WebDav;
using BELTARIA.TaskManagement;
using BELTARIA.TaskManagement.Controllers;
using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Xunit;

namespace TaskManagement.Tests
{
    /// <summary>
    /// The File menu's "Republish tasks" ends in RSPStudioController.RePublicTasks: every stored task goes
    /// onto the WebDAV server again, and each customer's approvals of its vendor tasks into its
    /// PMRSettings.xml, where the customer's agent reads them. Generic tasks also go into the Generic
    /// assignment file through WebDavUtility.AssignGeneric, whose SQL names its tables without brackets.
    /// </summary>
    [Collection("Servers")]
    public class RepublishTests
    {
        private readonly Servers servers;

        public RepublishTests(Servers servers)
        {
            this.servers = servers;
            WebDavUtility.RepairRSPWebDAV(RSPStudioController.Current.GetWebDAV());
        }

        private static string TaskXml(string name)
        {
            return "<Definition><Tasks><Task Name=\"" + name + "\" Category=\"SpecificHealthCheck\" Priority=\"High\" Version=\"2\" /></Tasks></Definition>";
        }

        private static string Download(string path)
        {
            using (var client = new WebClient { Credentials = new NetworkCredential("webdav", "Stand1n!") })
                return client.DownloadString("http://127.0.0.1:48880/" + path);
        }

        private void Assign(string taskID, string systemNumber, int? approval)
        {
            servers.Execute(Servers.TaskDatabase, "INSERT INTO [D_TaskAssignment] ([TaskID], [SystemNumber], [IsGeneric], [AssignmentDate]) VALUES ('" +
                            taskID + "', '" + systemNumber + "', 0, GETDATE())");
            if (approval != null)
                servers.Execute(Servers.TaskDatabase, "INSERT INTO [D_TaskConfiguration] ([TaskID], [SystemNumber], [Approval]) VALUES ('" +
                                taskID + "', '" + systemNumber + "', " + approval + ")");
        }

        [Fact]
        public void RepublishUploadsTasksAndEachCustomersApprovals()
        {
            // The approval table as the studio's TaskConfiguration creates it.
            servers.Execute(Servers.TaskDatabase, "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'D_TaskConfiguration') " +
                            "CREATE TABLE [D_TaskConfiguration] ([ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [TaskID] nvarchar(100) NOT NULL, [SystemNumber] nvarchar(100) NOT NULL, [Approval] int NOT NULL)");
            var systemNumber = new Random().Next(100000000, 999999999).ToString("D18");
            servers.Execute(Servers.TaskDatabase, "INSERT INTO [S_CustomerMasterData] ([SystemNumber], [InstallationNumber], [CustomerName], [UpdateOn], [UpdateBy], [B1Version], [RSPVersion], [SDKVersion]) " +
                            "VALUES ('" + systemNumber + "', '0020123456', 'Customer', GETDATE(), 'test', '', '', '')");

            // Stored only, not yet on the server: an own task and two vendor tasks, all assigned to the customer.
            var own = Guid.NewGuid().ToString("N");
            var vendorApproved = Guid.NewGuid().ToString("N");
            var vendorRejectedForAll = Guid.NewGuid().ToString("N");
            TaskManagementUtility.ReleaseTask(own, TaskXml("Own"), null, false, true, false);
            TaskManagementUtility.ReleaseTask(vendorApproved, TaskXml("Vendor 1"), null, false, true, true);
            TaskManagementUtility.ReleaseTask(vendorRejectedForAll, TaskXml("Vendor 2"), null, false, true, true);
            Assign(own, systemNumber, null);
            servers.Execute(Servers.TaskDatabase, "UPDATE [D_TaskAssignment] SET [IsGeneric] = 1 WHERE [TaskID] = '" + own + "'");
            Assign(vendorApproved, systemNumber, 1);
            // The customer approved it, but the task's generic rejection stands for every customer.
            Assign(vendorRejectedForAll, systemNumber, 1);
            servers.Execute(Servers.TaskDatabase, "UPDATE [D_TaskDefinition] SET [Status] = 2 WHERE [TaskID] = '" + vendorRejectedForAll + "'");

            Assert.True(RSPStudioController.Current.RePublicTasks(RSPStudioController.Current.GetWebDAV()));

            Assert.Equal(TaskXml("Own"), Download("Tasks/" + own));
            Assert.Equal(TaskXml("Vendor 1"), Download("Tasks/" + vendorApproved));
            var generic = XDocument.Parse(Download("Assignments/Generic/Assignment.xml")).Root.Elements("Task");
            Assert.Equal("Own", (string)Assert.Single(generic, t => (string)t.Attribute("TaskID") == own).Attribute("TaskName"));

            var settings = XDocument.Parse(Download("Assignments/" + systemNumber + "/PMRSettings.xml"));
            var approvals = settings.Root.Elements("PMR").ToDictionary(p => (string)p.Attribute("taskID"), p => (string)p.Element("CONFIRM_STAT_TASK"));
            Assert.Equal(2, approvals.Count);          // the own task is no vendor task: the agent gets no approval for it
            Assert.Equal("1", approvals[vendorApproved]);
            Assert.Equal("2", approvals[vendorRejectedForAll]);
        }
    }
}
