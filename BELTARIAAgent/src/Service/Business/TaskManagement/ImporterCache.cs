using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// A task entity kept in the importer's cache together with its last accessed time.
    /// </summary>
	internal class CachedTaskEntity
	{
        /// <summary>
        /// Starts at construction time; PutItem resets it when the item is stored.
        /// </summary>
        private DateTime lastAccessedTime = DateTime.Now;

		public CachedTaskEntity(TaskEntity entity)
		{
			this.entity = entity;
		}

        public TaskEntity Entity { get { return entity; } }
		private readonly TaskEntity entity;

        public DateTime LastAccessedTime { get { return lastAccessedTime; } set { lastAccessedTime = value; } }
	}

    /// <summary>
    /// Caches imported task entities by key, not thread-safe.
    /// </summary>
    internal class ImporterCache
    {
        #region Members
        private Dictionary<String, CachedTaskEntity> list = new Dictionary<string, CachedTaskEntity>();
        /// <summary>
        /// Entries idle for more than one hour are dropped, but only when GetItem reads them.
        /// </summary>
        private static TimeSpan Timeout = new TimeSpan(1, 0, 0);
        #endregion

        #region Public methods
        /// <summary>
        /// Returns the cached item.
        /// </summary>
        /// <param name="key"></param>
        public CachedTaskEntity GetItem(string key)
        {
            if (!list.ContainsKey(key))
                return null;

            CachedTaskEntity entity = list[key];
            // The idle time is measured from the last read or put, not from creation.
            TimeSpan span = DateTime.Now - entity.LastAccessedTime;
            if (span > ImporterCache.Timeout)
            {
                LogManager.Logger.Warning(string.Format("Cached task {0} is expired, removed from cache", entity.Entity.Name));
                // The expired entry is still returned to this caller; only later lookups by key
                // miss it.
                list.Remove(key);
            }
            
            // Update the last accessed time
            if (entity != null)
                entity.LastAccessedTime = DateTime.Now;
            return entity;
        }

        /// <summary>
        /// Linear scan that returns the first match without checking expiry or updating the access
        /// time.
        /// </summary>
        public CachedTaskEntity GetItemByGuid(string guid)
        {
            foreach (KeyValuePair<String, CachedTaskEntity> entity in list)
            {
                if(entity.Value.Entity.Guid == guid )
                    return entity.Value;
            }
            return null;
        }

        /// <summary>
        /// Puts the specified key/item in the importer's cache.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="item"></param>
        public void PutItem(string key, CachedTaskEntity item)
        {
            // Null or empty keys and null items are ignored, never stored.
            if (string.IsNullOrEmpty(key) || item == null)
            {
                LogManager.Logger.Warning("Invalid key or cached task item");
                return;
            }
            
            item.LastAccessedTime = DateTime.Now;
            // Overwrites any existing entry with the same key.
            list[key] = item;
        }

        /// <summary>
        /// Removes the item corresponding to the specified key.
        /// </summary>
        /// <param name="key"></param>
        public void RemoveItem(string key)
        {
            if (Exists(key))
            {
                list.Remove(key);
            }
        }

        /// <summary>
        /// Removes the item corresponding to the GUID of the specified TaskEntity.
        /// </summary>
        /// <param name="taskEntity"></param>
        public void RemoveItem(TaskEntity taskEntity)
        {
            // If several entries share the GUID, only the last one found is removed.
            if (taskEntity == null)
                return;

            string cachedItemKey = null;
            foreach (KeyValuePair<String, CachedTaskEntity> entity in list)
            {
                if (entity.Value.Entity.Guid == taskEntity.Guid)
                {
                    cachedItemKey = entity.Key;
                }
            }

            if (cachedItemKey != null)
                RemoveItem(cachedItemKey);
        }

        /// <summary>
        /// Returns a bool that indicates if the specified key exists in the cache.
        /// </summary>
        /// <param name="key"></param>
        public bool Exists(string key)
        {
            // An empty key always reports false instead of being looked up.
            return !string.IsNullOrEmpty(key) && list.ContainsKey(key);
        }

        /// <summary>
        /// Returns a bool that indicates if the specified task has been cached.
        /// </summary>
        /// <param name="taskEntity"></param>
        public bool Exists(TaskEntity taskEntity)
        {
            if (taskEntity == null)
                return false;

            // Matches by GUID across all entries, including expired ones not yet removed.
            foreach (KeyValuePair<String, CachedTaskEntity> entity in list)
            {
                if (entity.Value.Entity.Guid == taskEntity.Guid)
                    return true;
            }
            return false;
        }
        #endregion
    }
}
