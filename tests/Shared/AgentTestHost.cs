using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;
using System.Xml;

namespace AgentTests.Shared
{
    /// <summary>
    /// What the agent test hosts share (linked into the TaskJobs, AgentJobs and AgentServiceClient tests): the
    /// repository root, the stand-ins' start, a copy of the built configuration with the host's own database and
    /// ports, the run and SQL helpers, and the host's WCF channels. A host keeps every channel it opens, one session
    /// per contract (and callback), for its whole lifetime and aborts them all when it is disposed: under Mono the
    /// net.tcp listener drops a connect that races the close of another session on its port.
    /// </summary>
    public abstract class AgentTestHost
    {
        public const string Master = "Server=127.0.0.1;Database=master;User ID=sa;Password=Stand1n!;Enlist=false";
        public static readonly string Root = FindRoot();
        private static readonly List<Tuple<string, object, ICommunicationObject>> channels = new List<Tuple<string, object, ICommunicationObject>>();

        static AgentTestHost()
        {
            // Each kept session holds a pool thread in a socket read, and Mono's pool is slow to add threads beside them.
            ThreadPool.SetMinThreads(64, 64);
        }

        /// <summary>The slot that the environment variable gives (0 when unset): several runs share a machine.</summary>
        public static int Slot(string variable)
        {
            return int.TryParse(Environment.GetEnvironmentVariable(variable), out int slot) ? slot : 0;
        }

        public static void StartStandIns()
        {
            Run("bash", "stubs/standins.sh start");
        }

        /// <summary>Copies a configuration folder and gives the copy its own agent database and WCF ports.</summary>
        public static void CopyConfig(string from, string to, string database, int tcpPort, int httpPort)
        {
            Copy(from, to);
            SetConfigProperty(Path.Combine(to, "RSP.Agent.Common.System.config"), "Database", database);
            string remoting = Path.Combine(to, "RSP.Agent.Service.Remoting.config");
            File.WriteAllText(remoting, File.ReadAllText(remoting).Replace(":48800/", ":" + tcpPort + "/").Replace(":48801/", ":" + httpPort + "/"));
        }

        public static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public static void SetConfigProperty(string path, string name, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            ((XmlElement)doc.SelectSingleNode("//property[@name='" + name + "']")).SetAttribute("value", value);
            doc.Save(path);
        }

        public static void DropDatabase(string database)
        {
            if (Scalar(Master, "SELECT COUNT(*) FROM sys.databases WHERE name = @name", new SqlParameter("@name", database)).ToString() != "0")
                Execute(Master, "DROP DATABASE [" + database + "]");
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

        /// <summary>A plain net.tcp channel of the agent on the port, kept for the host's lifetime.</summary>
        public static T Channel<T>(int port, string name)
        {
            return Keep(typeof(T) + " " + name, null, () => Sessionful(new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue },
                "net.tcp://localhost:" + port + "/RSP/" + name)).CreateChannel());
        }

        /// <summary>
        /// The factory with its contract marked as sessionful: Mono then makes its channel one net.tcp session that
        /// stays open, where it otherwise connects and closes again for every call.
        /// </summary>
        public static TFactory Sessionful<TFactory>(TFactory factory) where TFactory : ChannelFactory
        {
            factory.Endpoint.Contract.SessionMode = SessionMode.Required;
            return factory;
        }

        /// <summary>A duplex net.tcp channel with the callback object, kept for the host's lifetime.</summary>
        public static T DuplexChannel<T>(object callback, int port, string name)
        {
            return Keep(typeof(T) + " " + name, callback, () => new DuplexChannelFactory<T>(new InstanceContext(callback),
                new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue }, "net.tcp://localhost:" + port + "/RSP/" + name).CreateChannel());
        }

        /// <summary>
        /// The kept channel of the key and callback object (null for a plain channel), made when there is none yet or
        /// the kept one was closed or faulted (its caller gets a channel that works).
        /// </summary>
        public static T Keep<T>(string key, object callback, Func<T> create)
        {
            lock (channels)
            {
                int at = channels.FindIndex(c => c.Item1 == key && ReferenceEquals(c.Item2, callback));
                if (at >= 0 && channels[at].Item3.State <= CommunicationState.Opened) return (T)channels[at].Item3;
                T channel = create();
                channels.Insert(0, Tuple.Create(key, callback, (ICommunicationObject)channel));   // a closed one stays till the end too
                return channel;
            }
        }

        /// <summary>Aborts every kept channel (at the end of the host's lifetime, before the agent stops).</summary>
        public static void AbortChannels()
        {
            lock (channels)
            {
                foreach (Tuple<string, object, ICommunicationObject> channel in channels)
                    channel.Item3.Abort();
                channels.Clear();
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
    }
}
