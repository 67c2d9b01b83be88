/*
 * Checks three things the scheduled backups depend on. First, how the schedule calculator picks
 * the next run time for daily, weekly and monthly strategies. Second, which schedules the running
 * agent's backup container registers for each kind of entity in the process-wide
 * ThreadPoolScheduler. Third, how the static ReplacePassword hides the share password in logged
 * error text. The scheduling test reads schedules straight from ThreadPoolScheduler.Instance and
 * removes every entity it added in a finally block, so other tests in the "agent" collection see
 * no leftover schedules.
 */
using System;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Infrastructure;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    /// <summary>The rules the scheduled backups rest on: when a backup strategy runs next, which backups an entity gets, and what a logged backup error may show.</summary>
    [Collection("agent")]
    public class BackupRuleTests
    {
        /// <summary>
        /// xUnit passes in the single AgentHost shared by the "agent" collection, which it creates
        /// before the collection's first test runs.
        /// </summary>
        private readonly AgentHost agent;
        public BackupRuleTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// Builds a calculator for a blank CompanyEntity and parses the time with TimeSpan.Parse,
        /// so "22:00" becomes 22 hours. It fails the test if GetNextValidTimeAfter reports no valid
        /// time. The day defaults let the daily cases leave out both day arguments.
        /// </summary>
        private static DateTime Next(DateTime from, StrategyType type, string time, DayOfWeek dayOfWeek = DayOfWeek.Sunday, int dayOfMonth = 1)
        {
            DateTime next;
            Assert.True(new ThreadPoolScheduleCalculator(new CompanyEntity()).GetNextValidTimeAfter(from, type, TimeSpan.Parse(time), dayOfWeek, dayOfMonth, out next));
            return next;
        }

        [Fact]
        public void StrategiesRunAtTheNextDailyWeeklyOrMonthlyTime()
        {
            // 20 January 2027 is a Wednesday. At 10:00 a 22:00 slot is still ahead, so it runs the
            // same day, while 08:00 has already passed and moves to the 21st.
            DateTime wednesday = new DateTime(2027, 1, 20, 10, 0, 0);
            // Daily: later today, else tomorrow.
            Assert.Equal(new DateTime(2027, 1, 20, 22, 0, 0), Next(wednesday, StrategyType.Daily, "22:00"));
            Assert.Equal(new DateTime(2027, 1, 21, 8, 0, 0), Next(wednesday, StrategyType.Daily, "08:00"));
            // Weekly: the next day of that weekday, Sunday included, from any day Sunday included.
            Assert.Equal(new DateTime(2027, 1, 22, 23, 0, 0), Next(wednesday, StrategyType.Weekly, "23:00", DayOfWeek.Friday));
            // From Wednesday the 20th, the next Monday is the 25th and the next Sunday is the
            // 24th.
            Assert.Equal(new DateTime(2027, 1, 25, 23, 0, 0), Next(wednesday, StrategyType.Weekly, "23:00", DayOfWeek.Monday));
            Assert.Equal(new DateTime(2027, 1, 24, 23, 0, 0), Next(wednesday, StrategyType.Weekly, "23:00", DayOfWeek.Sunday));
            // The 24th is itself a Sunday. At 10:00 its 23:00 slot is still ahead, so a Sunday
            // strategy stays on the same day instead of moving a week on.
            DateTime sunday = new DateTime(2027, 1, 24, 10, 0, 0);
            Assert.Equal(new DateTime(2027, 1, 24, 23, 0, 0), Next(sunday, StrategyType.Weekly, "23:00", DayOfWeek.Sunday));
            Assert.Equal(new DateTime(2027, 1, 25, 23, 0, 0), Next(sunday, StrategyType.Weekly, "23:00", DayOfWeek.Monday));
            // Monthly: that day of this month, else of the next month; a day past the month's end is its last day.
            Assert.Equal(new DateTime(2027, 1, 25, 1, 0, 0), Next(wednesday, StrategyType.Monthly, "01:00", dayOfMonth: 25));
            // Day 25 is still ahead in January, but day 5 has passed, so it moves to 5 February.
            Assert.Equal(new DateTime(2027, 2, 5, 1, 0, 0), Next(wednesday, StrategyType.Monthly, "01:00", dayOfMonth: 5));
            // April has 30 days, so day 31 falls on the 30th.
            Assert.Equal(new DateTime(2027, 4, 30, 1, 0, 0), Next(new DateTime(2027, 4, 2), StrategyType.Monthly, "01:00", dayOfMonth: 31));
            // On 31 January at 12:00, day 30 has passed. February 2027 has only 28 days, so day 30
            // becomes 28 February.
            Assert.Equal(new DateTime(2027, 2, 28, 1, 0, 0), Next(new DateTime(2027, 1, 31, 12, 0, 0), StrategyType.Monthly, "01:00", dayOfMonth: 30));
        }

        [Fact]
        public void EntitiesGetTheEnabledBackupsOfTheirServerTypeAndLoseThemByTypeAndId()
        {
            // The container belongs to the live agent, so its schedules land in the same
            // ThreadPoolScheduler.Instance that the lambda below reads.
            BackupRestoreContainer container = AgentController.Current.GetManager<BackupRestoreManager>().BackupRestoreContainer;
            // Times already passed today, so nothing fires during the test.
            BackupDate early = new BackupDate { TimeString = DateTime.Now.AddHours(-6).ToString("HH:mm:ss") };
            // Instance backup is enabled here too, yet the expectation lists only full,
            // differential and delta schedules for a company. The company shares ID 990001 with
            // the common database below.
            CompanyEntity company = new CompanyEntity { ID = 990001, DataBaseName = "RULES1", FullBackupEnable = true, DiffBackupEnable = true, DeltaBackupEnable = true,
                InstanceBackupEnable = true, FullBackup = StrategyType.Weekly, DiffBackup = StrategyType.Daily, DeltaBackup = StrategyType.Daily,
                FullBackupTime = early, DiffBackupTime = early, DeltaBackupTime = early, InstanceBackupTime = early };
            // No full strategy is set, yet the expectation below is Full/Daily. Sharing the
            // company's ID lets the unschedule check show that only the entity type decides which
            // one goes.
            B1CommonDBEntity common = new B1CommonDBEntity { ID = 990001, DataBaseName = "RULES-COMMON", FullBackupEnable = true, FullBackupTime = early };
            // Full and instance backups are both enabled, but this connection is not from C3, and
            // the expectation below is no schedule at all.
            B1ConnectionEntity hana = new B1ConnectionEntity { ID = 990002, DbServerType = DbServerType.HANA, FullBackupEnable = true, InstanceBackupEnable = true,
                InstanceBackup = StrategyType.Monthly, FullBackupTime = early, InstanceBackupTime = early };
            B1ConnectionEntity hanaFromC3 = new B1ConnectionEntity { ID = 990003, DbServerType = DbServerType.HANA, IsFromC3 = true, InstanceBackupEnable = true,
                InstanceBackup = StrategyType.Monthly, InstanceBackupTime = early };
            try
            {
                foreach (DBBackupEntity entity in new DBBackupEntity[] { company, common, hana, hanaFromC3 })
                    container.ScheduleDBBackup(entity);
                // Picks the schedules whose Target is the given entity and sorts them by Memo, so
                // each expected array has a fixed order. Each one is rendered as
                // "Memo/StrategyType".
                Func<DBEntity, object[]> scheduled = e => ThreadPoolScheduler.Instance.ThreadPoolSchedules.Where(i => i.Target == e)
                    .OrderBy(i => i.Memo).Select(i => (object)(i.Memo + "/" + i.StrategyType)).ToArray();

                Assert.Equal(new object[] { "Full/Weekly", "Differential/Daily", "Delta/Daily" }, scheduled(company));
                Assert.Equal(new object[] { "Full/Daily" }, scheduled(common));
                // A HANA connection gets only an instance backup, and only when it came from C3 or OP.
                Assert.Empty(scheduled(hana));
                Assert.Equal(new object[] { "Instance/Monthly" }, scheduled(hanaFromC3));

                // Unscheduling takes the entity's type and ID: the common database of the same ID keeps its backup.
                container.UnscheduleDBBackup(new CompanyEntity { ID = 990001, DataBaseName = "RULES1" });
                // The removing entity is a fresh instance with no backup flags, so removal depends
                // only on type and ID, not on the entity's settings.
                Assert.Empty(scheduled(company));
                Assert.Equal(new object[] { "Full/Daily" }, scheduled(common));
            }
            finally
            {
                // Unschedules all four entities, including the company already removed, so no
                // schedule outlives the test.
                foreach (DBBackupEntity entity in new DBBackupEntity[] { company, common, hana, hanaFromC3 })
                    container.UnscheduleDBBackup(entity);
            }
        }

        [Fact]
        public void BackupErrorsShowNoSharePassword()
        {
            // A failed script whose net use line carries the share password as the quoted argument
            // after the path.
            string error = "Execute script failed: \nexec .master..xp_cmdshell N'net use Z: \"/srv/backup\" \"S3cret!\" /user:\"backup\"' \nbackup database [SBO1] to disk=N'Z:\\x.bak'";
            string shown = BackupRestoreManager.ReplacePassword(error);
            Assert.DoesNotContain("S3cret!", shown);
            // The password becomes four asterisks, while the drive, path and the rest of the
            // command stay readable.
            Assert.Contains("net use Z: \"/srv/backup\" \"****\"", shown);
            Assert.Contains("backup database [SBO1]", shown);
            // A lowercase drive letter is masked as well.
            Assert.DoesNotContain("S3cret!", BackupRestoreManager.ReplacePassword(error.Replace("Z:", "z:")));
            // Text with no net use command comes back unchanged.
            Assert.Equal("Cannot open backup device.", BackupRestoreManager.ReplacePassword("Cannot open backup device."));
        }
    }
}
