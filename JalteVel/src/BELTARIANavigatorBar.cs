/*
 * A tab control whose template carries a drop-down listing every tab's header, so a tab can be
 * picked either from the tab strip or from the list. OnApplyTemplate fills the list and subscribes
 * two selection handlers that copy the selected index each way. Each handler writes only when the
 * indexes differ, which ends the echo after one round. FilterByChanged is raised only when the
 * change starts in the drop-down, after the tab selection has been moved to match.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;


namespace JalteVel
{
    /// <summary>
    /// The template part looked up in OnApplyTemplate; it becomes the header drop-down.
    /// </summary>
    [TemplatePart(Name = "comboBoxFilter", Type = typeof(ComboBox))]
    public class BELTARIANavigatorBar : TabControl
    {
        private const string ComboBoxFilter = "comboBoxFilter";
        /// <summary>
        /// Set in OnApplyTemplate and read by both selection handlers, so neither handler may run
        /// before the template is applied.
        /// </summary>
        private ComboBox comboBox;

        public static readonly DependencyProperty AllContentProperty = DependencyProperty.Register("AllContent",
            typeof(Control), typeof(BELTARIANavigatorBar), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// A bubbling event, so handlers on parent elements also receive it; its source is the
        /// drop-down.
        /// </summary>
        public static readonly RoutedEvent FilterByChangedEvent =
                    EventManager.RegisterRoutedEvent("FilterByChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ComboBox));

        public event RoutedEventHandler FilterByChanged
        {
            add { this.AddHandler(FilterByChangedEvent, value); }
            remove { this.RemoveHandler(FilterByChangedEvent, value); }
        }

        /// <summary>
        /// Builds a new list from each item's Header text on every read, so each item must be a
        /// TabItem with a non-null Header. The drop-down gets the list as it stands when the
        /// template is applied; tabs added later are not in it.
        /// </summary>
        private List<string> tabHeader
        {
            get
            {
                List<string> list = new List<string>();

                foreach (TabItem i in Items)
                {
                    list.Add(i.Header.ToString());
                }

                return list;
            }
        }

        /// <summary>
        /// Points the default style key at this type, so the theme style and template for this
        /// class are used instead of the plain TabControl look.
        /// </summary>
        static BELTARIANavigatorBar()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BELTARIANavigatorBar),
                new FrameworkPropertyMetadata(typeof(BELTARIANavigatorBar)));

        }

        /// <summary>
        /// Wires the drop-down to the tabs, then makes sure some tab is selected and shows its
        /// header as the drop-down's text.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            comboBox = GetTemplateChild<ComboBox>(ComboBoxFilter);
            comboBox.ItemsSource = tabHeader;
            comboBox.SelectionChanged += comboBox_SelectionChanged;

            SelectionChanged += BELTARIANavigatorBar_SelectionChanged;

            // Falls back to the first tab, so the drop-down never starts blank when any tab
            // exists; with no items nothing is selected.
            if (SelectedItem == null && Items.Count > 0)
            {
                SelectedItem = Items[0];
            }

            if (SelectedItem != null)
            {
                comboBox.Text = ((TabItem)SelectedItem).Header.ToString();
            }
        }

        /// <summary>
        /// Copies the tab index into the drop-down, for example tab 2 selects entry 2. That in turn
        /// fires the drop-down handler, which sees equal indexes and stops.
        /// </summary>
        private void BELTARIANavigatorBar_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int selectedIndex = ((BELTARIANavigatorBar)sender).SelectedIndex;

            if (comboBox.SelectedIndex != selectedIndex)
            {
                comboBox.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Copies the drop-down index into the tab selection and then raises FilterByChanged; a
        /// change coming back from the tab side finds the indexes already equal, so the event is
        /// not raised twice.
        /// </summary>
        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int selectedIndex = ((ComboBox)e.Source).SelectedIndex;

            if (SelectedIndex != selectedIndex)
            {
                SelectedIndex = selectedIndex;

                RoutedEventArgs routedEventArgs = new RoutedEventArgs(FilterByChangedEvent, comboBox);

                RaiseEvent(routedEventArgs);
            }
        }

        /// <summary>
        /// A control slot held in a dependency property, so a template or style can bind to it.
        /// </summary>
        public Control AllContent
        {
            get { return ((Control)base.GetValue(AllContentProperty)); }
            set { base.SetValue(AllContentProperty, value); }
        }

        /// <summary>
        /// Returns the named template part or, if the template lacks it or it is of another type, a
        /// new unattached instance. Callers can then subscribe to it without null checks; events on
        /// the fallback instance never fire.
        /// </summary>
        private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
        {
            T child = base.GetTemplateChild(childName) as T;

            if (child == null)
            {
                child = new T();
            }

            return child;
        }
    }
}
