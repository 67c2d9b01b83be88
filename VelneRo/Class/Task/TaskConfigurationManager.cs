/*
 * Keeps an in-memory cache of task configurations and raises a change event whenever entries are
 * added, modified or deleted. Entries are indexed twice: by configuration ID, and by their task ID
 * and system number pair through a second dictionary that stores the ID. The two lookup methods
 * and the save method fill the cache, and the delete methods empty it, so both dictionaries must
 * be updated together. Subscribers are stored in one delegate field, which the event accessors
 * update without locking.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Studio.Class.Task
{   
    /// <summary>
    /// This class contains all of the task configuration stored in DB
    /// </summary>
    public static class TaskConfigurationManager
    {
        #region private fields
        // Containes a mape between task configuration ID and configuration objects
        private static Dictionary<int, TaskConfiguration> taskConfigurations = null;

        // For faster searching: Containes a mape between task ID + SystemNumber pair and task configurations
        private static Dictionary<Tuple<string, string>, int> mapAssignmentToConfig = null;

        // The delegate of changed event
        public delegate void ChangedEventHandler(object sender, TaskConfigurationEventArgs e);

        // The changed event
        private static ChangedEventHandler _changedEvent;
        #endregion

        #region Public interface
        public static event ChangedEventHandler ChangedEvent
        {
            add
            {
                // Lock-free subscribe: the new delegate list is built from a snapshot, and the
                // swap is kept only if no other thread replaced the field in the meantime.
                ChangedEventHandler original = _changedEvent;
                while (true)
                {
                    ChangedEventHandler prior = original;
                    ChangedEventHandler updated = (ChangedEventHandler)Delegate.Combine(prior, value);
                    // CompareExchange returns the value the field held before the call, so a
                    // result other than the snapshot means another thread won the race and the
                    // loop retries with that newer value.
                    original = System.Threading.Interlocked.CompareExchange<ChangedEventHandler>(ref _changedEvent, updated, prior);
                    if (original == prior)
                        break;
                }
            }

            remove
            {
                ChangedEventHandler original = _changedEvent;
                while (true)
                {
                    ChangedEventHandler prior = original;
                    // Delegate.Remove leaves the list unchanged when the handler was never
                    // subscribed, so removing an unknown handler simply writes back the same list.
                    ChangedEventHandler updated = (ChangedEventHandler)Delegate.Remove(prior, value);
                    original = System.Threading.Interlocked.CompareExchange<ChangedEventHandler>(ref _changedEvent, updated, prior);
                    if (original == prior)
                        break;
                }
            }
        }

        /// <summary>
        /// Indicate the container of all of task configurations
        /// </summary>
        public static Dictionary<int, TaskConfiguration> TaskConfigurations
        {
            get
            {
                // Created on first access, so callers never receive null.
                if (taskConfigurations == null)
                {
                    taskConfigurations = new Dictionary<int, TaskConfiguration>();
                }
                return taskConfigurations;
            }
        }

        /// <summary>
        /// This collection provides fast searching for task configurations, identified by their assignments
        /// </summary>
        private static Dictionary<Tuple<string, string>, int> MapAssignmentToConfig
        {
            get
            {
                if (mapAssignmentToConfig == null)
                {
                    mapAssignmentToConfig = new Dictionary<Tuple<string, string>, int>();
                }
                return mapAssignmentToConfig;
            }
        }
        #endregion


        #region private methods
        #region database operations
        private static void AddToCache(TaskConfiguration taskConf)
        {
            try
            {
                // Dictionary.Add throws on a duplicate ID or a duplicate task and system pair. The
                // exception is only logged, and if the second Add fails the first has already
                // taken effect.
                TaskConfigurations.Add(taskConf.ID, taskConf);
                MapAssignmentToConfig.Add(new Tuple<string, string>(taskConf.TaskID, taskConf.SystemNumber), taskConf.ID);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning(string.Format("TaskConfiguration {0} - {1}", taskConf.ID, ex.Message));
            }
        }

        /// <summary>
        /// This is an iterator, so nothing is removed until the caller enumerates it. Only IDs that
        /// were actually cached are yielded, but stale assignment entries are cleared for every ID
        /// passed in. For example, with IDs [5, 9] where only 5 is cached, only 5 is yielded and
        /// the pairs pointing to either ID are removed.
        /// </summary>
        private static IEnumerable<int> RemoveFromCache(int[] taskConfIDs)
        {
            foreach (var ID in taskConfIDs)
            {
                if (TaskConfigurations.ContainsKey(ID))
                {
                    TaskConfigurations.Remove(ID);
                    // Execution pauses here, so the caller's handler for this ID runs before its
                    // assignment entries below are removed.
                    yield return ID;
                }

                // Keys are collected first because removing from a dictionary while enumerating
                // its Keys throws InvalidOperationException.
                List<Tuple<string, string>> listToRemove = new List<Tuple<string, string>>();
                foreach (var key in MapAssignmentToConfig.Keys)
                {
                    int val;
                    if (MapAssignmentToConfig.TryGetValue(key, out val) && val == ID)
                    {
                        listToRemove.Add(key);
                    }
                }

                foreach (var itemToRemove in listToRemove)
                {
                    MapAssignmentToConfig.Remove(itemToRemove);
                }                    
            }
        }

        #endregion database operations
        #endregion private methods
        #region external interface
        /// <summary>
        /// Returns task configuration object, specified by it's ID.
        /// </summary>        
        public static TaskConfiguration GetTaskConfiguration(int ID, TaskConfiguration taskConfig)
        {
            TaskConfiguration taskConfAttr = null;
            // On a miss, the passed instance is used only to call its database loader, so it must
            // not be null then. On a hit, it is ignored.
            if (!TaskConfigurations.TryGetValue(ID, out taskConfAttr))
            {
                // Not in cache - read from DB
                taskConfig = taskConfig.GetTaskConfigurationFromDB(ID);
                if (taskConfig != null)
                {
                    AddToCache(taskConfig);
                    taskConfAttr = taskConfig;

                    // The event sender is the newly loaded object. Nothing is raised on a cache
                    // hit or when the database returns null.
                    if(_changedEvent != null)
                        _changedEvent(taskConfig, new TaskConfigurationEventArgs(ID, ManagerOperationType.Added));
                }
            }

            return taskConfAttr;
        }

        /// <summary>
        /// Returns task configuration object, specified by it's task id and system number.
        /// </summary>   
        /// <param name="taskID">Task ID</param>
        /// <param name="sysNum">System number</param>
        /// <returns></returns>
        public static TaskConfiguration GetTaskConfiguration(string taskID, string sysNum)
        {
            TaskConfiguration taskConfig = null;
            int configID;
            // Both lookups must succeed, because an assignment entry can still point to an ID that
            // has already left the main dictionary.
            if (MapAssignmentToConfig.TryGetValue(new Tuple<string,string>(taskID,sysNum), out configID) && 
                TaskConfigurations.TryGetValue(configID, out taskConfig))
            {
                // Found in cache
                return taskConfig;
            }
            return null;
        }

        public static TaskConfiguration SaveTaskConfiguration(int ID, TaskConfiguration taskConfig)
        {
            if (taskConfig != null)
            {
                TaskConfiguration taskConfAttr = null;
                // The lookup uses the ID argument, while AddToCache keys the entry by
                // taskConfig.ID.
                if (!TaskConfigurations.TryGetValue(ID, out taskConfAttr))
                {
                    // If we have a new configuration that does not exist in cache - add it to the collection
                    AddToCache(taskConfig);
                    taskConfAttr = taskConfig;

                    if (_changedEvent != null)
                        _changedEvent(taskConfig, new TaskConfigurationEventArgs(ID, ManagerOperationType.Added));
                }
                else
                {
                    // An existing entry is accepted only when it is the very same object
                    // reference. An equal but distinct instance throws instead of being copied.
                    if (taskConfAttr != taskConfig)
                        throw new Exception("TaskConfiguration copy method is not implemented!");

                    if (_changedEvent != null)
                        _changedEvent(taskConfig, new TaskConfigurationEventArgs(ID, ManagerOperationType.Modifed));
                        
                }
                return taskConfig;
            }
            return null;
        }
            
        public static void DeleteTaskConfiguration(int[] IDs)
        {
            // Enumerating drives the lazy removal in RemoveFromCache. One Deleted event with a
            // null sender is raised per ID that was cached, and IDs not in the cache produce no
            // event.
            foreach (var id in RemoveFromCache(IDs))
            {                
                if (_changedEvent != null)
                    _changedEvent(null, new TaskConfigurationEventArgs(id, ManagerOperationType.Deleted));                
            }             
        }

        /// <summary>
        /// Deletes all task configurations, assigned to a specific task.
        /// </summary>
        /// <param name="taskID">Task ID</param>
        public static void DeleteByTaskID(string taskID)
        {
            // Matching IDs are gathered before deleting, because removing entries while
            // enumerating Values would throw.
            var deletedConfigIDs = new List<int>();
            // Search for all configuration items that refer to this task
            foreach (TaskConfiguration config in TaskConfigurations.Values)
            {
                // String equality here is ordinal and case-sensitive.
                if (config.TaskID == taskID)
                {
                    deletedConfigIDs.Add(config.ID);
                }
            }
            DeleteTaskConfiguration(deletedConfigIDs.ToArray());
        }

        public static void DeleteByAssignment(string taskID, string systemNumber)
        {
            var deletedConfigIDs = new List<int>();
            // Search for all configuration items that refer to this task and system number
            foreach (TaskConfiguration config in TaskConfigurations.Values)
            {
                // Both the task ID and the system number must match exactly, using case-sensitive
                // string comparison.
                if (config.TaskID == taskID && config.SystemNumber == systemNumber)
                {
                    deletedConfigIDs.Add(config.ID);
                }
            }
            DeleteTaskConfiguration(deletedConfigIDs.ToArray());
        }

        #endregion
    }
}
