using System;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// A cached value with the time it was stored; <see cref="Cache{K,T}"/> expires it by that time.
    /// </summary>
    public class CacheItem<T>
    {
        private T value;
        private DateTime timestamp;

        public CacheItem(T value)
        {
            this.value = value;
            timestamp = DateTime.Now;
        }

        public T GetValue()
        {
            return value;
        }

        public DateTime GetTimestamp()
        {
            return timestamp;
        }

        /// <summary>
        /// Stores a new value and restarts its expiration; returns the value stored.
        /// </summary>
        public T UpdateValue(T newValue)
        {
            value = newValue;
            timestamp = DateTime.Now;
            return value;
        }
    }
}
