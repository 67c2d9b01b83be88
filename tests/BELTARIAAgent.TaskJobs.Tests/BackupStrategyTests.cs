/*
 * Checks that a company's weekly full backup strategy, saved through the backup service, is
 * stored, read back and scheduled, and that a stop and start of the company and backup managers
 * brings back the same schedule. The strategy is read through two company-service calls, and the
 * schedule through the thread-pool scheduler's entries for the company. Before the managers start
 * again, those entries are removed by hand, so the start has to rebuild them from what was stored.
 * The finally block switches the full backup off again on the company that all tests share.
 */
using System;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class BackupStrategyTests
    {
        private readonly AgentHost host;
        public BackupStrategyTests(AgentHost host) { this.host = host; }

        /// <summary>
        /// A company's strategy saved as the console's strategy page saves it (UpdateCompanyDBBackupStrategy) is stored,
        /// read back at once and after the agent's company and backup managers start again, and scheduled at its time.
        /// </summary>
        [Fact]
        public void CompanyStrategySavedAsTheConsoleSavesItIsStoredAndScheduledOverARestart()
        {
            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            IBackupRestoreService backups = AgentHost.Channel<IBackupRestoreService>("BackupRestoreService");
            // Passed today, so it does not fire during the test.
            string time = DateTime.Now.AddHours(-6).ToString("HH:mm:ss");
            // Reduces a company to "enable/strategy/time", e.g. "True/Weekly/02:30:00"; the day of
            // the week is not part of it, so it is checked on its own after the restart.
            Func<CompanyEntity, string> full = c => c.FullBackupEnable + "/" + c.FullBackup + "/" + c.FullBackupTime.TimeString;
            // Joins every schedule whose target is this company; a result of exactly
            // "Full/Weekly/time" means there is one schedule and no second one left over from the
            // save or the restart.
            Func<string> scheduled = () => string.Join(",", ThreadPoolScheduler.Instance.ThreadPoolSchedules
                .Where(i => i.Target is CompanyEntity && ((CompanyEntity)i.Target).ID == host.CompanyID).Select(i => i.Memo + "/" + i.StrategyType + "/" + i.RunTime));
            string expected = "True/Weekly/" + time;

            // Fetched before the try, because the finally saves this same entity back with the
            // backup switched off.
            CompanyEntity company = companies.GetCompanyByID(host.CompanyID);
            try
            {
                company.FullBackupEnable = true;
                company.FullBackup = StrategyType.Weekly;
                company.FullBackupTime = new BackupDate { DayOfWeek = DayOfWeek.Friday, TimeString = time };
                Assert.True(backups.UpdateCompanyDBBackupStrategy(company));

                Assert.Equal(expected, full(companies.GetCompanyByID(host.CompanyID)));
                // The list call is checked as well as the single read, since both are read paths
                // of the stored strategy.
                Assert.Equal(expected, full(companies.GetAllCompanies().Single(c => c.ID == host.CompanyID)));
                Assert.Equal("Full/Weekly/" + time, scheduled());

                BackupRestoreManager backupManager = AgentController.Current.GetManager<BackupRestoreManager>();
                CompanyManager companyManager = AgentController.Current.GetManager<CompanyManager>();
                backupManager.Stop();
                companyManager.Stop();
                // A new process holds no schedules; the start makes them from the stored strategies.
                ThreadPoolScheduler.Instance.RemoveSchedule(typeof(CompanyEntity), host.CompanyID);
                // The managers start in the reverse of the order they were stopped: company first,
                // then backup.
                Assert.True(companyManager.Start(ManagerMode.Full));
                Assert.True(backupManager.Start(ManagerMode.Full));

                Assert.Equal(expected, full(companies.GetCompanyByID(host.CompanyID)));
                Assert.Equal(DayOfWeek.Friday, companies.GetCompanyByID(host.CompanyID).FullBackupTime.DayOfWeek);
                Assert.Equal("Full/Weekly/" + time, scheduled());
            }
            finally
            {
                // Only the enable flag is reset; the weekly type and the time stay stored on the
                // company.
                company.FullBackupEnable = false;
                backups.UpdateCompanyDBBackupStrategy(company);
            }
        }
    }
}
