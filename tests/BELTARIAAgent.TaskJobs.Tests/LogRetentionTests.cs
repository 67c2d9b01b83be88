/*
 * Checks that the log retention pass deletes dated log files older than the configured period and
 * keeps the others. The period is set to 5, and four files are written: a service log dated 6 days
 * back, a console log dated 9 days back, a service log dated 4 days back and an undated service
 * log. The retention manager is restarted to start a pass. The test then polls for the two old
 * files to go, and afterwards restores the period and deletes the files.
 */
using System;
using System.IO;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class LogRetentionTests
    {
        private readonly AgentHost host;

        public LogRetentionTests(AgentHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// The retention pass (run when its manager starts, then daily) deletes the dated log files
        /// of the Service and Console log folders that are older than the retention period of the
        /// logon settings, and keeps newer ones and files without a date in their name.
        /// </summary>
        [Fact]
        public void LogFilesOlderThanTheRetentionPeriodAreDeleted()
        {
            IConfigurationService configuration = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            LogonConfig logon = configuration.GetLogonConfig();
            // Kept so that the finally block can put the logon setting back.
            uint period = logon.LogRetentionPeriodCount;
            logon.LogRetentionPeriodCount = 5;
            configuration.SetLogonConfig(logon);

            string service = Utility.DefaultLogFolder(true, "Service"), console = Utility.DefaultLogFolder(true, "Console");
            // The date in the name is yyyyMMdd; with a period of 5, dates 6 and 9 days back lie
            // beyond it, while 4 days back lies inside.
            string old = Path.Combine(service, "BELTARIA.Service." + DateTime.Today.AddDays(-6).ToString("yyyyMMdd") + "_080000.log");
            string oldConsole = Path.Combine(console, "BELTARIA.Console." + DateTime.Today.AddDays(-9).ToString("yyyyMMdd") + "_080000.log");
            string recent = Path.Combine(service, "BELTARIA.Service." + DateTime.Today.AddDays(-4).ToString("yyyyMMdd") + "_080000.log");
            string undated = Path.Combine(service, "BELTARIA.Service.log");
            foreach (string file in new[] { old, oldConsole, recent, undated })
                File.WriteAllText(file, "log");
            try
            {
                LogRetentionManager manager = AgentController.Current.GetManager<LogRetentionManager>();
                // The manager is stopped and the scheduler joined before the start, so the start's
                // pass is a new one.
                manager.Stop();
                LogRetentionScheduler.Instance.Join();
                Assert.True(manager.Start(ManagerMode.Full));

                // Polls at most 100 times at 100 ms, about 10 seconds, and stops as soon as both
                // old files are gone.
                for (int i = 0; i < 100 && (File.Exists(old) || File.Exists(oldConsole)); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.False(File.Exists(old));
                Assert.False(File.Exists(oldConsole));
                // Checked only after the old files are gone, so the pass has run and still kept
                // these two.
                Assert.True(File.Exists(recent));
                Assert.True(File.Exists(undated));
            }
            finally
            {
                // Read again rather than reusing the earlier object, so only the period is set
                // back on the current settings.
                logon = configuration.GetLogonConfig();
                logon.LogRetentionPeriodCount = period;
                configuration.SetLogonConfig(logon);
                // File.Delete does not throw for a file that is already gone, so the deleted old
                // files need no check.
                foreach (string file in new[] { old, oldConsole, recent, undated })
                    File.Delete(file);
            }
        }
    }
}
