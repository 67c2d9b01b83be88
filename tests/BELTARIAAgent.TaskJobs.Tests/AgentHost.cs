using System;
using System.IO;
using System.ServiceModel;
using AgentTests.Shared;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [CollectionDefinition("agent")]
    public class AgentCollection : ICollectionFixture<AgentHost> { }

    /// <summary>
    /// The agent service started in this process as its console mode starts it
    /// (AgentController.Start(Full): managers, schedulers, WCF hosts), on a configuration copied
    /// from the build output with its own agent database (RSP_TASKJOBS in the SQL Server
    /// stand-in) and its own WCF ports, so it runs beside other agents on this machine.
    /// </summary>
    public sealed class AgentHost : AgentTestHost, IDisposable
    {
        // TASKJOBS_SLOT=n moves the WCF ports and the agent database, so that several runs of these tests can share a machine.
        private static readonly int SlotNumber = Slot("TASKJOBS_SLOT");
        public static readonly int TcpPort = 48820 + 1000 * SlotNumber;
        public static readonly int HttpPort = 48821 + 1000 * SlotNumber;
        public static readonly string Database = "RSP_TASKJOBS" + (SlotNumber == 0 ? "" : SlotNumber.ToString());
        public const string MailDir = "/tmp/taskjobs-smtp/mail";
        public static readonly string OutputFolder = Path.Combine(Path.GetTempPath(), "taskjobs-results") + Path.DirectorySeparatorChar;

        public readonly string ConfigFolder;

        public AgentHost()
        {
            StartStandIns();
            Run("bash", "stubs/smtp/start.sh 8025 " + MailDir);
            string source = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')), "Config");
            ConfigFolder = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')), "TaskJobsConfig");
            CopyConfig(source, ConfigFolder, Database, TcpPort, HttpPort);
            // Results go out by e-mail to the SMTP stand-in (stubs/smtp, port 8025 of the config).
            SetProperty("RSP.Agent.Service.Config.Channels.config", "EmailChannel.Enabled", "True");
            SetProperty("RSP.Agent.Service.Config.Channels.config", "EmailChannel.Recipients", "ops@localhost");
            SetProperty("RSP.Agent.Service.Config.Channels.config", "EmailChannel.AgentEmail", "agent@example.org");
            SetProperty("RSP.Agent.Service.Config.Channels.config", "DirectoryChannel.OutputPath", OutputFolder);
            // The system the agent serves, given in its configuration instead of a licence file.
            SetProperty("RSP.Agent.Service.Config.B1Server.config", "UseCustomSystemID", "True");
            SetProperty("RSP.Agent.Service.Config.B1Server.config", "SystemNumber", "000000000312345678");
            SetProperty("RSP.Agent.Service.Config.B1Server.config", "InstallationNumber", "0020123456");
            SetProperty("RSP.Agent.Service.Config.B1Server.config", "HardwareKey", "T7000000001");
            // Results of tasks with the backend channel go to the vendor backend stand-in (stubs/supporthub) as its user.
            SetProperty("RSP.Agent.Service.Config.Channels.config", "SapChannel.Enabled", "True");
            SetProperty("RSP.Agent.Service.Config.Channels.config", "SapChannel.S_Number", "supporthub");
            SetProperty("RSP.Agent.Service.Config.Channels.config", "SapChannel.Password", BELTARIA.Agent.Common.Utilities.Security.Cryptographer.ProtectedDataCryptographer.Encrypt("Stand1n!"));
            SetProperty("RSP.Agent.Service.Config.Channels.config", "SapChannel.URLs_prefix", "https://localhost:48870");
            Utility.ConfigurationFolder = ConfigFolder + Path.DirectorySeparatorChar;

            LogManager.Initialize();
            AgentDatabase.Create();
            AgentController.Current.Start(ManagerMode.Full);
            // No user ships: the first is made while none exists, and the console logs on with it before its other calls.
            IUserService users = Channel<IUserService>("UserService");
            users.SaveUser(new UserEntity { Name = "admin", Password = "Admin1234", GroupName = GroupName.Admin, Email = "", IsUserLock = IsUserLock.Active });
            Assert.True(users.LogOn("admin", "Admin1234", ClientType.Console));
        }

        /// <summary>
        /// The agent's ID of the company database SBOJOBS7.
        /// </summary>
        public int CompanyID
        {
            get
            {
                lock (this)
                {
                    if (companyID == 0) companyID = Company.Create();
                    return companyID;
                }
            }
        }

        private int companyID;

        /// <summary>
        /// The one client of the task service for all tests.
        /// </summary>
        public ITaskService Tasks
        {
            get { return Channel<ITaskService>("TaskService"); }
        }

        /// <summary>
        /// Sets a property of a configuration file in the copied folder.
        /// </summary>
        public void SetProperty(string file, string name, string value)
        {
            SetConfigProperty(Path.Combine(ConfigFolder, file), name, value);
        }

        /// <summary>The agent's channel of the contract, kept till the end of the tests.</summary>
        public static T Channel<T>(string name)
        {
            return Channel<T>(TcpPort, name);
        }

        /// <summary>
        /// Calls a duplex contract on the session of the callback object, which stays open till the end of the tests.
        /// </summary>
        public static void Session<T>(object callback, string name, Action<T> call)
        {
            call(DuplexChannel<T>(callback, TcpPort, name));
        }

        public void Dispose()
        {
            AbortChannels();
            AgentController.Current.Stop();
        }
    }
}
