/*
 * A ListBox that groups its items by the property named in FirstLevel. Each time the template is
 * applied, it loads the theme dictionary from its own assembly and installs that dictionary's
 * first-level style as the only group style. When ItemsSource is a ListCollectionView, it also
 * replaces that view's group descriptions with a single grouping on FirstLevel. FirstLevel has no
 * change callback, so a change takes effect only at the next template application.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows;

namespace JalteVel
{
    public class BELTARIAMultiLevelListBox : ListBox
    {
        static BELTARIAMultiLevelListBox()
        {
            FirstLevelProperty = DependencyProperty.Register("FirstLevel", typeof(string), typeof(BELTARIAMultiLevelListBox), null);
            SecondLevelProperty = DependencyProperty.Register("SecondLevel", typeof(string), typeof(BELTARIAMultiLevelListBox), null);

            // Makes WPF look up this type's own theme style instead of ListBox's.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BELTARIAMultiLevelListBox), new FrameworkPropertyMetadata(typeof(BELTARIAMultiLevelListBox)));
        }

        public static readonly DependencyProperty FirstLevelProperty;
        public static readonly DependencyProperty SecondLevelProperty;

        public string FirstLevel
        {
            get { return this.GetValue(FirstLevelProperty) as string; }
            set { this.SetValue(FirstLevelProperty, value); }
        }

        public string SecondLevel
        {
            get { return this.GetValue(SecondLevelProperty) as string; }
            set { this.SetValue(SecondLevelProperty, value); }
        }

        private ListCollectionView LcView { get; set; }

        private string ThemePath
        {
            get
            {
                // The name comes from the runtime type's assembly. For the assembly JalteVel this
                // gives "/JalteVel;component/Themes/BELTARIAMultiLevelListBox.xaml".
                string asmName = this.GetType().Assembly.GetName().Name;
                return string.Format("/{0};component/Themes/{1}", asmName, "BELTARIAMultiLevelListBox.xaml");
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A fresh dictionary is loaded from the pack URI on every template application.
            ResourceDictionary rd = new ResourceDictionary
            {
                Source = new Uri(ThemePath, UriKind.RelativeOrAbsolute)
            };

            // If the dictionary has no ListBoxFirstLevelStyle entry, the as-cast leaves
            // ContainerStyle null.
            var groupStyle = new GroupStyle()
            {
                ContainerStyle = rd["ListBoxFirstLevelStyle"] as Style
            };

            // Clearing first keeps exactly one group style when the template is applied more than
            // once.
            this.GroupStyle.Clear();
            this.GroupStyle.Add(groupStyle);

            // Grouping is applied only for a ListCollectionView. Other sources leave LcView null
            // and the items ungrouped.
            LcView = this.ItemsSource as ListCollectionView;
            
            if (LcView != null && LcView.GroupDescriptions != null)
            {
                // The existing descriptions are cleared even when FirstLevel is null or empty, so
                // an empty FirstLevel removes grouping instead of leaving an old one in place.
                LcView.GroupDescriptions.Clear();

                if (!string.IsNullOrEmpty(this.FirstLevel))
                {
                    LcView.GroupDescriptions.Add(new PropertyGroupDescription(this.FirstLevel));
                }
            }
        }
    }
}
