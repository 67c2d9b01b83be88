/*
 * A ListBox that groups a ListCollectionView ItemsSource by the property named in FirstLevel and
 * lets the user select a whole group through tagged toggle buttons in the group template.
 * OnApplyTemplate runs on template application, on ItemsSource change and on FirstLevel change; it
 * sets the group style and rebuilds the view's grouping. On every left mouse press the visual tree
 * is walked to collect the tagged toggle buttons and expanders, and each button gets handlers
 * once. Checking a button records its group in SelectedGroupItem, raises the bubbling
 * SelectionGroupChanged event, unchecks the other buttons and clears the item selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace JalteVel
{
    public class ListBoxGrouping : ListBox
    {
        /// <summary>
        /// The callback applies the template. Once a template is in place, ApplyTemplate does not
        /// run OnApplyTemplate again, so the callback calls it directly.
        /// </summary>
        public static readonly DependencyProperty FirstLevelProperty =
            DependencyProperty.Register("FirstLevel", typeof(string), typeof(ListBoxGrouping), new PropertyMetadata(new PropertyChangedCallback(PropertyChanged)));
        /// <summary>
        /// Set in OnApplyTemplate; stays null when ItemsSource is not a ListCollectionView, and
        /// then no grouping is applied.
        /// </summary>
        private ListCollectionView LcView { get; set; }
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ListBoxGrouping lb && !lb.ApplyTemplate() && lb.Template != null)
                lb.OnApplyTemplate();
        }
        /// <summary>
        /// Updated by OnSelectionGroupChanged before the event is raised, so handlers already read
        /// the new group here.
        /// </summary>
        public CollectionViewGroup SelectedGroupItem { get; set; }
        public string FirstLevel
        {
            get => GetValue(FirstLevelProperty) as string;
            set => SetValue(FirstLevelProperty, value);
        }
        /// <summary>
        /// Rebuilds the grouping for the new source; the view is only grouped when the new source
        /// is itself a ListCollectionView.
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            OnApplyTemplate();
        }
        private static bool? isInDesignMode;
        /// <summary>
        /// Computed once per process and cached in the static field. It is true when the metadata
        /// default of DesignerProperties.IsInDesignModeProperty for FrameworkElement is true, or
        /// when the process name starts with "devenv".
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                if (!isInDesignMode.HasValue)
                {
                    var prop = DesignerProperties.IsInDesignModeProperty;
                    isInDesignMode = (bool)DependencyPropertyDescriptor.FromProperty(prop, typeof(FrameworkElement)).Metadata.DefaultValue;
                    if (!isInDesignMode.Value && Process.GetCurrentProcess().ProcessName.StartsWith("devenv", StringComparison.Ordinal))
                        isInDesignMode = true;
                }
                return isInDesignMode.Value;
            }
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Removing before adding keeps a single subscription, even though this method runs
            // again for every ItemsSource and FirstLevel change.
            PreviewMouseLeftButtonDown -= ListBoxGrouping_PreviewMouseLeftButtonDown;
            PreviewMouseLeftButtonDown += ListBoxGrouping_PreviewMouseLeftButtonDown;
            if (!IsInDesignMode)
            {
                // FindResource throws when the style key cannot be resolved from this element.
                GroupStyle.Add(new GroupStyle { ContainerStyle = (Style)(FindResource("ListBoxGroupingFirstLevelStyle")) });
                LcView = ItemsSource as ListCollectionView;
                if (LcView != null && LcView.GroupDescriptions != null)
                {
                    LcView.GroupDescriptions.Clear();
                    // Replaces any previous grouping with a single level grouped by the FirstLevel
                    // property.
                    LcView.GroupDescriptions.Add(new PropertyGroupDescription(FirstLevel));
                }
            }
        }
        private List<ToggleButton> groupItemControls = new List<ToggleButton>();
        private List<Expander> groupExpanderControls = new List<Expander>();
        /// <summary>
        /// Records which buttons already have handlers; because the lists are rebuilt on every
        /// press, this keeps each button from getting a second set of handlers. Weak keys let
        /// discarded buttons be collected.
        /// </summary>
        private readonly ConditionalWeakTable<ToggleButton, object> registeredToggleButtons = new ConditionalWeakTable<ToggleButton, object>();
        private void ListBoxGrouping_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var lb = sender as ListBoxGrouping;
            if (lb != null)
            {
                // Fresh lists on every press, so buttons and expanders that have left the visual
                // tree drop out of the sibling search.
                lb.groupItemControls = new List<ToggleButton>();
                lb.groupExpanderControls = new List<Expander>();

                RegisterGroupItemsControlsCheckEvent(lb);
            }
        }
        /// <summary>
        /// Depth-first walk that collects ToggleButtons and Expanders with a non-null Tag. It does
        /// not descend into ToggleButtons, but it does descend into Expanders and every other
        /// element.
        /// </summary>
        private void RegisterGroupItemsControlsCheckEvent(DependencyObject obj, bool dblClickFlag = false)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                if (child is ToggleButton)
                {
                    var dpItem = child as ToggleButton;
                    if (dpItem.Tag != null)
                    {
                        groupItemControls.Add(dpItem);
                        // Buttons seen on earlier presses are still added to the list above, so
                        // they take part in unchecking siblings.
                        if (registeredToggleButtons.TryGetValue(dpItem, out _)) continue;
                        registeredToggleButtons.Add(dpItem, null);
                        dpItem.Checked += (sender, e) =>
                        {
                            var cBox = sender as ToggleButton;
                            if (cBox != null)
                            {
                                // Passes the current SelectedGroupItem and the group from this
                                // button's Tag.
                                SelectionGroupChangedEventArgs args = new SelectionGroupChangedEventArgs(SelectionGroupChangedEvent, SelectedGroupItem, ((ToggleButton)sender).Tag as CollectionViewGroup);
                                this.OnSelectionGroupChanged(args);

                                // SelectedGroupItem has already changed, so the Unchecked handler
                                // below does not re-check these siblings.
                                foreach (var isChkBox in groupItemControls.Where(tb => tb != sender))
                                {
                                    isChkBox.IsChecked = false;
                                }
                                // A group selection and an item selection are kept exclusive.
                                SelectedItem = null;
                            }
                            e.Handled = true;
                        };
                        dpItem.Unchecked += (sender, e) =>
                        {
                            var cBox = sender as ToggleButton;
                            // The button of the selected group cannot be unchecked; setting
                            // IsChecked back raises Checked again, so SelectionGroupChanged fires
                            // a second time with the same group.
                            if (cBox != null && cBox.Tag as CollectionViewGroup == SelectedGroupItem)
                            {
                                cBox.IsChecked = true;
                            }
                            e.Handled = true;
                        };
                        dpItem.MouseDoubleClick += (sender, e) =>
                        {
                            var toggleBut = sender as ToggleButton;
                            if (toggleBut != null)
                            {
                                // Pairs the button with the expander that has the same Name and
                                // the same Tag object; the double click is only marked handled
                                // when such an expander is found.
                                Expander exp = this.groupExpanderControls.Where(ex => ex.Name == toggleBut.Name).Where(ex => ex.Tag == toggleBut.Tag).FirstOrDefault();
                                if (exp != null)
                                {
                                    exp.IsExpanded = !exp.IsExpanded;
                                    e.Handled = true;
                                }
                            }
                        };
                    }
                }
                else
                {
                    if (child is Expander)
                    {
                        var dpItem = child as Expander;
                        if (dpItem.Tag != null)
                        {
                            this.groupExpanderControls.Add(dpItem);
                        }
                    }
                    RegisterGroupItemsControlsCheckEvent(child, dblClickFlag);
                }
            }
        }

        #region RoutingEvents
        /// <summary>
        /// Bubbles, so a parent element can handle group selection from any ListBoxGrouping below
        /// it.
        /// </summary>
        public static readonly RoutedEvent SelectionGroupChangedEvent =
        EventManager.RegisterRoutedEvent("SelectionGroupChanged", RoutingStrategy.Bubble,
            typeof(SelectionGroupChangedEventHandler),
            typeof(ListBoxGrouping));

        [Category("Behavior")]
        public event SelectionGroupChangedEventHandler SelectionGroupChanged
        {
            add
            {
                AddHandler(SelectionGroupChangedEvent, value);
            }
            remove
            {
                RemoveHandler(SelectionGroupChangedEvent, value);
            }
        }

        private void OnSelectionGroupChanged(SelectionGroupChangedEventArgs e)
        {
            // Stores the group before raising, which the sibling unchecking in the Checked handler
            // depends on.
            SelectedGroupItem = e.NewValue as CollectionViewGroup;

            RaiseEvent(e);
        }
        #endregion
    }
}
