using System;
using System.Collections.Generic;
using System.IO;
using AgentTests.Shared;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Upgrade;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [CollectionDefinition("agent")]
    public class AgentCollection : ICollectionFixture<AgentHost> { }

    /// <summary>
    /// The agent service started in this process as its console mode starts it (AgentController.Start(Full)),
    /// on a copy of the built configuration with its own agent database and WCF ports.
    /// </summary>
    public sealed class AgentHost : AgentTestHost, IDisposable
    {
        // AGENTJOBS_SLOT=n moves the WCF ports and the agent database, so that several runs of these tests can share a machine.
        private static readonly int SlotNumber = Slot("AGENTJOBS_SLOT");
        public static readonly int TcpPort = 48830 + 1000 * SlotNumber;
        public static readonly int HttpPort = 48831 + 1000 * SlotNumber;
        public static readonly string Database = "RSP_AGENTJOBS" + (SlotNumber == 0 ? "" : SlotNumber.ToString());
        public const string AdminPassword = "Admin1234";

        public static readonly string Work = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
        public readonly string ConfigFolder = Path.Combine(Work, "AgentJobsConfig");

        public AgentHost()
        {
            StartStandIns();
            CopyConfig(Path.Combine(Work, "Config"), ConfigFolder, Database, TcpPort, HttpPort);
            Utility.ConfigurationFolder = ConfigFolder + Path.DirectorySeparatorChar;

            LogManager.Initialize();
            // The first administrator, as set up at installation; the first start moves it into the database.
            ConfigProvider<UserConfig> users = new ConfigProvider<UserConfig>();
            UserConfig userConfig = users.GetConfig();
            userConfig.Users.Clear();
            userConfig.Users.Add(new User { GroupName = "Administrator", Name = "admin", Password = HashCryptographer.Encrypt(AdminPassword), Email = "",
                HistoricalPasswords = new List<string>(), PasswordModifyDate = DateTime.Now, IsUserLock = SeldeRex.Entities.IsUserLock.Active });
            users.SetConfig(userConfig);
            DropDatabase(Database);
            string backup = Path.Combine(Work, "agentjobs-backup") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(backup);
            if (!new DatabaseUpdater(backup).Create(DbServerType.MSSQL))
                throw new InvalidOperationException("The agent database was not created");
            AgentController.Current.Start(ManagerMode.Full);
            ContentUploadTests.OnThread(() => AgentController.Current.GetManager<UserManager>().SaveUser(new SeldeRex.Entities.UserEntity { Name = "jobs.console",
                Password = AdminPassword, GroupName = SeldeRex.Entities.GroupName.Admin, Email = "", IsUserLock = SeldeRex.Entities.IsUserLock.Active }));
            LogOn();
        }

        /// <summary>Logs the host's user on as the console does before its other calls (they need its session).</summary>
        public static void LogOn()
        {
            Assert.True(Channel<IUserService>("UserService").LogOn("jobs.console", AdminPassword, ClientType.Console));
        }

        public string AgentDb { get { return "Server=127.0.0.1;Database=" + Database + ";User ID=sa;Password=Stand1n!"; } }

        /// <summary>Sets a property of a configuration file in the copied folder.</summary>
        public void SetProperty(string file, string name, string value)
        {
            SetConfigProperty(Path.Combine(ConfigFolder, file), name, value);
        }

        /// <summary>The agent's channel of the contract, kept till the end of the tests.</summary>
        public static T Channel<T>(string name)
        {
            return Channel<T>(TcpPort, name);
        }

        /// <summary>The agent's duplex channel of the contract with the callback object, kept till the end of the tests.</summary>
        public static T DuplexChannel<T>(object callback, string name)
        {
            return DuplexChannel<T>(callback, TcpPort, name);
        }

        public void Dispose()
        {
            AbortChannels();
            AgentController.Current.Stop();
        }
    }
}
