/*
 * Adds a ForEach extension that runs the given action on each element of any sequence, in
 * enumeration order.
 */
using System;
using System.Collections.Generic;

namespace ARDGenerator.ARDView
{
    public static class ExtensionMethods
    {
        public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (T item in enumerable)
            {
                action(item);
            }
        }
    }
}
