using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Xml;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;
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
    public sealed class AgentHost : IDisposable
    {
        // TASKJOBS_SLOT=n moves the WCF ports and the agent database, so that several runs of these tests can share a machine.
        private static readonly int Slot = int.TryParse(Environment.GetEnvironmentVariable("TASKJOBS_SLOT"), out int slot) ? slot : 0;
        public static readonly int TcpPort = 48820 + 1000 * Slot;
        public static readonly int HttpPort = 48821 + 1000 * Slot;
        public static readonly string Database = "RSP_TASKJOBS" + (Slot == 0 ? "" : Slot.ToString());
        public const string MailDir = "/tmp/taskjobs-smtp/mail";
        public static readonly string OutputFolder = Path.Combine(Path.GetTempPath(), "taskjobs-results") + Path.DirectorySeparatorChar;

        public static readonly string Root = FindRoot();
        public readonly string ConfigFolder;

        public AgentHost()
        {
            Run("bash", "stubs/standins.sh start");
            Run("bash", "stubs/smtp/start.sh 8025 " + MailDir);
            string source = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')), "Config");
            ConfigFolder = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')), "TaskJobsConfig");
            Directory.CreateDirectory(ConfigFolder);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(ConfigFolder, Path.GetFileName(file)), true);
            SetProperty("RSP.Agent.Common.System.config", "Database", Database);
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
            string remoting = Path.Combine(ConfigFolder, "RSP.Agent.Service.Remoting.config");
            File.WriteAllText(remoting, File.ReadAllText(remoting).Replace(":48800/", ":" + TcpPort + "/").Replace(":48801/", ":" + HttpPort + "/"));
            Utility.ConfigurationFolder = ConfigFolder + Path.DirectorySeparatorChar;

            LogManager.Initialize();
            AgentDatabase.Create();
            AgentController.Current.Start(ManagerMode.Full);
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
        /// One client of the task service for all tests. (Under Mono a net.tcp call on a plain
        /// channel hangs while a duplex session to the same port is open, so the duplex contracts
        /// are used in short sessions that are closed again: see Session.)
        /// </summary>
        public ITaskService Tasks
        {
            get
            {
                lock (this)
                {
                    if (tasks == null) tasks = Channel<ITaskService>("TaskService");
                    return tasks;
                }
            }
        }

        private ITaskService tasks;

        /// <summary>
        /// Sets a property of a configuration file in the copied folder.
        /// </summary>
        public void SetProperty(string file, string name, string value)
        {
            string path = Path.Combine(ConfigFolder, file);
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlElement property = (XmlElement)doc.SelectSingleNode("//property[@name='" + name + "']");
            property.SetAttribute("value", value);
            doc.Save(path);
        }

        public static T Channel<T>(string name)
        {
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue },
                "net.tcp://localhost:" + TcpPort + "/RSP/" + name);
            return factory.CreateChannel();
        }

        /// <summary>
        /// Calls a duplex contract with the callback object, then closes the session.
        /// </summary>
        public static void Session<T>(object callback, string name, Action<T> call)
        {
            DuplexChannelFactory<T> factory = new DuplexChannelFactory<T>(new InstanceContext(callback),
                new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue },
                "net.tcp://localhost:" + TcpPort + "/RSP/" + name);
            T channel = factory.CreateChannel();
            try
            {
                call(channel);
            }
            finally
            {
                ((IClientChannel)channel).Abort();
                factory.Abort();
            }
        }

        public static void Run(string file, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, arguments) { WorkingDirectory = Root, UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(file + " " + arguments + " failed with exit code " + process.ExitCode);
            }
        }

        public static bool Answers(int port)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect("127.0.0.1", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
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
