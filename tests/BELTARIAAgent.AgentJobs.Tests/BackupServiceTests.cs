/*
 * Saves two backup statistics through the agent's BackupRestoreManager on a separate thread. It
 * then reads them back through the backup service to check the server list, database names, counts
 * with and without a date filter, page order and empty results.
 */
using System;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class BackupServiceTests
    {
        private readonly AgentHost agent;
        public BackupServiceTests(AgentHost agent) { this.agent = agent; }

        [Fact]
        public void BackupHistoryIsKeptAndListedByServerDatabaseAndDate()
        {
            // A finished backup records its statistic through the manager (as the backup step does).
            DateTime time = new DateTime(2026, 3, 4, 22, 0, 0);
            System.Threading.Thread save = new System.Threading.Thread(() =>
            {
                BackupRestoreManager manager = AgentController.Current.GetManager<BackupRestoreManager>();
                // One full backup on 4 March 2026 and one differential on the next day, told apart
                // by set IDs 81 and 82.
                manager.Save(new BackupStatisticEntity { Server = "jobs-server", DbName = "SBOJOBS8", Time = time, ActionType = ActionType.UserAction, BackupType = BackupType.Full, BackupSetId = 81 });
                manager.Save(new BackupStatisticEntity { Server = "jobs-server", DbName = "SBOJOBS8", Time = time.AddDays(1), ActionType = ActionType.Schedule, BackupType = BackupType.Differential, BackupSetId = 82 });
            });
            save.Start();
            // Join waits for both saves before the service is queried.
            save.Join();

            IBackupRestoreService backups = AgentHost.Channel<IBackupRestoreService>("BackupRestoreService");
            Assert.Contains("jobs-server", backups.GetAllServers());
            Assert.Equal(new[] { "SBOJOBS8" }, backups.GetAllDbNames("jobs-server"));
            // With the flag true the count is 2, so that flag applies no date filter.
            Assert.Equal(2, backups.GetBackupHistoryCountByServerDatabaseDate("jobs-server", "SBOJOBS8", true));
            // All dates unticked but none picked: the console sends two empty dates, which filter nothing.
            Assert.Equal(2, backups.GetBackupHistoryCountByServerDatabaseDate("jobs-server", "SBOJOBS8", false, null, null));
            var page = backups.GetPagedBackupHistoriesByServerDatabaseDate(10, 1, "Time", false, "jobs-server", "SBOJOBS8", true);
            // The later backup (82) comes first, so sorting by Time with false gives newest first.
            Assert.Equal(new[] { 82, 81 }, page.Select(b => b.BackupSetId).ToArray());
            // Pages count from 1; an empty server name has no databases.
            Assert.Empty(backups.GetPagedBackupHistoriesByServerDatabaseDate(10, 0, "Time", false, "jobs-server", "SBOJOBS8", true));
            Assert.Empty(backups.GetAllDbNames(""));
        }
    }
}
