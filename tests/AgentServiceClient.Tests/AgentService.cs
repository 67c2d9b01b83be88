using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using AgentTests.Shared;
using BELTARIA.Agent.Common.Utilities.Communication;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using Xunit;

namespace AgentServiceClient.Tests
{
    [CollectionDefinition("agent service")]
    public class AgentServiceCollection : ICollectionFixture<AgentService> { }

    /// <summary>
    /// The agent service as its own process (`mono BELTARIAAgent.exe -c`), run from a copy of its build
    /// output with its own ports and agent database (made by the service's first start), and the
    /// console's connection set up as AgentConsoleController does it: the general settings through
    /// GeneralSetting, factories from the console's remoting config, addresses
    /// net.tcp://LocalAgentAddress:LocalAgentPort/RSP/&lt;service&gt;.
    /// </summary>
    public sealed class AgentService : AgentTestHost, IDisposable
    {
        public const int TcpPort = 48850;
        public const string Database = "RSP_CONSOLE9";

        public readonly string RemotingConfig;
        private readonly string host, port;
        private readonly Process process;

        public AgentService()
        {
            StartStandIns();
            string home = Path.Combine(Path.GetTempPath(), "agent-console-tests");
            if (Directory.Exists(home)) Directory.Delete(home, true);
            string bin = Path.Combine(home, "bin"), config = Path.Combine(home, "Config");
            string built = ServiceOutput();
            Copy(built, bin);
            // Own ports and database, so it runs beside other agents on this machine.
            CopyConfig(Path.Combine(built, "..", "Config"), config, Database, TcpPort, TcpPort + 1);
            Replace(Path.Combine(bin, "BELTARIAAgent.exe.config"), "\"48799\"", "\"" + (TcpPort - 1) + "\"");
            // The system identity typed in instead of read from a licence file (the console's SAP
            // channel page offers both); the service reads it when it starts.
            SetConfigProperty(Path.Combine(config, "RSP.Agent.Service.Config.B1Server.config"), "UseCustomSystemID", "True");
            SetConfigProperty(Path.Combine(config, "RSP.Agent.Service.Config.B1Server.config"), "SystemNumber", "000000000312345678");
            SetConfigProperty(Path.Combine(config, "RSP.Agent.Service.Config.B1Server.config"), "InstallationNumber", "0020123456");

            DropDatabase(Database);

            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "BELTARIAAgent.exe") + "\" -c")
            {
                WorkingDirectory = bin, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            for (int i = 0; i < 240 && !Answers(TcpPort); i++)
            {
                Assert.False(process.HasExited, "the agent service exited with code " + (process.HasExited ? process.ExitCode : 0));
                System.Threading.Thread.Sleep(500);
            }
            Assert.True(Answers(TcpPort), "the agent service does not answer on " + TcpPort);

            // The console's general settings name the local agent; its port is set to this service's.
            string consoleConfig = Path.Combine(home, "Console") + Path.DirectorySeparatorChar;
            Copy(Path.Combine(Root, "AgentConsole", "Config"), consoleConfig);
            SetConfigProperty(Path.Combine(consoleConfig, "BELTARIA.Agent.Console.Config.General.config"), "DefaultLocalAgentPort", TcpPort.ToString());
            GeneralSetting.LoadConfig(consoleConfig);
            host = AgentConsoleConfig.LocalAgentAddress;
            port = AgentConsoleConfig.LocalAgentPort;
            RemotingConfig = Path.Combine(consoleConfig, "RSP.Agent.Console.Remoting.config");

            // No user ships: the first is made while none exists, and the console logs on with it before its other calls.
            // (A failed log-on ends the service here, as no Dispose follows a failed fixture.)
            IUserServiceChannel users = Channel<IUserServiceChannel>("UserService");
            try
            {
                users.SaveUser(new UserEntity { name = "admin", password = "Admin1234", email = "", groupName = GroupName.Admin, isUserLock = IsUserLock.Active, passwordModifyDate = DateTime.Now });
                Assert.True(users.LogOn("admin", "Admin1234", ClientType.Console));
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// AgentConsoleController.InitializeEndpointAddress with no configured server selected (the
        /// local agent as GeneralSetting.LoadConfig set it).
        /// </summary>
        public EndpointAddress Address(string serviceName)
        {
            return new EndpointAddress(new Uri(string.Format("net.tcp://{0}:{1}/RSP/{2}", host, port, serviceName)), new SpnEndpointIdentity(""));
        }

        /// <summary>The console's channel of the contract, kept till the end of the tests.</summary>
        public T Channel<T>(string serviceName)
        {
            return Keep(typeof(T) + " " + serviceName, null, () =>
            {
                RSPChannelFactory<T> factory = Sessionful(new RSPChannelFactory<T>(RemotingConfig));
                factory.Endpoint.Behaviors.Add(new AgentConsoleBehavior());
                return factory.CreateChannel(Address(serviceName));
            });
        }

        /// <summary>The console's duplex channel of the contract with the callback object, kept till the end of the tests.</summary>
        public T DuplexChannel<T>(object callback, string serviceName)
        {
            return Keep(typeof(T) + " " + serviceName, callback, () =>
            {
                RSPDuplexChannelFactory<T> factory = new RSPDuplexChannelFactory<T>(RemotingConfig, new InstanceContext(callback));
                factory.Endpoint.Behaviors.Add(new AgentConsoleBehavior());
                return factory.CreateChannel(new InstanceContext(callback), Address(serviceName));
            });
        }

        /// <summary>
        /// The service's build output: beside this assembly's (artifacts layout) or in BELTARIAAgent/bin.
        /// </summary>
        private static string ServiceOutput()
        {
            string here = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            foreach (string dir in new[]
            {
                Path.Combine(here, "..", "..", "BELTARIAAgent", Path.GetFileName(here)),
                Path.Combine(Root, "BELTARIAAgent", "bin", Path.GetFileName(Path.GetDirectoryName(here)), Path.GetFileName(here)),
            })
                if (File.Exists(Path.Combine(dir, "BELTARIAAgent.exe"))) return Path.GetFullPath(dir);
            throw new InvalidOperationException("BELTARIAAgent.exe not built");
        }

        private static void Replace(string file, params string[] pairs)
        {
            string text = File.ReadAllText(file);
            for (int i = 0; i < pairs.Length; i += 2) text = text.Replace(pairs[i], pairs[i + 1]);
            File.WriteAllText(file, text);
        }

        public void Dispose()
        {
            AbortChannels();
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit(10000);
            }
        }
    }
}
