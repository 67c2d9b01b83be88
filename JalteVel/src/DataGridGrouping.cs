/*
 * Extends the WPF DataGrid to group a ListCollectionView by one or two property names and to make
 * first-level group headers act as a radio-style group selection. Setting FirstLevel, SecondLevel
 * or the items source reruns OnApplyTemplate, which loads the theme dictionary, picks group
 * container styles and rebuilds the view's group descriptions. Each left mouse press walks the
 * visual tree to collect header ToggleButtons and Expanders into shared lists that the header
 * handlers read. SelectedGroupItem is the state shared by the row-selection and header-check
 * handlers. Two routed commands serve header buttons, and each render recomputes star column
 * widths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Automation;

namespace JalteVel
{
    /// <summary>
    /// Represents cusrom WPF DataGrid which supports grouping and displaying online/offline group icons on the left side
    /// of the First-Level-Group row
    /// </summary>
    public class DataGridGrouping : DataGrid
    {

        /// <summary>
        /// Represents the name of First Group Level column.
        /// </summary>
        public static readonly DependencyProperty FirstLevelProperty = DependencyProperty.Register("FirstLevel",
            typeof(string), typeof(DataGridGrouping), new PropertyMetadata((PropertyChangedCallback) PropertyChanged));

        /// <summary>
        /// Represents the name of Second Group Level column.
        /// </summary>
        public static readonly DependencyProperty SecondLevelProperty = DependencyProperty.Register("SecondLevel",
            typeof(string), typeof(DataGridGrouping), new PropertyMetadata((PropertyChangedCallback) PropertyChanged));

        /// <summary>
        /// Represents Header content.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header",
            typeof(object), typeof(DataGridGrouping),
            new PropertyMetadata(null));

        /// <summary>
        /// Represents the online/offline icon's visibility .
        /// </summary>
        public static readonly DependencyProperty GroupIconProperty = DependencyProperty.Register("GroupIcon",
          typeof(GroupIcon), typeof(DataGridGrouping), new PropertyMetadata(GroupIcon.None));

        /// <summary>
        /// is default header
        /// </summary>
        public static readonly DependencyProperty IsDefaultHeaderProperty = DependencyProperty.Register("IsDefaultHeader",
          typeof(bool), typeof(DataGridGrouping), new PropertyMetadata(true));

        /// <summary>
        /// header button visibility
        /// </summary>
        public static readonly DependencyProperty HeaderButtonVisibilityProperty = DependencyProperty.Register("HeaderButtonVisibility",
          typeof(Visibility), typeof(DataGridGrouping), new PropertyMetadata(Visibility.Collapsed));


        /// <summary>
        /// selection changed event
        /// </summary>
        public static readonly RoutedEvent SelectionGroupChangedEvent = EventManager.RegisterRoutedEvent("SelectionGroupChanged",
             RoutingStrategy.Bubble, typeof(SelectionGroupChangedEventHandler), typeof(DataGridGrouping));

        /// <summary>
        /// header button click  event
        /// </summary>
        public static readonly RoutedEvent HeaderButtonClickEvent = EventManager.RegisterRoutedEvent("OnHeaderButtonClickEvent",
             RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DataGridGrouping));
        /// <summary>
        /// List of the ToggleButtons controlling group expanding and collapsing.
        /// </summary>
        private List<ToggleButton> groupItemControls = new List<ToggleButton>();
        /// <summary>
        /// List of the Expanders.
        /// </summary>
        private List<Expander> groupExpanderControls = new List<Expander>();
        /// <summary>
        /// Set once the grid-level selection and click handlers have been attached.
        /// </summary>
        private bool groupHandlersAdded;
        /// <summary>
        /// ToggleButtons whose Checked, Unchecked and double-click handlers are already attached,
        /// held weakly so the headers of regenerated groups can still be collected.
        /// </summary>
        private readonly ConditionalWeakTable<ToggleButton, object> registeredToggleButtons = new ConditionalWeakTable<ToggleButton, object>();

        /// <summary>
        /// Represents the offline image .
        /// </summary>
        public const string Offline = "/JalteVel;component/Resources/icons/gray.png";

        /// <summary>
        /// Represents the online image .
        /// </summary>
        public const string Online = "/JalteVel;component/Resources/icons/green.png";

        /// <summary>
        /// A fresh RoutedCommand per grid; the constructor binds this instance, so a command
        /// assigned later through HeaderButtonCommand gets no binding on this grid.
        /// </summary>
        private ICommand headerButtonCommand = new RoutedCommand();

        private ICommand showIconCommand = new RoutedCommand();

        /// <summary>
        /// Command bindings are created from the property values at construction time, so header
        /// buttons must use this grid's commands to reach the handlers below.
        /// </summary>
        public DataGridGrouping()
        {
            CommandBindings.Add(new CommandBinding(HeaderButtonCommand, ButtonClickCommand, CanButtonExecute));
            CommandBindings.Add(new CommandBinding(ShowIconCommand, ExecuteShowIconCommand, CanExecuteShowIconCommand));
            LoadingRow += DataGridGrouping_LoadingRow;
        }

        private void DataGridGrouping_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Gives each row a stable UI automation id and name, for example grid "servers" and
            // row index 3 give "servers3"; it is reset each time a row container is loaded, so a
            // recycled row takes its new index.
            string name = Name + e.Row.GetIndex();
            AutomationProperties.SetAutomationId(e.Row, name);
            AutomationProperties.SetName(e.Row, name);
        }

        /// <summary>
        /// Uses the CanExecute query as a hook to set a status image: it runs whenever WPF
        /// requeries the command, and the command's execute handler does nothing.
        /// </summary>
        private void CanExecuteShowIconCommand(object sender, CanExecuteRoutedEventArgs e)
        {

            var obj = e.OriginalSource as Button;
            if (obj != null)
            {
                var img = obj.Content as Image;
                if (img != null)
                {

                    try
                    {
                        // The parameter is read dynamically, so the member lookups below are
                        // resolved only at run time and fail inside the try.
                        dynamic cvg = e.Parameter as CollectionViewGroup;
                        if (cvg != null && cvg.Items.Count > 0)
                        {
                            // Reads the first item of the first subgroup, which assumes two
                            // grouping levels; a ServerStatus of 0 selects the online image and
                            // any other value the offline image. A missing member, an empty
                            // subgroup or a cast failure leaves the image as it was.
                            if ((int)cvg.Items[0].Items[0].ServerStatus == 0)
                            {
                                img.Source = new BitmapImage(new Uri(Online, UriKind.RelativeOrAbsolute));
                            }
                            else
                            {
                                img.Source = new BitmapImage(new Uri(Offline, UriKind.RelativeOrAbsolute));
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

            }
        }

        private void ExecuteShowIconCommand(object sender, ExecutedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// The header button is enabled only when its Tag is a group whose first item has a true
        /// DatabaseIsEnable; a null Tag, an empty group or an item without that member falls
        /// through to false.
        /// </summary>
        private void CanButtonExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var obj = e.OriginalSource as Button;
            if (obj != null)
            {
                var cvg = obj.Tag as CollectionViewGroup;
                if (cvg != null && cvg.Items.Count > 0)
                {
                    // Only the first item of the group is checked, so the group's other items have
                    // no effect on the result.
                    dynamic item = cvg.Items[0];
                    try
                    {
                        if (item.DatabaseIsEnable)
                        {
                            e.CanExecute = true;
                            return;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            e.CanExecute = false;
        }

        private void ButtonClickCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Re-raises the command as the HeaderButtonClick routed event from the grid, passing
            // the ExecutedRoutedEventArgs as the source argument of the new args.
            this.RaiseEvent(new RoutedEventArgs(HeaderButtonClickEvent, e));
        }


        /// <summary>
        /// The accessors go through AddHandler and RemoveHandler, so the event is a bubbling routed
        /// event and ancestors can also listen for it.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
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

        /// <summary>
        /// The event is registered as "OnHeaderButtonClickEvent", which is the name XAML and
        /// AddHandler must use.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        public event RoutedEventHandler OnHeaderButtonClickEvent
        {
            add
            {
                AddHandler(HeaderButtonClickEvent, value);
            }
            remove
            {
                RemoveHandler(HeaderButtonClickEvent, value);
            }
        }

        public ICommand HeaderButtonCommand
        {
            get { return headerButtonCommand; }
            set { headerButtonCommand = value; }
        }

        public ICommand ShowIconCommand
        {
            get { return showIconCommand; }
            set { showIconCommand = value; }
        }

        /// <summary>
        /// Used for binding First Group Level column.
        /// </summary>
        public string FirstLevel
        {
            get
            {
                return GetValue(FirstLevelProperty) as string;
            }
            set
            {
                SetValue(FirstLevelProperty, value);
            }
        }

        /// <summary>
        /// online/offline icon's visibility
        /// </summary>
        public GroupIcon GroupIcon
        {
            get
            {
                return (GroupIcon)GetValue(GroupIconProperty);
            }
            set
            {
                SetValue(GroupIconProperty, value);
            }
        }

        /// <summary>
        /// Used for binding Header content.
        /// </summary>
        public object Header
        {
            get
            {
                return GetValue(HeaderProperty);
            }
            set
            {
                SetValue(HeaderProperty, value);
            }
        }


        /// <summary>
        /// is default header
        /// </summary>
        public bool IsDefaultHeader
        {
            get
            {
                return ((bool)GetValue(IsDefaultHeaderProperty)); ;
            }
            set
            {
                SetValue(IsDefaultHeaderProperty, value);
            }
        }

        /// <summary>
        /// header button visibility
        /// </summary>
        public Visibility HeaderButtonVisibility
        {
            get
            {
                return ((Visibility)GetValue(HeaderButtonVisibilityProperty)); ;
            }
            set
            {
                SetValue(HeaderButtonVisibilityProperty, value);
            }
        }


        /// <summary>
        /// Used for binding Second Group Level column.
        /// </summary>
        public string SecondLevel
        {
            get
            {
                return GetValue(SecondLevelProperty) as string;
            }
            set
            {
                SetValue(SecondLevelProperty, value);
            }
        }


        /// <summary>
        /// The ListCollection that used to binding source collection.
        /// </summary>
        private ListCollectionView LcView { get; set; }
        /// <summary>
        /// Represents the selected group item.
        /// </summary>
        public CollectionViewGroup SelectedGroupItem { get; set; }
        /// <summary>
        /// items source changed event.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // Reruns the grouping setup directly, because a new source needs its own group
            // descriptions even when the template is already applied.
            base.OnItemsSourceChanged(oldValue, newValue);
            OnApplyTemplate();
            UpdateLayout();
        }

        /// <summary>
        /// render event
        /// </summary>
        /// <param name="drawingContext"></param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Runs on every render so star columns are converted to pixel widths once the grid has
            // an actual width.
            CalcWidth();
        }

        /// <summary>
        /// Used for setting up the GroupStyle and grouping.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Clears any row selection whenever grouping is rebuilt; the SelectionChanged handler
            // ignores a null SelectedItem, so this raises no group change.
            SelectedItem = null;

            if (string.IsNullOrEmpty(FirstLevel) && string.IsNullOrEmpty(SecondLevel))
            {
                return;
            }
            // OnApplyTemplate runs again on every level or source change, so this flag keeps the
            // grid-level handlers from being attached more than once.
            if (!groupHandlersAdded)
            {
            groupHandlersAdded = true;
            SelectionChanged += (sender, e) =>
            {
                if (SelectedItem != null)
                {
                    // Passes null as the new group, so OnSelectionGroupChanged sets
                    // SelectedGroupItem to null before the headers are unchecked below. That order
                    // matters: the Unchecked handler re-checks a header whose group equals
                    // SelectedGroupItem, and a non-null value would keep the old header checked.
                    SelectionGroupChangedEventArgs selectionGroupChangedEventArgs = new SelectionGroupChangedEventArgs(this.SelectedGroupItem, null);
                    this.OnSelectionGroupChanged(selectionGroupChangedEventArgs);
                    DataGridGrouping dataGridList = sender as DataGridGrouping;
                    if (dataGridList != null)
                    {
                        foreach (var ck in dataGridList.groupItemControls.Where(toggle => toggle.Name == "FirstLevelControl"))
                        {
                            ck.IsChecked = false;
                        }
                    }
                }
            };
            // The preview event tunnels, so this walk runs before a header ToggleButton handles
            // the press, and headers generated since the last walk get their handlers before their
            // Checked event fires.
            PreviewMouseLeftButtonDown += (sender, e) =>
            {
                DataGridGrouping parent = sender as DataGridGrouping;
                if (parent != null)
                {
                    // New lists are assigned rather than cleared; the handlers attached once per
                    // header read these fields, so they see the headers found by this walk.
                    parent.groupItemControls = new List<ToggleButton>();
                    parent.groupExpanderControls = new List<Expander>();
                    RegisterGroupItemsControlsCheckEvent(parent);
                }
            };
            }

         

            // The theme dictionary is loaded anew on every setup from a pack path built by
            // ThemePath.
            ResourceDictionary resourceDictionary = new ResourceDictionary { Source = new Uri(ThemePath, UriKind.RelativeOrAbsolute) };


            var firsttemplate = new GroupStyle();

            // GroupIcon picks the first-level container style; None gives the plain header and
            // First the header with the status icon button.
            if (GroupIcon == GroupIcon.None)
            {
                firsttemplate.ContainerStyle = resourceDictionary["FirstLevelStyle"] as Style;
            }
            else if (GroupIcon == GroupIcon.First)
            {
                firsttemplate.ContainerStyle = resourceDictionary["FirstLevelStyleWithIcon"] as Style;
            }

            GroupStyle secondTemplate = new GroupStyle() { ContainerStyle = resourceDictionary["SecondLevelStyle"] as Style };
            GroupStyle nofirstTemplate = new GroupStyle() { ContainerStyle = resourceDictionary["SecondLevelStyleWithoutFirstLevelStyle"] as Style };

            // GroupStyle entries apply by position, index 0 to the first grouping level and index
            // 1 to the second, so the list is rebuilt rather than appended to.
            GroupStyle.Clear();
            foreach (var c in Columns.OfType<System.Windows.Controls.DataGridTextColumn>())
            {
                c.ElementStyle = resourceDictionary["DataGridTextColumnStyle"] as Style;
            }


            GroupStyle.Add(firsttemplate);
            GroupStyle.Add(secondTemplate);
            // Grouping is applied only when ItemsSource itself is a ListCollectionView; a plain
            // list as ItemsSource is not grouped.
            LcView = this.ItemsSource as ListCollectionView;
            if (LcView != null && LcView.GroupDescriptions != null)
            {
                // Old descriptions are removed first so repeated setups do not stack levels; for
                // example FirstLevel "Region" and SecondLevel "Server" give two
                // PropertyGroupDescriptions in that order.
                LcView.GroupDescriptions.Clear();
                if (!string.IsNullOrEmpty(FirstLevel))
                {
                    LcView.GroupDescriptions.Add(new PropertyGroupDescription(FirstLevel));
                    if (!string.IsNullOrEmpty(SecondLevel))
                    {
                        LcView.GroupDescriptions.Add(new PropertyGroupDescription(SecondLevel));
                    }
                    else
                    {
                        // With a single level, the only grouping level uses the style meant for a
                        // lone level instead of the first-level style.
                        GroupStyle.Clear();
                        GroupStyle.Add(nofirstTemplate);
                    }
                }
            }
        }

        /// <summary>
        /// Shared change callback for FirstLevel and SecondLevel, so changing either level name
        /// rebuilds grouping with both current values.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataGridGrouping dataGridList = d as DataGridGrouping;
            if (dataGridList != null)
            {
                // Changing either level name applies the template, or reruns the grouping setup
                // directly when the template is already applied.
                if (!dataGridList.ApplyTemplate())
                {
                    dataGridList.OnApplyTemplate();
                }
                dataGridList.UpdateLayout();
            }
        }

        /// <summary>
        /// Registers the CheckedEvents of the group items.
        /// </summary>
        /// <param name="obj"></param>
        private void RegisterGroupItemsControlsCheckEvent(DependencyObject obj)
        {
            // Recursive depth-first walk over the visual tree. It does not descend into a
            // ToggleButton, but it does descend into Expanders and every other element.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child is System.Windows.Controls.Primitives.ToggleButton)
                {
                    ToggleButton toggleButton = child as System.Windows.Controls.Primitives.ToggleButton;
                    // Only ToggleButtons with a Tag count as group headers; the Tag is expected to
                    // hold the header's CollectionViewGroup.
                    if (toggleButton.Tag != null)
                    {
                        groupItemControls.Add(toggleButton);
                        // The header is listed on every walk, but its handlers are attached only
                        // on the first one, tracked per grid instance by the weak table.
                        if (registeredToggleButtons.TryGetValue(toggleButton, out _))
                        {
                            continue;
                        }
                        registeredToggleButtons.Add(toggleButton, null);
                        toggleButton.Checked += (sender, e) =>
                        {
                            var toggleButtonSender = sender as ToggleButton;
                            if (toggleButtonSender != null)
                            {
                                // Only first-level headers take part in group selection;
                                // second-level ToggleButtons get these handlers but do nothing on
                                // check.
                                if (toggleButton.Name == "FirstLevelControl")
                                {
                                    SelectionGroupChangedEventArgs selectionGroupChangedEventArgs = new SelectionGroupChangedEventArgs(this.SelectedGroupItem, (sender as ToggleButton).Tag as CollectionViewGroup);
                                    // SelectedGroupItem is updated here before the other headers
                                    // are unchecked, so their Unchecked handlers see the new group
                                    // and do not re-check themselves.
                                    this.OnSelectionGroupChanged(selectionGroupChangedEventArgs);
                                    //loop group item controls
                                    foreach (var ck in groupItemControls.Where(tb => tb.Name == "FirstLevelControl").Where(tb => tb != sender))
                                    {
                                        ck.IsChecked = false;
                                    }
                                    // Clears row selection so a group and a row are never selected
                                    // together; the SelectionChanged handler ignores the resulting
                                    // null selection.
                                    SelectedItem = null;
                                }
                            }
                        };

                        toggleButton.Unchecked += (sender, e) =>
                        {
                            var toggleButtonSender = sender as ToggleButton;
                            if (toggleButtonSender != null)
                            {
                                // if first level group
                                if (toggleButtonSender.Name == "FirstLevelControl")
                                {
                                    var radioBut = toggleButtonSender;
                                    // Re-checks the header of the currently selected group, so
                                    // clicking a checked first-level header cannot uncheck it, as
                                    // with a radio button.
                                    if (radioBut.Name == "FirstLevelControl" && radioBut.Tag as CollectionViewGroup == SelectedGroupItem)
                                    {
                                        radioBut.IsChecked = true;
                                    }
                                }
                            }
                        };

                        toggleButton.MouseDoubleClick += (sender, e) =>
                        {
                            ToggleButton toggleBut = sender as ToggleButton;
                            if (toggleBut != null)
                            {
                                //if expander
                                Expander expander = (groupExpanderControls.Where(ex => ex.Name == toggleBut.Name).Where(ex => ex.Tag == toggleBut.Tag)).FirstOrDefault();
                                if (expander != null)
                                {
                                    expander.IsExpanded = !expander.IsExpanded;
                                    // Marks the double click handled so it does not bubble up as a
                                    // row double click.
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
                        Expander expander = child as Expander;
                        if (expander.Tag != null)
                        {
                            // Expanders are collected only when they carry a Tag, which is what
                            // the double-click lookup matches on.
                            groupExpanderControls.Add(expander);
                        }
                    }
                    RegisterGroupItemsControlsCheckEvent(child);
                }
            }
        }
        /// <summary>
        /// group changed event
        /// </summary>
        /// <param name="e"></param>
        private void OnSelectionGroupChanged(SelectionGroupChangedEventArgs e)
        {

            // Stores the new group before raising, so handlers of SelectionGroupChanged read the
            // updated SelectedGroupItem.
            SelectedGroupItem = e.NewValue as CollectionViewGroup;
            RaiseEvent(e);
        }

        #region calc width
        private void CalcWidth()
        {
            try
            {
                // Star columns share whatever width the non-star columns leave. For example, with
                // ActualWidth 402, a 100 pixel column, an auto column rendered at 60 and stars 1
                // and 3, fullWidth is 400, originalWidth 160 and starWidth 4, so the stars become
                // 60 and 180 pixels.
                double fullWidth = this.ActualWidth - 2;
                double originalWidth = 0;
                double starWidth = 0;
                foreach (DataGridColumn column in Columns)
                {
                    // Auto and other sized-to-content widths count with their rendered width and
                    // keep their own sizing.
                    if (column.Width.UnitType == DataGridLengthUnitType.Star)
                    {
                        starWidth += column.Width.Value;
                    }
                    else
                    {
                        originalWidth += column.Width.UnitType == DataGridLengthUnitType.Pixel ? column.Width.Value : column.ActualWidth;
                    }
                }
                foreach (DataGridColumn column in Columns)
                {
                    var index = Columns.IndexOf(column);
                    if (column.Width.UnitType == DataGridLengthUnitType.Star)
                    {
                        // Assigning a double makes the width a Pixel length, so after the first
                        // pass these columns count as fixed and are not redistributed on later
                        // renders. When there are no star columns this branch never runs, so
                        // starWidth 0 is never divided by.
                        double width = column.Width.Value / starWidth * (fullWidth - originalWidth);
                        Columns[index].Width = width;
                    }
                    else if (column.Width.UnitType == DataGridLengthUnitType.Pixel)
                    {
                        double width = column.Width.Value;
                        // Pixel columns are reassigned their own value, which leaves their width
                        // unchanged.
                        Columns[index].Width = width;
                    }
                }
            }
            catch
            {

            }
        }
        #endregion


        private string ThemePath
        {
            get
            {
                // Uses the runtime type's assembly, so a subclass defined in another assembly
                // looks for Themes/DataGridGrouping.xaml in its own assembly.
                var s = this.GetType().Assembly.GetName().Name;
                return String.Format("/{0};component/Themes/{1}", s, "DataGridGrouping.xaml");
            }
        }

        public void ScrollToTop()
        {
            // Does nothing on an empty grid; otherwise brings the first item of the view, a group
            // or a row, into view.
            if (this.Items != null && this.Items.Count > 0)
            {
                this.ScrollIntoView(this.Items[0]);
            }
        }
    }


}
