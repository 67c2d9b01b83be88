/*
 * Carries the details of a group selection change on top of a WPF routed event: the items that
 * became selected, the items that were deselected, and the GroupMode in force. All three are fixed
 * in the constructor and exposed through read-only properties. Note that the constructor takes the
 * removed items before the added ones.
 */
using System.Collections.Generic;
using System.Windows;

namespace JalteVel
{
    /// <summary>
    /// 表达了SelectionidGroupChanged事件中包含的详细信息。
    /// </summary>
    public class SelectionGroupChangedEventArgs : RoutedEventArgs
    {
        private List<object> _addedItems;
        /// <summary>
        /// 被选择的单选项。
        /// </summary>
        public List<object> AddedItems
        {
            get { return _addedItems; }
        }
        private List<object> _removedItems;
        /// <summary>
        /// 被取消的单选项。
        /// </summary>
        public List<object> RemovedItems
        {
            get { return _removedItems; }
        }

        private GroupMode _groupMode;
        /// <summary>
        /// Group模式
        /// </summary>
        public GroupMode GroupMode
        {
            get { return _groupMode; }
        }

        /// <summary>
        /// 单选事件参数
        /// </summary>
        /// <param name="addedItems">被选择的单选项</param>
        /// <param name="removedItems">被取消的单选项</param>
        public SelectionGroupChangedEventArgs(GroupMode mode, RoutedEvent eventID, List<object> removedItems, List<object> addedItems)
            : base(eventID)
        {
            // The lists are stored as references, not copied, so later changes by the caller show
            // through AddedItems and RemovedItems; null is kept and returned as is.
            _addedItems = addedItems;
            _removedItems = removedItems;
            _groupMode = mode;
        }
    }
}
