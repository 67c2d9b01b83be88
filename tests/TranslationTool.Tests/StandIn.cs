using System;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;

namespace TranslationTool.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in and the ODBC entry through stubs/standins.sh, and lays out the
    /// SCLC and SINF tables of database SBO-COMMON the way a test needs them.
    /// </summary>
    public sealed class StandIn
    {
        public const string Server = "127.0.0.1";
        public const string User = "sa";
        public const string Password = "Stand1n!";

        public const string SclcColumns =
            "LangCode int NOT NULL PRIMARY KEY, BaseID int NULL, HotKeyID int NULL, Updated datetime NULL, [File] image NULL, " +
            "FileName nvarchar(254) NULL, UpdTime int NULL, Version nvarchar(20) NULL, PatchLevel nvarchar(20) NULL";

        public StandIn()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "standins.sh")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            var start = new ProcessStartInfo("bash", "stubs/standins.sh start") { WorkingDirectory = dir, UseShellExecute = false };
            using (var process = Process.Start(start))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("stubs/standins.sh start failed with exit code " + process.ExitCode);
            }
        }

        private const string ConnectionString = "driver={SQL Server};server=" + Server + ";database=SBO-COMMON;uid=" + User + ";pwd=" + Password + ";";

        /// <summary>Runs statements in SBO-COMMON (the stand-in creates the database at the first login to it).</summary>
        public static void Execute(params string[] statements)
        {
            using (var connection = new OdbcConnection(ConnectionString))
            {
                connection.Open();
                foreach (string statement in statements)
                    using (var command = new OdbcCommand(statement, connection))
                        command.ExecuteNonQuery();
            }
        }

        /// <summary>Drops SCLC and SINF and creates them again, SCLC with the given columns.</summary>
        public void ResetTables(string sclcColumns = SclcColumns)
        {
            Execute(
                "DROP TABLE IF EXISTS SCLC",
                "DROP TABLE IF EXISTS SINF",
                "CREATE TABLE SCLC (" + sclcColumns + ")",
                "CREATE TABLE SINF (Version int NULL, PatchLevel nvarchar(20) NULL)");
        }

        public static object Scalar(string query)
        {
            using (var connection = new OdbcConnection(ConnectionString))
            {
                connection.Open();
                using (var command = new OdbcCommand(query, connection))
                    return command.ExecuteScalar();
            }
        }
    }
}
