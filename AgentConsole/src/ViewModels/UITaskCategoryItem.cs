/*
 * Holds one task-category entry for a bound list: a label built from a format string and a live
 * count, a group name for grouping, and a UITaskTag kept as given.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.ViewModels
{
    public sealed class UITaskCategoryItem : RSPBasicViewModel
    {
        private string name;
        private int count;
        private string groupName;
        public string Name
        {
            get
            {
                // The stored name is used as a composite format string with Count as argument 0,
                // so "Failed ({0})" with Count 3 reads "Failed (3)"; a malformed placeholder
                // throws FormatException on read.
                return string.Format(name, Count);
            }
            private set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
                // Name is raised as well because the label embeds the count.
                OnPropertyChanged("Name");
                OnPropertyChanged("Count");
            }
        }

        public string GroupName
        {
            get
            {
                return groupName;
            }
            private set
            {
                groupName = value;
                OnPropertyChanged("GroupName");
            }
        }
  
        public UITaskTag Tag { get; private set; }

        public UITaskCategoryItem(string name, string groupName, UITaskTag tag)
        {
            Name = name;
            GroupName = groupName;
            Tag = tag;
        }
    }
}
