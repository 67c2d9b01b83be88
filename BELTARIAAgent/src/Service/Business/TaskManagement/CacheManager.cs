/*
 * Keeps one cache instance per cache class, keyed by the class's Type, behind one lock that
 * registration, reads and saves all take, so these three never interleave. RegisterCache must run
 * before a type is read or saved; until then GetCachedItem reports false and SaveItem returns null
 * without storing anything. The lifecycle methods only log or return true.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Utilities;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Holds one cache per cache type (e.g. B1VersionCache, PatchNumCache). A cache is registered
    /// once with the seconds its values stay valid; reads of an unregistered cache find nothing.
    /// </summary>
    internal class CacheManager : IManager
    {
        /// <summary>
        /// Keyed by the cache class itself, so each class maps to exactly one instance; the
        /// dictionary doubles as the lock object.
        /// </summary>
        private readonly Dictionary<Type, ICache> caches = new Dictionary<Type, ICache>();

        public void RegisterCache<CACHE_TYPE>(int timeToExpireInSec) where CACHE_TYPE : ICache, new()
        {
            lock (caches)
            {
                // A repeated registration is ignored and keeps the first instance and its expiry,
                // e.g. registering with 60 and then 300 seconds leaves 60.
                if (caches.ContainsKey(typeof(CACHE_TYPE)))
                    return;
                CACHE_TYPE cache = new CACHE_TYPE();
                cache.SetValueExpiration(timeToExpireInSec);
                caches.Add(typeof(CACHE_TYPE), cache);
            }
        }

        public bool GetCachedItem<CACHE_TYPE>(object key, out object value) where CACHE_TYPE : ICache
        {
            // Assigned up front because the out value must be set even when the type is
            // unregistered and GetItem never runs.
            value = null;
            lock (caches)
            {
                ICache cache;
                return caches.TryGetValue(typeof(CACHE_TYPE), out cache) && cache.GetItem(key, out value);
            }
        }

        public object SaveItem<CACHE_TYPE>(object key, object value) where CACHE_TYPE : ICache
        {
            lock (caches)
            {
                ICache cache;
                // Unregistered type: nothing is stored and the caller gets null.
                if (!caches.TryGetValue(typeof(CACHE_TYPE), out cache))
                    return null;
                return cache.SaveItem<CACHE_TYPE>(key, value);
            }
        }

        public bool Start(ManagerMode mode)
        {
            LogManager.Logger.Info("Cache manager started");
            return true;
        }

        public bool Stop()
        {
            LogManager.Logger.Info("Cache manager stopped");
            return true;
        }

        public bool Initialize()
        {
            return true;
        }

        public void Dispose()
        {
        }
    }
}
