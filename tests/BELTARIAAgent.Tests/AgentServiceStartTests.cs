/*
 * Starts the agent as a separate Mono process in a private folder layout with its own ports and
 * agent database, then checks it from outside. AgentServiceProcess, used as a class fixture,
 * starts the local backing services and drops the agent database. It copies binaries and
 * configuration with ports and database rewritten, launches console mode and waits for the start
 * message in the log. Dispose aborts every kept channel before killing the process. The tests read
 * the log and the database, open one channel per service contract over TCP and make plain HTTP
 * requests to see that each part answers.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using BELTARIA.Agent.Services.Faults;
using BELTARIA.Agent.Service.Business.TaskReports;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIA.Agent.Tests
{
    /// <summary>
    /// The agent service as the README starts it: `mono BELTARIAAgent.exe -c` in a layout of its own
    /// (bin/, Config/, Files/) with its own agent database and ports, against the SQL Server stand-in.
    /// </summary>
    public sealed class AgentServiceProcess : IDisposable
    {
        // Below the ephemeral port range, so no outgoing connection holds them at start.
        public const int TcpPort = 31830, HttpPort = 31831, LegacyPort = 31839;
        /// <summary>
        /// A database name of its own, dropped by the constructor before the start, so every start
        /// has to create the agent database afresh.
        /// </summary>
        public const string Database = "RSP_STARTPATH";
        /// <summary>
        /// Connection to master, needed because the agent database cannot be dropped from inside
        /// itself.
        /// </summary>
        public const string Master = "Server=127.0.0.1;Database=master;User ID=sa;Password=Stand1n!";
        public static readonly string Layout = Path.Combine(Path.GetTempPath(), "agent-startpath");
        /// <summary>
        /// Standard output and error of the process, appended under a lock on the builder because
        /// both streams raise their events on their own threads.
        /// </summary>
        public readonly StringBuilder Output = new StringBuilder();
        public readonly string Log;
        private readonly Process process;
        /// <summary>
        /// Channels handed out by Keep, kept open until Dispose aborts them.
        /// </summary>
        private readonly List<ICommunicationObject> channels = new List<ICommunicationObject>();

        public AgentServiceProcess()
        {
            string root = FindRoot();
            // The script is run to completion first, because the drop on the next line needs the
            // SQL server to answer.
            Process.Start(new ProcessStartInfo("bash", "stubs/standins.sh start") { WorkingDirectory = root, UseShellExecute = false }).WaitForExit();
            Query(Master, "IF DB_ID(@name) IS NOT NULL DROP DATABASE [" + Database + "]", new SqlParameter("@name", Database));

            // Deleting the layout first leaves no file from an earlier run behind.
            if (Directory.Exists(Layout)) Directory.Delete(Layout, true);
            string bin = Directory.CreateDirectory(Path.Combine(Layout, "bin")).FullName;
            string here = AppDomain.CurrentDomain.BaseDirectory;
            // Only .dll and .exe files from the test output go to bin; the configuration file
            // comes from the project's App.config instead.
            foreach (string file in Directory.GetFiles(here).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            XmlDocument appConfig = new XmlDocument();
            appConfig.Load(Path.Combine(root, "BELTARIAAgent", "App.config"));
            ((XmlElement)appConfig.SelectSingleNode("//add[@key='LegacyRemotingServicePort']")).SetAttribute("value", LegacyPort.ToString());
            appConfig.Save(Path.Combine(bin, "BELTARIAAgent.exe.config"));

            string config = Directory.CreateDirectory(Path.Combine(Layout, "Config")).FullName;
            // The Config folder beside the test output is copied whole, and then two of its files
            // are edited by plain text replacement.
            foreach (string file in Directory.GetFiles(Path.Combine(here, "..", "Config")))
                File.Copy(file, Path.Combine(config, Path.GetFileName(file)));
            string system = Path.Combine(config, "RSP.Agent.Common.System.config");
            // Replace matches the exact attribute text; if the file's text differs, the database
            // name stays RSP.
            File.WriteAllText(system, File.ReadAllText(system).Replace("name=\"Database\" value=\"RSP\"", "name=\"Database\" value=\"" + Database + "\""));
            string remoting = Path.Combine(config, "RSP.Agent.Service.Remoting.config");
            // Endpoints on ports 48800 and 48801 move to TcpPort and HttpPort, which are the ports
            // the tests connect to.
            File.WriteAllText(remoting, File.ReadAllText(remoting).Replace(":48800/", ":" + TcpPort + "/").Replace(":48801/", ":" + HttpPort + "/"));
            Directory.CreateDirectory(Path.Combine(Layout, "Files", "Web"));
            // A known file for the web server test to fetch through HTTP.
            File.WriteAllText(Path.Combine(Layout, "Files", "Web", "hello.txt"), "served by the agent");

            // The log folder is derived from the layout's folder name, and its old logs are
            // deleted so the wait below cannot match a message from a previous run.
            Log = Utility.DefaultLogFolder(true, Path.GetFileName(Layout));
            foreach (string old in Directory.GetFiles(Log, "*.log")) File.Delete(old);

            // The -c argument starts console mode, which the first test checks for in Output.
            process = Process.Start(new ProcessStartInfo("mono", "BELTARIAAgent.exe -c")
            {
                WorkingDirectory = bin, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            process.OutputDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
            // Both streams are read asynchronously, so the child process does not block on a full
            // pipe.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Waits up to 240 rounds of half a second (two minutes) and stops early if the process
            // exits or the log shows the controller started; a timeout does not throw here, and
            // the tests fail instead.
            for (int i = 0; i < 240 && !process.HasExited && !LogText().Contains("Agent controller started"); i++)
                Thread.Sleep(500);
        }

        /// <summary>The text of the service's log files (UTF-16, still open for writing).</summary>
        public string LogText()
        {
            StringBuilder text = new StringBuilder();
            // Each file is opened with read, write and delete sharing because the service still
            // holds it open; Encoding.Unicode with byte-order-mark detection reads the UTF-16
            // text.
            foreach (string file in Directory.GetFiles(Log, "*.log"))
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (StreamReader reader = new StreamReader(stream, Encoding.Unicode, true))
                    text.Append(reader.ReadToEnd());
            return text.ToString();
        }

        /// <summary>
        /// Returns only the first column of each row as a boxed value; a query with no rows gives
        /// an empty list.
        /// </summary>
        public static List<object> Query(string connection, string sql, params SqlParameter[] parameters)
        {
            List<object> rows = new List<object>();
            using (SqlConnection c = new SqlConnection(connection))
            using (SqlCommand command = new SqlCommand(sql, c))
            {
                command.Parameters.AddRange(parameters);
                c.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read()) rows.Add(reader[0]);
            }
            return rows;
        }

        /// <summary>Keeps a channel the tests open (one per contract) till Dispose aborts them all: under Mono a session
        /// closed while another connects to the port can leave that connect unanswered.</summary>
        public T Keep<T>(T channel)
        {
            // The channel must be a communication object, as factory channels are, or the cast
            // throws; the lock guards against concurrent adds.
            lock (channels) channels.Add((ICommunicationObject)channel);
            return channel;
        }

        /// <summary>
        /// Walks up from this source file's folder, which CallerFilePath fills in at compile time,
        /// until a folder holds stubs/standins.sh.
        /// </summary>
        private static string FindRoot([CallerFilePath] string source = "")
        {
            DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(source));
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", "standins.sh"))) dir = dir.Parent;
            return dir.FullName;
        }

        public void Dispose()
        {
            // Channels are aborted rather than closed before the kill, so no close handshake waits
            // on the service.
            foreach (ICommunicationObject channel in channels) channel.Abort();
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>Callbacks of the duplex contracts; the calls below raise none.</summary>
    internal class Callbacks : ITaskCallBackService, IContentUploadCallBackService, IPackageDownloadCallBackService, IFileServiceCallback, ITaskExecutionServiceCallback
    {
        /// <summary>
        /// Every callback does nothing, and the two that return a value return 0.
        /// </summary>
        public void OnTaskChanged(TaskEntity taskEntity, RSPCallBackOperation operation) { }
        public void OnUploadRequestChanged(CurUploadRequestEntity uploadRequestEntity, RSPCallBackOperation operation) { }
        public void OnCurContentUploadChanged(CurContentEntity curContentEntity, RSPCallBackOperation operation) { }
        public void OnPackageChanged(PackageEntity packageEntity, RSPCallBackOperation operation) { }
        public void OnFileTransfer(string fileName, long totalBytes, long transferedBytes) { }
        public void OnTaskNotification(string taskName, ExecutionStatus executionStatus) { }
        public void OnTaskExecutionReport(TaskReport report) { }
        public void OnMessageAlert(string message) { }
        public void OnRemoteException(RSPFault fault) { }
        public void OnSqlNotification(string taskName, string content) { }
        public int OnSpecialEvent(SpecialEventType specialEventType) { return 0; }
        public int OnExternalView(string fileName) { return 0; }
        public void OnStepNotification(string stepName, StepNotificationEventType eventType, Dictionary<string, string> values) { }
        public void OnDatabaseNotification(string dbName, int companyId, ExecutionStatus executionStatus) { }
    }

    /// <summary>
    /// IClassFixture shares one AgentServiceProcess between both tests, so the service starts once
    /// and the channels they keep stay open until the fixture is disposed.
    /// </summary>
    public class AgentServiceStartTests : IClassFixture<AgentServiceProcess>
    {
        private readonly AgentServiceProcess agent;

        public AgentServiceStartTests(AgentServiceProcess agent)
        {
            this.agent = agent;
        }

        /// <summary>A channel of one session: under Mono a contract not marked sessionful connects anew for every call.</summary>
        private T Channel<T>(string name)
        {
            // No transport security and the largest message size, so large replies are not
            // rejected; the address is the TCP port, then /RSP/, then the contract name.
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue },
                "net.tcp://localhost:" + AgentServiceProcess.TcpPort + "/RSP/" + name);
            // SessionMode.Required is set on the contract before the channel is created, so all
            // calls share one connection.
            factory.Endpoint.Contract.SessionMode = SessionMode.Required;
            return agent.Keep(factory.CreateChannel());
        }

        private T Duplex<T>(string name)
        {
            // Each duplex channel gets its own Callbacks instance in its InstanceContext.
            return agent.Keep(new DuplexChannelFactory<T>(new InstanceContext(new Callbacks()), new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue },
                "net.tcp://localhost:" + AgentServiceProcess.TcpPort + "/RSP/" + name).CreateChannel());
        }

        [Fact]
        public void ConsoleStartCreatesTheAgentDatabaseAndLogsThatItStarted()
        {
            // The log is read once, after the fixture's wait, so every message checked below must
            // have been written by the time the controller start was logged.
            string log = agent.LogText();
            Assert.Contains("Start RSP Agent Service in Console mode", agent.Output.ToString());
            Assert.Contains("RSP database created", log);
            Assert.Contains("Legacy remoting service started", log);
            Assert.Contains("Agent controller started", log);

            // Every table the agent's entities map to (the studio's S_ tables come with the studio
            // database) exists in the agent database, which is at the current version.
            string db = "Server=127.0.0.1;Database=" + AgentServiceProcess.Database + ";User ID=sa;Password=Stand1n!";
            // Names are lowercased on both sides, so the comparison ignores case.
            HashSet<string> tables = new HashSet<string>(AgentServiceProcess.Query(db, "SELECT CAST(name AS nvarchar(128)) FROM sys.tables").Select(n => n.ToString().ToLowerInvariant()));
            // Mapping attributes are found by type name through reflection over the entity
            // assembly, and TableName is read with its brackets stripped.
            List<string> mapped = typeof(TaskEntity).Assembly.GetTypes()
                .SelectMany(t => t.GetCustomAttributes(false)).Where(a => a.GetType().Name == "EntityMappingAttribute")
                .Select(a => ((string)a.GetType().GetProperty("TableName").GetValue(a)).Trim('[', ']'))
                .Where(n => !n.StartsWith("S_")).ToList();
            // The count of mapped non-S_ tables is pinned, so adding or removing a mapping fails
            // here until the number changes.
            Assert.Equal(35 - 3, mapped.Count);
            Assert.Empty(mapped.Where(n => !tables.Contains(n.ToLowerInvariant())).ToList());
            // Single requires exactly one sys.db_version row, and its value must equal the running
            // version.
            Assert.Equal(Utility.VersionNumber.ToString(), AgentServiceProcess.Query(db,
                "SELECT PropertyValue FROM SystemProperty WHERE PropertyName = @name", new SqlParameter("@name", "sys.db_version")).Single());
        }

        [Fact]
        public void EveryContractAnswersOneCall()
        {
            Assert.True(Channel<IGeneralSerivce>("GeneralSerivce").PingRSPService() > 0);
            // No user ships: the first is made while none exists, and the console logs on with it before its other calls.
            IUserService users = Channel<IUserService>("UserService");
            Assert.True(users.SaveUser(new UserEntity { Name = "admin", Password = "Admin1234", GroupName = GroupName.Admin, Email = "", IsUserLock = IsUserLock.Active }));
            Assert.True(users.LogOn("admin", "Admin1234", ClientType.Console));
            Assert.Equal(Utility.VersionNumber.ToString(), Channel<IDatabaseService>("DatabaseService").GetSystemProperty("sys.db_version"));
            // Every configuration group is read from its file in Config/.
            IConfigurationService configuration = Channel<IConfigurationService>("ConfigurationService");
            Assert.Equal("English", configuration.GetGeneralConfig().Language);
            // Every parameterless method whose name ends in Config is invoked through reflection
            // and must return non-null; the method name serves as the failure message.
            foreach (MethodInfo get in typeof(IConfigurationService).GetMethods().Where(m => m.Name.EndsWith("Config") && m.GetParameters().Length == 0))
                Assert.True(get.Invoke(configuration, null) != null, get.Name);
            // A freshly created agent database has no companies, results or tasks, so these calls
            // are expected to return empty lists or false.
            Assert.Empty(Channel<ICompanyService>("CompanyService").GetAllCompanies());
            Assert.Empty(Channel<IResultService>("ResultService").GetResultsByTaskGuid("0000000000"));
            Assert.False(Channel<ICorrectiveTaskService>("CorrectiveTaskService").IsTaskRepetitiveEnabled("0000000000"));
            Assert.True(Channel<IPretestService>("PretestService").GetPretestPackage(1) <= 0);
            // The user saved above must be the only one listed.
            Assert.Equal("admin", users.GetUserList().Single().Name);
            Assert.NotNull(Channel<ICertificateService>("CertService").GetCertificates());
            Assert.False(Channel<ICertificateTransferService>("CertificateService").ImportCertificateTask("missing.xml"));
            Assert.True(Channel<IBackupRestoreService>("BackupRestoreService").GetRSPSLDInterfaceVersion() >= 0);
            Assert.Empty(Duplex<ITaskService>("TaskService").GetAllTasks());
            Assert.False(Duplex<ITaskExecutionService>("TaskExecutionService").CancelTask("0000000000"));
            Assert.Empty(Duplex<IContentUploadService>("ContentUploadService").GetAllRequests());
            // The agent records its own installed version as a package when it starts.
            Assert.Contains(Utility.VersionNumber.ToString(), Duplex<IPackageDownloadService>("PackageDownloadService").GetAllRSPPackages().Select(p => p.VersionNumber.ToString()));
            Assert.False(Duplex<IFileService>("FileService").FileExists("missing.txt"));

            // The REST side: the JSON upload contract and the file server.
            using (WebClient web = new WebClient())
            {
                string rest = "http://localhost:" + AgentServiceProcess.HttpPort + "/RSP/";
                // An empty upload list comes back as the JSON array [].
                Assert.Equal("[]", web.DownloadString(rest + "ContentUploadService_Generic/GetAllUploadItems"));
                Assert.Equal("served by the agent", web.DownloadString(rest + "WebServer/hello.txt"));
                // DownloadString throws WebException on a 404, and the exception's response
                // carries the status code checked next.
                WebException missing = Assert.Throws<WebException>(() => web.DownloadString(rest + "WebServer/missing.txt"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
            }
        }
    }
}
