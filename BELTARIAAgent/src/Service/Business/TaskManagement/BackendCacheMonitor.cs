/*
 * Runs a loop on its own worker thread that calls BackendCacheManager.Refresh, then sleeps five
 * minutes after a refresh that succeeded or two minutes after one that threw, so failures are
 * retried sooner. Enabled is checked at the loop head, again before the refresh and again before
 * the sleep, so turning it off ends Run without one more refresh or wait.
 */
using System;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities.Threading;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Periodically refreshes the backend cache
    /// </summary>
    internal class BackendCacheMonitor : Thread
    {
        /// <summary>
        /// refresh interval (5 min)
        /// </summary>
        private const int SuccessWaitingTime = 1000 * 60 * 5;

        /// <summary>
        /// refresh interval when failed (2 min)
        /// </summary>
        private const int FailureWaitingTime = 1000 * 60 * 2;

        private readonly BackendCacheManager backendCacheManager;

        /// <summary>
        /// 构造
        /// </summary>
        public BackendCacheMonitor(string name, BackendCacheManager manager)
            : base(name, true)
        {
            backendCacheManager = manager;
        }

        /// <summary>
        /// 执行器
        /// </summary>
        public override void Run()
        {
            while (Enabled)
            {
                LogManager.Logger.Info("Automatically refresh backend cache...");

                bool success = true;
                try
                {
                    if (!Enabled) return;

                    backendCacheManager.Refresh();
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to refresh backend cache", ex);
                    // A failed refresh is only logged; the loop keeps going and takes the shorter
                    // wait.
                    success = false;
                }

                if (!Enabled) return;

                Sleep(success ? SuccessWaitingTime : FailureWaitingTime);
            }
        }
    }

}
