/*
 * Runs a background dispatcher loop that, about once a second, recalculates every registered
 * item's next run time from now, sorts the items, and hands due items to the .NET ThreadPool. An
 * item is due when its next run time is within TimeVariation seconds of now on either side. Before
 * it is queued, its time moves on by one day, week or month. The schedule list is shared between
 * the loop and AddSchedule or RemoveSchedule. Readers work on a snapshot from ThreadPoolSchedules,
 * so they never iterate the live list. Each queued callback receives its own schedule item as
 * state.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities.Threading;
using SeldeRex.Entities;
using BELTARIA.Agent.Common.Utilities;

using BELTARIA.Agent.Service.Business.Utilities;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// ThreadPoolScheduler
    /// </summary>
    internal class ThreadPoolScheduler : BELTARIA.Agent.Common.Utilities.Threading.Thread
    {
        #region private variables
        /// <summary>
        /// Time Variation
        /// </summary>
        private const int TimeVariation = 3;

        /// <summary>
        /// Dispatching thread will check schedules every second.
        /// </summary>
        private const int DispatherCheckInterval = 1000;

        /// <summary>
        /// singleton instance.
        /// </summary>
        private static ThreadPoolScheduler instance = null;

        /// <summary>
        /// store schedules list.
        /// </summary>
        private List<ThreadPoolScheduleItem> scheduleList = new List<ThreadPoolScheduleItem>();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadPoolScheduler"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public ThreadPoolScheduler(string name)
            : base(name, true)
        {
               
        }

        /// <summary>
        /// Gets a copy of the schedules list.
        /// </summary>
        /// <value>The schedules.</value>
        /// 
        public List<ThreadPoolScheduleItem> ThreadPoolSchedules
        {
            // The list is copied while the lock is held, so callers can enumerate it while other
            // threads add or remove entries. The item objects themselves are shared with the live
            // list, so changes made through the copy, such as Dispatch setting NextScheduleTime,
            // affect the scheduled items.
            get {
                lock (this.scheduleList)
                {
                    List<ThreadPoolScheduleItem> newList = new List<ThreadPoolScheduleItem>();
                    newList.AddRange(this.scheduleList);
                    return newList;
                }
            }
        }
               
        internal static ThreadPoolScheduler Instance
        {
            get
            {
                // The scheduler is created on the first read, and later reads return the same
                // object.
                if (instance == null)
                {
                    instance = new ThreadPoolScheduler("ThreadPoolScheduler");
                }
                return instance;
            }
        }

        #region private methods
        /// <summary>
        /// Sorts the schedule with sequence of NextScheduleTime.
        /// </summary>
        private void SortSchedule()
        {
            lock (this.scheduleList)
            {
                // Sorting decides the order in which Dispatch looks at items during a pass.
                this.scheduleList.Sort(new Comparison<ThreadPoolScheduleItem>(CompareSchedule));
            }
        }

        /// <summary>
        /// Compares the schedule.
        /// </summary>
        /// <param name="schedule1">The schedule1.</param>
        /// <param name="schedule2">The schedule2.</param>
        /// <returns></returns>
        private int CompareSchedule(ThreadPoolScheduleItem schedule1, ThreadPoolScheduleItem schedule2)
        {
            // When both sides are the same reference, the result is 0 without reading the clock.
            if (schedule1 == schedule2)
                return 0;

            // Items are ordered by their absolute distance from now, in the past or the future.
            // For example, a time 2 s ago sorts before one 5 s ahead. The clock is read once for
            // each side, so the two spans can refer to slightly different instants.
            TimeSpan span1 = schedule1.NextScheduleTime - DateTime.Now;
            TimeSpan span2 = schedule2.NextScheduleTime - DateTime.Now;
            return Math.Abs(span1.TotalMilliseconds).CompareTo(Math.Abs(span2.TotalMilliseconds));
        }

        /// <summary>
        /// Recalculates the schedule.
        /// </summary>
        private void RecalculateSchedule(DateTime pilotTime)
        {
            // This works on the snapshot, so the list lock isn't held while each item's calculator
            // runs. An item keeps its stored time unless the new value is later, so a time already
            // moved forward by Dispatch is not pulled back.
            foreach (ThreadPoolScheduleItem scheduleItem in this.ThreadPoolSchedules)
            {
               scheduleItem.RecalculateNextScheduleTime(pilotTime);
            }
        }

        
        /// <summary>
        /// Dispatches all schedule to queue pool.
        /// </summary>
        private void Dispatch()
        {
            LogManager.Logger.Debug("Dispatching all schedules...");
            

            foreach (ThreadPoolScheduleItem scheduleItem in this.ThreadPoolSchedules)
            {
                // An item is due when its next time is within ±3 seconds of now. For example, a
                // 09:00:00 item checked at 08:59:58 is 2 s away and is due, while one 5 s away is
                // skipped.
                if (Math.Abs((scheduleItem.NextScheduleTime - DateTime.Now).TotalSeconds) > TimeVariation) // Not time yet
                {
                    continue;
                }

                // The next time moves forward before queuing, which takes it outside the ±3 s
                // window. Later checks a second apart therefore skip it until the next occurrence.
                switch (scheduleItem.StrategyType)
                {
                    case StrategyType.Daily:                        
                        scheduleItem.NextScheduleTime = scheduleItem.NextScheduleTime.AddDays(1);
                        break;

                    case StrategyType.Weekly:
                        scheduleItem.NextScheduleTime = scheduleItem.NextScheduleTime.AddDays(7);
                        break;

                    case StrategyType.Monthly:
                        // AddMonths keeps the day where it can, and otherwise uses the last day of
                        // the shorter month. For example, the 31st plus one month in a 30-day
                        // month gives the 30th.
                        scheduleItem.NextScheduleTime = scheduleItem.NextScheduleTime.AddMonths(1);
                        break;
                }
                // The item itself is the state argument, so the callback can read Target, Memo and
                // the other settings. Dispatch doesn't wait for the work item to run.
                ThreadPool.QueueUserWorkItem(scheduleItem.ThreadPoolCallback, scheduleItem); 
            }

           
        }
        #endregion

        #region override methods

        /// <summary>
        /// Work as a dispatching thread
        /// </summary>
        public override void Run()
        {
            // The thread's culture is refreshed before the loop starts.
            RSPBizUtilities.RefreshThreadCulture(System.Threading.Thread.CurrentThread);

            
            LogManager.Logger.Info("Starting thread pool schedules dispatcher...");

            while (this.Enabled)
            {
                LogManager.Logger.Debug("Scheduling...");

                // The order matters: recalculating comes first so new times are in place, sorting
                // orders the items, and dispatching then acts on those times. An exception in any
                // step is logged, and the loop still sleeps and tries again on the next check.
                try
                {
                    #region scheduling
                    // recalculate NextScheduleTime
                    this.RecalculateSchedule(DateTime.Now);
                    // sort schedules with sequence of NextScheduleTime
                    this.SortSchedule();
                    // dispatch
                    this.Dispatch();

                    #endregion

                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Thread pool scheduler failed", ex);
                }

                // Enabled is checked again after a pass so the loop can stop without the
                // one-second sleep. Leaving this way skips the final "finished" log line.
                if (!this.Enabled)
                    return;

                // Wait for next check time...
                BELTARIA.Agent.Common.Utilities.Threading.Thread.Sleep(DispatherCheckInterval);

            }

            LogManager.Logger.Info("Thread pool scheduler dispatcher finished.");
            
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Adds the schedule.
        /// </summary>
        /// <param name="scheduleItem">The schedule item.</param>
        public bool AddSchedule(ThreadPoolScheduleItem scheduleItem)
        {  
            // The first next time is computed from now before the item is added, so the dispatcher
            // sees a calculated time from the first pass in which the item appears.
            scheduleItem.RecalculateNextScheduleTime(DateTime.Now);
            lock (this.scheduleList)
            {
                this.scheduleList.Add(scheduleItem);
            }
          
            return true;
        }

        /// <summary>
        /// Removes the schedule.
        /// </summary>
        /// <param name="targetType">The target type.</param>
        /// <param name="targetId">The target id.</param>
        public void RemoveSchedule(Type targetType, Int32 targetId)
        {
            bool schedulerRemoved = false;
            // An item matches only when its target's exact runtime type and its ID both match.
            // Every matching item is removed, duplicates included.
            List<ThreadPoolScheduleItem> removeItems = scheduleList.FindAll( o => o.Target.GetType() == targetType && o.Target.ID == targetId);
            
            foreach(ThreadPoolScheduleItem item in removeItems)
            {
                scheduleList.Remove(item);
                schedulerRemoved = true;
            }

            // The log line shows whether any item matched.
            if (!schedulerRemoved)
            {
                LogManager.Logger.Debug(String.Format("Cannot remove scheduleItem, id {0} is not in scheduler", targetId));
            }
            else
            {
                LogManager.Logger.Debug(String.Format("Schedule id {0} has removed.", targetId));
            }
        }
        #endregion

    }
}
