/*
 * Edits the From and To bounds of the first SBOCompatibility entry in an add-on's Validity through
 * two text boxes. Load stores the add-on and then binds textBox1 and textBox2 two-way to the From
 * and To properties, so typing writes straight into the tag. Validation through IDataErrorInfo
 * reports no errors.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;


using ARDGenerator.ARDTemplate;
using ARDGenerator.ARDViewModel;
using System.ComponentModel;

namespace ARDGenerator.PackageProperty
{
    /// <summary>
    /// Interaction logic for SBOCompatibility.xaml
    /// </summary>
    public partial class SBOCompatibility : UserControl , IDataErrorInfo
    {
        /// <summary>
        /// Set by Load; until then the From and To getters fail because they dereference it.
        /// </summary>
        private AddOnRegDataTag addon;

        #region Property

        /// <summary>
        /// Reads and writes only entry 0 of SBOCompatibility; assigning the current value returns
        /// early without raising a change notification.
        /// </summary>
        public string From
        {
            get
            {
                return addon.Validity.SBOCompatibility[0].From;
            }
            set
            {
                if (value == this.addon.Validity.SBOCompatibility[0].From)
                {
                    return;
                }
                this.addon.Validity.SBOCompatibility[0].From = value;
                this.OnPropertyChanged("From");

            }
        }

        /// <summary>
        /// Works like From, on the To bound of the same first entry.
        /// </summary>
        public string To
        {
            get
            {
                return addon.Validity.SBOCompatibility[0].To;
            }
            set
            {
                if (value == this.addon.Validity.SBOCompatibility[0].To)
                {
                    return;
                }    
                this.addon.Validity.SBOCompatibility[0].To = value;
                this.OnPropertyChanged("To");
            }
        }

        #endregion

        #region [ INotifyPropertyChanged ]

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        

        public SBOCompatibility()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the add-on before binding, so each binding reads its first values from the new
        /// tag.
        /// </summary>
        public void Load(AddOnRegDataTag addons, bool fresh)
        {

            this.addon = addons;

            CustomBinding("From", textBox1);
            CustomBinding("To", textBox2);

           

        }

        /// <summary>
        /// The binding source is this control and the path is the property name, so a text box edit
        /// goes through the matching setter.
        /// </summary>
        internal void CustomBinding(string property, TextBox t)
        {
            Binding bind = new Binding();
            bind.Source = this;
            bind.Path = new PropertyPath(property);
            bind.Mode = BindingMode.TwoWay;
            t.SetBinding(TextBox.TextProperty, bind); 
        }


        #region IDataErrorInfo Members

        /// <summary>
        /// Returning null here and from the indexer means no error is ever reported for any field.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }

        #endregion
    }
}
