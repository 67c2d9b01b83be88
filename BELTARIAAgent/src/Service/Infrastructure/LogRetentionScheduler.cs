/*
 * Deletes dated log files from the Service and Console log folders once a day on a background
 * thread. Run reads the retention period once at start and exits straight away if it is zero.
 * Otherwise it loops while Enabled, cleaning both folders, logging any error and sleeping until
 * the next 10:00 local time. Each file's date is parsed from its name, and files dated more than
 * the retention period in the past are deleted one by one, with individual failures logged and
 * skipped.
 */
using System;

using BELTARIA.Agent.Common.Utilities.Threading;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using System.IO;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Infrastructure
{
    internal class LogRetentionScheduler : Thread
    {
        private static LogRetentionScheduler instance = null;
        /// <summary>
        /// Local hour at which every pass after the first runs; the first pass runs as soon as Run
        /// starts.
        /// </summary>
        private const int targetHour = 10;

        public LogRetentionScheduler(string name)
            : base(name, true)
        {
        }
        /// <summary>
        /// Lazily created on first access and reused afterwards.
        /// </summary>
        internal static LogRetentionScheduler Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LogRetentionScheduler("LogRetentionScheduler");
                }

                return instance;
            }
        }

        private void DeleteOldLogFiles(String logFolder)
        {
            // Read again on every pass, so a period set to zero while running keeps the logs too.
            uint retentionDays = (new ConfigProvider<LogonConfig>().GetConfig()).LogRetentionPeriodCount;
            // Zero means no need to delete the logs.
            if (retentionDays == 0)
            {
                return;
            }
            if (Directory.Exists(logFolder))
            {
                // Only files directly in the folder are checked, not subfolders.
                string[] directoryfiles = Directory.GetFiles(logFolder);
                foreach (var item in directoryfiles)
                {
                    // A retention period above int.MaxValue makes Convert.ToInt32 throw, and the
                    // exception escapes to the catch in Run.
                    if (IsFileOlderThanRetention(item, Convert.ToInt32(retentionDays)))
                    {
                        try
                        {
                            File.Delete(item);
                            LogManager.Logger.Info("Deleted old log file {0}", item);
                        }
                        catch (Exception e)
                        {
                            LogManager.Logger.Error("Failed to delete log File: {0}", e, item);
                        }
                    }
                }
            }
            else
            {
                LogManager.Logger.Info("Directory does not exist for Log Deletion");
            }
        }

        private bool IsFileOlderThanRetention(String filePath, int retentionDays)
        {
            // The date is the text after the last dot of the name without extension, up to the
            // first underscore: for Agent.yyyyMMdd_2.log it is the yyyyMMdd part, and a name with
            // no dot uses the whole name because LastIndexOf returns -1.
            string fileName = Path.GetFileNameWithoutExtension(filePath);
            int lastDotIndex = fileName.LastIndexOf('.');
            string contextPath = fileName.Substring(lastDotIndex + 1);
            string logFileDate = contextPath.Split('_')[0];

            DateTime dateValue;
            // Files whose name part does not parse exactly as yyyyMMdd are kept.
            if (!string.IsNullOrEmpty(logFileDate) &&
            DateTime.TryParseExact(logFileDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateValue))
            {
                // The parsed date is midnight, so the age includes the time of day: with retention
                // 7, a file dated seven days back is about 7.42 days old at 10:00 and is deleted.
                return (DateTime.Now - dateValue).TotalDays > retentionDays;
            }
            return false;
        }

        private void SleepUntilNextDay()
        {
            DateTime now = DateTime.Now;
            // Example: at 09:30 the sleep is 30 minutes; at 10:00 or 15:00 the target moves to
            // 10:00 next day, giving 24 or 19 hours, well within int milliseconds.
            DateTime nextExecutionTime = now.Date.AddHours(targetHour);
            if (now >= nextExecutionTime)
            { 
                nextExecutionTime = nextExecutionTime.AddDays(1);
            }
            
            TimeSpan timeUntilNextDay = nextExecutionTime - now;
            
            Thread.Sleep((int)timeUntilNextDay.TotalMilliseconds); // Sleep for ms
        }

        public override void Run()
        {
            RSPBizUtilities.RefreshThreadCulture(System.Threading.Thread.CurrentThread);
            LogManager.Logger.Info("Starting log retention schedules dispatcher...");
            // The Service and Console folders under the log root (Utility.DefaultLogFolder builds
            // the same path with the platform's separator).
            string logFolder = Utility.DefaultLogFolder(true, "Service");
            string logFolderConsole = Utility.DefaultLogFolder(true, "Console");
            // A zero period at startup ends the thread for good, and no later change to the period
            // restarts it.
            uint retentionDays = (new ConfigProvider<LogonConfig>().GetConfig()).LogRetentionPeriodCount;
            // check zero retention period.
            if (retentionDays == 0)
            {
                // means no need to delete the logs.
                return;
            }

            while (Enabled)
            {
                try
                {
                    // The folders share one try, so an error in the Service folder skips the
                    // Console folder for that pass; the error is logged and the loop continues.
                    DeleteOldLogFiles(logFolder);
                    DeleteOldLogFiles(logFolderConsole);
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Error in log retention schedules dispatcher", ex);
                }
                // Enabled is checked again so that a stop during cleanup skips the long sleep.
                if (!Enabled)
                    return;
                SleepUntilNextDay();
            }
        }
    }
}
