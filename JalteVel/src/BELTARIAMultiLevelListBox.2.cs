/*
 * A ListBox that groups its items by the item property named in FirstLevel. The group container
 * style comes from the control's own theme dictionary. Grouping is set up in OnApplyTemplate, and
 * only when ItemsSource is a ListCollectionView. It replaces any group descriptions that view
 * already had.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Windows.Data;

namespace JalteVel
{
    public class BELTARIAMultiLevelListBox : ListBox
    {
        #region Dependency property
        /// <summary>
        /// This holds the name of a property on the items, not a value. The null metadata leaves
        /// the default at null.
        /// </summary>
        public static readonly DependencyProperty FirstLevelProperty = DependencyProperty.Register("FirstLevel",
       typeof(string),
       typeof(BELTARIAMultiLevelListBox),
       null);

        public string FirstLevel
        {
            get { return this.GetValue(FirstLevelProperty) as string; }
            set { this.SetValue(FirstLevelProperty, value); }
        }
        #endregion
        #region Dependency property
        public static readonly DependencyProperty SecondLevelProperty = DependencyProperty.Register("SecondLevel",
        typeof(string),
        typeof(BELTARIAMultiLevelListBox),
        null);
        public string SecondLevel
        {
            get { return this.GetValue(SecondLevelProperty) as string; }
            set { this.SetValue(SecondLevelProperty, value); }
        }
        #endregion
        static BELTARIAMultiLevelListBox()
        {
            // Overriding the default style key makes WPF look up the theme style keyed by this
            // type instead of ListBox's style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BELTARIAMultiLevelListBox), new FrameworkPropertyMetadata(typeof(BELTARIAMultiLevelListBox)));
        }

        private ListCollectionView LcView { get; set; }

        private string ThemePath
        {
            get
            {
                // For an assembly named JalteVel this yields
                // /JalteVel;component/Themes/BELTARIAMultiLevelListBox.xaml, so the path follows
                // whatever assembly the type lives in.
                var name = this.GetType().Assembly.GetName().Name;
                return string.Format("/{0};component/Themes/{1}", name, "BELTARIAMultiLevelListBox.xaml");
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var rd = new ResourceDictionary { Source = new Uri(ThemePath, UriKind.RelativeOrAbsolute) };

            var gp = new GroupStyle()
            {
                ContainerStyle = rd["ListBoxFirstLevelStyle"] as Style
            };

            // Clearing first keeps exactly one group style, even when the template is applied more
            // than once.
            this.GroupStyle.Clear();
            this.GroupStyle.Add(gp);

            // Any other ItemsSource, such as a plain list or null, makes this cast give null, and
            // the method returns without grouping. Grouping is set only when the template is
            // applied.
            LcView = this.ItemsSource as ListCollectionView;

            if (LcView == null || LcView.GroupDescriptions == null)
            {
                return;
            }
            LcView.GroupDescriptions.Clear();
            // A null or empty FirstLevel leaves the view ungrouped, because its descriptions were
            // just cleared.
            if (!string.IsNullOrEmpty(FirstLevel))
            {
                LcView.GroupDescriptions.Add(new PropertyGroupDescription(FirstLevel));
            }
        }
    }
}
