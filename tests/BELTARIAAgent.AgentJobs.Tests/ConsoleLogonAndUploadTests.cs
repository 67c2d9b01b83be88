/*
 * Covers three console calls. An expired password yields the dedicated error code. Calls after
 * log-on need a live console session. A task file uploaded in 200-byte chunks and closed by a null
 * chunk is stored and can then be imported. The class implements IFileServiceCallback so the test
 * instance can serve as the callback of the duplex file channel.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class ConsoleLogonAndUploadTests : IFileServiceCallback
    {
        private readonly AgentHost agent;
        public ConsoleLogonAndUploadTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// Upload progress reports are ignored.
        /// </summary>
        public void OnFileTransfer(string fileName, long totalBytes, long transferedBytes) { }

        [Fact]
        public void ExpiredPasswordIsAnsweredWithTheConsolesPasswordExpiredCode()
        {
            IUserService users = AgentHost.Channel<IUserService>("UserService");
            Assert.True(users.SaveUser(new UserEntity { Name = "jobs.expired", Password = "Expire1234", GroupName = GroupName.User, Email = "", IsUserLock = IsUserLock.Active }));
            // Sets the password date directly in the agent database, far enough back to count as
            // expired. The lambda returns 0 only to give OnThread a result.
            ContentUploadTests.OnThread(() => { AgentHost.Execute(agent.AgentDb, "UPDATE [User] SET [PasswordModifyDate] = @date WHERE [Name] = N'jobs.expired'",
                new SqlParameter("@date", new DateTime(2000, 1, 1))); return 0; });
            // The console offers the password change on this code.
            Assert.Equal(Services.ErrorCodes.UserLogonFailedPasswordExpired, UserServiceTests.Code(() => users.LogOn("jobs.expired", "Expire1234", ClientType.Console)));
            Assert.True(users.DeleteUser("jobs.expired"));
        }

        /// <summary>
        /// What the console calls before it logs on is open; the calls after log-on need its session (NoValidSession without).
        /// </summary>
        [Fact]
        public void CallsAfterLogOnNeedTheConsolesSession()
        {
            IUserService users = AgentHost.Channel<IUserService>("UserService");
            IGeneralSerivce general = AgentHost.Channel<IGeneralSerivce>("GeneralSerivce");
            try
            {
                // Saves the admin user through the manager in-process, not through the service.
                ContentUploadTests.OnThread(() => AgentController.Current.GetManager<UserManager>().SaveUser(new UserEntity { Name = "jobs.session", Password = "Session123", GroupName = GroupName.Admin, Email = "", IsUserLock = IsUserLock.Active }));
                // A log-on replaces the console sessions from this address; the log-off ends it.
                Assert.True(users.LogOn("jobs.session", "Session123", ClientType.Console));
                Assert.True(users.LogOff("jobs.session", ClientType.Console));
                // The ping still answers with no session, while GetUserList fails with
                // NoValidSession.
                Assert.True(general.PingRSPService() > 0);
                Assert.Equal(Services.ErrorCodes.NoValidSession, UserServiceTests.Code(() => users.GetUserList()));
                // A new log-on brings the session back, and GetUserList works again.
                Assert.True(users.LogOn("jobs.session", "Session123", ClientType.Console));
                Assert.Contains(users.GetUserList(), u => u.Name == "jobs.session");
            }
            finally
            {
                // Logs on again as the host, since this test's log-on replaced the console
                // sessions that the collection's other tests use.
                AgentHost.LogOn();
            }
        }

        [Fact]
        public void TaskFileUploadedInChunksEndingWithANullChunkIsImported()
        {
            XmlDocument doc = new XmlDocument();
            // A task with a single SQL step that selects 1, called from the workflow's Main.
            doc.LoadXml("<Definition schema-version=\"2.0\"><Tasks><Task><General><Name>Console import</Name><GUID>T800000012</GUID><Category>SQLSimpleTask</Category>"
                + "<Version>1</Version><Status>New</Status><Priority>Medium</Priority><Description>Console import</Description></General>"
                + "<Validity><DbTypes><DbType>*</DbType></DbTypes><RSPVersion><Version From=\"*\" To=\"*\"/></RSPVersion><InstallationTypes B1OnDemand=\"1\" B1OnPremise=\"1\"/></Validity>"
                + "<Parameters/><Schedule RecurrenceType=\"None\" RecurrenceUnit=\"1\" StartTime=\"2026-01-01T00:00:00\" RangeStart=\"2026-01-01T00:00:00\" RangeEnd=\"2099-01-01T00:00:00\"/>"
                + "<Steps><Step Name=\"Count\" Type=\"Sql\" TechType=\"QuerySql\"><Content><Script><![CDATA[SELECT 1 AS N]]></Script></Content></Step></Steps>"
                + "<Workflow><Main><call-step name=\"Count\"/></Main></Workflow></Task></Tasks></Definition>");
            doc.InsertBefore(doc.CreateProcessingInstruction("checksum", TaskValidator.Current.GenerateChecksum(doc.DocumentElement.OuterXml)), doc.DocumentElement);
            // The bytes have no XML declaration, since none was added, and hold the checksum
            // instruction before the root.
            byte[] content = Encoding.UTF8.GetBytes(doc.OuterXml);

            // A duplex channel needs a callback object; this test instance serves as one.
            IFileService files = AgentHost.DuplexChannel<IFileService>(this, "FileService");
            ITaskService tasks = AgentHost.Channel<ITaskService>("TaskService");
            // As the console's task wizard sends it: chunks at their offsets, then null at the end.
            string onService = string.Empty;
            // Each chunk is sent with its start offset. For 1050 bytes, chunks start at 0, 200,
            // 400, 600, 800 and 1000, and the last one holds 50 bytes.
            for (int at = 0; at < content.Length; at += 200)
                Assert.True(files.UploadFile(FileCategory.Task, content.Skip(at).Take(200).ToArray(), at, "T800000012.xml", ref onService, true));
            // A null chunk at offset content.Length ends the upload.
            Assert.True(files.UploadFile(FileCategory.Task, null, content.Length, "T800000012.xml", ref onService, true));
            // The stored file holds every byte sent.
            Assert.Equal(content.Length, files.GetFileSize(onService));

            Assert.True(tasks.ImportTaskWithFullPath(onService, TaskSourceType.Import));
            // The imported task is found by its GUID and carries the name from the XML.
            Assert.Equal("Console import", tasks.GetTaskByGuid("T800000012").Name);
        }
    }
}
