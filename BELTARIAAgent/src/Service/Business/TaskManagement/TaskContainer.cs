/*
 * Keeps an in-memory list of task objects built from task entities in the database, and runs their
 * lifecycle: loading, lookup, counting, saving, status changes, and adding or removing tasks from
 * the scheduler. The cached list is the shared state. Most methods lock on that list while they
 * scan or change it. The Tasks property reloads it through Refresh when the inherited UpToDate
 * flag is false. Status changes save through SaveTask, which writes the entity, its children and
 * an audit entry in one transaction, and then call ScheduleTask or UnscheduleTask, which act only
 * on Active tasks with the AutoManual execution mode. Because of that guard, a task must be
 * unscheduled before its status leaves Active, and scheduled only after it becomes Active.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Service.Setup;
using BELTARIA.Agent.Services;
using Task = BELTARIA.Agent.Service.Business.Tasks.Task;
using TaskStatus = BELTARIA.Agent.Common.Entities.TaskStatus;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Derives from CacheContainer. Its UpToDate flag drives the reload in Tasks, and its
    /// LastUpdateSuccess flag is set by Refresh and LoadAll.
    /// </summary>
    class TaskContainer : CacheContainer, IDisposable
    {
        /// <summary>
        /// This list is both the cache and the lock object for scans and changes. Refresh, AddTasks
        /// and Clear change it in place and nothing here reassigns it, so locks taken on it always
        /// refer to the same list.
        /// </summary>
        private List<Task> tasks = new List<Task>();

        /// <summary>
        /// Returns the live list, not a copy. Code that walks it while another thread runs Refresh
        /// or Add sees it change mid-loop, which the methods here avoid by locking on it.
        /// </summary>
        public List<Task> Tasks
        {
            get
            {
                // Methods here read Tasks while already holding lock(tasks), so Refresh may
                // re-enter the same lock. C# monitors are reentrant, so this does not deadlock.
                if (!UpToDate)
                {
                    Refresh();
                }

                return tasks;
            }
        }

        /// <summary>
        /// Fills the cache through Refresh, which validates the database tasks and schedules the
        /// eligible ones.
        /// </summary>
        public void Init()
        {
            LogManager.Logger.Info("Initializing task container...");

            Refresh();
        }

        /// <summary>
        /// Rebuilds the cache from the database's live tasks while keeping running tasks untouched.
        /// Example: the cache holds {A running, B idle} and the database returns {A, C}. B is
        /// dropped and unscheduled if it was Active AutoManual, A keeps its object, and C is
        /// created and scheduled if eligible, giving {A, C}.
        /// </summary>
        public void Refresh()
        {
            lock (tasks)
            {
                // Validation is on, so each entity passes through ValidateNewLoadedTask, which may
                // uninstall it. Entities whose children fail to load are left out of NewList.
                List<TaskEntity> NewList = GetValidTasksFromDB(true);

                //remove the deleted ones
                tasks.RemoveAll(task =>
                {
                    // A running task keeps its object so an execution in progress is not cut off.
                    // Every other task is dropped here and rebuilt below from the fresh entity.
                    if (task.IsRunning) return false;
                    // Dropped tasks that could be scheduled are unscheduled first, so the
                    // scheduler holds nothing the cache no longer has. An exception from
                    // UnscheduleTask escapes Refresh with the list partly pruned.
                    if (task.Entity.Status == TaskStatus.Active &&
                       task.Entity.ExecutionMode == ExecutionModeType.AutoManual)
                        UnscheduleTask(task);
                    return true;
                });


                foreach (var taskEntity in NewList)
                {
                    // The Guid check skips entities whose running task was kept above, so that
                    // task is neither duplicated nor replaced.
                    if (!tasks.Exists(t => t.Guid == taskEntity.Guid))
                    {
                        Task task = TaskFactory.CreateTask(taskEntity);
                        tasks.Add(task);
                        // New tasks that are Active and AutoManual are scheduled at once. This
                        // matches the unscheduling done for dropped ones.
                        if (taskEntity.Status == TaskStatus.Active &&
                         taskEntity.ExecutionMode == ExecutionModeType.AutoManual)
                            ScheduleTask(task);
                    }

                }

                // This line is reached only when the whole rebuild ends without an exception. A
                // failed load or scheduling call leaves the flag unchanged.
                LastUpdateSuccess = true;
            }
        }

        /// <summary>
        /// Unschedules each Active AutoManual task but keeps it in the cache. UnscheduleTask throws
        /// on failure, which ends the loop and leaves later tasks scheduled.
        /// </summary>
        public void UnscheduleAll()
        {
            LogManager.Logger.Info("Unscheduling the tasks...");

            lock (tasks)
            {
                foreach (Task task in tasks)
                {
                    var entity = task.Entity;
                    if (entity.Status == TaskStatus.Active && entity.ExecutionMode == ExecutionModeType.AutoManual)
                        UnscheduleTask(task);
                }
            }
        }

        /// <summary>
        /// Schedules each cached Active AutoManual task. A failure in ScheduleTask throws and stops
        /// the loop, so later tasks stay unscheduled.
        /// </summary>
        public void ScheduleAll()
        {
            LogManager.Logger.Info("Scheduling the tasks with execution mode = automatic, status=Active");

            lock (tasks)
            {
                foreach (Task task in tasks)
                {
                    var entity = task.Entity;
                    if (entity.Status == TaskStatus.Active && entity.ExecutionMode == ExecutionModeType.AutoManual)
                    {
                        LogManager.Logger.Debug("Schedule task [" + task.Name + "]");
                        ScheduleTask(task);
                    }
                }
            }
        }

        /// <summary>
        /// Loads every task from the database without validation and appends those not yet cached
        /// to the cached list. It then recomputes and saves the checksum of each task except
        /// uninstalled ones. It returns false if any save reports failure. An exception from
        /// LoadAll or SaveTask is thrown, not turned into false.
        /// </summary>
        public bool UpdateAllTaskChecksum()
        {
            // LoadAll either returns true or throws, so this early return never runs.
            if (!LoadAll(false))
                return false;
            lock (tasks)
            {
                bool result = true;
                foreach (Task task in tasks)
                {
                    //don't need update checksum for uninstall task so it can be validate when uncompress beltaria.
                    if (task.Status == TaskStatus.Uninstalled)
                        continue;
                    task.Entity.Checksum = TaskValidator.Current.GenerateChecksum(task.Entity);
                    // &= still calls SaveTask for every remaining task after one returns false, so
                    // one failed save does not stop the rest.
                    result &= SaveTask(task, "Update task checksum");
                }

                return result;
            }
        }

        #region IAgentTask

        /// <summary>
        /// Imports a task by Guid. A known Guid replaces the cached task and updates its database
        /// row under the old ID. A new Guid inserts a row. Either way the new object joins the
        /// cache. exist is true only when a task with that Guid was cached and not Uninstalled. It
        /// returns the save result, or false for a null task or a failed cache removal.
        /// </summary>
        public bool Add(Task task, out bool exist)
        {
            LogManager.Logger.Info("Start to add the task.");
            if (task == null)
            {
                exist = false;
                return false;
            }
            // Find reads Tasks, so this lookup may refresh the cache from the database first.
            Task oldTask = Find(task.Guid);
            bool result = false;

            if (oldTask != null)
            {
                // "exist" is used to indicate if the client should give a warning to user
                // Not show warning when task Uninstalled.
                exist = oldTask.Status != TaskStatus.Uninstalled;

                if (exist)
                {
                    // Schedules are carried over only when the existing task has some. Otherwise
                    // the imported schedules are kept.
                    if (oldTask.Entity.Schedules.Count > 0)
                    {
                        // The existing schedules replace the imported ones when PMR is off on the
                        // SAP channel or the installer is running an upgrade. Otherwise the
                        // incoming task keeps its own.
                        if (!AgentController.Current.ChannelConfig.SapChannel.EnablePMR ||
                            AbstractInstaller.InstallationProcess == enInstallationProcess.Upgrade)
                        {
                            task.Entity.Schedules = oldTask.Entity.Schedules;
                            task.Entity.Schedule = oldTask.Entity.Schedule;
                        }
                    }
                }

                // The old object leaves the cache, and the scheduler too if Active, before the new
                // one goes in. On failure, false is returned with exist already set.
                if (!RemoveTask(oldTask))
                {
                    LogManager.Logger.Error("Remove the task from container failed.");
                    return false;
                }

                task.Entity.ID = oldTask.Entity.ID; //keep the task id usable to web service invoker
                // The checksum is computed after the ID and schedules are copied, so it covers the
                // entity as it will be saved.
                task.Entity.Checksum = TaskValidator.Current.GenerateChecksum(task.Entity);
                result = UpdateTask(task);
            }
            else
            {
                task.Entity.Checksum = TaskValidator.Current.GenerateChecksum(task.Entity);

                // A Guid not found in the cache is inserted as a new row through AddTask, with all
                // children.
                result = AddTask(task);
                exist = false;
            }

            // The new task enters the cache whether or not the save reported success. It is not
            // scheduled here.
            lock (tasks)
            {
                this.Tasks.Add(task);
            }

            // A task-activity record is saved only for a successful save.
            if (result)
                AgentController.Current.SaveTaskActivity(new TaskActivityEntity(task.Guid, TaskActivityType.Retrieve, TaskActivityResult.Successful, String.Format("Task {0} imported", task.Name)));

            return result;
        }

        /// <summary>
        /// Returns the cached task with this ID. On a miss it loads the task from the database and
        /// caches it. It returns null for an ID of zero or less, or when the database has no such
        /// row.
        /// </summary>
        public Task GetByID(int taskID)
        {
            LogManager.Logger.Debug(string.Format("Getting a task (ID={0}) by ID...", taskID));

            // IDs of zero or below are rejected before any lookup, so they never reach the
            // database.
            if (taskID <= 0)
            {
                LogManager.Logger.Warning("Invalid task ID:" + taskID);
                return null;
            }

            Task task = Find(taskID);

            if (task != null)
            {
                LogManager.Logger.Debug(string.Format("Task (Name={0}) is found in container.", task.Name));
                return task;
            }

            LogManager.Logger.Info(string.Format("The target task(ID={0}) is not found in container. Load it from database", taskID));

            // A task loaded here is appended to the cache, so a second call for the same ID is
            // served from memory.
            return LoadFromDb(taskID);
        }

        /// <summary>
        /// Follows the same cache-then-database path as GetByID, keyed by Guid. It returns null
        /// when neither holds the task.
        /// </summary>
        public Task GetByGuid(string taskGuid)
        {
            LogManager.Logger.Debug("Getting a task (GUID={0}) by GUID...", taskGuid);

            Task task = Find(taskGuid);

            if (task != null)
            {
                LogManager.Logger.Debug(string.Format("Task (Name={0}) is found in container.", task.Name));
                return task;
            }

            LogManager.Logger.Info("The target task(GUID={0}) is not found in container. Load it from database", taskGuid);

            return LoadFromDb(taskGuid);
        }

        /// <summary>
        /// Returns every cached task with exactly this status, uninstalled ones included when that
        /// status is asked for. The result is never null.
        /// </summary>
        public List<Task> GetByStatus(TaskStatus status)
        {
            LogManager.Logger.Info("Getting a task (Status={0}) by status...", status);

            List<Task> tasklist = Find(status);

            // Only the Uninstalled status falls back to the database, and only when the cache has
            // none. This is because the cache is filled from the database's live tasks, which may
            // leave uninstalled ones out. Loaded tasks whose Guid is already cached are not added.
            if (tasklist.Count < 1 && status == TaskStatus.Uninstalled)
            {
                LoadFromDb(TaskStatus.Uninstalled);
                tasklist = Find(status);
            }

            return tasklist;
        }

        /// <summary>
        /// Returns cached tasks of this priority, compared with Equals. Uninstalled tasks are left
        /// out.
        /// </summary>
        public List<Task> GetByPriority(TaskPriority priority)
        {
            LogManager.Logger.Info("Getting a task (Priority={0}) by status...", priority);

            List<Task> taskList = new List<Task>();

            lock (tasks)
            {
                foreach (Task task in Tasks)
                {
                    if (task.Status == TaskStatus.Uninstalled || task.Status == TaskStatus.Uninstalled)
                        continue;
                    if (task.Entity.Priority.Equals(priority))
                    {
                        taskList.Add(task);
                    }
                }
            }

            LogManager.Logger.Info("Finish getting the tasks by priority.");
            return taskList;
        }

        /// <summary>
        /// A GenericHealthCheck request also returns SpecificHealthCheck tasks. Example: the cache
        /// holds {G Generic, S Specific, U Specific but Uninstalled}. GenericHealthCheck gives [G,
        /// S], SpecificHealthCheck gives [S], and U is skipped in both.
        /// </summary>
        public List<Task> GetByCategory(TaskCategory category)
        {
            LogManager.Logger.Info("Getting tasks by category (Category = {0})...", category);
            List<Task> taskList = new List<Task>();

            lock (tasks)
            {
                foreach (Task task in Tasks)
                {
                    if (task.Status == TaskStatus.Uninstalled || task.Status == TaskStatus.Uninstalled)
                        continue;
                    if (task.Category.Equals(category))
                    {
                        taskList.Add(task);
                    }
                    // Generic and Specific are different values, so this branch and the one above
                    // never both add the same task.
                    if (category == TaskCategory.GenericHealthCheck && task.Category == TaskCategory.SpecificHealthCheck) //key still considered norm
                    {
                        taskList.Add(task);
                    }
                }
            }

            LogManager.Logger.Info("Finish getting the tasks by category.");
            return taskList;
        }

        /// <summary>
        /// Collects the entities of tasks flagged as running, whatever their status.
        /// </summary>
        public List<TaskEntity> GetRunningTaskEntities()
        {
            LogManager.Logger.Info("Getting running task entities");

            List<TaskEntity> taskList = new List<TaskEntity>();

            lock (tasks)
            {
                foreach (Task task in Tasks)
                {
                    if (task.IsRunning)
                        taskList.Add(task.Entity);
                }
            }
            return taskList;
        }

        /// <summary>
        /// Collects running tasks whose Exclusive mode is anything other than Share.
        /// </summary>
        public List<TaskEntity> GetNonShareRunningTaskEntities()
        {
            LogManager.Logger.Info("Getting running task entities which are non sharing tasks...");

            List<TaskEntity> taskList = new List<TaskEntity>();

            lock (tasks)
            {
                foreach (Task task in Tasks)
                {
                    if (task.IsRunning && task.Entity.Exclusive != ExclusiveMode.Share)
                        taskList.Add(task.Entity);
                }
            }
            return taskList;
        }

        /// <summary>
        /// Counts visible tasks only.
        /// </summary>
        public long GetCountByStatus(TaskStatus status)
        {
            return GetCountByStatus(status, false);
        }
        /// <summary>
        /// Counts tasks with exactly this status, uninstalled ones included when asked for.
        /// Invisible tasks count only when invisibleIncluded is true. Example: {Active, Active but
        /// invisible, Inactive} with status Active gives 1 by default and 2 with the flag.
        /// </summary>
        public long GetCountByStatus(TaskStatus status, bool invisibleIncluded)
        {
            LogManager.Logger.Info("Getting task count by status (Status = {0}, InvisibleIncluded = {1})...", status, invisibleIncluded);

            if (Tasks == null)
            {
                LogManager.Logger.Warning("Task cache is not initialized.");
                return 0;
            }
            int count = 0;
            lock (tasks)
            {
                foreach (Task task in Tasks)
                {
                    // The invisible filter runs before the status test, so the flag alone decides
                    // whether hidden tasks count.
                    if (!invisibleIncluded && task.Entity.Invisible)
                        continue;
                    if (task.Status == status)
                        count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Counts visible tasks only.
        /// </summary>
        public long GetCountByPriority(TaskPriority priority)
        {
            return GetCountByPriority(priority, false);
        }
        /// <summary>
        /// Counts tasks of this priority. Uninstalled tasks are never counted, whatever the flag,
        /// and invisible ones count only with invisibleIncluded.
        /// </summary>
        public long GetCountByPriority(TaskPriority priority, bool invisibleIncluded)
        {
            LogManager.Logger.Info("Getting task count by priority (Priority = {0}, InvisibleIncluded = {1})...", priority, invisibleIncluded);

            if (Tasks == null)
            {
                LogManager.Logger.Warning("Task cache is not initialized.");
                return 0;
            }
            int count = 0;

            lock (tasks)
            {
                foreach (Task task in Tasks)
                {
                    if (task.Status == TaskStatus.Uninstalled || task.Status == TaskStatus.Uninstalled)
                        continue;
                    if (!invisibleIncluded && task.Entity.Invisible)
                        continue;
                    if (task.Entity.Priority == priority)
                        count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Counts visible tasks only.
        /// </summary>
        public long GetCountByCategory(TaskCategory category)
        {
            return GetCountByCategory(category, false);
        }
        /// <summary>
        /// Counts tasks of this category, with the same Generic-includes-Specific rule as
        /// GetByCategory. Uninstalled tasks are skipped, and invisible ones count only with the
        /// flag.
        /// </summary>
        public long GetCountByCategory(TaskCategory category, bool invisibleIncluded)
        {
            LogManager.Logger.Info("Getting task count by category (Category = {0}, InvisibleIncluded = {1})...", category, invisibleIncluded);
            if (Tasks == null)
            {
                LogManager.Logger.Warning("Task cache is not initialized.");
                return 0;
            }
            int count = 0;

            lock (tasks)
            {
                foreach (Task task in Tasks)
                {
                    if (task.Status == TaskStatus.Uninstalled || task.Status == TaskStatus.Uninstalled)
                        continue;
                    if (!invisibleIncluded && task.Entity.Invisible)
                        continue;
                    // The else if means each task adds at most one to the count.
                    if (category == TaskCategory.GenericHealthCheck && task.Category == TaskCategory.SpecificHealthCheck)//key still considered norm
                        count++;
                    else if (task.Category == category)
                        count++;
                }
            }

            return count;
        }
        /// <summary>
        /// Scans linearly and returns the first task with this ID, or null. Reading Tasks may
        /// refresh the cache first.
        /// </summary>
        private Task Find(int taskID)
        {
            lock (tasks)
            {
                foreach (Task task in Tasks)
                {
                    if (task.ID == taskID)
                    {
                        return task;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Scans linearly and returns the first task whose Guid equals the argument, or null.
        /// </summary>
        private Task Find(string taskGuid)
        {
            lock (tasks)
            {
                foreach (Task task in Tasks)
                {
                    if (task.Guid.Equals(taskGuid))
                    {
                        return task;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Collects every cached task with this status. With no match it returns an empty list, not
        /// null.
        /// </summary>
        private List<Task> Find(TaskStatus status)
        {
            List<Task> tasklist = new List<Task>();

            lock (tasks)
            {
                foreach (Task task in Tasks)
                {
                    if (task.Status == status)
                    {
                        tasklist.Add(task);
                    }
                }
            }

            return tasklist;
        }

        /// <summary>
        /// Loads one entity with its children, validates it, and wraps it in a new cached task. It
        /// returns null when no row has this ID. Connection and persistence errors become
        /// RemoteExceptions with matching codes.
        /// </summary>
        private Task LoadFromDb(int taskID)
        {
            LogManager.Logger.Debug(string.Format("Loading task (ID = {0}) from database...", taskID));

            TaskEntity taskEntity = null;

            try
            {
                using (TaskProvider taskProvider = new TaskProvider())
                {
                    taskEntity = taskProvider.GetEntity(taskID);

                    if (taskEntity == null)
                    {
                        LogManager.Logger.Debug(string.Format("Task (ID = {0}) doesn't exist in database.", taskID));
                        return null;
                    }

                    // A failed child load only logs a warning. The partly loaded entity is still
                    // validated and cached.
                    if (!taskProvider.LoadAllChildren(taskEntity))
                        LogManager.Logger.Warning(String.Format("Task entity load failed, Name={0}, Guid={1}", taskEntity.Name, taskEntity.Guid));

                    // This may uninstall the task in the database, but the entity is cached
                    // afterwards whatever the outcome.
                    ValidateNewLoadedTask(taskEntity);
                }
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
            catch (PersistException e)
            {
                LogManager.Logger.Error("Get task entity failed", e);
                throw new RemoteException(ErrorCode.Get_Task_Failed);
            }
            // AddTaskToCache does not look for an existing Guid. The caller reaches here only
            // after a cache miss.
            return AddTaskToCache(taskEntity);
        }

        /// <summary>
        /// Guid counterpart of the ID overload, with the same null result, warning and error
        /// translation.
        /// </summary>
        private Task LoadFromDb(string taskGuid)
        {
            LogManager.Logger.Debug("Loading task (GUID = {0}) from database...", taskGuid);

            TaskEntity taskEntity = null;

            try
            {
                using (TaskProvider taskProvider = new TaskProvider())
                {
                    taskEntity = taskProvider.GetByGuid(taskGuid);

                    if (taskEntity == null)
                    {
                        LogManager.Logger.Debug("Task (GUID = {0}) doesn't exist in database.", taskGuid);
                        return null;
                    }

                    if (!taskProvider.LoadAllChildren(taskEntity))
                        LogManager.Logger.Warning(String.Format("Task entity load failed, Name={0}, Guid={1}", taskEntity.Name, taskEntity.Guid));
                    ValidateNewLoadedTask(taskEntity);
                }
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
            catch (PersistException e)
            {
                LogManager.Logger.Error("Get task by GUID failed", e);
                throw new RemoteException(ErrorCode.Get_Task_Failed);
            }

            return AddTaskToCache(taskEntity);
        }

        /// <summary>
        /// Appends every task with the given status whose Guid is not cached yet. The count in the
        /// log is the size of the whole cache, not of this batch.
        /// </summary>
        private void LoadFromDb(TaskStatus status)
        {
            LogManager.Logger.Debug(string.Format("Loading tasks (Status = {0}) from database...", status));

            try
            {
                using (TaskProvider taskProvider = new TaskProvider())
                {
                    List<TaskEntity> taskEntities = taskProvider.GetByStatus(status);

                    foreach (var taskEntity in taskEntities)
                    {
                        if (!taskProvider.LoadAllChildren(taskEntity))
                            LogManager.Logger.Warning(String.Format("Task entity load failed, Name={0}, Guid={1}", taskEntity.Name, taskEntity.Guid));
                        ValidateNewLoadedTask(taskEntity);
                    }

                    // AddTasks skips entities whose Guid is already cached, so a task cached
                    // earlier keeps its object.
                    AddTasks(taskEntities);

                    LogManager.Logger.Info(String.Format("{0} tasks have been loaded from DB", Tasks.Count));
                }
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
            catch (PersistException e)
            {
                LogManager.Logger.Error("Load tasks failed ", e);
                throw new RemoteException(ErrorCode.Get_Tasks_Failed);
            }
        }

        /// <summary>
        /// Builds a task through TaskFactory and appends it to the cache under the lock. A
        /// RemoteException from the factory passes through unchanged. Any other exception is logged
        /// and becomes Add_Task_To_Container_Failed, with nothing added.
        /// </summary>
        private Task AddTaskToCache(TaskEntity taskEntity)
        {
            Task task = null;
            try
            {
                task = TaskFactory.CreateTask(taskEntity);
            }
            catch (RemoteException)
            {
                throw;
            }
            catch (Exception e)
            {
                LogManager.Logger.Error(string.Format("Add task (Name = {0}) to container failed", taskEntity.Name), e);
                throw new RemoteException(ErrorCode.Add_Task_To_Container_Failed);
            }

            lock (tasks)
            {
                this.Tasks.Add(task);
            }

            LogManager.Logger.Debug(string.Format("Task (Name = {0}) added to container.", taskEntity.Name));

            return task;
        }
        /// <summary>
        /// An entity without a checksum fails the checksum check. A failed version check or
        /// checksum mismatch uninstalls the task through a fresh task object. Any error during that
        /// uninstall is logged and swallowed.
        /// </summary>
        private void ValidateNewLoadedTask(TaskEntity taskEntity)
        {

            if (taskEntity == null)
                return;

            // This stays false when ValidateSystem throws a RemoteException, which is caught and
            // treated as a failed check. Other exception types leave the method.
            bool validated = false;

            try
            {
                ValidationService.Instance.ValidateSystem(taskEntity);
                validated = true;
            }
            catch (RemoteException)
            {
            }

            if (!validated)
            {
                LogManager.Logger.Error(string.Format("Task (Name = {0}, GUID = {1}) validation failed, it is not suitable for current BELTARIA vesion, so this task will be uninstalled", taskEntity.Name, taskEntity.Guid));
            }
            else if (!TaskValidator.Current.VerifyChecksum(taskEntity, taskEntity.Checksum))
            {
                LogManager.Logger.Error(string.Format("Task (Name = {0}, GUID = {1}) checksum is not correct, it may be modified in DB, so this task will be uninstalled", taskEntity.Name, taskEntity.Guid));
            }
            else
                return;

            try
            {

                // UninstallTask unschedules the task and saves the Uninstalled status. Its
                // exceptions are caught below, so loading goes on past a bad task.
                Task task = TaskFactory.CreateTask(taskEntity);
                UninstallTask(task);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error(string.Format("Failed to uninstall invalid task: {0}", taskEntity.Name), e);
            }
        }
        /// <summary>
        /// Writes the entity, its children and an audit record in one transaction, and returns the
        /// combined result. A false from Save or SaveAllChildren does not roll back: the
        /// transaction is still committed and false is returned. A PersistException rolls back,
        /// writes a failure audit record, and becomes SaveTaskAndAuditTransactionFail.
        /// </summary>
        private bool SaveTask(Task task, string action, bool saveAllChildren)
        {
            LogManager.Logger.Info(String.Format("Saving the task (Name = {0}), action = {1}", task.Name, action));

            using (PersistTransaction tx = new PersistTransaction())
            {
                try
                {
                    tx.StartTransaction();
                    bool result = false;
                    using (TaskProvider taskProvider = new TaskProvider(tx))
                    {
                        result = taskProvider.Save(task.Entity, false);
                        // saveAllChildren goes to the provider unchanged. The two-argument
                        // overload passes false, while AddTask, UpdateTask and DisableTaskSchedule
                        // pass true.
                        result &= taskProvider.SaveAllChildren(task.Entity, saveAllChildren);
                    }

                    // The audit entry goes through tx, so it commits or rolls back together with
                    // the task data.
                    AuditLogService.Instance.LogTaskOperation(tx, task.Name, task.Guid, "Save Task", action, result);

                    tx.CommitTransaction();
                    return result;

                }
                catch (PersistException e)
                {
                    tx.RollbackTransaction();
                    // This failure record uses the overload without tx, so it is kept even though
                    // the transaction was rolled back.
                    AuditLogService.Instance.LogTaskOperation(task.Name, task.Guid, "Save Task", action, false);
                    LogManager.Logger.Error("Save task and audit log failed, task: " + task.Name, e);
                    throw new RemoteException(ErrorCode.SaveTaskAndAuditTransactionFail);
                }
            }
        }

        private bool SaveTask(Task task, string action)
        {
            return SaveTask(task, action, false);
        }
        /// <summary>
        /// Inserts a task with all its children. It returns false without saving when Entity is
        /// null. A connection error becomes DB_Connection_Invalid. Any other exception, including
        /// one thrown by SaveTask, becomes Add_Task_To_Container_Failed. The cache and scheduler
        /// are not touched.
        /// </summary>
        public bool AddTask(Task task)
        {
            LogManager.Logger.Info("Adding task (Name = {0}) to database...", task.Name);

            if (task.Entity == null)
            {
                LogManager.Logger.Warning("taskEntity is null");
                return false;
            }

            try
            {
                bool result = SaveTask(task, "Add task", true);
                LogManager.Logger.Info("Task added.");
                return result;
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Update the task " + task.Name + " failed", e);
                throw new RemoteException(ErrorCode.Add_Task_To_Container_Failed);
            }
        }

        /// <summary>
        /// Saves an existing task with all its children, with the same null check and error
        /// translation as AddTask but the Update_Task_Failed code. The cache and scheduler are not
        /// touched.
        /// </summary>
        public bool UpdateTask(Task task)
        {
            LogManager.Logger.Info("Updating task (Name = {0})...", task.Name);

            if (task.Entity == null)
            {
                LogManager.Logger.Warning("taskEntity is null");
                return false;
            }
            try
            {
                bool result = SaveTask(task, "Update task", true);

                LogManager.Logger.Info("Task updated.");
                return result;
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Update the task " + task.Name + " failed", e);
                throw new RemoteException(ErrorCode.Update_Task_Failed);
            }
        }

        /// <summary>
        /// Allowed from New or Inactive. It sets Active, saves, and then schedules.
        /// </summary>
        public bool ApproveTask(Task task)
        {
            if (task.Status != TaskStatus.New && task.Status != TaskStatus.Inactive)
            {
                LogManager.Logger.Warning("Invalid task status, cannot be approved, status: " + task.Status);
                return false;
            }

            LogManager.Logger.Info("Approving task (Name = {0})...", task.Name);

            bool result = true;

            try
            {
                // Status is set before ScheduleTask because that call does nothing unless the task
                // is Active. If the save returns false, the task stays Active in memory but is not
                // scheduled.
                task.Status = TaskStatus.Active;
                result = SaveTask(task, "Approve task");
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Approve task failed:" + task.Name, e);
                throw new RemoteException(ErrorCode.Approve_Task_Failed, task.Name);
            }

            if (result)
            {
                LogManager.Logger.Info("Task approved.");
                // A scheduling failure throws Schedule_Task_Failed after the Active status has
                // already been committed.
                ScheduleTask(task);
            }

            return result;
        }


        /// <summary>
        /// Allowed from New or Active, and moves the task to Inactive with a save.
        /// </summary>
        public bool RejectTask(Task task)
        {
            if (task.Status != TaskStatus.New && task.Status != TaskStatus.Active)
            {
                LogManager.Logger.Warning("Invalid task status, cannot be rejected, status: " + task.Status);
                return false;
            }

            LogManager.Logger.Info("Rejecting task (Name = {0})...", task.Name);

            bool result = true;

            // Unscheduling must come before the status change, since UnscheduleTask ignores tasks
            // that are not Active.
            if (TaskStatus.Active == task.Status)
            {
                UnscheduleTask(task);
            }

            try
            {
                task.Entity.Status = TaskStatus.Inactive;

                result &= SaveTask(task, "Reject task");
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Reject task failed:" + task.Name, e);
                throw new RemoteException(ErrorCode.Reject_Task_Failed, task.Name);
            }

            LogManager.Logger.Info("Task rejected.");

            return result;
        }

        /// <summary>
        /// Allowed only from Inactive. It moves the task to Active, saves, and schedules.
        /// </summary>
        public bool ActivateTask(Task task)
        {
            if (task.Status != TaskStatus.Inactive)
            {
                LogManager.Logger.Warning("Invalid task status, cannot be activated, status: " + task.Status);
                return false;
            }

            LogManager.Logger.Info("Activating task (Name = {0})...", task.Name);

            bool result = true;

            try
            {
                task.Entity.Status = TaskStatus.Active;

                result = SaveTask(task, "Activate task");
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Activate task failed:" + task.Name, e);
                throw new RemoteException(ErrorCode.Activate_Task_Failed, task.Name);
            }

            // Scheduling follows a successful save only. A task that is not AutoManual passes
            // through ScheduleTask without effect.
            if (result)
            {
                ScheduleTask(task);
            }
            LogManager.Logger.Debug("Task activated.");

            return result;
        }

        /// <summary>
        /// Allowed only from Active. It unschedules, moves the task to Inactive, and saves.
        /// </summary>
        public bool DeactivateTask(Task task)
        {
            if (task.Status != TaskStatus.Active)
            {
                LogManager.Logger.Warning("Invalid task status, cannot be deactivated, status: " + task.Status);
                return false;
            }

            LogManager.Logger.Info("Deactivating task (Name = {0})...", task.Name);

            bool result = true;

            // This runs while the task is still Active, because UnscheduleTask ignores tasks in
            // any other status.
            UnscheduleTask(task);

            try
            {
                task.Entity.Status = TaskStatus.Inactive;

                result &= SaveTask(task, "Deactivate task");
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Deactivate task failed:" + task.Name, e);
                throw new RemoteException(ErrorCode.Deactivate_Task_Failed, task.Name);
            }

            LogManager.Logger.Info("Task deactivated.");

            return result;
        }

        /// <summary>
        /// There is no status check here: UnscheduleTask itself skips tasks that are not Active
        /// AutoManual. The status is left unchanged, and only the recurrence is cleared and saved
        /// with all children.
        /// </summary>
        public bool DisableTaskSchedule(Task task)
        {
            LogManager.Logger.Info(string.Format("Disabling task (Name = {0}) schedule...", task.Name));

            var result = true;
            UnscheduleTask(task);
            try
            {
                // RecurrenceType None is stored on the entity's Schedule and saved with the
                // children, because this call passes true.
                task.Entity.Schedule.RecurrenceType = RecurrenceType.None;
                result &= SaveTask(task, "disable task schedule", true);
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Deactivate task failed:" + task.Name, e);
                throw new RemoteException(ErrorCode.Deactivate_Task_Failed, task.Name);
            }

            LogManager.Logger.Info(string.Format("Task schedule disabled."));
            return result;
        }
        /// <summary>
        /// Adds an Active AutoManual task to the Scheduler and writes a success audit entry. Any
        /// other task returns quietly. A scheduler failure writes a failure audit entry and throws
        /// Schedule_Task_Failed.
        /// </summary>
        public void ScheduleTask(Task task)
        {
            if (task.Entity.ExecutionMode != ExecutionModeType.AutoManual)
            {
                LogManager.Logger.Debug(string.Format("Task is not automatic, cannot be scheduled. Task name = {0}", task.Name));
                return;
            }

            if (task.Status != TaskStatus.Active)
            {
                LogManager.Logger.Info(string.Format("Task is not active, cannot be scheduled. Task name = {0}", task.Name));
                return;
            }

            LogManager.Logger.Debug(string.Format("Scheduling task (Name = {0})...", task.Name));

            try
            {
                Scheduler.Instance.AddSchedule(task);

                LogManager.Logger.Info("Task scheduled.");


                AuditLogService.Instance.LogTaskOperation(task.Name, task.Guid, "Schedule Task", "schedule task", true);
            }
            catch (Exception e)
            {
                AuditLogService.Instance.LogTaskOperation(task.Name, task.Guid, "Schedule Task", "schedule task", false);
                LogManager.Logger.Error("Schedule task failed:" + task.Name, e);
                throw new RemoteException(ErrorCode.Schedule_Task_Failed, task.Name);
            }
        }

        /// <summary>
        /// Removes an Active AutoManual task from the Scheduler, with the same audit and error
        /// pattern as ScheduleTask. The status guard is why callers unschedule before moving a task
        /// out of Active.
        /// </summary>
        public void UnscheduleTask(Task task)
        {
            if (task.Entity.ExecutionMode != ExecutionModeType.AutoManual)
            {
                LogManager.Logger.Info(string.Format("Task is not automatic, cannot be unscheduled. Task name = {0}", task.Name));
                return;
            }

            if (task.Status != TaskStatus.Active)
            {
                LogManager.Logger.Debug(string.Format("Task is not active, cannot be unscheduled. Task name = {0}", task.Name));
                return;
            }

            LogManager.Logger.Info(string.Format("Unscheduling task (Name = {0})...", task.Name));

            try
            {
                Scheduler.Instance.RemoveSchedule(task);

                LogManager.Logger.Debug("Task unscheduled.");
                AuditLogService.Instance.LogTaskOperation(task.Name, task.Guid, "Unschedule Task", "unschedule task", true);
            }
            catch (Exception e)
            {
                AuditLogService.Instance.LogTaskOperation(task.Name, task.Guid, "Unschedule Task", "unschedule task", false);
                LogManager.Logger.Error("Unschedule task failed:" + task.Name, e);
                throw new RemoteException(ErrorCode.Unschedule_Task_Failed, task.Name);
            }
        }

        /// <summary>
        /// Removes the task from the cache only. The database row is left as it is. List.Remove
        /// drops the first element equal to the task. Unscheduling follows only when something was
        /// removed and the entity is Active.
        /// </summary>
        public bool RemoveTask(Task task)
        {
            LogManager.Logger.Info(string.Format("Removing task (Name = {0})...", task.Name));
            bool result = false;

            lock (tasks)
            {
                result = Tasks.Remove(task);
            }

            if (result)
            {
                // Scheduler should be removed
                if (task.Entity.Status == TaskStatus.Active)
                {
                    UnscheduleTask(task);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// GetByGuid may first load the task from the database into the cache, only for it to be
        /// removed here. It returns false when the task exists in neither.
        /// </summary>
        public bool RemoveTask(string taskGuid)
        {
            Task taskToRemove = GetByGuid(taskGuid);

            if (taskToRemove == null)
                return false;

            return RemoveTask(taskToRemove);
        }
        /// <summary>
        /// Marks the task not running, unschedules it, sets Uninstalled, and saves. The task stays
        /// in the cache with its new status.
        /// </summary>
        public bool UninstallTask(Task task)
        {
            LogManager.Logger.Info(String.Format("Uninstalling task (Name = {0})...", task.Name));

            bool result = true;
            //the status may not be active in UI because it still uninstalling or handled by task framework
            task.IsRunning = false;
            // This runs before the status change because UnscheduleTask ignores tasks that are not
            // Active.
            UnscheduleTask(task);

            try
            {
                task.Entity.Status = TaskStatus.Uninstalled;

                result = SaveTask(task, "Uninstall task");
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Uninstall task failed:" + task.Name, e);
                throw new RemoteException(ErrorCode.Uninstall_Task_Failed, task.Name);
            }

            LogManager.Logger.Info("Task uninstalled.");
            return result;
        }


        #endregion

        #region IDisposable
        /// <summary>
        /// Unschedules every eligible task and empties the cache through Clear. The list object
        /// itself stays, so Refresh can fill it again.
        /// </summary>
        public void Dispose()
        {
            Clear();
        }
        #endregion

        /// <summary>
        /// Reads live tasks with their children, optionally validating each one, and returns those
        /// whose children loaded. Entities that fail validation are still returned. Only
        /// InvalidConnectionException is translated; other exceptions propagate.
        /// </summary>
        private List<TaskEntity> GetValidTasksFromDB(bool needValidate)
        {
            DateTime startTime = TimeDebugUtility.StartLog("GetTasksFromDB");
            try
            {
                using (TaskProvider tp = new TaskProvider())
                {
                    startTime = TimeDebugUtility.Log(startTime);

                    // This local tasks hides the cache field inside this method. It is the raw
                    // database list, not the cache.
                    List<TaskEntity> tasks = tp.GetLiveTasks();

                    startTime = TimeDebugUtility.Log(startTime);
                    List<TaskEntity> validTasks = new List<TaskEntity>();
                    foreach (TaskEntity task in tasks)
                    {
                        // An entity whose children fail to load is skipped entirely, so Refresh
                        // drops its task from the cache.
                        if (!tp.LoadAllChildren(task))
                            LogManager.Logger.Warning(String.Format("Task entity load failed, Name={0}, Guid={1}", task.Name, task.Guid));
                        else
                        {
                            if (needValidate)
                                ValidateNewLoadedTask(task);
                            // The entity is added after validation whether or not validation
                            // passed.
                            validTasks.Add(task);
                        }
                    }

                    startTime = TimeDebugUtility.Log(startTime);
                    TimeDebugUtility.EndLog(startTime);

                    return validTasks;
                }
            }
            catch (InvalidConnectionException e)
            {
                LogManager.Logger.Error("DB connection for [" + e.DbName + "] is broken", e);
                throw new RemoteException(ErrorCode.DB_Connection_Invalid, e.DbName);
            }
        }

        /// <summary>
        /// Appends database tasks that are not yet cached, without validation when needValidate is
        /// false, and returns true. Any failure, including a RemoteException from the load, sets
        /// LastUpdateSuccess to false and becomes Get_Tasks_Failed.
        /// </summary>
        bool LoadAll(bool needValidate)
        {
            try
            {
                AddTasks(GetValidTasksFromDB(needValidate));

                // This logs the size of the whole cache, not the number added by this call.
                LogManager.Logger.Info(tasks.Count + " tasks have been loaded from DB");
                AuditLogService.Instance.LogSystemOperation(AuditType.Information, "Load tasks", tasks.Count + " tasks have been loaded from DB");

                LastUpdateSuccess = true;

            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Get tasks from DB failed ", e);
                LastUpdateSuccess = false;
                throw new RemoteException(ErrorCode.Get_Tasks_Failed);
            }
            return true;
        }
        /// <summary>
        /// Unschedules before clearing, so the scheduler keeps no tasks the cache drops. An
        /// exception from UnscheduleAll leaves the list uncleared.
        /// </summary>
        private void Clear()
        {
            LogManager.Logger.Info("Clearing task container");
            UnscheduleAll();
            lock (tasks)
            {
                tasks.Clear();
            }
        }

        /// <summary>
        /// Appends a new task for each entity whose Guid is not cached. Null or empty input only
        /// logs a warning.
        /// </summary>
        private void AddTasks(List<TaskEntity> taskEntities)
        {
            if (taskEntities == null || taskEntities.Count == 0)
            {
                LogManager.Logger.Warning("Empty task list.");
                return;
            }

            foreach (TaskEntity entity in taskEntities)
            {
                // The lock is taken per entity, so other threads may act between two additions.
                // The Exists check and the Add share one lock, so this method never adds the same
                // Guid twice.
                lock (tasks)
                {
                    if (!tasks.Exists(t => t.Guid == entity.Guid))
                        tasks.Add(TaskFactory.CreateTask(entity));
                }
            }
        }
    }
}
