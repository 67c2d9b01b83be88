using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Upgrade;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [CollectionDefinition("agent")]
    public class AgentCollection : ICollectionFixture<AgentHost> { }

    /// <summary>
    /// The agent service started in this process as its console mode starts it (AgentController.Start(Full)),
    /// on a copy of the built configuration with its own agent database and WCF ports.
    /// </summary>
    public sealed class AgentHost : IDisposable
    {
        // AGENTJOBS_SLOT=n moves the WCF ports and the agent database, so that several runs of these tests can share a machine.
        private static readonly int Slot = int.TryParse(Environment.GetEnvironmentVariable("AGENTJOBS_SLOT"), out int slot) ? slot : 0;
        public static readonly int TcpPort = 48830 + 1000 * Slot;
        public static readonly int HttpPort = 48831 + 1000 * Slot;
        public static readonly string Database = "RSP_AGENTJOBS" + (Slot == 0 ? "" : Slot.ToString());
        public const string AdminPassword = "Admin1234";
        public const string Master = "Server=127.0.0.1;Database=master;User ID=sa;Password=Stand1n!";

        public static readonly string Root = FindRoot();
        public static readonly string Work = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
        public readonly string ConfigFolder = Path.Combine(Work, "AgentJobsConfig");

        public AgentHost()
        {
            Run("bash", "stubs/standins.sh start");
            Directory.CreateDirectory(ConfigFolder);
            foreach (string file in Directory.GetFiles(Path.Combine(Work, "Config")))
                File.Copy(file, Path.Combine(ConfigFolder, Path.GetFileName(file)), true);
            SetProperty("RSP.Agent.Common.System.config", "Database", Database);
            string remoting = Path.Combine(ConfigFolder, "RSP.Agent.Service.Remoting.config");
            File.WriteAllText(remoting, File.ReadAllText(remoting).Replace(":48800/", ":" + TcpPort + "/").Replace(":48801/", ":" + HttpPort + "/"));
            Utility.ConfigurationFolder = ConfigFolder + Path.DirectorySeparatorChar;

            LogManager.Initialize();
            // The first administrator, as set up at installation; the first start moves it into the database.
            ConfigProvider<UserConfig> users = new ConfigProvider<UserConfig>();
            UserConfig userConfig = users.GetConfig();
            userConfig.Users.Clear();
            userConfig.Users.Add(new User { GroupName = "Administrator", Name = "admin", Password = HashCryptographer.Encrypt(AdminPassword), Email = "",
                HistoricalPasswords = new List<string>(), PasswordModifyDate = DateTime.Now, IsUserLock = SeldeRex.Entities.IsUserLock.Active });
            users.SetConfig(userConfig);
            if (Scalar(Master, "SELECT COUNT(*) FROM sys.databases WHERE name = @name", new SqlParameter("@name", Database)).ToString() != "0")
                Execute(Master, "DROP DATABASE [" + Database + "]");
            string backup = Path.Combine(Work, "agentjobs-backup") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(backup);
            if (!new DatabaseUpdater(backup).Create(DbServerType.MSSQL))
                throw new InvalidOperationException("The agent database was not created");
            AgentController.Current.Start(ManagerMode.Full);
        }

        public string AgentDb { get { return "Server=127.0.0.1;Database=" + Database + ";User ID=sa;Password=Stand1n!"; } }

        /// <summary>Sets a property of a configuration file in the copied folder.</summary>
        public void SetProperty(string file, string name, string value)
        {
            string path = Path.Combine(ConfigFolder, file);
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            ((XmlElement)doc.SelectSingleNode("//property[@name='" + name + "']")).SetAttribute("value", value);
            doc.Save(path);
        }

        public static T Channel<T>(string name)
        {
            return new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue },
                "net.tcp://localhost:" + TcpPort + "/RSP/" + name).CreateChannel();
        }

        public static T DuplexChannel<T>(object callback, string name)
        {
            return new DuplexChannelFactory<T>(new InstanceContext(callback), new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue },
                "net.tcp://localhost:" + TcpPort + "/RSP/" + name).CreateChannel();
        }

        public static void Run(string file, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(file, arguments) { WorkingDirectory = Root, UseShellExecute = false }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(file + " " + arguments + " failed with exit code " + process.ExitCode);
            }
        }

        public static void Execute(string connection, string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection c = new SqlConnection(connection))
            using (SqlCommand command = new SqlCommand(sql, c))
            {
                command.Parameters.AddRange(parameters);
                c.Open();
                command.ExecuteNonQuery();
            }
        }

        public static object Scalar(string connection, string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection c = new SqlConnection(connection))
            using (SqlCommand command = new SqlCommand(sql, c))
            {
                command.Parameters.AddRange(parameters);
                c.Open();
                return command.ExecuteScalar();
            }
        }

        private static string FindRoot([CallerFilePath] string source = "")
        {
            foreach (string start in new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(source) })
            {
                DirectoryInfo dir = new DirectoryInfo(start);
                while (dir != null && !File.Exists(Path.Combine(dir.FullName, "stubs", "standins.sh"))) dir = dir.Parent;
                if (dir != null) return dir.FullName;
            }
            throw new InvalidOperationException("stubs/standins.sh not found");
        }

        public void Dispose()
        {
            AgentController.Current.Stop();
        }
    }
}
