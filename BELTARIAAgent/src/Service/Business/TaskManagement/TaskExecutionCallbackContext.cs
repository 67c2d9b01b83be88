/*
 * Holds one process-wide, two-level store of objects, keyed first by task name and then by key.
 * Because the constructor is private, it is reached only through Current. Lookups and clears
 * return quietly, with null or no action, for empty names or absent entries instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    internal class TaskExecutionCallbackContext
    {
        static TaskExecutionCallbackContext current = new TaskExecutionCallbackContext();

        public static TaskExecutionCallbackContext Current
        {
            get
            {
                return current;
            }
        }

        private Dictionary<String, Dictionary<String, Object>> dict = new Dictionary<string, Dictionary<string, Object>>();

        private TaskExecutionCallbackContext()
        {

        }

        /// <summary>
        /// A stored null and a missing key both come back as null, so callers cannot tell them
        /// apart.
        /// </summary>
        public Object GetObject(String taskName, String key)
        {
            if (string.IsNullOrEmpty(taskName) || !dict.ContainsKey(taskName))
                return null;
            var taskData = dict[taskName];

            if (string.IsNullOrEmpty(key) || !taskData.ContainsKey(key))
                return null;

            return taskData[key];
        }

        /// <summary>
        /// With a valid task name but an empty key, the task's empty bucket is still created before
        /// returning, and later lookups on that task then return null.
        /// </summary>
        public void SetObject(String taskName, String key, Object data)
        {
            if (string.IsNullOrEmpty(taskName))
                return;

            if (!dict.ContainsKey(taskName))
            {
                dict[taskName] = new Dictionary<string, object>();
            }

            if (string.IsNullOrEmpty(key))
                return;

            dict[taskName][key] = data;
        }

        public void Clear()
        {
            dict.Clear();
        }

        /// <summary>
        /// Empties one task's entries but keeps its bucket, unlike Clear(), which drops every
        /// bucket.
        /// </summary>
        public void Clear(String taskName)
        {
            if (string.IsNullOrEmpty(taskName) || !dict.ContainsKey(taskName))
                return;

            dict[taskName].Clear();
        }
    }
}
