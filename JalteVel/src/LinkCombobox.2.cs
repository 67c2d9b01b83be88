using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq;
namespace JalteVel
{
    /// <summary>
    ///     A custom combo box that extends the inbuilt WPF combo box control
    ///     This combo box enables users to group items and select items without
    ///     affecting the expanded state of a group
    /// </summary>
    public class LinkCombobox : ComboBox
    {
        /// <summary>
        /// Registered as double with default 0.0, so the unboxing cast in the getter holds only
        /// while doubles are stored.
        /// </summary>
        public static readonly DependencyProperty PopupContentHeightProperty =
            DependencyProperty.Register("PopupContentHeight", typeof(double), typeof(LinkCombobox),
                new FrameworkPropertyMetadata(0.0));

        public static readonly DependencyProperty PopupContentWidthProperty =
            DependencyProperty.Register("PopupContentWidth", typeof(double), typeof(LinkCombobox),
                new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Set in OnSelectionChanged to the group that holds the newly selected item, or null when
        /// no group holds it.
        /// </summary>
        public static readonly DependencyProperty SelectedGroupProperty =
            DependencyProperty.Register("SelectedGroup", typeof(CollectionViewGroup), typeof(LinkCombobox), new PropertyMetadata(null));

        /// <summary>
        /// Property name used to group the items. It is read only in OnApplyTemplate, so a later
        /// change takes effect the next time the template is applied.
        /// </summary>
        public static readonly DependencyProperty FirstLevelProperty;
        private GroupStyle firstGroupStyle;

        static LinkCombobox()
        {
            FirstLevelProperty = DependencyProperty.Register("FirstLevel", typeof(string), typeof(LinkCombobox));
            // Points the default style key at this type so the theme style keyed by LinkCombobox
            // applies instead of the ComboBox one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LinkCombobox),
                new FrameworkPropertyMetadata(typeof(LinkCombobox)));
        }

        /// <summary>
        /// Built once on first use. It reads Template.Resources, so it must not run before a
        /// template is applied. A missing "GroupStyle" key gives a null ContainerStyle.
        /// </summary>
        private GroupStyle FirstGroupStyle => firstGroupStyle ??
                                              (firstGroupStyle = new GroupStyle
                                              {
                                                  ContainerStyle =
                                                      Template.Resources["GroupStyle"] as Style
                                              });

        private ListCollectionView LcView { get; set; }

        public string FirstLevel
        {
            get => GetValue(FirstLevelProperty) as string;
            set => SetValue(FirstLevelProperty, value);
        }

        /// <summary>
        ///     Identifies the SelectedGroup dependency property
        /// </summary>
        public CollectionViewGroup SelectedGroup
        {
            get => GetValue(SelectedGroupProperty) as CollectionViewGroup;
            set => SetValue(SelectedGroupProperty, value);
        }
        /// <summary>
        ///     Identifies the PopupContentHeight dependency property
        /// </summary>
        public double PopupContentHeight
        {
            get => (double)GetValue(PopupContentHeightProperty);
            set => SetValue(PopupContentHeightProperty, value);
        }

        /// <summary>
        ///     Identifies the PopupContentWidth dependency property
        /// </summary>
        public double PopupContentWidth
        {
            get => (double)GetValue(PopupContentWidthProperty);
            set => SetValue(PopupContentWidthProperty, value);
        }

        /// <summary>
        ///     ListBox for controlling the item selection
        /// </summary>
        private ListBox ComboListBox { get; set; }

        /// <summary>
        ///     Flag to identify if the item was selected in the dropdown popup
        /// </summary>
        private bool IngoreSelectedItem { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ComboListBox = GetTemplateChild("ComboListBox") as ListBox;
            if (ComboListBox != null)
                ComboListBox.SelectionChanged += ComboListBox_SelectionChanged;
            // Clearing first keeps a re-applied template from stacking a second group style.
            GroupStyle.Clear();
            GroupStyle.Add(FirstGroupStyle);
            LcView = ItemsSource as ListCollectionView;
            // Grouping works only when ItemsSource is a ListCollectionView; otherwise the group
            // style is set and the view is left alone.
            if (LcView == null || LcView.GroupDescriptions == null)
            {
                return;
            }
            // Replaces any grouping the view already had. A null or empty FirstLevel leaves the
            // view ungrouped.
            LcView.GroupDescriptions.Clear();
            if (!string.IsNullOrEmpty(FirstLevel))
            {
                LcView.GroupDescriptions.Add(new PropertyGroupDescription(FirstLevel));
            }
            // Going through null forces a real selection change, so OnSelectionChanged finds
            // SelectedGroup again in the new groups. Setting the same item back would raise no
            // change.
            var selected = SelectedItem;
            SelectedItem = null;
            SelectedItem = selected;
        }

        /// <summary>
        ///     Selection Changed event handler for the popup ListBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The flag tells OnSelectionChanged that the change came from the popup list, so
            // SelectedGroup stays as it was. A change that only removes items leaves the combo
            // selection as it is.
            IngoreSelectedItem = true;
            if (e.AddedItems.Count > 0) SelectedItem = e.AddedItems[0];
            IngoreSelectedItem = false;
        }

        /// <summary>
        ///     Update the currrent selected item
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // Both branches update ComboListBox only when the template supplies it.
            if (!IngoreSelectedItem)
            {
                if (LcView != null && LcView.Groups != null && e.AddedItems.Count > 0)
                {
                    // When an item sits in several groups, the first one wins. When no group
                    // contains it, the result is null.
                    SelectedGroup = LcView.Groups.Cast<CollectionViewGroup>()
                        .FirstOrDefault(it => it.Items.Contains(e.AddedItems[0]));
                    if (ComboListBox != null) ComboListBox.SelectedItem = SelectedItem;
                }
            }
            else
            {
                if (ComboListBox != null) ComboListBox.SelectedItem = SelectedItem;
            }

            // The base call comes last, so SelectionChanged handlers already see the updated
            // SelectedGroup.
            base.OnSelectionChanged(e);
        }

        /// <summary>
        ///     Set the selected item in the combo as null
        /// </summary>
        public void SelectedNull()
        {
            // With the flag set, clearing also clears the popup list, and SelectedGroup keeps its
            // last value.
            IngoreSelectedItem = true;
            SelectedItem = null;
            IngoreSelectedItem = false;
        }
    }
}
