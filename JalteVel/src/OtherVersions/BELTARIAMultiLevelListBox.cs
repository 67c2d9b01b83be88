namespace JalteVel
{
    using System.Windows;
    using System.Windows.Controls;
    using System;
    using System.Windows.Data;

    /// <summary>
    /// A list box that groups its items by the property named in FirstLevel, and only when
    /// ItemsSource is a ListCollectionView.
    /// </summary>
    public class BELTARIAMultiLevelListBox : ListBox
    {
        #region Property

        public static readonly DependencyProperty FirstLevelProperty;
        public static readonly DependencyProperty SecondLevelProperty;
        #endregion

        #region OverRides
        /// <summary>
        /// Initializes static members of the <see cref="BELTARIAMultiLevelListBox"/> class.
        /// </summary>
        static BELTARIAMultiLevelListBox()
        {
            // No change callback is registered, so changing FirstLevel later does not regroup
            // until the template is applied again.
            FirstLevelProperty = DependencyProperty.Register("FirstLevel", typeof(string), typeof(BELTARIAMultiLevelListBox), null);
            SecondLevelProperty = DependencyProperty.Register("SecondLevel", typeof(string), typeof(BELTARIAMultiLevelListBox), null);
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BELTARIAMultiLevelListBox),
                new FrameworkPropertyMetadata(typeof(BELTARIAMultiLevelListBox)));
        }


        /// <summary>
        /// Gets or sets the first level.
        /// </summary>
        /// <value>The first level.</value>
        public string FirstLevel
        {
            get
            {
                return this.GetValue(FirstLevelProperty) as string;
            }
            set
            {
                this.SetValue(FirstLevelProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the second level.
        /// </summary>
        /// <value>The second level.</value>
        public string SecondLevel
        {
            get
            {
                return this.GetValue(SecondLevelProperty) as string;
            }
            set
            {
                this.SetValue(SecondLevelProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the lc view.
        /// </summary>
        /// <value>The lc view.</value>
        private ListCollectionView LcView { get; set; }

        /// <summary>
        /// Gets the theme path.
        /// </summary>
        /// <value>The theme path.</value>
        private string ThemePath
        {
            get
            {
                string assemblyName = this.GetType().Assembly.GetName().Name;
                // Built from the runtime type's assembly, so an assembly named "Ctl" gives
                // "/Ctl;component/Themes/BELTARIAMultiLevelListBox.xaml".
                return string.Format(@"/{0};component/Themes/{1}", assemblyName, "BELTARIAMultiLevelListBox.xaml");
            }
        }

        /// <summary>
        /// Called when [apply template].
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The dictionary is reloaded on every template application and must define the key
            // ListBoxFirstLevelStyle, otherwise ContainerStyle is null.
            ResourceDictionary themeResource = new ResourceDictionary { Source = new Uri(ThemePath, UriKind.RelativeOrAbsolute) };

            // Clearing before adding keeps exactly one group style when the template is applied
            // more than once.
            this.GroupStyle.Clear();
            GroupStyle gs = new GroupStyle { ContainerStyle = themeResource["ListBoxFirstLevelStyle"] as Style };
            this.GroupStyle.Add(gs);

            LcView = this.ItemsSource as ListCollectionView;
            if (LcView != null && LcView.GroupDescriptions != null)
            {
                // Group descriptions are rebuilt rather than appended, so reapplying the template
                // cannot stack duplicates. An empty FirstLevel leaves the view ungrouped.
                LcView.GroupDescriptions.Clear();
                if (!string.IsNullOrEmpty(this.FirstLevel))
                {
                    LcView.GroupDescriptions.Add(new PropertyGroupDescription(this.FirstLevel));
                }
            }
        }
        #endregion
    }
}
