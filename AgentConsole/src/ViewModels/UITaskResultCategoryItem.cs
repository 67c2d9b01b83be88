/*
 * A labelled result category whose displayed name includes its current count. The stored name is a
 * format template that is filled in with Count on every read.
 */
using System;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UITaskResultCategoryItem : RSPBasicViewModel
    {
        private string name;

        private long count;

        public string Name
        {
            get
            {
                // For example, a template "Rejected ({0})" with Count 3 reads as "Rejected (3)".
                return string.Format(name, Count);
            }
            private set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public long Count
        {
            get { return count; }

            set
            {
                count = value;
                // Name is raised as well because its text embeds the count.
                OnPropertyChanged("Name");
                OnPropertyChanged("Count");
            }
        }

        public UITaskResultTag Tag
        {
            get;
            private set;
        }

        public UITaskResultCategoryItem(string name, UITaskResultTag tag)
        {
            Name = name;
            Tag = tag;
        }
    }
}
