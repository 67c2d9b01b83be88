/*
 * A WPF user control that keeps an observable list of property tags, exposed for binding through
 * ParamsCollection. Load stores the add-on registration data. The add handler asks the
 * configuration tag builder from TagBuilderService for a new assignment property and appends it.
 * The remove handler takes away the tag bound to the clicked image button. Load must run before
 * Add is clicked, because the add handler reads addon.Configuration.
 */
using ARDGenerator.ARDTemplate;
using ARDGenerator.Tools;
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace ARDGenerator.ARDView
{
    /// <summary>
    /// Interaction logic for Parameters.xaml
    /// </summary>
    public partial class Parameters : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// ParamsCollection returns this same instance, so each Add or Remove here raises change
        /// notifications to anything bound to it.
        /// </summary>
        private ObservableCollection<PropertyTag> _paramCollection = new ObservableCollection<PropertyTag>();
        private AddOnRegDataTag addon;

        public Parameters()
        {
            InitializeComponent();
        }

        void _paramCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    break;
            }
        }

        public void Load(AddOnRegDataTag add)
        {
            addon = add;
            int itemCount = addon.Configuration.Deployment.Properties.Length;
        }


        public ObservableCollection<PropertyTag> ParamsCollection
        {
            get { return _paramCollection; }
        }


        /// <summary>
        /// Needs Load to have run first; until then addon is null and reading its Configuration
        /// throws.
        /// </summary>
        private void Click_Add_Click(object sender, RoutedEventArgs e)
        {
            PropertyTag property = TagBuilderService
                    .GetBuilder<ConfigurationTagBuilder>(addon.Configuration)
                    .CreateAssignmentProperty();
            _paramCollection.Add(property);
        }

        private void Click_Remove_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is the PropertyTag of its row. Remove compares with
            // Equals, so a tag not in the list leaves the list unchanged.
            PropertyTag property = (PropertyTag)((Controls.ImageButton)sender).DataContext;
            _paramCollection.Remove(property);
        }


        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
