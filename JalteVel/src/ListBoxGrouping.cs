/*
 * Groups a ListBox's items by the property named in FirstLevel and lets the user pick a whole
 * group through toggle buttons in the group headers. Grouping is rebuilt in OnApplyTemplate, which
 * runs again whenever FirstLevel or ItemsSource changes, and it works only when ItemsSource is a
 * ListCollectionView. Each left mouse press walks the visual tree, collects the tagged header
 * toggle buttons and expanders, and wires handlers to any button not seen before. Checking a
 * button records its group in SelectedGroupItem, raises the bubbling SelectionGroupChanged event,
 * unchecks the other buttons and clears the ordinary item selection.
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
using System.Windows.Media;

namespace JalteVel
{
    public class ListBoxGrouping : ListBox
    {
        /// <summary>
        /// Cached for the whole process by IsInDesignMode; null until the first read.
        /// </summary>
        private static bool? isInDesignMode;

        /// <summary>
        /// Set from ItemsSource on each OnApplyTemplate; it is null when the source is not a
        /// ListCollectionView, and then no grouping is set up.
        /// </summary>
        private ListCollectionView LcView { get; set; }

        /// <summary>
        /// A change of FirstLevel applies the template, which is where the group description is
        /// built. Once a template is in place ApplyTemplate does not run OnApplyTemplate again, so
        /// it is called directly; before that, its style lookup would find no template resources.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ListBoxGrouping tc = d as ListBoxGrouping;
            if (tc != null && !tc.ApplyTemplate() && tc.Template != null)
            {
                tc.OnApplyTemplate();
            }
        }

        #region プロパティ
        /// <summary>
        /// Holds the group of the last checked header button; OnSelectionGroupChanged writes it,
        /// and the Unchecked handler compares against it to keep that button checked.
        /// </summary>
        public CollectionViewGroup SelectedGroupItem { get; set; }

        public string FirstLevel
        {
            get { return GetValue(FirstLevelProperty) as string; }
            set { SetValue(FirstLevelProperty, value); }
        }
        #endregion

        /// <summary>
        /// ItemsSourceプロパティが変更され、項目に対して再生成が行われると呼び出されます
        /// </summary>
        /// <param name="oldValue">変更前のソース</param>
        /// <param name="newValue">変更後のソース</param>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            // Grouping lives on the source's view, so a new source needs its group description
            // built again.
            OnApplyTemplate();
        }

        /// <summary>
        /// True when the default of DesignerProperties.IsInDesignModeProperty is true or the host
        /// process name starts with devenv; worked out on the first read and reused afterwards.
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                if (!isInDesignMode.HasValue)
                {
                    DependencyProperty prop = DesignerProperties.IsInDesignModeProperty;
                    isInDesignMode
                        = (bool)DependencyPropertyDescriptor.FromProperty(prop, typeof(FrameworkElement)).Metadata.DefaultValue;

                    if (!isInDesignMode.Value && Process.GetCurrentProcess().ProcessName.StartsWith("devenv", StringComparison.Ordinal))
                        isInDesignMode = true;
                }

                return isInDesignMode.Value;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Removing before adding keeps a single subscription, since this method runs on every
            // FirstLevel and ItemsSource change.
            PreviewMouseLeftButtonDown -= ListBoxGrouping_PreviewMouseLeftButtonDown;
            PreviewMouseLeftButtonDown += ListBoxGrouping_PreviewMouseLeftButtonDown;

            if (!IsInDesignMode)
            {
                GroupStyle.Add(new GroupStyle
                {
                    ContainerStyle = (Style)FindResource("ListBoxGroupingFirstLevelStyle")
                });
                LcView = ItemsSource as ListCollectionView;
                if (LcView == null) return;

                if (LcView.GroupDescriptions == null) return;
                // Clearing first leaves the view grouped by FirstLevel alone, replacing any
                // earlier description.
                LcView.GroupDescriptions.Clear();

                LcView.GroupDescriptions.Add(new PropertyGroupDescription(FirstLevel));
            }
        }

        private void ListBoxGrouping_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ListBoxGrouping box = sender as ListBoxGrouping;
            if (box != null)
            {
                // Fresh lists on every press, so they hold only the header controls now in the
                // visual tree; the handlers read these fields when they run, so they see the
                // latest walk.
                groupItemControls = new List<ToggleButton>();
                groupExpanderControls = new List<Expander>();
                RegisterGroupItemsControlsCheckEvent(box);
            }
        }

        private List<ToggleButton> groupItemControls = new List<ToggleButton>();
        private List<Expander> groupExpanderControls = new List<Expander>();
        /// <summary>
        /// Marks buttons that already carry the handlers, so repeated walks never subscribe twice;
        /// weak keys let buttons that leave the tree be collected.
        /// </summary>
        private readonly ConditionalWeakTable<ToggleButton, object> registeredToggleButtons = new ConditionalWeakTable<ToggleButton, object>();

        /// <summary>
        /// Depth-first walk of the visual tree. Any ToggleButton ends the descent at that point,
        /// and only one with a Tag is collected; every other element is searched further, and an
        /// Expander with a Tag is also recorded for double-click toggling.
        /// </summary>
        private void RegisterGroupItemsControlsCheckEvent(DependencyObject obj, bool dblClickFlag = false)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject dependencyObject = VisualTreeHelper.GetChild(obj, i);
                if (dependencyObject is ToggleButton)
                {
                    ToggleButton toggleBut = dependencyObject as ToggleButton;
                    if (toggleBut.Tag != null)
                    {
                        groupItemControls.Add(toggleBut);
                        object registered;
                        if (registeredToggleButtons.TryGetValue(toggleBut, out registered)) continue;
                        registeredToggleButtons.Add(toggleBut, new object());
                        toggleBut.Checked += (sender, e) =>
                        {
                            ToggleButton checkedButton = sender as ToggleButton;
                            if (checkedButton != null)
                            {
                                //先にchecked イベントおこす
                                SelectionGroupChangedEventArgs eventArgs = new SelectionGroupChangedEventArgs(SelectionGroupChangedEvent, SelectedGroupItem, (((ToggleButton)sender).Tag as CollectionViewGroup));
                                // Raising first lets OnSelectionGroupChanged replace
                                // SelectedGroupItem before the loop below unchecks the others;
                                // while it still held the previous group, that group's button
                                // would match in its Unchecked handler and check itself again.
                                OnSelectionGroupChanged(eventArgs);

                                foreach (var toggleButton in groupItemControls.Where(tb => tb != sender))
                                {
                                    toggleButton.IsChecked = false;
                                }
                                SelectedItem = null;
                            }
                            e.Handled = true;
                        };
                        toggleBut.Unchecked += (sender, e) =>
                        {
                            ToggleButton uncheckedButton = sender as ToggleButton;
                            if (uncheckedButton != null)
                            {
                                //すでにチェックされているものだったらチェックを入れなおす
                                if (uncheckedButton.Tag as CollectionViewGroup == SelectedGroupItem)
                                {
                                    // Clicking the selected header a second time therefore leaves
                                    // it checked, so a group cannot be deselected this way.
                                    uncheckedButton.IsChecked = true;
                                }
                            }
                            e.Handled = true;
                        };
                        toggleBut.MouseDoubleClick += (sender, e) =>
                        {
                            ToggleButton toggleBut2 = sender as ToggleButton;
                            if (toggleBut2 != null)
                            {
                                // Matches by both Name and Tag among the expanders found in the
                                // last walk; when none matches, the double click is left
                                // unhandled.
                                Expander targetExpander = groupExpanderControls.Where(ex => ex.Name == toggleBut2.Name).Where(ex => ex.Tag == toggleBut2.Tag).FirstOrDefault();
                                //ToggleButtonの直下にExpanderが存在する場合、ダブルクリックしたらExpanderを開閉する
                                if (targetExpander != null)
                                {
                                    targetExpander.IsExpanded = !targetExpander.IsExpanded;
                                    e.Handled = true;
                                }
                            }
                        };
                    }
                }
                else
                {
                    if (dependencyObject is Expander)
                    {
                        Expander expander = dependencyObject as Expander;
                        if (expander.Tag != null)
                        {
                            groupExpanderControls.Add(expander);
                        }
                    }

                    // Recurses into every child that is not a ToggleButton, Expanders included, so
                    // headers nested inside an expander are reached.
                    RegisterGroupItemsControlsCheckEvent(dependencyObject, dblClickFlag);
                }
            }
        }

        #region DependencyProperty

        public static readonly DependencyProperty FirstLevelProperty =
            DependencyProperty.Register("FirstLevel", typeof(string), typeof(ListBoxGrouping),
            new PropertyMetadata(new PropertyChangedCallback(PropertyChanged))
            );

        #endregion

        #region アイテム選択イベント

        /// <summary>
        /// クリックしたグループアイテムがかわったイベント
        /// </summary>
        public static readonly RoutedEvent SelectionGroupChangedEvent =
            EventManager.RegisterRoutedEvent("SelectionGroupChanged", RoutingStrategy.Bubble, typeof(SelectionGroupChangedEventHandler), typeof(ListBoxGrouping));

        [System.ComponentModel.Category("Behavior")]
        public event SelectionGroupChangedEventHandler SelectionGroupChanged
        {
            add { AddHandler(SelectionGroupChangedEvent, value); }
            remove { RemoveHandler(SelectionGroupChangedEvent, value); }
        }

        void OnSelectionGroupChanged(SelectionGroupChangedEventArgs e)
        {
            // SelectedGroupItem is updated before RaiseEvent, so handlers already read the new
            // group from it.
            SelectedGroupItem = e.NewValue as CollectionViewGroup;
            RaiseEvent(e);
        }
        #endregion
    }
}
