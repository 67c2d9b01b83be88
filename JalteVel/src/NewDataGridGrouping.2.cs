/*
 * A DataGrid that groups a ListCollectionView ItemsSource by the property named in FirstLevel. It
 * takes the group container style from its template resources according to GroupMode. Two routed
 * commands bound in the constructor are turned into bubbling routed events that parents can
 * handle. The grid also gives each loading row an automation id and name. On every render it
 * rewrites star column widths as pixel widths that share out the space left after the other
 * columns.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace JalteVel
{
    public class NewDataGridGrouping : DataGrid
    {
        public static readonly DependencyProperty FirstLevelProperty =
            DependencyProperty.Register("FirstLevel", typeof(string), typeof(NewDataGridGrouping));
        /// <summary>
        /// Defaults to Large; OnApplyTemplate reads it only when the template is applied.
        /// </summary>
        public static readonly DependencyProperty GroupModeProperty =
        DependencyProperty.Register("GroupMode", typeof(GroupMode), typeof(NewDataGridGrouping), new PropertyMetadata(GroupMode.Large));

        public static readonly DependencyProperty DatabaseBackupContentProperty =
            DependencyProperty.Register("DatabaseBackupContent", typeof(object), typeof(NewDataGridGrouping), new PropertyMetadata(null));

        public static readonly DependencyProperty InstanceBackupContentProperty =
            DependencyProperty.Register("InstanceBackupContent", typeof(object), typeof(NewDataGridGrouping), new PropertyMetadata(null));

        /// <summary>
        /// The registered name differs from the CLR event's name below, which matters for XAML or
        /// EventManager lookups by name.
        /// </summary>
        public static readonly RoutedEvent DatabaseBackupSettingClickEvent =
            EventManager.RegisterRoutedEvent("OnDatabaseBackupSettingClickEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NewDataGridGrouping));

        public static readonly RoutedEvent InstanceBackupSettingClickEvent =
            EventManager.RegisterRoutedEvent("OnInstanceBackupSettingClickEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NewDataGridGrouping));

        static NewDataGridGrouping()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NewDataGridGrouping),
                new FrameworkPropertyMetadata(typeof(NewDataGridGrouping)));
        }

        [Category("Behavior")]
        public event RoutedEventHandler OnDatabaseBackupSettingClickEvent
        {
            add
            {
                AddHandler(DatabaseBackupSettingClickEvent, value);
            }
            remove
            {
                RemoveHandler(DatabaseBackupSettingClickEvent, value);
            }
        }

        public event RoutedEventHandler OnInstanceBackupSettingClickEvent
        {
            add
            {
                AddHandler(InstanceBackupSettingClickEvent, value);
            }
            remove
            {
                RemoveHandler(InstanceBackupSettingClickEvent, value);
            }

        }

        /// <summary>
        /// Each instance creates its own RoutedCommand. The constructor binds the command held at
        /// that moment, so a command assigned later through the setter has no binding on this grid.
        /// </summary>
        private ICommand databaseBackupSettingCommand = new RoutedCommand();
        public ICommand DatabaseBackupSettingCommand
        {
            get
            {
                return databaseBackupSettingCommand;
            }
            set
            {
                databaseBackupSettingCommand = value;
            }
        }

        private ICommand instanceBackupSettingCommand = new RoutedCommand();
        public ICommand InstanceBackupSettingCommand
        {
            get
            {
                return instanceBackupSettingCommand;
            }
            set
            {
                instanceBackupSettingCommand = value;
            }
        }

        public object DatabaseBackupContent
        {
            get { return GetValue(DatabaseBackupContentProperty); }
            set { SetValue(DatabaseBackupContentProperty, value); }
        }

        public object InstanceBackupContent
        {
            get { return GetValue(InstanceBackupContentProperty); }
            set { SetValue(InstanceBackupContentProperty, value); }
        }

        private GroupStyle firstGroupStyle;
        /// <summary>
        /// Built on first use and cached; reading Template.Resources needs an applied template. The
        /// Normal and DatabaseBackup styles below are looked up again on every OnApplyTemplate.
        /// </summary>
        private GroupStyle FirstGroupStyle => firstGroupStyle ??
                                              (firstGroupStyle = new GroupStyle
                                              {
                                                  ContainerStyle =
                                                      Template.Resources["FirstLevelGroupItemStyle"] as
                                                          Style
                                              });
        /// <summary>
        /// 模式
        /// </summary>
        public GroupMode GroupMode
        {
            get { return (GroupMode)GetValue(GroupModeProperty); }
            set { SetValue(GroupModeProperty, value); }
        }

        public string FirstLevel
        {
            get => GetValue(FirstLevelProperty) as string;
            set => SetValue(FirstLevelProperty, value);
        }

        private string link1Name;
        public string Link1Name
        {
            get { return "test1"; }
            set { link1Name = value; }

        }

        private string link2Name;
        public string Link2Name
        {
            get { return "test2"; }
            set { link2Name = value; }
        }

        /// <summary>
        /// Captured in OnApplyTemplate; it is not refreshed when ItemsSource changes afterwards.
        /// </summary>
        private ListCollectionView LcView { get; set; }

        public NewDataGridGrouping()
        {
            CommandBindings.Add(
               new CommandBinding(DatabaseBackupSettingCommand, DatabaseBackupSettingExecute, CanDatabaseBackupSettingExecute));
            CommandBindings.Add(
              new CommandBinding(InstanceBackupSettingCommand, InstanceBackupSettingExecute, CanInstanceBackupSettingExecute));
            LoadingRow += NewDataGridGrouping_LoadingRow;
        }

        private void NewDataGridGrouping_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Grid Name plus the row index, for example "grid" and row 3 give "grid3"; recycled
            // rows get a new id when they load again.
            string txt = Name + e.Row.GetIndex();
            AutomationProperties.SetAutomationId(e.Row, txt);
            AutomationProperties.SetName(e.Row, txt);
        }
        private void CanDatabaseBackupSettingExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CanInstanceBackupSettingExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void DatabaseBackupSettingExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // The command's ExecutedRoutedEventArgs is passed as the event's source, so handlers
            // reach the command parameter through Source.
            RaiseEvent(new RoutedEventArgs(DatabaseBackupSettingClickEvent, e));
        }

        private void InstanceBackupSettingExecute(object sender, ExecutedRoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(InstanceBackupSettingClickEvent, e));
        }

 
        /// <summary>
        /// Example: ActualWidth 502 gives 500; with a 100 pixel column and star columns of 1 and 3,
        /// starValue is 4 and the space left is 400, so the stars become 100 and 300 pixels. After
        /// one pass no star columns remain, so later calls only reassign pixel widths.
        /// </summary>
        private void CalcWidth()
        {
            try
            {
                double totalWidth = ActualWidth - 2;
                double columnWidth = 0;
                double starValue = 0;
                // First pass: sums the star weights, and for every other column sums its pixel width.
                foreach (var col in this.Columns)
                {
                    if (col.Width.UnitType == DataGridLengthUnitType.Star)
                    {
                        starValue = starValue + col.Width.Value;
                    }
                    else
                    {
                        // Auto and other non-pixel widths count by their ActualWidth.
                        columnWidth = columnWidth + (col.Width.IsAbsolute ? col.Width.Value : col.ActualWidth);
                    }
                }

                foreach (var col in Columns)
                {
                    // The index locates the same column in Columns, so the assignment below
                    // changes this column.
                    int index = this.Columns.IndexOf(col);
                    if (col.Width.UnitType == DataGridLengthUnitType.Star)
                    {
                        double starWidth = col.Width.Value / starValue * (totalWidth - columnWidth);
                        this.Columns[index].Width = (DataGridLength)starWidth;
                    }
                    else
                    {
                        // Non-star columns are set again as pixel widths of their current size.
                        double singleColumnValue = col.Width.IsAbsolute ? col.Width.Value : col.ActualWidth;
                        this.Columns[index].Width = (DataGridLength)singleColumnValue;
                    }
                }
            }
            catch
            {
            }
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Cleared first, so when ItemsSource is not a ListCollectionView the grid is left with
            // no group style.
            GroupStyle.Clear();

            LcView = ItemsSource as ListCollectionView;

            if (LcView == null || LcView.GroupDescriptions == null)
            {
                return;
            }

            // A GroupMode without a case below adds no group style but still gets the grouping set
            // further down.
            switch (GroupMode)
            {
                case GroupMode.Large:
                    GroupStyle.Add(FirstGroupStyle);
                    break;
                case GroupMode.Normal:
                    GroupStyle.Add(new GroupStyle
                    {
                        ContainerStyle =
                            Template.Resources["FirstLevelNormalGroupItemStyle"] as Style
                    });
                    break;
                case GroupMode.DatabaseBackup:
                    GroupStyle.Add(new GroupStyle
                    {
                        ContainerStyle =
                            Template.Resources["FirstLevelBackupGroupItemStyle"] as Style
                    });
                    break;
            }

            // An empty or null FirstLevel leaves the view ungrouped.
            LcView.GroupDescriptions.Clear();
            if (!string.IsNullOrEmpty(FirstLevel))
            {
                LcView.GroupDescriptions.Add(new PropertyGroupDescription(FirstLevel));
            }
        }
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Runs after every render, so column widths follow changes in ActualWidth.
            CalcWidth();                       
        }

        /// <summary>
        /// Does nothing when the grid has no items; otherwise scrolls the first item into view.
        /// </summary>
        public  void ScrollToTop()
        {
            if (this.Items != null && this.Items.Count > 0)
            {
                ScrollIntoView(this.Items[0]);
            }
        }
     
    }
}
