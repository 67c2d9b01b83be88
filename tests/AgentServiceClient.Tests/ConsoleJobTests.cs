using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.ViewModels.CallbackListener;
using Xunit;

namespace AgentServiceClient.Tests
{
    /// <summary>
    /// The console's jobs against the running agent service, through the client library's channels
    /// and callback listeners as the console's view models use them.
    /// </summary>
    [Collection("agent service")]
    public class ConsoleJobTests
    {
        private readonly AgentService agent;

        public ConsoleJobTests(AgentService agent)
        {
            this.agent = agent;
        }

        /// <summary>
        /// The new-user form (NewUserViewModel.SaveUser) adds the user; the login form logs on with it
        /// and, as the user must still change its password, finds it new.
        /// </summary>
        [Fact]
        public void NewUserLogsOnAndIsListedWithItsFields()
        {
            IUserServiceChannel users = agent.Channel<IUserServiceChannel>("UserService");
            UserEntity user = new UserEntity { name = "console.user", email = "console.user@example.org", groupName = GroupName.Admin, isUserLock = IsUserLock.Active };
            user.password = "Console9Pass";
            user.passwordModifyDate = DateTime.Now;
            user.isRequirePasswordReset = true;
            Assert.True(users.SaveUser(user));

            // BELTARIALoginViewModel.Logon tells a wrong password by the fault's error code.
            FaultException<RSPFault> fault = Assert.Throws<FaultException<RSPFault>>(() => users.LogOn("console.user", "Wrong9Pass", ClientType.Console));
            Assert.Equal(BELTARIA.Agent.Console.Utility.ErrorCodes.UserLogonFailedPasswordWrong, fault.Detail.ErrorCode);

            Assert.True(users.LogOn("console.user", "Console9Pass", ClientType.Console));
            Assert.Equal("console.user", users.GetCurrentUser());
            Assert.True(users.IsUserNew());

            UserEntity listed = users.GetUserList().Single(u => u.name == "console.user");
            Assert.True(listed.id > 0);
            Assert.Equal("console.user@example.org", listed.email);
            Assert.Equal(GroupName.Admin, listed.groupName);
            Assert.Equal(DateTime.Today, listed.passwordModifyDate.Date);
            Assert.NotEqual("Console9Pass", listed.password);
        }

        /// <summary>
        /// Tasks tab: an imported task is listed and approved (the listing console is called back);
        /// the run wizard runs it on its own execution channel and receives its notifications and
        /// report; the results tab lists its result, rejects and approves it.
        /// </summary>
        [Fact]
        public void TaskIsListedRunWithItsEventsAndItsResultApproved()
        {
            string file = Path.Combine(Path.GetTempPath(), "agent-console-tests", "C900000001.xml");
            WriteTask(file, "C900000001", "Console run");

            TaskCallBackListener taskEvents = new TaskCallBackListener();
            List<string> changes = new List<string>();
            taskEvents.TaskChanged += (task, operation) => { lock (changes) changes.Add(task.guid + " " + task.status); };
            ITaskServiceChannel tasks = agent.DuplexChannel<ITaskServiceChannel>(taskEvents, "TaskService");
            Assert.True(tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
            TaskEntity listed = tasks.GetAllTasks().Single(t => t.guid == "C900000001");
            Assert.Equal("Console run", listed.name);
            Assert.Equal(TaskCategory.System, listed.category);
            Assert.Equal(TaskStatus.Inactive, listed.status);
            Assert.True(tasks.ApproveTask("C900000001"));
            Assert.True(Wait(() => { lock (changes) return changes.Contains("C900000001 Active"); }));

            TaskExecutionCallbackListener events = new TaskExecutionCallbackListener();
            List<ExecutionStatus> notified = new List<ExecutionStatus>();
            TaskReport report = null;
            events.TaskNotified += (name, status) => { lock (notified) notified.Add(status); };
            events.TaskExecutionFinished += r => report = r;
            ITaskExecutionServiceChannel execution = agent.DuplexChannel<ITaskExecutionServiceChannel>(events, "TaskExecutionService");
            execution.ExecuteTask("C900000001", new TaskExecutionParameters());
            Assert.True(Wait(() => report != null));
            lock (notified) Assert.Equal(ExecutionStatus.StartRunning, notified.First());
            PowerShellTaskReport systemReport = Assert.IsType<PowerShellTaskReport>(report);
            Assert.Equal("C900000001", systemReport.TaskEntity.guid);
            Assert.Equal(ExecutionStatus.Succeeded, systemReport.ExecutionStatus);

            IResultServiceChannel results = agent.Channel<IResultServiceChannel>("ResultService");
            ObservableCollection<ResultStatus> all = new ObservableCollection<ResultStatus>((ResultStatus[])Enum.GetValues(typeof(ResultStatus)));
            ResultEntity result = results.GetResultsByStatus(all).Single(r => r.taskID == listed.id);
            Assert.Equal("Console run", result.name);
            // The results tab's reject and approve commands (ApproveResultCommand approves new or
            // rejected results).
            Assert.True(results.RejectResultByID(result.id));
            Assert.Equal(ResultStatus.Rejected, results.GetResultByID(result.id).status);
            Assert.True(results.ConfirmResultByID(result.id));
            Assert.Equal(ResultStatus.Approved, results.GetResultByID(result.id).status);
        }

        /// <summary>
        /// The first-run check (InitializationWizardModel.Validate) on the agent's own settings: the SAP
        /// channel is off as shipped, so the initialization wizard is needed; filled in, the other
        /// settings (proxy, database, companies, downloads) pass, and an e-mail channel without a
        /// server fails.
        /// </summary>
        [Fact]
        public void InitializationCheckOnTheAgentSettings()
        {
            InitializationWizardModel model = new InitializationWizardModel(agent.Channel<IConfigurationServiceChannel>("ConfigurationService"));
            Assert.Equal("127.0.0.1", model.DatabaseConfig.server);
            Assert.False(model.Validate());

            SAPChannelConfig sap = model.ChannelConfig.sapChannel;
            sap.enabled = true;
            sap.s_Number = "S0012345678";
            sap.password = "Secret12";
            model.DatabaseConfig.userName = "sa";   // the shipped settings name no database user
            Assert.True(model.Validate());
            model.ChannelConfig.emailChannel.enabled = true;
            model.ChannelConfig.emailChannel.smtpServer = "";
            Assert.False(model.Validate());
        }

        /// <summary>
        /// The first-run check on the proxy: a proxy set by hand needs its server and port; one that
        /// takes the system's settings needs neither.
        /// </summary>
        [Fact]
        public void InitializationCheckAsksAHandSetProxyForItsServer()
        {
            InitializationWizardModel model = new InitializationWizardModel(agent.Channel<IConfigurationServiceChannel>("ConfigurationService"));
            SAPChannelConfig sap = model.ChannelConfig.sapChannel;
            sap.enabled = true;
            sap.s_Number = "S0012345678";
            sap.password = "Secret12";
            model.DatabaseConfig.userName = "sa";
            Proxy proxy = model.GeneralConfig.proxy;
            proxy.enabled = true;
            proxy.useDefaultSettings = false;
            proxy.host = "";
            proxy.port = 0;
            Assert.False(model.Validate());
            proxy.host = "127.0.0.1";
            proxy.port = 3128;
            Assert.True(model.Validate());
            proxy.useDefaultSettings = true;
            proxy.host = "";
            proxy.port = 0;
            Assert.True(model.Validate());
        }

        /// <summary>
        /// The initialization wizard's template (TemplateViewModel.LoadTemplate): the step view models
        /// reload on DataReloaded and see the template's monitored databases.
        /// </summary>
        [Fact]
        public void TemplateListenersSeeTheTemplatesMonitoredDatabases()
        {
            string file = Path.Combine(Path.GetTempPath(), "agent-console-tests", "template.xml");
            MonitoredDatabasesConfig databases = new MonitoredDatabasesConfig { Companies = new[] { new MonitoredDatabasesConfig.CompanyDatabase { Name = "SBODEMOUS", IsMonitored = true } } };
            using (FileStream stream = File.Create(file))
                new XmlSerializer(typeof(ConfigurationTemplate)).Serialize(stream, new ConfigurationTemplate { MonitoredDatabases = databases });

            InitializationWizardModel model = new InitializationWizardModel(agent.Channel<IConfigurationServiceChannel>("ConfigurationService"));
            TemplateViewModel template = new TemplateViewModel(model, null, null) { TemplateFilePath = file };
            MonitoredDatabasesConfig seen = null;
            template.DataReloaded += (sender, e) => seen = model.MonitoredDatabasesConfig;
            Assert.True(template.LoadTemplate());
            Assert.Equal("SBODEMOUS", seen?.Companies.Single().Name);
        }

        /// <summary>
        /// A system task with one SQL step on the agent's own database, signed with the checksum instruction the studio writes.
        /// </summary>
        private static void WriteTask(string file, string guid, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Definition schema-version=\"2.0\"><Tasks><Task><General><Name>" + name + "</Name><GUID>" + guid
                + "</GUID><Category>System</Category><Version>1</Version><Status>New</Status><Priority>Medium</Priority><Description>" + name
                + "</Description></General><Validity><DbTypes><DbType>MSSQL</DbType></DbTypes><RSPVersion><Version From=\"*\" To=\"*\"/></RSPVersion>"
                + "<InstallationTypes B1OnDemand=\"1\" B1OnPremise=\"1\"/></Validity><Parameters/><Schedule RecurrenceType=\"None\" RecurrenceUnit=\"1\" "
                + "StartTime=\"2026-01-01T00:00:00\" RangeStart=\"2026-01-01T00:00:00\" RangeEnd=\"2099-01-01T00:00:00\"/><Steps>"
                + "<Step Name=\"Count\" Type=\"Sql\" TechType=\"QuerySql\"><Content><Script><![CDATA[USE RSP\nSELECT 1 AS N]]></Script></Content></Step>"
                + "</Steps></Task></Tasks></Definition>");
            doc.InsertBefore(doc.CreateProcessingInstruction("checksum", HashCryptographer.Encrypt(doc.DocumentElement.OuterXml)), doc.DocumentElement);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            doc.Save(file);
        }

        private static bool Wait(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++) Thread.Sleep(100);
            return condition();
        }
    }
}
