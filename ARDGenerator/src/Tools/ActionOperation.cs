/*
 * Builds action-label lists from ResourceEN strings for list controls. Each call returns a new
 * ObservableCollection, so one caller changing its list leaves the others alone. The three methods
 * differ only in which labels they include and in what order.
 */
using System;
using System.Collections.ObjectModel;
using ARDGenerator.Globalization;

namespace ARDGenerator.Tools
{
    static public class ActionOperation
    {
        /// <summary>
        /// Returns six labels in a fixed order: register 32, register 64, unregister 32, unregister
        /// 64, overwrite, remove.
        /// </summary>
        static public ObservableCollection<String> GetActionList()
        {
            string[] iActions = { ResourceEN.MISC_ACTIONS_REG32,
                                  ResourceEN.MISC_ACTIONS_REG64,
                                  ResourceEN.MISC_ACTIONS_UNREG32,
                                  ResourceEN.MISC_ACTIONS_UNREG64,
                                  ResourceEN.MISC_ACTIONS_OVERWRITE,
                                  ResourceEN.MISC_ACTIONS_REMOVE
                                 };
            ObservableCollection<String> collection = new ObservableCollection<string>();
            foreach (var item in iActions)
            {
                collection.Add(item);
            }

            return collection;
        }

        /// <summary>
        /// Only the overwrite and remove labels, in that order.
        /// </summary>
        static public ObservableCollection<String> GetActionListSecond()
        {
            string[] iActions = { ResourceEN.MISC_ACTIONS_OVERWRITE, ResourceEN.MISC_ACTIONS_REMOVE };

            ObservableCollection<String> collection = new ObservableCollection<string>();
            foreach (var item in iActions)
            {
                collection.Add(item);
            }

            return collection;
        }

        /// <summary>
        /// Only the two register labels, 32-bit first.
        /// </summary>
        static public ObservableCollection<String> GetActionListThird()
        {
            string[] iActions = { ResourceEN.MISC_ACTIONS_REG32, ResourceEN.MISC_ACTIONS_REG64 };

            ObservableCollection<String> collection = new ObservableCollection<string>();
            foreach (var item in iActions)
            {
                collection.Add(item);
            }

            return collection;
        }
    }
}
