/*
 * View-model tree of the parameter editor: a named page holds parameter rows, and each row holds
 * its valid values, the same shape as a ConfigurationTag group, PropertyTag and ValidValueTag.
 * Every setter stores its value, then raises a change notice under the property's name, and the
 * collections are observable, so adding or removing rows updates the bound lists.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace ARDGenerator.ViewModel
{
    /// <summary>
    /// One page of parameters (shared, assignment or repository) as the parameter editor shows it.
    /// </summary>
    public class PropertyConfigurationInfo : Base
    {
        /// <summary>
        /// The name is fixed at construction; the private setter keeps it for the page's lifetime.
        /// </summary>
        public PropertyConfigurationInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Get-only and created with the object, so the collection instance the view binds to never
        /// changes; rows are added to it, not swapped.
        /// </summary>
        public ObservableCollection<BaseProperty> PropertyItems { get; } = new ObservableCollection<BaseProperty>();
    }

    /// <summary>
    /// One parameter row. A removed row is collapsed rather than taken out of the list.
    /// </summary>
    public class BaseProperty : Base
    {
        private string propertyName;
        private string propertyValue;
        private string propertyDescription;
        /// <summary>
        /// Visible by default; a row set to Collapsed still counts in PropertyItems.
        /// </summary>
        private Visibility visible = Visibility.Visible;

        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; OnPropertyChanged("PropertyName"); }
        }

        public string PropertyValue
        {
            get { return propertyValue; }
            set { propertyValue = value; OnPropertyChanged("PropertyValue"); }
        }

        public string PropertyDescription
        {
            get { return propertyDescription; }
            set { propertyDescription = value; OnPropertyChanged("PropertyDescription"); }
        }

        public Visibility Visible
        {
            get { return visible; }
            set { visible = value; OnPropertyChanged("Visible"); }
        }

        public ObservableCollection<PropertyValid> ValidValueList { get; } = new ObservableCollection<PropertyValid>();
    }

    /// <summary>
    /// One valid value of a parameter row.
    /// </summary>
    public class PropertyValid : Base
    {
        private string displayValue;
        private string validValue;
        /// <summary>
        /// Same pattern for valid values: hiding one leaves it in ValidValueList.
        /// </summary>
        private Visibility isVisible = Visibility.Visible;

        public string DisplayValue
        {
            get { return displayValue; }
            set { displayValue = value; OnPropertyChanged("DisplayValue"); }
        }

        public string ValidValue
        {
            get { return validValue; }
            set { validValue = value; OnPropertyChanged("ValidValue"); }
        }

        public Visibility IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; OnPropertyChanged("IsVisible"); }
        }
    }
}
