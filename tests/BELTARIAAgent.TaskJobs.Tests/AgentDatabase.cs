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
        public static void Create()
        {
            AgentHost.DropDatabase(AgentHost.Database);
            string backup = Path.Combine(Path.GetTempPath(), "taskjobs-backup") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(backup);
            if (!new DatabaseUpdater(backup).Create(DbServerType.MSSQL))
                throw new System.InvalidOperationException("The agent database was not created");
        }
    }
}
