using BELTARIA.Agent.Common.WebDav;
using BELTARIA.TaskManagement;
using BELTARIA.TaskManagement.Controllers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using Xunit;

namespace TaskManagement.Tests
{
    /// <summary>
    /// Releasing a customer solution ends in TaskManagementUtility.ReleaseTask: the task goes into the
    /// task database and, published, onto the WebDAV server with its stylesheets, where the agents
    /// fetch it. The WebDAV folders are repaired first as the republish menu does.
    /// </summary>
    [Collection("Servers")]
    public class ReleaseTests
    {
        private readonly Servers servers;

        public ReleaseTests(Servers servers)
        {
            this.servers = servers;
            WebDavUtility.RepairRSPWebDAV(RSPStudioController.Current.GetWebDAV());
        }

        private static string TaskXml(string name)
        {
            return "<Definition><Tasks><Task Name=\"" + name + "\" Category=\"SpecificHealthCheck\" Priority=\"High\" Version=\"3.1\" /></Tasks></Definition>";
        }

        private static string Download(string path)
        {
            using (var client = new WebClient { Credentials = new NetworkCredential("webdav", "Stand1n!") })
                return client.DownloadString("http://127.0.0.1:48880/" + path);
        }

        private string StoredTaskName(string taskID)
        {
            using (var c = new SqlConnection(servers.ConnectionString(Servers.TaskDatabase)))
            {
                c.Open();
                var cmd = new SqlCommand("SELECT [TaskName] FROM [D_TaskDefinition] WHERE [TaskID] = @id", c);
                cmd.Parameters.AddWithValue("@id", taskID);
                var names = new List<string>();
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) names.Add(r.GetString(0));
                return Assert.Single(names);
            }
        }

        [Fact]
        public void ReleasedTaskIsStoredAndPublishedWithItsStylesheets()
        {
            var guid = Guid.NewGuid().ToString("N");
            var stylesheets = new Dictionary<string, string> { { guid + ".xsl", "<xsl:stylesheet version=\"1.0\" />" } };

            TaskManagementUtility.ReleaseTask(guid, TaskXml("Solution"), stylesheets, true, true, false);

            Assert.Equal("Solution", StoredTaskName(guid));
            Assert.Equal(TaskXml("Solution"), Download("Tasks/" + guid));
            Assert.Equal("<xsl:stylesheet version=\"1.0\" />", Download("Tasks/" + guid + ".xsl"));

            // Releasing the same task again replaces it, in the database and on the server.
            TaskManagementUtility.ReleaseTask(guid, TaskXml("Solution 2"), stylesheets, true, true, false);

            Assert.Equal("Solution 2", StoredTaskName(guid));
            Assert.Equal(TaskXml("Solution 2"), Download("Tasks/" + guid));
        }
    }
}
