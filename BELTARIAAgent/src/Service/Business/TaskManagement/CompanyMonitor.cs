/*
 * Refreshes the company list through the CompanyManager in a loop for as long as Enabled holds.
 * Each refresh waits until AgentController reports no running tasks. A failed refresh is logged
 * and the loop retries sooner than after a success.
 */
using System;

using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities.Threading;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    internal class CompanyMonitor : Thread
    {
        /// <summary>
        /// Waits in milliseconds: 20 minutes after a successful refresh, 10 minutes after a
        /// failure.
        /// </summary>
        private const int SuccessWaitingTime = 20 * 60 * 1000;
        private const int FailureWaitingTime = 10 * 60 * 1000;
        /// <summary>
        /// 600000 ms is also 10 minutes and is the recheck interval while tasks are running.
        /// </summary>
        private const int DelayTime = 600000;

        private readonly CompanyManager companyManager;

        public CompanyMonitor(string name, CompanyManager manager)
            : base(name, true)
        {
            this.companyManager = manager;
        }

        public override void Run()
        {
            while (Enabled)
            {
                LogManager.Logger.Info("Automatically refresh company list...");
                bool flag = true;

                try
                {
                    // Enabled is tested before each sleep, so the loop leaves within one sleep of
                    // being disabled.
                    while (AgentController.Current.HasRunningTasks())
                    {
                        LogManager.Logger.Info("A task is running, do not refresh company list for now");
                        if (!Enabled)
                            break;
                        Sleep(DelayTime);
                    }
                    if (!Enabled)
                        return;

                    this.companyManager.RefreshCompanies();
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to refresh B1 Company list", ex);
                    // Selects the shorter FailureWaitingTime, so a failed refresh is retried
                    // sooner.
                    flag = false;
                }

                if (!Enabled)
                    return;

                Sleep(flag ? SuccessWaitingTime : FailureWaitingTime);
            }
        }
    }
}
