/*
 * Starts and stops the log retention scheduler singleton, but only when the manager runs in Full
 * mode.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Infrastructure;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    internal class LogRetentionManager : IManager
    {
        /// <summary>
        /// Remembered from Start so Stop acts on the same mode; if Start never ran, the Full
        /// default makes Stop stop the scheduler.
        /// </summary>
        private ManagerMode mode = ManagerMode.Full;

        /// <summary>
        /// A scheduler failure is only logged: the started message is still written and true is
        /// still returned.
        /// </summary>
        public bool Start(ManagerMode mode)
        {
            this.mode = mode;

            try
            {
                if (this.mode == ManagerMode.Full)
                {
                    LogRetentionScheduler.Instance.Start();
                }
            }
            catch (System.Exception x)
            {
                LogManager.Logger.Error("Failed to start log retention", x);
            }

            LogManager.Logger.Info("Log Retention manager started");

            return true;
        }

        public bool Stop()
        {
            if (mode == ManagerMode.Full)
            {
                LogManager.Logger.Info("Stopping Retention manager");
                LogRetentionScheduler.Instance.Stop();
            }

            return true;
        }

        public bool Initialize()
        {
            LogManager.Logger.Info("Log Retention manager initialized");

            return true;
        }

        public void Dispose()
        {
            LogManager.Logger.Info("Log Retention manager disposed");
        }
    }
}
