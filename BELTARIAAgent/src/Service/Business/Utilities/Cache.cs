using System;
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// The cache class
    /// </summary>
    public class Cache<K, T>: ICache
    {
        public Cache()
        {
            this.myCacheType = GetType();
            valueMap = new Dictionary<K, CacheItem<T>>();
            // With expiration at zero or below, items never expire.
            valExpirationSec = 0;   // no expiration by default
        }

        /// <summary>
        /// Get the item form cache
        /// </summary>
        /// <param name="key">The key</param>
        /// <returns>The cache item</returns>
        public T GetItem(K key, out bool exists)
        {
            exists = false;
            CacheItem<T> item;
            T returnValue = default(T);

            if (valueMap.TryGetValue(key, out item))
            {
                // An item is valid while its timestamp plus the expiration is still in the future;
                // e.g. saved at 10:00:00 with 60 seconds, it is returned until 10:01:00.
                if (valExpirationSec <= 0 || item.GetTimestamp().Add(new TimeSpan(0, 0, valExpirationSec)) > DateTime.Now)
                {
                    returnValue = item.GetValue();
                    exists = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Save item in cache
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="val">Value</param>
        public T SaveItem(K key, T val)
        {
            T ret;

            CacheItem<T> item;
            // An existing key keeps its entry and has only the value updated.
            if (valueMap.TryGetValue(key, out item))
            {
                ret = item.UpdateValue(val);
            }
            else
            {
                valueMap.Add(key, new CacheItem<T> (val));
                ret = val;
            }

            return ret;
        }

        //
        // Summary:
        //     Get the type of items in cache
        //
        // Returns:
        //     Item type
        public Type GetItemType()
        {
            return typeof(T);
        }

        //
        // Summary:
        //     Get thye actual type of cache
        //
        // Returns:
        //     Actual cache type
        public Type GetCacheType()
        {
            return myCacheType;
        }
        //
        // Summary:
        //     Implements ICache.GetItem
        public bool GetItem(object key, out object value)
        {
            // A key of the wrong type throws rather than returning false; a null key fails the
            // check and then throws NullReferenceException on GetType.
            if (!(key is K))
                throw new InvalidCastException(string.Format("Wrong type used ({0}), expected {1}", key.GetType(), typeof(K)));
            bool exists;
            value = GetItem((K)key, out exists);
            return exists;
        }
        //
        // Summary:
        //     Implements ICache.SaveItem
        public object SaveItem<CACHE_TYPE>(object key, object value)
        {
            // Wrong key or value types return null instead of throwing.
            if (!(key is K) || !(value is T))
                return null;    // fail
            K k = (K)key;
            return SaveItem(k, (T)(dynamic)value);
        }

        private int valExpirationSec = 0;
        private Dictionary<K, CacheItem<T>> valueMap;
        private Type myCacheType;

        //
        // Summary:
        //     Set new value expiration time in seconds and return previous setting in seconds
        //
        // Parameters:
        //   timeToExpireInSec:
        //     new value
        public int SetValueExpiration(int timeToExpireInSec)
        {
            int ret = valExpirationSec;
            valExpirationSec = timeToExpireInSec;
            return ret;
        }
    }
}
