/*
 * Runs a loop that reads the task container's Tasks, then sets how long to sleep before the next
 * pass from whether the container's last update succeeded. After a success it waits the maximum,
 * after a first failure the minimum, and after each further consecutive failure double the last
 * wait, capped by the WaitingTime getter.
 */
using System;

using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities.Threading;
using BELTARIA.Agent.Service.Business.Utilities;

using Thread = BELTARIA.Agent.Common.Utilities.Threading.Thread;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    class TaskContainerMonitor: Thread
    {
        private const int MinimumWaitingTime = 10000;

        private const int MaximumWaitingTime = 2400000;

        private ILogger logger = LogManager.Logger;

        private TaskContainer taskContainer = null;

        /// <summary>
        /// Starts true so the first failure ever seen resets the wait to the minimum instead of
        /// doubling.
        /// </summary>
        private bool previousUpdateSuccess = true;

        private int waitingTime = MinimumWaitingTime;

        public TaskContainerMonitor(string name) : base(name, true)
        {
        }

        public TaskContainerMonitor(TaskContainer taskContainer, string name) : base(name, true)
        {
            this.taskContainer = taskContainer;
        }

        public int WaitingTime
        {
            // Values below the minimum are raised only in the returned value, while values above
            // the maximum are stored back. The next doubling therefore starts from at most 2400000
            // and stays within int range.
            get
            {
                if (waitingTime < MinimumWaitingTime)
                    return MinimumWaitingTime;
                else
                {
                    if (waitingTime > MaximumWaitingTime)
                        waitingTime = MaximumWaitingTime;
                    return waitingTime;
                }
            }
            set
            {
                waitingTime = value;
            }
        }

        public override void Run()
        {           
            // Set the culture for this thread
            RSPBizUtilities.RefreshThreadCulture(System.Threading.Thread.CurrentThread);

            while (Enabled)
            {
                LogManager.Logger.Info("Monitoring task container...");

                try
                {
                    // The value is discarded and only the read matters; any exception is logged so
                    // the loop keeps running.
                    object tasks = taskContainer.Tasks;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Get cached tasks failed", ex);
                }

                if (taskContainer.LastUpdateSuccess)
                {
                    waitingTime = MaximumWaitingTime;
                }
                else
                {
                    // Consecutive failures give waits of 10000, 20000, 40000 and so on up to
                    // 1280000 ms; the next, 2560000, is clamped to 2400000 by WaitingTime.
                    if (previousUpdateSuccess)
                        waitingTime = MinimumWaitingTime;
                    else
                        waitingTime *= 2;
                }

                previousUpdateSuccess = taskContainer.LastUpdateSuccess;

                // Checked again so a monitor disabled during this pass exits without sleeping.
                if (!Enabled)
                    return;

                Thread.Sleep(WaitingTime);
            }
        }
    }
}
