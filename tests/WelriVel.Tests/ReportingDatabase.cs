using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace WelriVel.Tests
{
    /// <summary>
    /// Test setup for the reporting database: starts the SQL Server stand-in (stubs/standins.sh, else
    /// stubs/sqlserver/standin.sh), creates the
    /// database BELTARIASrv and runs WelriVel's table script (ReportingDB.sql) when its tables are missing.
    /// The reporting program has no create/upgrade path of its own, so the tests apply the script.
    /// </summary>
    public static class ReportingDatabase
    {
        public const string Server = "127.0.0.1,1433";
        public const string Name = "BELTARIASrv";
        public const string User = "sa";
        public const string Password = "Stand1n!";
        private static readonly object Sync = new object();
        /// <summary>
        /// It is set only after every step has succeeded, so a call that throws leaves it false and
        /// the next call tries again.
        /// </summary>
        private static bool ready;

        /// <summary>
        /// The connection uses SQL Server authentication with the fixed user and password; the
        /// database is chosen per call (master or BELTARIASrv).
        /// </summary>
        public static string ConnectionString(string database) =>
            new SqlConnectionStringBuilder { DataSource = Server, InitialCatalog = database, UserID = User, Password = Password }.ConnectionString;

        public static void EnsureCreated()
        {
            lock (Sync)
            {
                if (ready) return;
                StartStandIn();
                using (var master = new SqlConnection(ConnectionString("master")))
                {
                    master.Open();
                    var exists = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @name", master);
                    exists.Parameters.AddWithValue("@name", Name);
                    if (Convert.ToInt32(exists.ExecuteScalar()) == 0)
                        new SqlCommand("CREATE DATABASE [" + Name + "]", master).ExecuteNonQuery();
                }
                using (var db = new SqlConnection(ConnectionString(Name)))
                {
                    db.Open();
                    var tables = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @name", db);
                    tables.Parameters.AddWithValue("@name", "T_RawResult");
                    // The presence of T_RawResult is taken to mean the whole script has already
                    // run.
                    if (Convert.ToInt32(tables.ExecuteScalar()) == 0)
                    {
                        string script;
                        using (var stream = typeof(RSPSrvEntities).Assembly.GetManifestResourceStream("WelriVel.ReportingDB.sql"))
                        using (var reader = new StreamReader(stream))
                            script = reader.ReadToEnd();
                        // GO is a batch separator, not T-SQL, so the script is split on lines
                        // holding only GO. The match is case-sensitive and multiline, so "^" and
                        // "$" match at each line.
                        foreach (var batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline))
                            if (batch.Trim().Length > 0 && !Regex.IsMatch(batch, @"^(\s*--[^\n]*\n?|\s)*$"))
                                new SqlCommand(batch, db).ExecuteNonQuery();
                    }
                }
                ready = true;
            }
        }

        private static void StartStandIn()
        {
            // A server already listening on the port is used as it is, and no script runs.
            if (PortOpen()) return;
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "stubs", "standins.sh"))) dir = dir.Parent;
            if (dir == null) throw new InvalidOperationException("stubs/standins.sh not found above " + AppDomain.CurrentDomain.BaseDirectory);
            // The scripts are tried in order, stopping once the port answers; a script that does
            // not exist is skipped.
            foreach (var script in new[] { "stubs/standins.sh", "stubs/sqlserver/standin.sh" })
            {
                if (PortOpen()) break;
                if (!File.Exists(Path.Combine(dir.FullName, script))) continue;
                using (var p = Process.Start(new ProcessStartInfo("bash", script + " start") { WorkingDirectory = dir.FullName, UseShellExecute = false }))
                    p.WaitForExit();
            }
            // The port is polled up to 120 times at 500 ms, so the server has about 60 seconds to
            // start listening.
            for (int i = 0; i < 120 && !PortOpen(); i++) Thread.Sleep(500);
            if (!PortOpen()) throw new InvalidOperationException("The SQL Server stand-in does not answer on 127.0.0.1:1433.");
        }

        private static bool PortOpen()
        {
            // Only a SocketException counts as "not open"; any other exception propagates to the
            // caller.
            try { using (var c = new TcpClient()) { c.Connect("127.0.0.1", 1433); return true; } }
            catch (SocketException) { return false; }
        }
    }
}
