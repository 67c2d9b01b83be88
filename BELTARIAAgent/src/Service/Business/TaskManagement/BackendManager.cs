/*
 * Drives periodic backend data retrieval on two System.Timers.Timer channels, SAP and Partner,
 * configured from AgentController.Current.ChannelConfig. Initialize creates a timer for each
 * enabled channel and sets its interval, Start enables those timers, and Stop disables, disposes
 * and nulls them; Refresh runs Stop, Initialize and Start in that order so configuration changes
 * take effect. Both timers raise RunRetrieveTask, which uses the sender to tell the channels apart
 * and runs the same retrieval task with a RetrievalType parameter of SAP or Partner. retrieveLock
 * serializes the two channels' runs with each other and with Stop.
 */
using System;
using System.Threading;
using System.Timers;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Service.Business.Tasks;
using Timer = System.Timers.Timer;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// schedule backend data retrieve work
    /// </summary>
    internal class BackendManager : IManager, IDisposable
    {
        /// <summary>
        /// Timer lock
        /// </summary>
        private readonly Object retrieveLock = new object();

        /// <summary>
        /// SAP Channel Timer
        /// </summary>
        private Timer sapTimer = null;

        /// <summary>
        /// SAP Channel First Timer
        /// </summary>
        private double sapTimerFirstInterval = 0;

        /// <summary>
        /// SAP Channel Timer interval
        /// </summary>
        private double sapTimerInterval = 0;


        /// <summary>
        /// SAP Channel is First Timer
        /// </summary>
        private bool isSapTimerFirstInterval = true;

        /// <summary>
        /// Partner Channel Timer
        /// </summary>
        private Timer partnerTimer = null;

        /// <summary>
        /// Start manager
        /// </summary>
        public bool Start(ManagerMode mode)
        {
            // Start only enables timers that Initialize created, so without a prior Initialize
            // both fields are null and nothing runs; a channel whose RefreshInterval is not
            // positive keeps its timer disabled.
            try
            {
                LogManager.Logger.Info("Start Backend Manager");

                if (AgentController.Current.ChannelConfig != null)
                {
                    if (AgentController.Current.ChannelConfig.SapChannel != null)
                    {
                        if (AgentController.Current.ChannelConfig.SapChannel.Enabled)
                        {
                            if (sapTimer != null && AgentController.Current.ChannelConfig.SapChannel.RefreshInterval > 0)
                                sapTimer.Enabled = true;
                                
                        }
                    }

                    if (AgentController.Current.ChannelConfig.PartnerChannel != null)
                    {
                        if (AgentController.Current.ChannelConfig.PartnerChannel.Enabled)
                        {
                            if (partnerTimer != null && AgentController.Current.ChannelConfig.PartnerChannel.RefreshInterval > 0)
                                partnerTimer.Enabled = true;
                                
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Start Backend manager failed", ex);
                // An exception while reading the configuration is logged and reported as false;
                // true is returned even when no timer was enabled.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stop manager
        /// </summary>
        public bool Stop()
        {
            LogManager.Logger.Info("Stop Backend Manager");

            // Taking the lock waits for a RunRetrieveTask in progress to finish, so a timer is not
            // disposed while its handler is running a retrieval.
            lock (retrieveLock)
            {
                try
                {

                    if (sapTimer != null)
                    {
                        sapTimer.Stop();
                        sapTimer.Enabled = false;
                        sapTimer.Dispose();
                    }
                    if (partnerTimer != null)
                    {
                        partnerTimer.Stop();
                        partnerTimer.Enabled = false;
                        partnerTimer.Dispose();
                    }

                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Stop Backend Manager failed", ex);
                }
                finally
                {
                    // The fields are cleared even if disposing threw, so a later Start has nothing
                    // to enable until Initialize builds new timers.
                    sapTimer = null;
                    partnerTimer = null;
                }

            }

            LogManager.Logger.Info("Backend Manager Stopped");

            return true;
        }

        /// <summary>
        /// Initialize manager
        /// </summary>
        public bool Initialize()
        {
            // Initialize always builds new timers and does not dispose existing ones; Refresh
            // calls Stop before it.
            try
            {
                LogManager.Logger.Info("Initialize Backend Manager.");

                if (AgentController.Current.ChannelConfig != null)
                {
                    if (AgentController.Current.ChannelConfig.SapChannel != null)
                    {
                        if (AgentController.Current.ChannelConfig.SapChannel.Enabled)
                        {
                            sapTimer = new Timer();
                            // The SAP RefreshInterval is in hours, while the Partner one below is
                            // in minutes.
                            int sapTimerIntervalHour = AgentController.Current.ChannelConfig.SapChannel.RefreshInterval;
                            if (sapTimerIntervalHour > 0)
                            {
                                // The steady interval is the configured hours in milliseconds, and
                                // the first interval adds a random 0 to 2 hours on top. Example: 4
                                // hours gives 14,400,000 ms, so the first run falls between
                                // 14,400,000 and 21,600,000 ms after the timer starts.
                                sapTimerFirstInterval = sapTimerInterval = (sapTimerIntervalHour * 60 * 60 * 1000);
                                sapTimerFirstInterval += Math.Round((new Random().NextDouble() * 2 * 60 * 60 * 1000));
                                sapTimer.Interval = sapTimerFirstInterval;
                                // Tells RunRetrieveTask to switch to the steady interval after the
                                // first run.
                                isSapTimerFirstInterval = true;
                            }
                            // The handler is attached even when the interval is not positive;
                            // Start leaves such a timer disabled.
                            sapTimer.Elapsed += RunRetrieveTask;

                        }
                    }

                    if (AgentController.Current.ChannelConfig.PartnerChannel != null)
                    {
                        if (AgentController.Current.ChannelConfig.PartnerChannel.Enabled)
                        {
                            partnerTimer = new Timer();
                            int partnerTimerIntervalMinute = AgentController.Current.ChannelConfig.PartnerChannel.RefreshInterval;
                            if (partnerTimerIntervalMinute > 0)
                                partnerTimer.Interval = partnerTimerIntervalMinute * 60 * 1000;
                            partnerTimer.Elapsed += RunRetrieveTask;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Initialize Backend Manager failed", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Refresh manager
        /// </summary>
        public void Refresh()
        {
            LogManager.Logger.Info("Refresh Backend Manager");

            try
            {
                // Stop runs first so the old timers are disposed before Initialize replaces them,
                // and Start runs only when Initialize reported success.
                Stop();

                if (Initialize())
                    Start(ManagerMode.Full);
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the caller gets no signal that the
                // refresh failed.
                LogManager.Logger.Info("Refresh Backend Manager failed", ex);
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Dispose releases the timers without taking retrieveLock and leaves the fields set,
            // unlike Stop.
            if (sapTimer != null)
                sapTimer.Dispose();

            if (partnerTimer != null)
                partnerTimer.Dispose();

        }

        private void RunRetrieveTask(Object sender, ElapsedEventArgs e)
        {
            // Both timers share this handler, and the lock keeps an SAP run and a Partner run from
            // overlapping.
            lock (retrieveLock)
            {
                // Comparing the sender with the current field ignores events from a timer that
                // Stop has already replaced with null, and the Enabled check ignores a disabled
                // timer.
                if (sender.Equals(sapTimer) && sapTimer.Enabled)
                {
                    // Disabling the timer for the length of the run stops further Elapsed events
                    // during a long retrieval; re-enabling it afterwards restarts the countdown,
                    // so the next run comes one full interval after this one ends.
                    sapTimer.Enabled = false;
                    if (isSapTimerFirstInterval)
                    {
                        // After the first, randomly delayed run, the timer falls back to the plain
                        // configured interval.
                        sapTimer.Interval = sapTimerInterval;
                        isSapTimerFirstInterval = false;
                    }
                    try
                    {
                        Task retrieveTask = AgentController.Current.GetTaskByGUID("0001290087");
                        // A retrieval that is already running is not started again, and this tick
                        // is simply skipped.
                        if (retrieveTask != null && !retrieveTask.IsRunning)
                        {

                            TaskExecutionParameters executeParameters = new TaskExecutionParameters();
                            // The RetrievalType value is the only difference between the SAP and
                            // Partner calls.
                            executeParameters.Parameters.Add("RetrievalType", "SAP");
                            AgentController.Current.ExecuteTaskWithCurrentThread("0001290087", executeParameters);

                        }

                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error("Execute retrieve task on SAP Channel failed", ex);
                    }

                    // The timer is re-enabled even after a failure, because exceptions are caught
                    // and logged above.
                    sapTimer.Enabled = true;
                }

                if (sender.Equals(partnerTimer) && partnerTimer.Enabled)
                {
                    // This follows the SAP branch, but without a first-interval switch.
                    partnerTimer.Enabled = false;
                    try
                    {
                        Task retrieveTask = AgentController.Current.GetTaskByGUID("0001290087");
                        if (retrieveTask != null && !retrieveTask.IsRunning)
                        {
                            TaskExecutionParameters executeParameters = new TaskExecutionParameters();
                            executeParameters.Parameters.Add("RetrievalType", "Partner");
                            AgentController.Current.ExecuteTaskWithCurrentThread("0001290087", executeParameters);

                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error("Execute retrieve task on Partner Channel failed", ex);
                    }

                    partnerTimer.Enabled = true;
                }
            }
        }

    }


}
