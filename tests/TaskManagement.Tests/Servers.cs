using BELTARIA.Agent.Common.Utilities;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

namespace TaskManagement.Tests
{
    /// <summary>
    /// The servers the task management app works against, started through their stubs scripts when their
    /// ports are closed: the SQL Server stand-in (stubs/sqlserver/standin.sh) and the WebDAV stand-in
    /// (stubs/webdav/start.sh). A Config folder holds what the app reads: the common library's system
    /// config pointed at the database TaskManagementTests (users) and the app's own task database and
    /// WebDAV connection (TaskManagement/Config/RSP.Agent.Studio.System.config). The users and logon settings come
    /// from the studio schema script (the agent's StudioConstructs.V300000.sql, batches split on "GO--" as the
    /// agent's upgrader does); the task, customer and assignment tables are created from the reporting
    /// model's script (WelriVel's ReportingDB.sql).
    /// </summary>
    public sealed class Servers
    {
        public const string UserDatabase = "TaskManagementTests";
        public const string TaskDatabase = "BELTARIASrv";
        public readonly string ConfigFolder;
        private readonly int sqlPort;
        private readonly string studioSchema;

        public Servers() : this(null)
        {
        }

        // A build with --artifacts-path puts the tests outside the tree: then the tree is found from this file.
        private Servers(string root, [System.Runtime.CompilerServices.CallerFilePath] string source = "")
        {
            foreach (var start in new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(source) })
                for (var dir = start; root == null && dir != null; dir = Path.GetDirectoryName(dir))
                    if (File.Exists(Path.Combine(dir, "stubs", "sqlserver", "standin.sh"))) root = dir;
            var stubs = Path.Combine(root, "stubs");
            sqlPort = int.Parse(Regex.Match(File.ReadAllText(Path.Combine(stubs, "sqlserver", "standin.json")), "\"Port\"\\s*:\\s*(\\d+)").Groups[1].Value);
            if (!Answers(sqlPort))
                Run(Path.Combine(stubs, "sqlserver", "standin.sh"), "start");
            if (!Answers(48880))
                Run(Path.Combine(stubs, "webdav", "start.sh"), "");

            ConfigFolder = Path.Combine(Path.GetTempPath(), "taskmanagement-tests-" + Guid.NewGuid().ToString("N"), "Config") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(ConfigFolder);
            foreach (var file in Directory.GetFiles(Path.Combine(root, "BELTARIAAgentCommon", "Config")))
                File.Copy(file, Path.Combine(ConfigFolder, Path.GetFileName(file)));
            foreach (var file in Directory.GetFiles(Path.Combine(root, "TaskManagement", "Config")))
                File.Copy(file, Path.Combine(ConfigFolder, Path.GetFileName(file)), true);
            File.Copy(Path.Combine(root, "SyveTia", "Config", "RSP.Agent.Studio.Reporting.config"), Path.Combine(ConfigFolder, "RSP.Agent.Studio.Reporting.config"));
            var system = Path.Combine(ConfigFolder, "RSP.Agent.Common.System.config");
            File.WriteAllText(system, Regex.Replace(File.ReadAllText(system), "(name=\"Database\" value=\")[^\"]*", "${1}" + UserDatabase));
            Utility.ConfigurationFolder = ConfigFolder;

            studioSchema = Path.Combine(root, "BELTARIAAgent", "src", "Service", "Upgrade", "Scripts", "StudioConstructs.V300000.sql");
            CreateStudioTables();

            var reportingModel = File.ReadAllText(Path.Combine(root, "WelriVel", "Model", "ReportingDB.sql"));
            // BELTARIASrv is also the reporting tests' database: their customer and assignment tables are only made when missing.
            foreach (var table in new[] { "D_TaskDefinition", "S_CustomerMasterData", "D_TaskAssignment" })
                Execute(TaskDatabase, "IF OBJECT_ID('dbo." + table + "') IS " + (table == "D_TaskDefinition" ? "NOT NULL DROP TABLE [dbo].[" + table + "]\n" : "NULL\n") +
                        Regex.Match(reportingModel, @"CREATE TABLE \[dbo\]\.\[" + table + @"\][^;]*;").Value);
            // The studio's TaskConfiguration creates its approval table itself when it first saves one.
            Execute(TaskDatabase, "IF OBJECT_ID('dbo.D_TaskConfiguration') IS NOT NULL DROP TABLE [dbo].[D_TaskConfiguration]");
        }

        /// <summary>
        /// The users and logon settings tables afresh, as the studio schema script makes and fills them.
        /// </summary>
        public void CreateStudioTables()
        {
            Execute(UserDatabase, "IF OBJECT_ID('dbo.S_User') IS NOT NULL DROP TABLE [dbo].[S_User]\n" +
                    "IF OBJECT_ID('dbo.S_GeneralSettings') IS NOT NULL DROP TABLE [dbo].[S_GeneralSettings]");
            foreach (var batch in File.ReadAllText(studioSchema).Split(new[] { "GO--" }, StringSplitOptions.RemoveEmptyEntries))
                Execute(UserDatabase, batch);
        }

        public string ConnectionString(string database)
        {
            return "Data Source=127.0.0.1," + sqlPort + ";Initial Catalog=" + database + ";User ID=sa;Password=Stand1n!;Encrypt=false";
        }

        public void Execute(string database, string sql)
        {
            using (var c = new SqlConnection(ConnectionString(database)))
            {
                c.Open();
                new SqlCommand(sql, c).ExecuteNonQuery();
            }
        }

        private static void Run(string script, string arguments)
        {
            using (var p = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\" " + arguments) { UseShellExecute = false }))
                p.WaitForExit();
        }

        private static bool Answers(int port)
        {
            try { using (var c = new TcpClient()) { c.Connect("127.0.0.1", port); return true; } }
            catch (SocketException) { return false; }
        }
    }

    /// <summary>
    /// The tests share the process-wide Config folder, so they run one class at a time.
    /// </summary>
    [CollectionDefinition("Servers")]
    public class ServersCollection : ICollectionFixture<Servers>
    {
    }
}
