/*
 * Keeps the agent's in-memory task set and exposes the operations on it. Lookups and counts go
 * straight to the shared TaskContainer. Lifecycle changes (approve, reject, activate, deactivate,
 * uninstall, unassign, delete) go through the container, record a task activity and, when they
 * succeed, tell listeners through FireTaskChangedEvent. Save methods first write schedules,
 * parameters or channels to the database through TaskProvider and write an audit entry; only after
 * a successful save do they copy the new values onto the cached task and, for schedules,
 * re-register it with the scheduler. Execution finds the task by GUID, may capture the calling
 * client's WCF callback channel, and runs Task.Execute on a new thread or on the caller's thread.
 * Start sets the mode, which decides whether the scheduler and container monitor run and whether
 * approval rules apply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Carries the IManager lifecycle (Initialize, Start, Stop) and IDisposable. Until Start is
    /// called, the field default below leaves the manager in Full mode.
    /// </summary>
    internal class TaskManager : IManager, IDisposable
    {
        /// <summary>
        /// Full until Start assigns the mode it receives. The first catch block in Start reads this
        /// value before that assignment, so a load failure on the first start is handled as in Full
        /// mode.
        /// </summary>
        private ManagerMode mode = ManagerMode.Full;
        /// <summary>
        /// Watches the same container instance. It is built in the constructor but only started and
        /// stopped by Start and Stop, and only in Full mode.
        /// </summary>
        private TaskContainerMonitor taskContainerMonitor = null;
        /// <summary>
        /// The single container for every loaded task. The field initializer runs before the
        /// constructor body, so the monitor gets this exact instance. Dispose sets it to null, and
        /// every method that reaches the container then fails, so the manager must not be used
        /// after Dispose.
        /// </summary>
        private TaskContainer taskContainer = new TaskContainer();
        internal TaskContainer TaskContainer
        {
            get { return taskContainer; }
        }

        /// <summary>
        /// Used only by FireTaskChangedEvent. It makes notifications from concurrent callers, such
        /// as service calls and execution threads, reach the callback helper one at a time.
        /// </summary>
        private readonly object lockObject = new object();

        public TaskManager()
        {
            // Binds the monitor to the container created above. Replacing taskContainer later
            // would leave the monitor watching the old instance.
            taskContainerMonitor = new TaskContainerMonitor(taskContainer, "TaskContainer Monitor");
        }

        /// <summary>
        /// Gets task by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Task GetTaskByID(int id)
        {
            // Goes straight to the container with no logging. Callers check the result for null,
            // as GetTaskEntityByID does below.
            return taskContainer.GetByID(id);
        }

        /// <summary>
        /// Gets task entity by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public TaskEntity GetTaskEntityByID(int id)
        {
            Task task = GetTaskByID(id);
            // A missing task gives null here instead of an exception, unlike the GUID-based
            // lifecycle operations further down, which throw TaskNotExist.
            if (task == null) return null;
            return task.Entity;
        }

        /// <summary>
        /// Gets task by GUID
        /// </summary>
        /// <param name="strGUID"></param>
        /// <returns></returns>
        public Task GetTaskByGUID(string strGUID)
        {
            // Every GUID-based operation in this class resolves its task through this lookup, so
            // they all see the same cached Task objects.
            return taskContainer.GetByGuid(strGUID);
        }

        /// <summary>
        /// Gets task entity by GUID
        /// </summary>
        /// <param name="strGUID"></param>
        /// <returns></returns>
        public TaskEntity GetTaskEntityByGUID(string strGUID)
        {
            Task task = GetTaskByGUID(strGUID);
            // Returns null for an unknown GUID. CheckTaskVersion relies on this to detect a task
            // that is not yet known.
            if (task == null) return null;
            return task.Entity;
        }

        /// <summary>
        /// Gets tasks by status
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public ArrayList GetTaskEntitiesByStatus(TaskStatus status)
        {
            // The container returns Task objects. Only their entities are copied into a new
            // untyped ArrayList, so callers never get the Task wrappers.
            List<Task> entities = taskContainer.GetByStatus(status);
            ArrayList arylASTaskEntities = new ArrayList();
            foreach (Task task in entities)
            {
                arylASTaskEntities.Add(task.Entity);
            }
            return arylASTaskEntities;
        }

        /// <summary>
        /// Gets task entities by task priority
        /// </summary>
        /// <param name="priority"></param>
        /// <returns></returns>
        public IList<TaskEntity> GetTaskEntitiesByPriority(TaskPriority priority)
        {
            // Same projection as the status query, but into a typed list.
            List<Task> entities = taskContainer.GetByPriority(priority);
            List<TaskEntity> arylASTaskEntities = new List<TaskEntity>();
            foreach (Task task in entities)
            {
                arylASTaskEntities.Add(task.Entity);
            }
            return arylASTaskEntities;
        }

        /// <summary>
        /// Gets all tasks.
        /// </summary>
        /// <returns></returns>
        public ArrayList GetTaskEntities()
        {
            //Approved
            List<Task> entities = taskContainer.GetByStatus(TaskStatus.Active);
            // Builds one new list from four status queries, in the order Active, Inactive, New,
            // Error. A task whose status is none of these four is left out. Items are grouped by
            // status, not sorted by ID. Because the list is fresh, callers may change the
            // container while looping over it; UninstallTasksWithoutAssignment does exactly that.
            ArrayList arylASAllTaskEntities = new ArrayList();

            foreach (Task t_approved in entities)
            {
                arylASAllTaskEntities.Add(t_approved.Entity);
            }

            //Disabled
            entities = taskContainer.GetByStatus(TaskStatus.Inactive);
            foreach (Task t_disable in entities)
            {
                arylASAllTaskEntities.Add(t_disable.Entity);
            }

            //New
            entities = taskContainer.GetByStatus(TaskStatus.New);
            foreach (Task t_new in entities)
            {
                arylASAllTaskEntities.Add(t_new.Entity);
            }

            //Failed
            entities = taskContainer.GetByStatus(TaskStatus.Error);
            foreach (Task t_failed in entities)
            {
                arylASAllTaskEntities.Add(t_failed.Entity);
            }

            return arylASAllTaskEntities;
        }

        /// <summary>
        /// Gets tasks by category
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public ArrayList GetTaskEntitiesByCat(TaskCategory category)
        {
            List<Task> entities = taskContainer.GetByCategory(category);
            ArrayList arylASTaskEntities = new ArrayList();
            foreach (Task task in entities)
            {
                arylASTaskEntities.Add(task.Entity);
            }
            return arylASTaskEntities;
        }

        /// <summary>
        /// Gets the quantity of the given status tasks.
        /// </summary>
        /// <param name="status">The task status.</param>
        /// <returns>The quantity of the given status tasks.</returns>
        public long GetTasksCountByStatus(BELTARIA.Agent.Common.Entities.TaskStatus status)
        {
            // Counts come from the container directly and do not depend on the four-status filter
            // used by GetTaskEntities.
            return taskContainer.GetCountByStatus(status);
        }

        /// <summary>
        /// Gets the quantity of the given category tasks.
        /// </summary>
        /// <param name="category">The task category.</param>
        /// <returns>The quantity of the given category tasks.</returns>
        public long GetTasksCountByCategory(BELTARIA.Agent.Common.Entities.TaskCategory category)
        {
            return taskContainer.GetCountByCategory(category);
        }

        /// <summary>
        /// Gets the quantity of the given priority tasks.
        /// </summary>
        /// <param name="priority">The task priority.</param>
        /// <returns>The quantity of the given priority tasks.</returns>
        public long GetTasksCountByPriority(BELTARIA.Agent.Common.Entities.TaskPriority priority)
        {
            return taskContainer.GetCountByPriority(priority);
        }

        /// <summary>
        /// re-load all the task from DB into memory.
        /// </summary>
        public void RefreshTasks()
        {
            // Reloads the container in place, so the monitor and the lookups above keep using the
            // same container object.
            taskContainer.Refresh();
        }

        /// <summary>
        /// Checks version of the task xml file with the task in DB.
        /// </summary>
        /// <param name="entity"> The task entity </param>
        /// <returns>0 - not in DB; 1 - xml file &lt; DB; 2 - xml file = DB; 3 - xml file &gt; DB</returns>
        public VerionComparision CheckTaskVersion(TaskEntity entity)
        {
            // The cached task found by the entity's GUID decides whether the result is None before
            // any version is parsed. Otherwise the file and stored versions are compared as
            // numbers if both parse as float, else as strings.
            LogManager.Logger.Debug("Start to check the task version.");
            string taskFileVerson = ""; // task xml file.
            string taskDBVersion = ""; // task in DB

            try
            {
                // If entity is null, reading entity.Guid here throws NullReferenceException. The
                // matching catch below turns that into InvalidTaskDefinition.
                LogManager.Logger.Debug(string.Format("Task GUID = {0}; Version = {1}", entity.Guid, entity.Version));
                taskFileVerson = entity.Version;

                // The stored version is read from the cached entity in the container, through
                // GetTaskEntityByGUID.
                TaskEntity taskDB = GetTaskEntityByGUID(entity.Guid);
                if (taskDB == null)
                {
                    LogManager.Logger.Debug("It is a new task.");
                    // A task that is not in the container counts as new. This return happens
                    // before the empty-version check below, so a new task is never rejected for a
                    // missing version.
                    return VerionComparision.None;
                }
                taskDBVersion = taskDB.Version;

                LogManager.Logger.Debug("Get the task version from DB.");
            }
            catch (XmlException ex)
            {
                LogManager.Logger.Error("Check task version failed", ex);
                throw new RemoteException(ServiceErrorCode.InvalidTaskDefinition);
            }
            catch (NullReferenceException ex)
            {
                LogManager.Logger.Error("Check task version failed, Invalid task xml", ex);
                throw new RemoteException(ServiceErrorCode.InvalidTaskDefinition);
            }
            catch (RemoteException)
            {
                // A RemoteException raised during the lookup passes through unchanged. Without
                // this clause the general Exception handler below would rewrap it as UnknownError.
                throw;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Check task version failed, Invalid task xml", ex);
                throw new RemoteException(ServiceErrorCode.UnknownError);
            }

            // Checked after the try block, so an existing task with a null or empty file version
            // ends in InvalidTaskDefinition rather than a comparison.
            if (string.IsNullOrEmpty(taskFileVerson))
            {
                // invalid version input from file
                LogManager.Logger.Warning("Invalid task version in the file.");
                throw new RemoteException(ServiceErrorCode.InvalidTaskDefinition);
            }

            // version is in number.
            float floatDB = 1.0F;
            // TryParse uses the current culture and writes 0 to the out value on failure. ret is
            // true only when both strings parse. Example: file "10" and stored "9" give 10 > 9, so
            // the result is Higher, whereas the string comparison below would give Lower because
            // '1' sorts before '9'.
            bool ret = float.TryParse(taskDBVersion, out floatDB);
            float floatXML = 1.0F;
            ret &= float.TryParse(taskFileVerson, out floatXML);

            if (ret)
            {
                LogManager.Logger.Debug("compare the task DB and file verion via float.");
                // If either value parses to NaN, all three comparisons are false and control falls
                // through to None at the end.
                if (floatXML < floatDB) return VerionComparision.Lower;
                else if (floatXML == floatDB) return VerionComparision.Equal;
                else if (floatXML > floatDB) return VerionComparision.Higher;
            }
            else
            {
                LogManager.Logger.Debug("compare the Task DB and file verion via string comparision.");
                // String.CompareTo is culture-sensitive and compares character by character, so
                // file "2a" against stored "10a" is Higher. A null stored version also yields
                // Higher, because any string compares greater than null.
                if (taskFileVerson.CompareTo(taskDBVersion) < 0) return VerionComparision.Lower;
                else if (taskFileVerson.CompareTo(taskDBVersion) == 0) return VerionComparision.Equal;
                else if (taskFileVerson.CompareTo(taskDBVersion) > 0) return VerionComparision.Higher;
            }

            // Reached only when no comparison matched, as in the NaN case.
            return VerionComparision.None;
        }

        /// <summary>
        /// Adds task.
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public bool AddTask(Task task, out bool exist)
        {
            // exist reports that the container already held a task with the same identity, which
            // makes this call an update rather than an insert.
            bool success = taskContainer.Add(task, out exist);

            // A brand-new task skips this step. ResetHealingCorruption itself does nothing for
            // tasks outside the Healing category.
            if (success && exist)
            {
                //task already exists, must reset healing status due to update
                ResetHealingCorruption(task);
            }

            if (success)
            {
                // Listeners get Add for both new and updated tasks, because the operation is not
                // chosen from exist.
                FireTaskChangedEvent(task.Entity, RSPCallBackOperation.Add);
            }
            return success;
        }

        /// <summary>
        /// Approves task by GUID.
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <returns></returns>
        public bool ApproveTask(string taskGUID)
        {
            LogManager.Logger.Debug("Start to approve the task by guid.");

            // A null or empty GUID returns false quietly, while an unknown GUID throws
            // TaskNotExist to the remote caller, so callers must handle both outcomes.
            if (string.IsNullOrEmpty(taskGUID))
            {
                LogManager.Logger.Debug("The given task guid is null or empty");
                return false;
            }

            Task task = GetTaskByGUID(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task (GUID:{0}) doesn't exist. Unable to approve it.", taskGUID);
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            // The container performs the status change. Its result decides both the activity
            // outcome and whether the event fires.
            bool success = taskContainer.ApproveTask(task);

            LogManager.Logger.Debug("Finish approving the task by guid.");


            // save task activity
            AgentController.Current.SaveTaskActivity(new TaskActivityEntity(task.Guid, TaskActivityType.Approve,
                  (success ? TaskActivityResult.Successful : TaskActivityResult.Failed),
                  (success ? "Task approved" : "Failed to approve task")));

            // The activity is recorded whether or not approval succeeded, but listeners get Update
            // only on success. A failed approval therefore leaves a Failed activity and no event.
            if (success)
            {
                FireTaskChangedEvent(task.Entity, RSPCallBackOperation.Update);
            }

            return success;
        }

        /// <summary>
        /// Rejects task by GUID.
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <returns></returns>
        public bool RejectTask(string taskGUID)
        {
            LogManager.Logger.Debug("Start to reject the task by guid.");

            // Same input rules as ApproveTask: empty GUID gives false, unknown GUID throws.
            if (string.IsNullOrEmpty(taskGUID))
            {
                LogManager.Logger.Debug("The given task guid is null or empty");
                return false;
            }

            Task task = GetTaskByGUID(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task (GUID:{0}) doesn't exist. Unable to reject it.", taskGUID);
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            // Rejection goes through the same container. ApplyNewTaskApproval also calls it
            // directly when the configured action is Disabled.
            bool success = taskContainer.RejectTask(task);

            LogManager.Logger.Debug("Finish approving the task by guid.");


            // save task activity
            AgentController.Current.SaveTaskActivity(new TaskActivityEntity(task.Guid, TaskActivityType.Reject,
                    (success ? TaskActivityResult.Successful : TaskActivityResult.Failed),
                    (success ? "Task rejected" : "Failed to reject task")));

            // Update is fired only after a successful rejection, after the activity entry has been
            // saved.
            if (success)
            {
                FireTaskChangedEvent(task.Entity, RSPCallBackOperation.Update);
            }

            return success;
        }

        /// <summary>
        /// Activates task by GUID.
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <returns></returns>
        public bool ActivateTask(string taskGUID)
        {
            LogManager.Logger.Debug("Start to activate the task by guid.");

            // An empty GUID returns false without the debug log the sibling methods write.
            if (string.IsNullOrEmpty(taskGUID))
            {
                return false;
            }

            Task task = GetTaskByGUID(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task (GUID:{0}) doesn't exist. Unable to activate it.", taskGUID);
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            // Goes through the TaskContainer property, which returns the same instance as the
            // field used elsewhere.
            bool success = this.TaskContainer.ActivateTask(task);

            LogManager.Logger.Debug("Finish activating the task by guid.");


            // save task activity
            AgentController.Current.SaveTaskActivity(new TaskActivityEntity(task.Guid, TaskActivityType.Activate,
                    (success ? TaskActivityResult.Successful : TaskActivityResult.Failed),
                    (success ? "Task activated" : "Failed to activate task")));

            if (success)
            {
                FireTaskChangedEvent(task.Entity, RSPCallBackOperation.Update);
            }

            return success;
        }

        /// <summary>
        /// Inactivates task by GUID.
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <returns></returns>
        public bool InactivateTask(string taskGUID)
        {
            LogManager.Logger.Debug("Start to inactivate the task by guid.");

            if (string.IsNullOrEmpty(taskGUID))
            {
                LogManager.Logger.Debug("The given task guid is null or empty");
                return false;
            }

            Task task = GetTaskByGUID(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task (GUID:{0}) doesn't exist. Unable to inactivate it.", taskGUID);
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            // Deactivation maps to the container's DeactivateTask and is recorded with activity
            // type Deactivate.
            bool success = this.TaskContainer.DeactivateTask(task);

            LogManager.Logger.Debug("Finish activating the task by guid.");


            // save task activity
            AgentController.Current.SaveTaskActivity(new TaskActivityEntity(task.Guid, TaskActivityType.Deactivate,
                            (success ? TaskActivityResult.Successful : TaskActivityResult.Failed),
                            (success ? "Task deactivated" : "Failed to deactivate task")));

            // Like the other status changes, listeners see Update only when the container reports
            // success.
            if (success)
            {
                FireTaskChangedEvent(task.Entity, RSPCallBackOperation.Update);
            }

            return success;
        }

        /// <summary>
        /// Executes task by GUID.
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <param name="taskExecutionParameters"></param>
        /// <returns></returns>
        public TaskReport ExecuteTask(string taskGUID, TaskExecutionParameters taskExecutionParameters)
        {
            LogManager.Logger.Info("Start to execute the task by guid.[Synchronizing mode]");

            // An empty GUID returns null, which is also what a successful start returns, so the
            // return value does not tell the two apart.
            if (string.IsNullOrEmpty(taskGUID))
            {
                LogManager.Logger.Debug("The given task guid is null or empty");
                return null;
            }

            Task task = GetTaskByGUID(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task (GUID:{0}) doesn't exist. Unable to execute it.", taskGUID);
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            // For every GUID except this literal, the caller's callback channel is stored on the
            // task so task code can reach the invoking client through CallbackHelper.
            // OperationContext.Current is read without a null check, so this path requires a WCF
            // operation with a duplex callback contract.
            if(taskGUID != "0000000001")
                task.CallbackHelper.TaskServiceCallback = OperationContext.Current.GetCallbackChannel<ITaskExecutionServiceCallback>();

            // BeginExecuteTask repeats the lookup and starts a worker thread, so this method
            // returns before execution finishes.
            BeginExecuteTask(taskGUID, taskExecutionParameters);

            LogManager.Logger.Debug("Finish executing the task by guid.");

            // Always null. No report is produced by this call itself.
            return null;
        }

        /// <summary>
        /// Executes task in a new thread
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <param name="taskExecutionParameters"></param>
        private void BeginExecuteTask(string taskGUID, TaskExecutionParameters taskExecutionParameters)
        {
            LogManager.Logger.Info("Start to execute the task by guid.[Synchronizing mode]");

            if (string.IsNullOrEmpty(taskGUID))
            {
                LogManager.Logger.Debug("The given task guid is null or empty");
                return;
            }

            // The task is looked up again. A task removed since ExecuteTask's own lookup makes
            // this throw TaskNotExist.
            Task task = GetTaskByGUID(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task (GUID:{0}) doesn't exist. Unable to execute it.", taskGUID);
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            // save task activity
            AgentController.Current.SaveTaskActivity(new TaskActivityEntity(task.Guid, TaskActivityType.Approve,
                   TaskActivityResult.Successful, "Task executed"));

            // ParameterizedThreadStart accepts a single object, so the task and its parameters
            // travel in an ArrayList. ExecuteTaskThreadMethod reads them by position, so the order
            // must stay task first, parameters second.
            Thread thread = new Thread(new ParameterizedThreadStart(ExecuteTaskThreadMethod));
            ArrayList paraList = new ArrayList {task, taskExecutionParameters, OperationContext.Current};
            thread.Start(paraList);
        }

        /// <summary>
        /// Executes task by GUID with current thread.
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <param name="taskExecutionParameters"></param>
        /// <returns></returns>
        public TaskReport ExecuteTaskWithCurrentThread(string taskGUID, TaskExecutionParameters taskExecutionParameters)
        {
            LogManager.Logger.Info(string.Format("Start to execute the task ({0}) by guid...", taskGUID));

            if (string.IsNullOrEmpty(taskGUID))
            {
                LogManager.Logger.Debug("The given task guid is null or empty");
                return null;
            }

            Task task = GetTaskByGUID(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning(string.Format("Task (GUID:{0}) doesn't exist. Unable to execute it.", taskGUID));
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            // Same exempt GUID literal as in ExecuteTask.
            if (taskGUID != "0000000001")
            {
                // Unlike ExecuteTask, a missing OperationContext is tolerated, so this path can
                // also run outside a WCF call. The task then keeps whatever callback it already
                // had.
                if (OperationContext.Current != null)
                    task.CallbackHelper.TaskServiceCallback = OperationContext.Current.GetCallbackChannel<ITaskExecutionServiceCallback>();
            }

            // save task activity
            AgentController.Current.SaveTaskActivity(new TaskActivityEntity(task.Guid, TaskActivityType.Approve,
                   TaskActivityResult.Successful, "Task executed"));

            ArrayList paraList = new ArrayList {task, taskExecutionParameters};
            // Calls the worker body directly, so this method returns only when Execute returns,
            // yet it still yields null.
            ExecuteTaskThreadMethod(paraList);

            LogManager.Logger.Debug("Finish executing the task by guid.");

            return null;
        }

        private void ExecuteTaskThreadMethod(Object data)
        {
            // Shared by both execution paths. A list that is missing, has fewer than two items, or
            // holds items of the wrong types is logged and ignored instead of thrown, since on the
            // worker thread an exception would not reach any caller.
            ArrayList paraList = data as ArrayList;
            if (paraList == null || paraList.Count < 2)
            {
                LogManager.Logger.Error("Invalid parameters for task execution");
                return;
            }
            Task task = paraList[0] as Task;
            TaskExecutionParameters taskExecutionParameters = paraList[1] as TaskExecutionParameters;

            if (task == null || taskExecutionParameters == null)
            {
                LogManager.Logger.Error("Task is null, or task execution parameters are null");
                return;
            }

            // Execute receives the same TaskExecutionParameters object the caller passed,
            // unchanged.
            task.Execute(taskExecutionParameters);
        }

        /// <summary>
        /// Cancels task by GUID.
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <returns></returns>
        public bool CancelTask(string taskGUID)
        {
            LogManager.Logger.Info("Start to execute the task by guid.[Synchronizing mode]");

            if (string.IsNullOrEmpty(taskGUID))
            {
                LogManager.Logger.Warning("The given task guid is null or empty");
                return false;
            }

            Task task = GetTaskByGUID(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task (GUID:{0}) doesn't exist. Unable to cancel it.", taskGUID);
                // Unlike the approval operations, an unknown GUID returns false here instead of
                // throwing.
                return false;
            }

            // Cancel's result decides the Stop activity's outcome. No change event is fired for a
            // cancellation.
            bool result = task.Cancel();

            // save task activity
            AgentController.Current.SaveTaskActivity(new TaskActivityEntity(task.Guid, TaskActivityType.Stop,
                   (result ? TaskActivityResult.Successful : TaskActivityResult.Failed),
                   (result ? "Task cancelled" : "Failed to cancel task")));

            return result;
        }

        /// <summary>
        /// Uninstalls task by GUID.
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <returns></returns>
        public bool UninstallTask(string taskGUID)
        {
            LogManager.Logger.Debug("Start to uninstall the task by guid.");

            if (string.IsNullOrEmpty(taskGUID))
            {
                LogManager.Logger.Debug("The given task guid is null or empty");
                return false;
            }

            Task task = GetTaskByGUID(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task (GUID:{0}) doesn't exist. Unable to uninstall it.", taskGUID);
                // An unknown GUID counts as already uninstalled, so calling this twice for the
                // same GUID reports success both times, and the batch loop in
                // UninstallTasksWithoutAssignment is not interrupted.
                return true;
            }

            bool success = this.TaskContainer.UninstallTask(task);
            if (success)
            {
                // Cleanup runs only after the container succeeds: first the corruption flags
                // (Healing tasks only), then the task-level data through ResetTaskLevelX.
                ResetHealingCorruption(task);
                AgentController.Current.ResetTaskLevelX(task.Entity);
            }

            LogManager.Logger.Debug("Finish uninstalling the task by guid.");

            // save task activity
            AgentController.Current.SaveTaskActivity(new TaskActivityEntity(task.Guid, TaskActivityType.Uninstall,
                  (success ? TaskActivityResult.Successful : TaskActivityResult.Failed),
                  (success ? "Task uninstalled" : "Failed to uninstall task")));

            if (success)
            {
                // Delete is fired after the activity is saved and only on success, so listeners
                // never hear about a failed uninstall.
                FireTaskChangedEvent(task.Entity, RSPCallBackOperation.Delete);
            }

            return success;
        }

        /// <summary>
        /// unassign a task, if not assigned to any other systems, delete it from file system
        /// </summary>
        public bool UnassignTask(string taskGUID, string sysNum)
        {
            LogManager.Logger.Debug("Start to unassign the task {0} for system number {1}.", taskGUID, sysNum);

            if (string.IsNullOrEmpty(taskGUID))
            {
                LogManager.Logger.Debug("The given task guid is null or empty");
                return false;
            }

            // Both GUID and system number are required. Either one missing returns false before
            // any lookup.
            if (string.IsNullOrEmpty(sysNum))
            {
                LogManager.Logger.Debug("The given system number is null or empty");
                return false;
            }

            Task task = GetTaskByGUID(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task (GUID:{0}) doesn't exist. Unable to unassign it.", taskGUID);
                // As in UninstallTask, an unknown GUID counts as done and returns true.
                return true;
            }

            //unassign company
            string agtSys = AgentController.Current.GetAgentLevelSystemNumber(false);
            // The company-level assignment for sysNum is always cleared. The agent-level one is
            // cleared too only when sysNum equals the agent's own system number. Example: agent
            // number "100" with sysNum "100" clears both; sysNum "200" clears only the
            // company-level entry.
            AgentController.Current.ResetCompanyLevelTaskX(task.Entity, sysNum);
            if (sysNum == agtSys)
            {
                AgentController.Current.ResetAgentLevelTaskX(task.Entity);
            }

            // The task is removed only when no assignment remains after the resets above. A task
            // still assigned elsewhere stays installed.
            if (AgentController.Current.IsTaskAssigned(task.Entity) == false)
            {
                //Task has no assignment, delete it.
                bool success = false;

                // Content upload request tasks are removed by deleting their request record
                // through AgentController, not through the container's uninstall.
                if (task.Category == TaskCategory.ContentUploadRequest)
                {
                    //Curation Request need delete data in current request table.
                    CurUploadRequestEntity curRequestEntity = AgentController.Current.GetRequestByGuid(task.Guid);

                    success = AgentController.Current.DeleteCurRequest(curRequestEntity);
                }
                else
                {
                    //general delete process
                    success = this.TaskContainer.UninstallTask(task);
                }

                // Delete is fired only when the removal succeeded. A task that is still assigned
                // produces no event.
                if (success) FireTaskChangedEvent(task.Entity, RSPCallBackOperation.Delete);
            }

            LogManager.Logger.Debug("Finished unassignment of the task by guid.");

            // save task activity
            AgentController.Current.SaveTaskActivity(new TaskActivityEntity(task.Guid, TaskActivityType.Uninstall,
                  TaskActivityResult.Successful, "Task unassigned"));

            // Returns true for every input that passes the checks, whether or not a deletion was
            // attempted or succeeded. The activity is likewise always saved as a successful
            // Uninstall.
            return true;
        }

        private void ResetHealingCorruption(Task task)
        {
            // A null task or any category other than Healing makes this a no-op, so AddTask and
            // UninstallTask can call it unconditionally.
            if ((task == null) || (task.Category != TaskCategory.Healing)) return;

            // A failed reset is only logged, not thrown, so the surrounding add or uninstall still
            // completes and reports success.
            if (!AgentController.Current.ResetCorruptionFlag(task.Guid))
            {
                LogManager.Logger.Error("Failed to reset all corruption flags for corrective task {0}({1})", task.Name, task.Guid);
            }
            else LogManager.Logger.Info("Corruption flags for corrective task {0}({1}) is reset", task.Name, task.Guid);
        }

        /// <summary>
        /// Uninstall all task without any assignment
        /// </summary>
        public void UninstallTasksWithoutAssignment()
        {
            // Iterates the fresh list built by GetTaskEntities, so UninstallTask can remove tasks
            // from the container during the loop. Only tasks in the four statuses that method
            // gathers are examined.
            foreach (TaskEntity task in GetTaskEntities())
            {
                //do not check tasks NOT installed manually
                if (task.Source != TaskSourceType.Import) continue;

                //ignore if assigned
                if (AgentController.Current.IsTaskAssigned(task)) continue;

                LogManager.Logger.Warning("Task {0}({1}) is not assigned to any system number, uninstall it", task.Name, task.Guid);
                // Goes through UninstallTask, so each removal also resets flags, records an
                // Uninstall activity and fires Delete. Its return value is not checked.
                UninstallTask(task.Guid);
            }
        }

        /// <summary>
        /// Gets task schedule by GUID.
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <returns></returns>
        public ScheduleEntity GetScheduleEntityByGUID(string taskGUID)
        {
            LogManager.Logger.Debug("Start to get the task schedule by guid.");

            if (string.IsNullOrEmpty(taskGUID))
            {
                LogManager.Logger.Debug("The given task guid is null or empty.");
                return null;
            }

            // Resolves through the container like the other getters. An empty GUID gives null, an
            // unknown one throws.
            Task task = this.TaskContainer.GetByGuid(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task not found (GUID : {0}).", taskGUID);
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            // The schedule is read from the cached entity, which the save methods below update
            // after a successful database write.
            ScheduleEntity arySchedule = task.Entity.Schedule;

            LogManager.Logger.Debug("Finish getting the task schedule by guid.");

            return arySchedule;
        }

        /// <summary>
        /// Gets task Parameters by GUID.
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <returns></returns>
        public List<ParameterEntity> GetParametersByGUID(string taskGUID)
        {
            LogManager.Logger.Debug("Start to get the task parameters by guid.");

            // An empty GUID returns null without logging, unlike the sibling getters.
            if (taskGUID == null || taskGUID.Length == 0)
            {
                return null;
            }

            Task task = this.TaskContainer.GetByGuid(taskGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task not found (GUID : {0}).", taskGUID);
                // An unknown GUID throws TaskNotExist. This check comes before the category check,
                // so even a content upload request task must exist to get its null result.
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            //task has no parameters
            if (TaskCategory.ContentUploadRequest == task.Category) return null;

            // For any category other than content upload request, the cached entity's parameter
            // list is returned.
            List<ParameterEntity> arayTaskParameters = task.Entity.Parameters;

            LogManager.Logger.Debug("Finish getting the task parameters by guid.");

            return arayTaskParameters;
        }

        /// <summary>
        /// Gets task channels by ID.
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public IList<TaskChannelEntity> GetChannelsByTaskID(int taskID)
        {
            LogManager.Logger.Debug("Start to get the task channels by task id.");

            // Looks up by numeric ID rather than GUID. An unknown ID throws TaskNotExist instead
            // of returning null.
            Task task = this.TaskContainer.GetByID(taskID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task not found (GUID : {0}).", taskID);
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            List<TaskChannelEntity> arayTaskChannels = task.Entity.Channels;

            LogManager.Logger.Debug("Finish getting the task channels by id.");

            // Returns the cached channel list, which SaveChannels and SaveAllChannels replace
            // after a successful save.
            return arayTaskChannels;
        }

        /// <summary>
        /// Gets task channels task id and channel type
        /// </summary>
        /// <returns></returns>
        public TaskChannelEntity GetChannelseByTaskIDandType(int taskID, ChannelType type)
        {
            LogManager.Logger.Debug("Start to get the task channels by task id and channel type.");

            // An unknown task ID throws from GetChannelsByTaskID. The as cast gives null when the
            // returned list is not a List<TaskChannelEntity>, and that case is reported below as
            // having no channels.
            List<TaskChannelEntity> arayTaskChannels = this.GetChannelsByTaskID(taskID) as List<TaskChannelEntity>;

            if (arayTaskChannels == null || arayTaskChannels.Count == 0)
            {
                LogManager.Logger.Info(string.Format("No specific communication channel available in task [ID={0}]", taskID));
                return null;
            }

            // List order decides the result: the first channel whose type matches wins, and later
            // channels of the same type are ignored.
            foreach (TaskChannelEntity channel in arayTaskChannels)
            {
                if (type == channel.Type)
                {
                    LogManager.Logger.Debug("Finish to getting the task channels by task id and channel type. channel found.");
                    return channel;
                }
            }


            LogManager.Logger.Info(string.Format("The specific communication channel is not found in task [ID={0}]", taskID));

            return null;
        }

        /// <summary>
        /// Gets task steps by GUID.
        /// </summary>
        /// <param name="strGUID"></param>
        /// <returns></returns>
        public List<StepEntity> GetStepEntitiesByGUID(string strGUID)
        {
            LogManager.Logger.Debug("Start to get the task channels by task guid.");

            if (strGUID == null || strGUID.Length == 0)
            {
                LogManager.Logger.Debug("The given task guid is null or empty");
                return null;
            }

            // An unknown GUID throws TaskNotExist, while an empty one returns null.
            Task task = this.TaskContainer.GetByGuid(strGUID);
            if (task == null)
            {
                LogManager.Logger.Warning("Task not found (GUID : {0}).", strGUID);
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            List<StepEntity> arayTaskSteps = task.Entity.Steps;
            LogManager.Logger.Debug("Finish to getting the task steps by task guid.");

            return arayTaskSteps;
        }

        /// <summary>
        /// Gets task History by GUID.
        /// </summary>
        /// <param name="taskGUID"></param>
        /// <returns></returns>
        public ArrayList GetHistoryEntitiesByGUID(string taskGUID)
        {
            return null;
        }

        /// <summary>
        /// Save the task schedule.
        /// </summary>
        /// <param name="taskEntity"></param>
        /// <returns></returns>
        public bool SaveScheduleEntity(TaskEntity taskEntity)
        {
            LogManager.Logger.Debug("Start to save the task schedule.");

            // A null entity or schedule returns false before any database work or audit entry.
            if (taskEntity == null || taskEntity.Schedule == null)
            {
                LogManager.Logger.Debug("Task entity is null. or schedule is null or none.");
                return false;
            }

            bool save = true;
            try
            {
                // save the schedule to DB
                using (TaskProvider taskProvider = new TaskProvider())
                {
                    // The using block disposes the provider even when SaveSchedule throws.
                    save = taskProvider.SaveSchedule(taskEntity);
                    LogManager.Logger.Debug(string.Format("Save the task schedule to DB. return = {0}", save));
                }
            }
            catch (InvalidConnectionException dicEx)
            {
                LogManager.Logger.Error("DB connection for [" + dicEx.DbName + "] is broken", dicEx);
                // Connection failures keep the database name in the RemoteException. Persistence
                // and all other failures both become DBSaveDBError.
                throw new RemoteException(ServiceErrorCode.DBInvalidConnect, dicEx.DbName);
            }
            catch (PersistException pEx)
            {
                LogManager.Logger.Error("Save task schedule entity failed", pEx);
                throw new RemoteException(ServiceErrorCode.DBSaveDBError);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Save task schedule entity failed", ex);
                throw new RemoteException(ServiceErrorCode.DBSaveDBError);
            }
            finally 
            {
                // The audit entry is written on every path past the null check, including when a
                // catch block above is rethrowing.
                AuditLogService.Instance.LogTaskOperation(taskEntity.Name, taskEntity.Guid, "Save Schedule", "save schedule", save);
            }

            // A false return from the provider leaves the cache and the scheduler untouched.
            if (save == false)
                return false;
           
            //Add to Live Cache
            Task task = taskContainer.GetByGuid(taskEntity.Guid);
            // The cache is changed only after the database write succeeds. This assumes the GUID
            // is present in the container.
            task.Entity.Schedule = taskEntity.Schedule;
            LogManager.Logger.Info("Save schedule entity to cache.");

            //Re-schedule task
            LogManager.Logger.Info("Reschedule task.");
            // Unscheduling before scheduling makes the scheduler drop the entry built from the old
            // schedule before it builds one from the new schedule.
            this.TaskContainer.UnscheduleTask(task);
            this.TaskContainer.ScheduleTask(task);

            LogManager.Logger.Debug("Finish saving the task schedule.");

            return true;
        }

        /// <summary>
        /// Save the task schedules.
        /// </summary>
        /// <param name="taskEntity"></param>
        /// <returns></returns>
        public bool SaveScheduleEntities(TaskEntity taskEntity)
        {
            LogManager.Logger.Debug("Start to save the task schedules.");

            // An empty schedule list is rejected like a null one, so every successful call
            // replaces the cache with at least one schedule.
            if (taskEntity == null || taskEntity.Schedules == null || taskEntity.Schedules.Count == 0)
            {
                LogManager.Logger.Debug("Task entity is null. or schedule is null or none.");
                return false;
            }

            bool save = true;
            try
            {
                // save the schedule to DB
                using (TaskProvider taskProvider = new TaskProvider())
                {
                    // Same database-first order, audit entry and exception mapping as
                    // SaveScheduleEntity, but through SaveSchedules.
                    save = taskProvider.SaveSchedules(taskEntity);
                    LogManager.Logger.Debug(string.Format("Save the task schedules to DB. return = {0}", save));
                }
            }
            catch (InvalidConnectionException dicEx)
            {
                LogManager.Logger.Error("DB connection for [" + dicEx.DbName + "] is broken", dicEx);
                throw new RemoteException(ServiceErrorCode.DBInvalidConnect, dicEx.DbName);
            }
            catch (PersistException pEx)
            {
                LogManager.Logger.Error("Save task schedule entities failed", pEx);
                throw new RemoteException(ServiceErrorCode.DBSaveDBError);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Save task schedule entities failed", ex);
                throw new RemoteException(ServiceErrorCode.DBSaveDBError);
            }
            finally
            {
                AuditLogService.Instance.LogTaskOperation(taskEntity.Name, taskEntity.Guid, "Save Schedules", "save schedules", save);
            }

            if (save == false)
                return false;

            //Add to Live Cache
            Task task = taskContainer.GetByGuid(taskEntity.Guid);
            // Finds the schedule whose system number is "*". Example: system numbers "100", "*",
            // "200" select the second entry. The loop stops at the first match, so a later "*"
            // entry is ignored.
            ScheduleEntity wildcard = null;
            foreach (ScheduleEntity se in taskEntity.Schedules)
            {
                if (se.SystemNumber == "*")
                {
                    wildcard = se;
                    break;
                }
            }
            // With no "*" entry, Schedule becomes null while Schedules still receives the full
            // list.
            task.Entity.Schedule = wildcard;            //schedule for wildcard
            task.Entity.Schedules = taskEntity.Schedules;
            LogManager.Logger.Info("Save schedule entities to cache.");

            //Re-schedule task
            LogManager.Logger.Info("Reschedule task.");
            // Re-registered after both the single and the list schedules are set, so the scheduler
            // sees the new values.
            this.TaskContainer.UnscheduleTask(task);
            this.TaskContainer.ScheduleTask(task);

            LogManager.Logger.Debug("Finish saving the task schedules.");

            //activate to all agents to trigger remote update
            FireTaskChangedEvent(taskEntity, RSPCallBackOperation.Update);

            return true;
        }

        /// <summary>
        /// Save the task parameters.
        /// </summary>
        /// <param name="taskEntity"></param>
        /// <returns></returns>
        public bool SaveParameters(TaskEntity taskEntity)
        {
            LogManager.Logger.Debug("Start save the task parameters.");

            // A null or empty parameter list returns false before the database call.
            if (taskEntity == null || taskEntity.Parameters == null || taskEntity.Parameters.Count == 0)
            {
                LogManager.Logger.Debug("Task entity is null. or Parameters are null or none.");
                return false;
            }

            bool save = true;
            try
            {
                // save the parameters to DB
                using (TaskProvider taskProvider = new TaskProvider())
                {
                    save = taskProvider.SaveParameters(taskEntity);
                    LogManager.Logger.Debug(string.Format("Save the task parameter to DB. return = {0}", save));
                }
            }
            catch (InvalidConnectionException dicEx)
            {
                LogManager.Logger.Error("DB connection for [" + dicEx.DbName + "] is broken", dicEx);
                throw new RemoteException(ServiceErrorCode.DBInvalidConnect, dicEx.DbName);
            }
            catch (PersistException pEx)
            {
                LogManager.Logger.Error("Save task parameters entity failed", pEx);
                // PersistException and every other failure both map to DBSaveParametersFailed.
                // Only a broken connection gets its own code.
                throw new RemoteException(ServiceErrorCode.DBSaveParametersFailed);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Save task parameters entity failed", ex);
                throw new RemoteException(ServiceErrorCode.DBSaveParametersFailed);
            }
            finally
            {
                AuditLogService.Instance.LogTaskOperation(taskEntity.Name, taskEntity.Guid, "Save Parameters", "save parameters", save);
            }

            if (!save)
            {
                return false;
            }

            //Add to Live Cache
            Task task = taskContainer.GetByGuid(taskEntity.Guid);
            // The cache is replaced only after a successful save, and Update is fired afterwards
            // so listeners read the new parameters.
            task.Entity.Parameters = taskEntity.Parameters;

            LogManager.Logger.Debug("Finish saving the task parameters.");

            FireTaskChangedEvent(taskEntity, RSPCallBackOperation.Update);

            return true;
        }

        /// <summary>
        /// Save the task channels if system nubmer is empty.
        /// </summary>
        /// <param name="taskEntity"></param>
        /// <returns></returns>
        public bool SaveChannels(TaskEntity taskEntity)
        {
            LogManager.Logger.Debug("Start save the task channels which system number is empty.");

            // Requires at least one channel. An empty list returns false before any database call.
            if (taskEntity == null || taskEntity.Channels == null || taskEntity.Channels.Count == 0)
            {
                LogManager.Logger.Debug("Task entity is null. or channels are null or none.");
                return false;
            }

            bool save = true;
            try
            {
                // save the channels to DB
                using (TaskProvider taskProvider = new TaskProvider())
                {
                    save = taskProvider.SaveChannels(taskEntity);
                    LogManager.Logger.Debug(string.Format("Save the task channels to DB. return = {0}", save));
                }
            }
            catch (InvalidConnectionException dicEx)
            {
                LogManager.Logger.Error("DB connection for [" + dicEx.DbName + "] is broken", dicEx);
                throw new RemoteException(ServiceErrorCode.DBInvalidConnect, dicEx.DbName);
            }
            catch (RemoteException)
            {
                // A RemoteException from the provider passes through unchanged. PersistException
                // has no clause of its own here, so it falls to the general handler and becomes
                // DBSaveChannelsFailed.
                throw;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Save task parameters entity failed", ex);
                throw new RemoteException(ServiceErrorCode.DBSaveChannelsFailed);
            }
            finally
            {
                AuditLogService.Instance.LogTaskOperation(taskEntity.Name, taskEntity.Guid, "Save Channels", "save channels", save);
            }

            if (!save)
            {
                return false;
            }

            //Add to Live Cache
            Task task = taskContainer.GetByGuid(taskEntity.Guid);
            // Channels in the cache are replaced only after a successful save, and Update then
            // notifies listeners.
            task.Entity.Channels = taskEntity.Channels;

            FireTaskChangedEvent(taskEntity, RSPCallBackOperation.Update);

            return true;
        }

        /// <summary>
        /// Save the task channels with all system number.
        /// </summary>
        /// <param name="taskEntity"></param>
        /// <returns></returns>
        public bool SaveAllChannels(TaskEntity taskEntity)
        {
            LogManager.Logger.Debug("Start save all of task channels.");

            // Uses AllChannels, the full set across system numbers, rather than Channels.
            if (taskEntity == null || taskEntity.AllChannels == null || taskEntity.AllChannels.Count == 0)
            {
                LogManager.Logger.Debug("Task entity is null. or channels are null or none.");
                return false;
            }

            bool save = true;
            try
            {
                // save the channels to DB
                using (TaskProvider taskProvider = new TaskProvider())
                {
                    save = taskProvider.SaveAllChannels(taskEntity);
                    LogManager.Logger.Debug(string.Format("Save all of task channels to DB. return = {0}", save));
                }
            }
            catch (InvalidConnectionException dicEx)
            {
                LogManager.Logger.Error("DB connection for [" + dicEx.DbName + "] is broken", dicEx);
                throw new RemoteException(ServiceErrorCode.DBInvalidConnect, dicEx.DbName);
            }
            catch (RemoteException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Save task parameters entity failed", ex);
                throw new RemoteException(ServiceErrorCode.DBSaveChannelsFailed);
            }
            finally
            {
                AuditLogService.Instance.LogTaskOperation(taskEntity.Name, taskEntity.Guid, "Save Channels", "save channels", save);
            }

            if (!save)
            {
                return false;
            }

            //Add to Live Cache
            Task task = taskContainer.GetByGuid(taskEntity.Guid);

            //set empty (wildcard) to task
            List<TaskChannelEntity> cleanlist = new List<TaskChannelEntity>();
            // The cached Channels list is rebuilt from the saved set: entries with an empty system
            // number are kept. Only if there are none are "*" entries used instead. Example:
            // system numbers "", "100" give the "" entry; "*", "100" give the "*" entry; "100"
            // alone gives an empty list.
            foreach (TaskChannelEntity tce in taskEntity.AllChannels)
                if (tce.SystemNumber == "") cleanlist.Add(tce);

            if (cleanlist.Count == 0)
            {
                foreach (TaskChannelEntity tce in taskEntity.AllChannels)
                    if (tce.SystemNumber == "*") cleanlist.Add(tce);
            }

            // Channels gets only the filtered list, while AllChannels keeps every saved entry.
            task.Entity.Channels = cleanlist;           //Channel for wildcard
            task.Entity.AllChannels = taskEntity.AllChannels;

            //no need to notify channel changed

            return true;
        }

        /// <summary>
        /// Applies the approval rules to a new or updated task.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="exist"></param>
        /// <returns></returns>
        public bool ApplyNewTaskApproval(Task task, bool exist)
        {
            //Resource Only mode, do not interact with approval system
            if (mode != ManagerMode.Full)
            {
                // Outside Full mode this returns true without rejecting, approving or notifying,
                // so the task's status is not changed here.
                LogManager.Logger.Info("Not in service mode, do not apply approval management rules");
                return true;
            }

            //find out mandatory approval flag, if parameter need approval, set flag to true
            bool mandatory = false;
            //check if mandatory
            foreach (ParameterEntity pe in task.Parameters)
            {
                // A single DuringApprove parameter makes approval mandatory, and the loop stops at
                // the first one found.
                if (pe.UserInterposal == UserInterposalType.DuringApprove)
                {
                    mandatory = true;
                    break;
                }
            }

            LogManager.Logger.Debug("Start incoming task approval notification");
            try
            {
                //Task already exist, this is an update
                if (exist)
                {
                    // Starts as Disabled, so a source that is neither Backend nor Partner, or
                    // whose channel is not enabled, ends in automatic rejection.
                    ApprovalType defaultAction = ApprovalType.Disabled;

                    if ((task.Entity.Source == TaskSourceType.Backend)
                             || (task.Entity.Source == TaskSourceType.Backend))
                    {
                        // Backend tasks take the update setting from the SapChannel configuration,
                        // Partner tasks from PartnerChannel.
                        if (AgentController.Current.ChannelConfig.SapChannel.Enabled)
                            defaultAction = AgentController.Current.ChannelConfig.SapChannel.UpdateTaskApproval;
                    }
                    else if (task.Entity.Source == TaskSourceType.Partner)
                    {
                        if (AgentController.Current.ChannelConfig.PartnerChannel.Enabled)
                            defaultAction = AgentController.Current.ChannelConfig.PartnerChannel.UpdateTaskApproval;
                    }

                    //reject task if needed
                    if (ApprovalType.Disabled == defaultAction)
                    {
                        LogManager.Logger.Info(string.Format("Updated task [{0}] is rejected automatically.", task.Name));
                        // Rejection is checked first, so a Disabled setting rejects the task even
                        // when it has mandatory parameters.
                        return this.TaskContainer.RejectTask(task);
                    }

                    //else, if mandatory, always require manual approval
                    if (mandatory)
                    {
                        LogManager.Logger.Info(string.Format("Updated task [{0}] with mandatory parameters waiting for approve.", task.Name));
                        // Mandatory parameters override Auto: the task waits for someone to supply
                        // them instead of being approved automatically.
                        return NotificationService.Instance.NotifyTaskMandatoryParameter(task.Entity);
                    }

                    //else, approve automatically if configured
                    if (ApprovalType.Auto == defaultAction)
                    {
                        LogManager.Logger.Info(string.Format("Updated task [{0}] is approved automatically.", task.Name));
                        return this.TaskContainer.ApproveTask(task);
                    }

                    //else
                    LogManager.Logger.Info(string.Format("Updated task [{0}] waiting for approval.", task.Name));
                    // Any setting other than Disabled or Auto ends here, with a notification for
                    // manual approval of the update.
                    return NotificationService.Instance.NotifyTaskUpdateApproval(task.Entity);
                }
                else
                {
                    //new task                    
                    ApprovalType defaultAction = ApprovalType.Disabled;

                    // The new-task branch mirrors the update branch, but reads NewTaskApproval
                    // instead of UpdateTaskApproval.
                    if ((task.Entity.Source == TaskSourceType.Backend)
                        || (task.Entity.Source == TaskSourceType.Backend))
                    {
                        if (AgentController.Current.ChannelConfig.SapChannel.Enabled)
                            defaultAction = AgentController.Current.ChannelConfig.SapChannel.NewTaskApproval;
                    }
                    else if (task.Entity.Source == TaskSourceType.Partner)
                    {
                        if (AgentController.Current.ChannelConfig.PartnerChannel.Enabled)
                            defaultAction = AgentController.Current.ChannelConfig.PartnerChannel.NewTaskApproval;
                    }

                    //reject task if needed
                    if (ApprovalType.Disabled == defaultAction)
                    {
                        LogManager.Logger.Info(string.Format("New task [{0}] is rejected automatically.", task.Name));
                        return this.TaskContainer.RejectTask(task);
                    }

                    //else, if mandatory, always require manual approval
                    if (mandatory)
                    {
                        LogManager.Logger.Info(string.Format("New task [{0}] with mandatory parameters waiting for approve.", task.Name));
                        return NotificationService.Instance.NotifyTaskMandatoryParameter(task.Entity);
                    }

                    // Example: Partner source, PartnerChannel enabled, NewTaskApproval Auto and no
                    // DuringApprove parameter lead to ApproveTask. The same task with one
                    // DuringApprove parameter leads to NotifyTaskMandatoryParameter instead.
                    if (ApprovalType.Auto == defaultAction)
                    {
                        LogManager.Logger.Info(string.Format("New task [{0}] is approved automatically.", task.Name));
                        return this.TaskContainer.ApproveTask(task);
                    }

                    //else
                    LogManager.Logger.Info(string.Format("New task [{0}] waiting for approval.", task.Name));
                    return NotificationService.Instance.NotifyNewTaskApproval(task.Entity);
                }
            }
            catch (Exception ex)
            {
                // Any exception from configuration, container or notification is logged and turned
                // into false rather than rethrown.
                LogManager.Logger.Error("Task approval management failed", ex);
                return false;
            }

        }

        /// <summary>
        /// Save the task xml into the task depot of agent
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="conent"></param>
        /// <returns></returns>
        public bool SaveTaskXml2Repository(ref string fileName, string conent)
        {

            LogManager.Logger.Debug("Start save the task xml to task repository");

            // An empty name or empty content returns false before anything is written.
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(conent))
            {
                LogManager.Logger.Warning("Null or empty filename or content.");
                return false;
            }

            // remove the path, only get the file name.
            int index = fileName.LastIndexOfAny(new[] { '\\', '/' });
            // Everything up to the last slash or backslash is dropped, so "..\\dir\\task.xml"
            // becomes "task.xml" and the file always lands in the task folder.
            if (index >= 0)
                fileName = fileName.Substring(index + 1);
            // After stripping, "." or ".." would name the folder itself or its parent, so these
            // are refused.
            if (fileName == "." || fileName == "..")
            {
                LogManager.Logger.Warning("Invalid task file name.");
                return false;
            }
            // Plain concatenation, so TasksFolder must end with a directory separator. A name
            // ending in a separator leaves an empty name; the write then targets the folder
            // itself, fails, and is reported as TaskWriteFailed. Because fileName is a ref
            // parameter, the caller receives this full path.
            fileName = Utility.TasksFolder + fileName;

            // save the file content into the file in the task depot.
            LogManager.Logger.Debug("Upload task xml file to task repository of agent service. File name: {0}", fileName);
            try
            {
                // WriteAllText creates the file or overwrites an existing file of the same name.
                File.WriteAllText(fileName, conent);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to upload task xml file to task repository of agent service" + ex.Message);
                // Any write failure is rethrown as TaskWriteFailed, so a false return only ever
                // means invalid input.
                throw new RemoteException(ServiceErrorCode.TaskWriteFailed);
            }

            LogManager.Logger.Debug("Finish saving task xml to task repository");

            return true;
        }

        #region IManager Members

        /// <summary>
        /// Start task manager.
        /// </summary>
        /// <returns></returns>
        public bool Start(ManagerMode mode)
        {            
            try
            {
                LogManager.Logger.Info("Loading tasks...");
                // A failure to load tasks is logged, audited and possibly notified, but not
                // rethrown. Start goes on and still reports success.
                taskContainer.Init();
                LogManager.Logger.Info("Tasks loaded");
                AuditLogService.Instance.LogSystemOperation(AuditType.Information, "Service Start", "Tasks loaded");
            }
            catch (Exception exp)
            {
                LogManager.Logger.Error("Failed to load tasks", exp);
                AuditLogService.Instance.LogSystemOperation(AuditType.Warning, "Service Start", "Failed to load tasks");
                // this.mode still holds the previous value here, Full on the first start because
                // of the field default, since the parameter is assigned only on the next
                // statement.
                if (this.mode == ManagerMode.Full)
                    NotificationService.Instance.NotifySysemException("Failed to load tasks", exp);
            }

            // Assigned after loading, so everything below and ApplyNewTaskApproval use the new
            // mode.
            this.mode = mode;

            try
            {
                // Outside Full mode, neither the scheduler nor the container monitor is started.
                if (this.mode == ManagerMode.Full)
                {
                    LogManager.Logger.Info("Starting task scheduler...");
                    // The scheduler starts before the monitor. A failure in either is logged,
                    // audited and notified, but not rethrown.
                    Scheduler.Instance.Start();
                    taskContainerMonitor.Start();
                    LogManager.Logger.Info("Task scheduler started");
                    AuditLogService.Instance.LogSystemOperation(AuditType.Information, "Service Start", "Task scheduler started");
                }
            }
            catch (Exception exp)
            {
                LogManager.Logger.Error("Failed to start task scheduler", exp);
                AuditLogService.Instance.LogSystemOperation(AuditType.Warning, "Service Start", "Failed to start task scheduler");
                if (this.mode == ManagerMode.Full)
                    NotificationService.Instance.NotifySysemException("Failed to start task scheduler", exp);
            }

            LogManager.Logger.Info("Task manager started");

            // Returns true in every case, including when loading or scheduler start failed.
            return true;
        }

        /// <summary>
        /// Stops task manager.
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            // Mirrors Start: only Full mode has a monitor and scheduler to stop, so other modes
            // only write the audit entry.
            if (mode == ManagerMode.Full)
            {
                LogManager.Logger.Info("Stopping Task monitor");
                // Stopped in the reverse order of Start: monitor first, then scheduler.
                taskContainerMonitor.Stop();

                LogManager.Logger.Info("Stopping dispatcher...");
                Scheduler.Instance.Stop();
            }

            AuditLogService.Instance.LogSystemOperation(AuditType.Information, "Service Stop", "Task manager stopped");
            LogManager.Logger.Info("Task manager stopped");
            return true;
        }

        /// <summary>
        /// Initializes task manager.
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            LogManager.Logger.Info("Task manager initialized");
            return true;
        }

        /// <summary>
        /// Releases unmanaged resources
        /// </summary>
        public void Dispose()
        {

            // The null check makes a second Dispose leave the container alone. Dispose does not
            // stop the scheduler or monitor; that is Stop's job.
            if (taskContainer != null)
            {
                taskContainer.Dispose();
                taskContainer = null;
            }

            LogManager.Logger.Info("Task manager disposed");

        }
        #endregion

        /// <summary>
        /// Get all task entities which is running
        /// </summary>
        /// <returns></returns>
        internal List<TaskEntity> GetRunningTaskEntities()
        {
            // Both running-task queries go directly to the container.
            return taskContainer.GetRunningTaskEntities();
        }

        /// <summary>
        /// Get all task entities which is running and non-Share
        /// </summary>
        /// <returns></returns>
        internal List<TaskEntity> GetNonShareRunningTaskEntities()
        {
            return taskContainer.GetNonShareRunningTaskEntities();
        }

        /// <summary>
        /// Get company list of a runing task
        /// </summary>
        /// <param name="taskGuid"></param>
        /// <returns></returns>
        internal IList<CompanyEntity> GetCompanyListOfRunningTask(string taskGuid)
        {
            Task task = GetTaskByGUID(taskGuid);

            // Null for an unknown GUID and for a task that is not currently running.
            if (task == null || task.IsRunning == false) return null;

            // Only a database execution context carries a company list. Any other context yields
            // null.
            DatabaseTaskExecutionContext ctx = task.ExecutionContext as DatabaseTaskExecutionContext;

            if (ctx == null) return null;

            return ctx.Companies;
        }

        /// <summary>
        /// Delete a task based on GUID
        /// </summary>
        /// <param name="taskGuid"></param>
        /// <returns></returns>
        internal bool DeleteTask(string taskGuid)
        {
            LogManager.Logger.Debug("Start to delete the task by guid.");

            if (string.IsNullOrEmpty(taskGuid))
            {
                LogManager.Logger.Debug("The given task guid is null or empty");
                return false;
            }

            // An unknown GUID throws TaskNotExist, unlike UninstallTask, which returns true.
            Task task = GetTaskByGUID(taskGuid);
            if (task == null)
            {
                LogManager.Logger.Warning(string.Format("Task (GUID:{0}) doesn't exist. Unable to delete it.", taskGuid));
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            }

            // Uses the container's RemoveTask. Unlike UninstallTask, this resets no healing or
            // task-level data and records no activity.
            bool success = taskContainer.RemoveTask(taskGuid);

            if (success)
            {
                // Delete is fired only when the removal succeeded.
                FireTaskChangedEvent(task.Entity, RSPCallBackOperation.Delete);
            }

            return success;
        }

        /// <summary>
        /// Fires the task changed event to the registered listeners
        /// </summary>
        /// <param name="taskEntity"></param>
        /// <param name="operation"></param>
        private void FireTaskChangedEvent(TaskEntity taskEntity, RSPCallBackOperation operation)
        {
            lock (lockObject)
            {
                // With no callback helper registered, the change is dropped silently. The lock
                // keeps concurrent notifications in sequence.
                if (AgentController.Current.TaskCallbackHelper != null)
                {
                    AgentController.Current.TaskCallbackHelper.FireTaskChangedEvent(taskEntity, operation);
                }
            }
        }
    }
}
