/*
 * Polls the clock once a second while enabled and raises a start event when the current time
 * enters the from–to window and an end event when it falls outside it. Two flags, reset against
 * each other, make the events alternate instead of firing on every tick. The start path also takes
 * a lock with TryEnter, so overlapping timer callbacks skip the start check instead of waiting.
 */
using System;
using System.Threading;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    class CurTimeLimit
    {
        /// <summary>
        /// Handlers are invoked from the timer callback on a thread-pool thread, not on the thread
        /// that set Enable.
        /// </summary>
        public event StartTimeLimit OnTimeLimitStart = null;
        public event EndTimeLimit OnTimeLimitEnd = null;

        /// <summary>
        /// new DateTime() is DateTime.MinValue, so with both bounds unset the current time is after
        /// To and only the end path can run.
        /// </summary>
        private DateTime from = new DateTime();
        public DateTime From
        {
            get { return from; }
            set { from = value; }
        }

        private DateTime to = new DateTime();
        public DateTime To
        {
            get { return to; }
            set { to = value; }
        }

        Timer sysTimer = null;
        bool enable = false;
        bool isLimiteStartInvoked = false;
        bool isLimiteEndInvoked = false;
        private readonly object startLock = new object();
        public bool Enable
        {
            get { return enable; }
            set
            {
                if (value)
                {
                    enable = true;
                    // Due time 0 runs the first check at once, then every 1000 ms.
                    sysTimer = new Timer(SystemTimerCallback, null, 0, 1000);
                }
                else
                {
                    enable = false;
                    if (sysTimer != null)
                    {
                        sysTimer.Dispose();
                    }
                    sysTimer = null;
                }
            }
        }

        public CurTimeLimit()
        {
            
        }
    
        private void SystemTimerCallback(object stateInfo)
        {
            // Re-checked because a callback can still be running or queued after Enable is set to
            // false.
            if (enable)
            {
                // if satisfied Time Limite 
                if (DateTime.Now > from && DateTime.Now < to)
                {
                    //Auto start task

                    if (OnTimeLimitStart != null && !isLimiteStartInvoked && Monitor.TryEnter(startLock))
                    {
                        try
                        {
                            // Checked again inside the lock because the earlier flag test ran
                            // before the lock was held.
                            if (!isLimiteStartInvoked)
                            {
                                OnTimeLimitStart();
                                // The flags change only after the handler returns, so a handler
                                // that throws leaves them as they were and the start is retried on
                                // the next tick.
                                isLimiteStartInvoked = true;
                                isLimiteEndInvoked = false;
                            }
                        }
                        finally
                        {
                            Monitor.Exit(startLock);
                        }
                    }
                }

                // if time out Time limit, Stop task
                if (DateTime.Now > to || DateTime.Now < from)
                {
                    // Both flags start false, so enabling outside the window fires the end event
                    // once even though start never fired. Bounds are strict: with a 10:00–12:00
                    // window, at exactly 10:00:00 neither branch fires.
                    if (OnTimeLimitEnd != null && !isLimiteEndInvoked)
                    {
                        OnTimeLimitEnd();
                        isLimiteStartInvoked = false;
                        isLimiteEndInvoked = true;
                    }

                }

            }
        }
    }
}
