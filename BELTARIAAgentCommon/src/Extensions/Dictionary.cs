/*
 * Adds a lookup that returns a fallback instead of throwing when the dictionary is null or the key
 * is absent.
 */
namespace BELTARIA.Agent.Common.Extensions
{
    using System.Collections.Generic;

    public static class Dictionary
    {
        public static TK GetValueOrDefault<T, TK>(this Dictionary<T, TK> dic, T key, TK defaultValue = default(TK))
        {
            if (dic == null)
            {
                return defaultValue;
            }

            return dic.ContainsKey(key) ? dic[key] : defaultValue;
        }
    }
}
