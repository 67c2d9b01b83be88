/*
 * A WPF ComboBox whose template holds a ListBox named "ComboListBox" and whose ListCollectionView
 * ItemsSource is grouped by the property named in FirstLevel, using the template's "GroupStyle"
 * resource for group containers. Selection is mirrored both ways between the inner list box and
 * the combo box, and the IngoreSelectedItem flag decides which direction a change came from.
 * Changes made on the combo side also set SelectedGroup to the group holding the new item.
 * Grouping and group lookup depend on OnApplyTemplate having run, because it sets LcView.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JalteVel {
    public class LinkCombobox : ComboBox {
        public static readonly DependencyProperty PopupContentHeightProperty = DependencyProperty.Register("PopupContentHeight", typeof(double), typeof(LinkCombobox), new FrameworkPropertyMetadata(0d));

        public static readonly DependencyProperty PopupContentWidthProperty = DependencyProperty.Register("PopupContentWidth", typeof(double), typeof(LinkCombobox), new FrameworkPropertyMetadata(0d));

        public static readonly DependencyProperty SelectedGroupProperty = DependencyProperty.Register("SelectedGroup", typeof(System.Windows.Data.CollectionViewGroup), typeof(LinkCombobox), new System.Windows.PropertyMetadata((object)null));

        public static readonly DependencyProperty FirstLevelProperty = DependencyProperty.Register("FirstLevel", typeof(string), typeof(LinkCombobox));

        static LinkCombobox() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LinkCombobox), new FrameworkPropertyMetadata(typeof(LinkCombobox)));
        }

        System.Windows.Controls.GroupStyle firstGroupStyle;

        private System.Windows.Controls.GroupStyle FirstGroupStyle {
            get {
                // Reads Template.Resources, so it is only valid once a template is applied; the
                // style is cached, so a later template's resource is not picked up.
                if (firstGroupStyle is null)
                    firstGroupStyle = new System.Windows.Controls.GroupStyle() { ContainerStyle = Template.Resources["GroupStyle"] as Style };
                return firstGroupStyle;
            }
        }

        #region Dependency Property

        private System.Windows.Data.ListCollectionView LcView { get; set; }

        public string FirstLevel {
            get { return GetValue(FirstLevelProperty) as string; }
            set { SetValue(FirstLevelProperty, value); }
        }

        public System.Windows.Data.CollectionViewGroup SelectedGroup {
            get {
                return GetValue(SelectedGroupProperty) as System.Windows.Data.CollectionViewGroup; 
            }
            set { SetValue(SelectedGroupProperty, value); }
        }

        public double PopupContentHeight {
            get { return (double)GetValue(PopupContentHeightProperty); }
            set { SetValue(PopupContentHeightProperty, value); }
        }

        public double PopupContentWidth {
            get { return (double)GetValue(PopupContentWidthProperty); }
            set { SetValue(PopupContentWidthProperty, value); }
        }

        #endregion

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            ComboListBox = this.GetTemplateChild("ComboListBox") as ListBox;
            if (ComboListBox != null) {
                ComboListBox.SelectionChanged += ComboListBox_SelectionChanged;
            }

            // Clearing first keeps repeated template applications from stacking duplicate group
            // styles.
            this.GroupStyle.Clear();
            this.GroupStyle.Add(FirstGroupStyle);

            LcView = this.ItemsSource as System.Windows.Data.ListCollectionView; ;
            // Any other ItemsSource type leaves LcView null, so SelectedGroup is never computed.
            if (LcView == null || LcView.GroupDescriptions == null) return;
            // Removes earlier grouping; an empty FirstLevel leaves the view ungrouped.
            LcView.GroupDescriptions.Clear();
            if (!string.IsNullOrEmpty(FirstLevel)) {
                LcView.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription(FirstLevel));
            }

            // Setting null and then the old item raises a selection change carrying that item, so
            // SelectedGroup and the inner list box follow the new grouping; a null selection
            // changes nothing.
            var selectedItem = this.SelectedItem;
            this.SelectedItem = null;
            this.SelectedItem = selectedItem;
        }

        private ListBox ComboListBox { get; set; }

        private bool IngoreSelectedItem { get; set; }

        /// <summary>
        /// The flag makes the synchronous OnSelectionChanged only copy the item back, not look up
        /// the group again; only the first added item is used.
        /// </summary>
        private void ComboListBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            IngoreSelectedItem = true;
            if (e.AddedItems.Count > 0) {
                this.SelectedItem = e.AddedItems[0];
            }
            IngoreSelectedItem = false;
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e) {
            if (!IngoreSelectedItem) {
                // Example: selecting an item that sits in the group for "A" sets SelectedGroup to
                // that group; if no group contains it, SelectedGroup becomes null.
                if (LcView != null && LcView.Groups != null && e.AddedItems.Count > 0) {
                    SelectedGroup = LcView.Groups.Cast<System.Windows.Data.CollectionViewGroup>().FirstOrDefault(it => it.Items.Contains(e.AddedItems[0]));
                    if (ComboListBox != null)
                        ComboListBox.SelectedItem = this.SelectedItem;
                }
            }
            else {
                if (ComboListBox != null)
                    ComboListBox.SelectedItem = this.SelectedItem;
            }

            // Runs last so SelectionChanged handlers already see the updated SelectedGroup.
            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Clears both selections but leaves SelectedGroup at its previous value, since the ignore
        /// path skips the group lookup.
        /// </summary>
        public void SelectedNull() {
            IngoreSelectedItem = true;
            this.SelectedItem = null;
            IngoreSelectedItem = false;
        }
    }
}
