using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace ARDGenerator.ARDViewModel
{
    /// <summary>
    /// Node of the file and COM trees. FileName is the path relative to the tree's root folder.
    /// Checking a node pushes the value down to its descendants and recomputes its ancestors as
    /// true, false or null (mixed); Initialize links the children to their parents first.
    /// </summary>
    public class CustomTreeViewItem : INotifyPropertyChanged
    {
        private CustomTreeViewItem _parent;
        private bool? _isChecked = false;
        private bool _isEnabled = true;
        private Visibility _visibility = Visibility.Visible;
        private string _fileName = string.Empty;

        public List<CustomTreeViewItem> Children { get; private set; } = new List<CustomTreeViewItem>();

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; OnPropertyChanged("FileName"); }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; OnPropertyChanged("IsEnabled"); }
        }

        public Visibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; OnPropertyChanged("Visibility"); }
        }

        public bool? IsChecked
        {
            get { return _isChecked; }
            set { SetIsChecked(value, true, true); }
        }

        /// <summary>
        /// Sets the parent of every descendant, so check changes reach the root.
        /// </summary>
        public void Initialize()
        {
            foreach (CustomTreeViewItem child in Children)
            {
                child._parent = this;
                child.Initialize();
            }
        }

        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            if (value == _isChecked)
            {
                return;
            }
            _isChecked = value;

            if (updateChildren && _isChecked.HasValue)
            {
                Children.ForEach(c => c.SetIsChecked(_isChecked, true, false));
            }

            if (updateParent && _parent != null)
            {
                _parent.VerifyCheckState();
            }

            OnPropertyChanged("IsChecked");
        }

        /// <summary>
        /// All children equal gives that value; any difference gives null.
        /// </summary>
        private void VerifyCheckState()
        {
            bool? state = null;
            for (int i = 0; i < Children.Count; i++)
            {
                bool? current = Children[i].IsChecked;
                if (i == 0)
                {
                    state = current;
                }
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }
            SetIsChecked(state, false, true);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
