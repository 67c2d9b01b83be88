/*
 * Drives the legacy .NET Remoting TaskMgrService the way the composer studio calls it. An admin
 * user is created and the emulator hosted; log-on with a wrong password fails and an import before
 * log-on is refused. After a real log-on the import succeeds, and a second log-off fails. The
 * current task service must then list, read and approve the imported task. The Task constant is
 * the imported definition: one SQL step, GUID T800000010, category SQLSimpleTask.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Remoting;
using BELTARIA.Agent.Service.Legacy;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class LegacyRemotingTests
    {
        private readonly AgentHost agent;
        public LegacyRemotingTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// Its Status element is "0", the value the comment further down says no task status has.
        /// </summary>
        private const string Task = "<Definition schema-version=\"2.0\"><Tasks><Task><General><Name>Legacy import</Name><GUID>T800000010</GUID>"
            + "<Category>SQLSimpleTask</Category><Version>1</Version><Status>0</Status><Priority>Medium</Priority><Description>Legacy import</Description></General>"
            + "<Validity><DbTypes><DbType>MSSQL</DbType></DbTypes><RSPVersion><Version From=\"*\" To=\"*\"/></RSPVersion><InstallationTypes B1OnDemand=\"1\" B1OnPremise=\"1\"/></Validity>"
            + "<Parameters/><Schedule/><Steps><Step Name=\"Count\" Type=\"Sql\" TechType=\"SQLStep\"><Content><Script><![CDATA[SELECT 1 AS N]]></Script></Content></Step></Steps></Task></Tasks></Definition>";

        [Fact]
        public void ComposerLogsOnImportsATaskAndLogsOffThroughTaskMgrService()
        {
            Assert.True(AgentHost.Channel<IUserService>("UserService").SaveUser(new UserEntity { Name = "jobs.composer", Password = "Compose123", GroupName = GroupName.Admin, IsUserLock = IsUserLock.Active }));
            // Hosting must succeed before the proxy below can reach port 48832.
            Assert.True(LegacyServiceEmulatorHoster.Host());

            // As the studio calls it (RSPConnectionConfigForm.ImportIntoRsp23AgentService).
            CallContext.SetData("ClientVersion", new VersionData(1));
            // Activator.GetObject only builds a proxy; the first connection happens at
            // PingService.
            TaskMgrService service = (TaskMgrService)Activator.GetObject(typeof(TaskMgrService), "tcp://127.0.0.1:48832/TaskMgrService.rem");
            Assert.True(service.PingService());
            // A wrong password is answered false; an import without log-on is refused.
            Assert.False(service.LogOn("jobs.composer", "Wrong1234", ClientType.TaskComposer));
            Assert.False(service.ImportTask(Task, new Dictionary<string, string>()));
            Assert.True(service.LogOn("jobs.composer", "Compose123", ClientType.TaskComposer));
            Assert.True(service.ImportTask(Task, new Dictionary<string, string>()));
            Assert.True(service.LogOff("jobs.composer", ClientType.TaskComposer));
            // The session already ended, so a second log-off of the same user and client type
            // returns false.
            Assert.False(service.LogOff("jobs.composer", ClientType.TaskComposer));

            // The studio's /c writes Status="0", which no task status has: the console still lists, reads and approves the task.
            ITaskService tasks = AgentHost.Channel<ITaskService>("TaskService");
            Assert.Contains(tasks.GetTasksByCategory(TaskCategory.SQLSimpleTask), t => t.Guid == "T800000010");
            Assert.Equal("Legacy import", tasks.GetTaskByGuid("T800000010").Name);
            Assert.True(tasks.ApproveTask("T800000010"));
        }
    }
}
