using ARDGenerator.ARDTemplate;
using ARDGenerator.Controls;
using ARDGenerator.FormWindow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ARDGenerator.ARDView
{
    /// <summary>
    /// Interaction logic for SharedParameters.xaml
    /// </summary>
    public partial class SharedParameters : UserControl, INotifyPropertyChanged
    {
        AddOnRegDataTag addon;
        ObservableCollection<PropertyTag> _paramCollection = new ObservableCollection<PropertyTag>();

        public SharedParameters()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Add and Remove return immediately; no other action does anything.
        /// </summary>
        private void _paramCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                return;
            }
        }

        /// <summary>
        /// Load headers from the xml
        /// </summary>
        /// <param name="add"></param>
        public void Load(AddOnRegDataTag add)
        {
            this.addon = add;
            // Throws if Configuration, Deployment or Properties is null.
            int HeadersCount = addon.Configuration.Deployment.Properties.Length;
        }

        public ObservableCollection<PropertyTag> ParamsCollection
        {
            get
            {
                return _paramCollection;
            }
        }

        /// <summary>
        /// Click the plus event handler, will create a new PropertyTag tag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_Add_Click(object sender, RoutedEventArgs e)
        {
            // The new tag is created through the builder for addon.Configuration, so Load must run
            // first.
            PropertyTag tag = TagBuilderService.GetBuilder<ConfigurationTagBuilder>(addon.Configuration).CreateAssignmentProperty();
            _paramCollection.Add(tag);
        }
        /// <summary>
        /// Click the minus event handler, will remove the target setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_Remove_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the row's PropertyTag. Removing a tag not in the list
            // does nothing.
            PropertyTag tag = (PropertyTag)((ImageButton)sender).DataContext;
            _paramCollection.Remove(tag);
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
