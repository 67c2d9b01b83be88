/*
 * Runs a background loop that, about once a second, recalculates each schedule item's next run
 * time, drops items that fall out of their range, sorts the rest by distance from now and starts
 * every task that is due. The item list is shared between this loop and callers that add or remove
 * tasks, so every change takes a lock on it, and readers work on a snapshot copy. A due task with
 * no target system number starts directly on its own thread. Any other due task gets a list of
 * company database IDs and runs on a parameterized thread through ExecuteTaskThreadMethod.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities.Threading;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Infrastructure
{
    internal sealed class Scheduler : Thread
    { 
        /// <summary>
        /// Half-width of the due window: an item due at 10:00:00 fires on a pass between 09:59:57
        /// and 10:00:03, so a one-second loop cannot step over it.
        /// </summary>
        private const int TimeVariation = 3; // second

        private const int DispatherCheckInterval = 1000; // milliseconds

        /// <summary>
        /// Added to an item's next time when it fires, which moves it out of the 3-second window so
        /// the following passes do not start it again.
        /// </summary>
        private const int TimeDisplacement = 30; // minutes

        private static Scheduler instance = null;

        private List<ScheduleItem> scheduleList = new List<ScheduleItem>();

        /// <summary>
        /// Returns a copy made under the lock, so loops over it can run while other threads add or
        /// remove items in the real list.
        /// </summary>
        private List<ScheduleItem> Schedules
        {
            get
            {
                lock (scheduleList)
                {
                    List<ScheduleItem> list = new List<ScheduleItem>();
                    list.AddRange(scheduleList);
                    return list;
                }
            }
        }

        /// <summary>
        /// The single scheduler is created lazily on first access, under the name "Scheduler".
        /// </summary>
        internal static Scheduler Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Scheduler("Scheduler");
                }
                return instance;
            }
        }

        public Scheduler(string name)
            : base(name, true)
        {
        }

        private void SortSchedule()
        {
            lock (scheduleList)
            {
                scheduleList.Sort(new Comparison<ScheduleItem>(CompareSchedule));
            }
        }

        /// <summary>
        /// Orders items by the absolute time to their next run, whether past or future, so an item
        /// 5 seconds overdue sorts before one due in 10 seconds.
        /// </summary>
        private int CompareSchedule(ScheduleItem schedule1, ScheduleItem schedule2)
        {
            if ((object)schedule1 == (object)schedule2)
                return 0;

            TimeSpan timeSpan1 = schedule1.NextScheduleTime - DateTime.Now;
            TimeSpan timeSpan2 = schedule2.NextScheduleTime - DateTime.Now;

            return Math.Abs(timeSpan1.TotalMilliseconds).CompareTo(Math.Abs(timeSpan2.TotalMilliseconds));
        }

        /// <summary>
        /// Items whose next time cannot be recalculated, because they fall outside their from or
        /// thru date, are removed while the loop walks the snapshot.
        /// </summary>
        private void RecalculateSchedule(DateTime pilotTime)
        {
            foreach (ScheduleItem scheduleItem in Schedules)
            {
                if (!scheduleItem.RecalculateNextScheduleTime(pilotTime))
                {
                    LogManager.Logger.Warning(String.Format("Task {0} is out of scheduleItem range, removed from dispater",
                        scheduleItem.Task.Name));
                    //exceed expected scheduleItem (from or thru date)
                    RemoveSchedule(scheduleItem);
                }
            }
        }

        private void Dispatch()
        {
            LogManager.Logger.Debug("Dispatching all schedules...");
            // Works on a snapshot, so items added during this pass wait for the next pass.
            IList<ScheduleItem> taskList = Schedules;

            foreach (ScheduleItem scheduleItem in taskList)
            {
                TimeSpan timeSpan = scheduleItem.NextScheduleTime - DateTime.Now;
                if (Math.Abs(timeSpan.TotalSeconds) > TimeVariation)
                    continue;

                //schedule next execution time before execution 
                scheduleItem.NextScheduleTime = scheduleItem.NextScheduleTime.AddMinutes(TimeDisplacement);

                if (!scheduleItem.Task.Enabled)
                {
                    LogManager.Logger.Debug(String.Format("Executing task {0}", scheduleItem.Task.Name));
                    List<CompanyEntity> selectedDBList = AgentController.Current.FindSelectedCompanies()
                        .Select(it => new { it, b1Connection = AgentController.Current.GetB1ConnectionEntityByCompany(it) })
                        .Where(c => c.b1Connection != null && c.b1Connection.ServerStatus == ServerStatus.Online)
                        .Select(c => c.it)
                        .ToList();
                    // Compares the exact type, so only a plain DatabaseTask is skipped when no
                    // selected company is online; its next time has already moved 30 minutes
                    // ahead.
                    if (!selectedDBList.Any() && scheduleItem.Task.GetType() == typeof(DatabaseTask)) continue;
                    // A schedule that targets no system number starts the task as a whole, with no
                    // database list.
                    if (String.IsNullOrEmpty(scheduleItem.Target.SystemNumber)
                        || SystemNumberObject.AreSNEqual(scheduleItem.Target.SystemNumber, ""))
                    {
                        Thread thread = new Thread(scheduleItem.Task);
                        RSPBizUtilities.RefreshThreadCulture(thread);
                        // Task.Run runs only an enabled task; it clears Enabled when it ends.
                        scheduleItem.Task.Enabled = true;
                        thread.Start();
                    }
                    else
                    {
                        ScheduleItem currentSchedule = scheduleItem;
                        List<int> databaseIDList;
                        // "*" covers every online selected company whose system number has no
                        // schedule of its own for this task; for companies with system numbers 1
                        // and 2 and schedules "*" and "2", only the first company's ID is kept.
                        if (currentSchedule.Target.SystemNumber == "*"){
                            var taskSchedules = currentSchedule.Task.Entity.Schedules;
                            databaseIDList = selectedDBList
                                .Where(c => !taskSchedules.Any(s => s.SystemNumber == c.SystemNumber))
                                .Select(o => o.ID)
                                .ToList();
                            }
                        else{
                            // A specific system number keeps only matching online companies; the
                            // list may be empty and the task still starts.
                            databaseIDList = selectedDBList.Where(selectedCompany => selectedCompany.SystemNumber == currentSchedule.Target.SystemNumber).Select(selectedCompany => selectedCompany.ID).ToList();
                        }

                        TaskExecutionParameters taskExecutionParameters = new TaskExecutionParameters()
                        {
                            DatabaseList = databaseIDList
                        };

                        System.Threading.Thread currsTread = new System.Threading.Thread(ExecuteTaskThreadMethod);

                        // The order matters: ExecuteTaskThreadMethod reads the task at index 0 and
                        // the parameters at index 1.
                        ArrayList dataArgs = new ArrayList
                        {
                            scheduleItem.Task, taskExecutionParameters
                        }; // arraylist avoid to overpass the paramterizedThread 1 argument limit

                        RSPBizUtilities.RefreshThreadCulture(currsTread);
                        currsTread.Start(dataArgs);
                    }
                }
                else
                {
                    LogManager.Logger.Debug(String.Format("Task {0} is already running", scheduleItem.Task.Name));
                }
            }
        }


        /// <summary>
        /// Unpacks and checks the two-item argument list, logging an error and returning without
        /// running the task if it is malformed.
        /// </summary>
        private void ExecuteTaskThreadMethod(object data)
        {
            ArrayList dataArgs = data as ArrayList;
            if (dataArgs == null || dataArgs.Count < 2)
            {
                LogManager.Logger.Error("Invalid parameters for task execution");
                return;
            }

            Task task = dataArgs[0] as Task;
            TaskExecutionParameters parameters = dataArgs[1] as TaskExecutionParameters;

            if (task == null || parameters == null)
            {
                LogManager.Logger.Error("Task is null, or task execution parameters are null");
                return;
            }

            task.Execute(parameters);
        }

        /// <summary>
        /// Builds one item per schedule entity of the task, skips any that equals an existing item,
        /// and sets each new item's next time from now before adding it; the result is true even
        /// when all are skipped.
        /// </summary>
        public bool AddSchedule(Task task)
        {
            IList<ScheduleItem> taskSchedules = new List<ScheduleItem>();
            foreach (ScheduleEntity scheduleEntity in task.Entity.Schedules)
            {
                taskSchedules.Add(new ScheduleItem { Target = scheduleEntity, Task = task });
            }

            foreach (ScheduleItem taskSchedule in taskSchedules)
            {
                IList<ScheduleItem> collidedSchedules = new List<ScheduleItem>();
                foreach (ScheduleItem schedule in Schedules)
                {
                    if (schedule.Equals(taskSchedule))
                    {
                        collidedSchedules.Add(schedule);
                    }
                }

                if (collidedSchedules.Count != 0)
                {
                    LogManager.Logger.Warning(String.Format("Task Schedule {0} is already in scheduler, ingnored", task.Name));
                    continue;
                }

                taskSchedule.RecalculateNextScheduleTime(DateTime.Now);
                lock (scheduleList)
                {
                    scheduleList.Add(taskSchedule);
                }
            }

            LogManager.Logger.Debug(String.Format("Task {0} is scheduled.", task.Name));
            return true;
        }

        /// <summary>
        /// Removes by identity under the lock; returns false for null or for an item no longer in
        /// the list.
        /// </summary>
        private bool RemoveSchedule(ScheduleItem scheduleItem)
        {
            if (scheduleItem == null) return false;

            lock (scheduleList)
            {
                return scheduleList.Remove(scheduleItem);
            }
        }

        /// <summary>
        /// remove all schedule item of a task
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public bool RemoveSchedule(Task task)
        {
            // Matches items by task Guid rather than by instance. Returns false if nothing
            // matches, or if any match was removed by another thread first.
            IList<ScheduleItem> collidedSchedules = new List<ScheduleItem>();
            foreach (ScheduleItem scheduleItem in Schedules)
            {
                if (scheduleItem.Task.Guid == task.Guid)
                {
                    collidedSchedules.Add(scheduleItem);
                }
            }

            if (collidedSchedules.Count == 0)
            {
                LogManager.Logger.Warning(String.Format("Cannot remove scheduleItem, task {0} is not in scheduler", task.Name));
                return false;
            }

            bool isRemoveSucceeded = true;
            foreach (ScheduleItem scheduleItem in collidedSchedules)
            {
                bool isRemoveCurrSucceeded = RemoveSchedule(scheduleItem);
                if (isRemoveCurrSucceeded)
                {
                    LogManager.Logger.Debug(String.Format("Schedule removed for task {0}", task.Name));
                }
                else
                {
                    isRemoveSucceeded = false;
                }
            }

            return isRemoveSucceeded;
        }

        /// <summary>
        /// Each pass recalculates and prunes, then sorts, then dispatches. An exception is logged
        /// and the loop continues, so one failed pass does not stop the thread.
        /// </summary>
        public override void Run()
        {
            RSPBizUtilities.RefreshThreadCulture(System.Threading.Thread.CurrentThread);
            LogManager.Logger.Info("Starting task dispatcher...");

            while (Enabled)
            {
                LogManager.Logger.Debug("Scheduling...");
                try
                {
                    RecalculateSchedule(DateTime.Now);
                    SortSchedule();
                    Dispatch();
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Task scheduler failed", ex);
                }
                // Checking Enabled before sleeping lets a stop take effect without a further
                // one-second wait, but that path returns without the "finished" log.
                if (!Enabled) return;
                Thread.Sleep(DispatherCheckInterval);
            }

            LogManager.Logger.Info("Task dispatcher finished.");
        }

    }
}
