/*
 * Keeps task configurations in static in-memory dictionaries: one maps a configuration ID to its
 * object, the other maps a (task ID, system number) pair to that ID. The lookup by ID falls back
 * to the database on a miss and caches the result. The lookup by pair reads only the cache. Saving
 * adds or confirms an entry, and deleting removes it from both maps. Each change is announced
 * through ChangedEvent.
 */
using BELTARIA.Studio.Class.Help;
using BELTARIA.Agent.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BELTARIA.Studio.Class.Task
{
    public static class TaskConfigurationManager
    {
        /// <summary>
        /// Saves the TaskConfiguration insid it to be reused wihtout going to DB
        /// </summary>
        private static Dictionary<int, TaskConfiguration> taskConfigurations;

        /// <summary>
        /// Created empty on first access. It returns the live dictionary, so callers see and can
        /// change the cache itself.
        /// </summary>
        public static Dictionary<int, TaskConfiguration> TaskConfigurations
        {
            get
            {
                if (taskConfigurations == null)
                {
                    taskConfigurations = new Dictionary<int, TaskConfiguration>();
                }
                return TaskConfigurationManager.taskConfigurations;
            }
        }

        /// <summary>
        /// Tuple keys compare by their contents, so a freshly built Tuple with the same two strings
        /// finds the stored entry.
        /// </summary>
        private static Dictionary<Tuple<string, string>, int> mapAssignmentToConfig;  // string taskID, string systemNumber => int

        private static Dictionary<Tuple<string, string>, int> MapAssignmentToConfig
        {
            get
            {
                if (mapAssignmentToConfig == null)
                {
                    mapAssignmentToConfig = new Dictionary<Tuple<string, string>, int>();
                }
                return TaskConfigurationManager.mapAssignmentToConfig;
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key. That exception is caught and logged as a
        /// warning with the configuration ID, so a repeated add never reaches the caller.
        /// </summary>
        private static void AddToCache(TaskConfiguration taskConf)
        {
            try
            {
                TaskConfigurationManager.TaskConfigurations.Add(taskConf.ID, taskConf);
                TaskConfigurationManager.MapAssignmentToConfig.Add(new Tuple<string, string>(taskConf.TaskID, taskConf.SystemNumber), taskConf.ID);
            }
            catch (Exception e)
            {
                LogManager.Logger.Warning(string.Format("TaskConfiguration {0} - {1}", taskConf.ID, e.Message));
            }
        }

        /// <summary>
        /// This is a lazy iterator, so nothing is removed until a caller enumerates it. It yields
        /// each ID that was in TaskConfigurations. The map cleanup for an ID runs only when the
        /// caller asks for the next item, so callers must enumerate to the end.
        /// </summary>
        private static IEnumerable<int> RemoveFromCache(int[] taskConfIDs)
        {
            foreach (int taskConfID in taskConfIDs)
            {
                if (TaskConfigurationManager.TaskConfigurations.ContainsKey(taskConfID))
                {
                    TaskConfigurationManager.TaskConfigurations.Remove(taskConfID);
                    yield return taskConfID;
                }

                // Keys are gathered first because removing from a dictionary while looping over
                // its Keys throws InvalidOperationException. Map entries for the ID are cleared
                // even when the ID was not cached.
                List<Tuple<string, string>> mapKeyToBeDeleted = new List<Tuple<string, string>>();
                foreach (Tuple<string, string> mapKey in TaskConfigurationManager.MapAssignmentToConfig.Keys)
                {
                    int configID;
                    if (TaskConfigurationManager.MapAssignmentToConfig.TryGetValue(mapKey, out configID))
                    {
                        if (configID == taskConfID)
                        {
                            mapKeyToBeDeleted.Add(mapKey);
                        }
                    }
                }
                foreach (Tuple<string, string> deletedMapKey in mapKeyToBeDeleted)
                {
                    TaskConfigurationManager.MapAssignmentToConfig.Remove(deletedMapKey);
                }
            }
        }

        /// <summary>
        /// On a cache hit the cached object is returned and taskConfig goes unused. On a miss,
        /// GetTaskConfigurationFromDB is called on taskConfig, so taskConfig must not be null. The
        /// loaded object is then cached and announced as Added. If the database returns null,
        /// nothing is cached and null is returned.
        /// </summary>
        public static TaskConfiguration GetTaskConfiguration(int ID, TaskConfiguration taskConfig)
        {
            TaskConfiguration foundConfig;
            if (!TaskConfigurationManager.TaskConfigurations.TryGetValue(ID, out foundConfig))
            {
                taskConfig = taskConfig.GetTaskConfigurationFromDB(ID);
                if (taskConfig != null)
                {
                    TaskConfigurationManager.AddToCache(taskConfig);
                    foundConfig = taskConfig;
                    if (TaskConfigurationManager.ChangedEvent != null)
                    {
                        TaskConfigurationManager.ChangedEvent(taskConfig, new TaskConfigurationEventArgs(ID, ManagerOperationType.Added));
                    }
                }
            }
            return foundConfig;
        }

        /// <summary>
        /// This lookup never reaches the database. It returns null when the pair is unmapped or its
        /// ID is no longer cached.
        /// </summary>
        public static TaskConfiguration GetTaskConfiguration(string taskID, string sysNum)
        {
            TaskConfiguration foundConfig = null;
            int id;

            if (MapAssignmentToConfig.TryGetValue(new Tuple<string, string>(taskID, sysNum), out id))
            {
                if (TaskConfigurations.TryGetValue(id, out foundConfig))
                {
                    return foundConfig;
                }
            }

            return null;
        }

        /// <summary>
        /// Updates the cache manager if exists or adding it otherwise
        /// </summary>
        /// <param name="ID">the unique ID for config</param>
        /// <param name="taskConfig">updated object</param>
        /// <returns></returns>
        public static TaskConfiguration SaveTaskConfiguration(int ID, TaskConfiguration taskConfig)
        {
            // A null argument returns null without touching the cache or raising an event.
            if (taskConfig == null)
            {
                return null;
            }
            TaskConfiguration foundConfig;
            if (!TaskConfigurationManager.TaskConfigurations.TryGetValue(ID, out foundConfig))
            {
                TaskConfigurationManager.AddToCache(taskConfig);
                foundConfig = taskConfig;
                if (TaskConfigurationManager.ChangedEvent != null)
                {
                    TaskConfigurationManager.ChangedEvent(taskConfig, new TaskConfigurationEventArgs(ID, ManagerOperationType.Added));
                }
            }
            else
            {
                // No copy into the cached entry takes place. A cached object that differs from
                // taskConfig under != throws. Otherwise only the Modifed event is raised.
                if (foundConfig != taskConfig)
                {
                    throw new Exception("TaskConfiguration copy method is not implemented!");
                }
                if (TaskConfigurationManager.ChangedEvent != null)
                {
                    TaskConfigurationManager.ChangedEvent(taskConfig, new TaskConfigurationEventArgs(ID, ManagerOperationType.Modifed));
                }
            }
            return taskConfig;
        }

        /// <summary>
        /// Loops over the cache items by the taskConfig ID
        /// </summary>
        /// <param name="IDs">List of task configuration IDs</param>
        public static void DeleteTaskConfiguration(int[] IDs)
        {
            // Enumerating RemoveFromCache performs the removals. Deleted is raised only for IDs
            // that were cached, with a null sender because the object is already gone.
            foreach (int ID in TaskConfigurationManager.RemoveFromCache(IDs))
            {
               if (TaskConfigurationManager.ChangedEvent != null)
               {
                    TaskConfigurationManager.ChangedEvent(null, new TaskConfigurationEventArgs(ID, ManagerOperationType.Deleted));
               }
            }
        }

        public static void DeleteByTaskID(string taskID)
        {
            // IDs are collected before deleting, because removing entries while looping over
            // Values would throw InvalidOperationException.
            List<int> toBeDeletedCongifIDs = new List<int>();
            foreach (TaskConfiguration config in TaskConfigurationManager.TaskConfigurations.Values)
            {
                if (config.TaskID == taskID)
                {
                    toBeDeletedCongifIDs.Add(config.ID);
                }
            }
            TaskConfigurationManager.DeleteTaskConfiguration(toBeDeletedCongifIDs.ToArray());
        }

        public static void DeleteByAssignment(string taskID, string systemNumber)
        {
            // Same two-step collect-then-delete as DeleteByTaskID, but both the task ID and the
            // system number must match.
            List<int> toBeDeletedCongifIDs = new List<int>();
            foreach (TaskConfiguration config in TaskConfigurationManager.TaskConfigurations.Values)
            {
                if (config.TaskID == taskID && config.SystemNumber == systemNumber)
                {
                    toBeDeletedCongifIDs.Add(config.ID);
                }
            }
            TaskConfigurationManager.DeleteTaskConfiguration(toBeDeletedCongifIDs.ToArray());
        }

        public delegate void ChangedEventHandler(object sender, TaskConfigurationEventArgs e);

        /// <summary>
        /// Static, so handlers stay attached for the process. Each raise checks for null first, so
        /// having no subscribers is fine. The sender is the configuration for Added and Modifed,
        /// and null for Deleted.
        /// </summary>
        public static event ChangedEventHandler ChangedEvent;
    }
}
