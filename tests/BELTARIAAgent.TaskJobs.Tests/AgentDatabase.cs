using System.Data.SqlClient;
using System.IO;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Upgrade;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    /// <summary>
    /// The agent database of these tests in the SQL Server stand-in: dropped, then made again by
    /// the service's own first-start path (DatabaseUpdater.Create: the upgrade scripts).
    /// </summary>
    internal static class AgentDatabase
    {
        public const string Master = "Server=127.0.0.1;Database=master;User ID=sa;Password=Stand1n!;Enlist=false";

        public static void Create()
        {
            if (Scalar(Master, "SELECT COUNT(*) FROM sys.databases WHERE name = @name", new SqlParameter("@name", AgentHost.Database)).ToString() != "0")
                Execute(Master, "DROP DATABASE [" + AgentHost.Database + "]");
            string backup = Path.Combine(Path.GetTempPath(), "taskjobs-backup") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(backup);
            if (!new DatabaseUpdater(backup).Create(DbServerType.MSSQL))
                throw new System.InvalidOperationException("The agent database was not created");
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
    }
}
