using System;
using System.Collections.Generic;

namespace BELTARIA.Agent.Common.Utilities
{
    /// <summary>
    /// Lists kept as one ";"-separated string (the form MapHelper writes list columns in), and
    /// small string checks.
    /// </summary>
    public static class StringUtility
    {
        private static readonly char[] Separator = { ';' };

        public static List<string> ParseStringList(string value)
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(value))
                return list;
            list.AddRange(value.Split(Separator, StringSplitOptions.RemoveEmptyEntries));
            return list;
        }

        public static List<int> ParseIntList(string value)
        {
            List<int> list = new List<int>();
            foreach (string item in ParseStringList(value))
                list.Add(int.Parse(item.Trim()));
            return list;
        }

        public static List<long> ParseLongList(string value)
        {
            List<long> list = new List<long>();
            foreach (string item in ParseStringList(value))
                list.Add(long.Parse(item.Trim()));
            return list;
        }

        public static string MergeStringList(IList<string> list)
        {
            if (list == null)
                return string.Empty;
            return string.Join(";", list);
        }

        /// <summary>
        /// Null and empty count as equal; otherwise an ordinal comparison.
        /// </summary>
        public static bool AreEqual(string left, string right)
        {
            if (string.IsNullOrEmpty(left))
                return string.IsNullOrEmpty(right);
            return string.Equals(left, right, StringComparison.Ordinal);
        }

        /// <summary>
        /// True for a non-empty string of decimal digits only.
        /// </summary>
        public static bool IsNumber(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            foreach (char c in value)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }
    }
}
