/*
 * Groups a ListCollectionView source by the property named in FirstLevel, taking the group
 * container style from the template resources according to GroupMode. Grouping is built only in
 * OnApplyTemplate; FirstLevel and GroupMode have no change callbacks, so new values take effect
 * the next time the template is applied. Two per-instance RoutedCommands are bound in the
 * constructor, and executing either raises its own bubbling routed event from the grid. Every
 * loaded row gets an automation id from the grid's Name and row index, and each render converts
 * star column widths to pixels through CalcWidth.
 */
using System;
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
        /// Defaults to Large, the mode that uses the cached FirstGroupStyle.
        /// </summary>
        public static readonly DependencyProperty GroupModeProperty =
            DependencyProperty.Register("GroupMode", typeof(GroupMode), typeof(NewDataGridGrouping), new PropertyMetadata(GroupMode.Large));

        public static readonly DependencyProperty DatabaseBackupContentProperty =
            DependencyProperty.Register("DatabaseBackupContent", typeof(object), typeof(NewDataGridGrouping), new PropertyMetadata(null));

        public static readonly DependencyProperty InstanceBackupContentProperty =
            DependencyProperty.Register("InstanceBackupContent", typeof(object), typeof(NewDataGridGrouping), new PropertyMetadata(null));

        #region カスタムルーティングイベント

        // DatabaseBackupリンククリック時のルーティングイベント
        public static readonly RoutedEvent DatabaseBackupSettingClickEvent =
            EventManager.RegisterRoutedEvent("OnDatabaseBackupSettingClickEvent",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NewDataGridGrouping));

        // InstanceBackepリンククリック時のルーティングイベント
        public static readonly RoutedEvent InstanceBackupSettingClickEvent =
            EventManager.RegisterRoutedEvent("OnInstanceBackupSettingClickEvent",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NewDataGridGrouping));

        /// <summary>
        /// Looks up the default style by this type rather than by DataGrid's.
        /// </summary>
        static NewDataGridGrouping()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NewDataGridGrouping), new FrameworkPropertyMetadata(typeof(NewDataGridGrouping)));
        }

        /// <summary>
        /// Databaseバックアップ詳細設定画面の表示実行時に発生するイベント
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        public event RoutedEventHandler OnDatabaseBackupSettingClickEvent
        {
            add { AddHandler(DatabaseBackupSettingClickEvent, value); }
            remove { RemoveHandler(DatabaseBackupSettingClickEvent, value); }
        }

        /// <summary>
        /// Instanceバックアップ詳細設定画面の表示実行時に発生するイベント
        /// </summary>
        public event RoutedEventHandler OnInstanceBackupSettingClickEvent
        {
            add { AddHandler(InstanceBackupSettingClickEvent, value); }
            remove { RemoveHandler(InstanceBackupSettingClickEvent, value); }
        }

        /// <summary>
        /// Databaseバックアップ詳細設定実行コマンド（xamlからbindingされることを想定している）
        /// </summary>
        public ICommand DatabaseBackupSettingCommand
        {
            get { return databaseBackupSettingCommand; }
            // A command set here after construction is not covered by the CommandBinding made in
            // the constructor, which captured the earlier instance.
            set { databaseBackupSettingCommand = value; }
        }

        /// <summary>
        /// Instanceバックアップ詳細設定実行コマンド（xamlからbindingされることを想定している）
        /// </summary>
        public ICommand InstanceBackupSettingCommand
        {
            get { return instanceBackupSettingCommand; }
            set { instanceBackupSettingCommand = value; }
        }

        #endregion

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

        private GroupStyle FirstGroupStyle
        {
            get
            {
                // Built once on first use and cached, reading Template.Resources, so it needs the
                // template applied; later template changes do not refresh it, unlike the Normal
                // and DatabaseBackup styles built anew on each call.
                return firstGroupStyle ??
                     (firstGroupStyle = new GroupStyle
                    {
                        ContainerStyle = Template.Resources["FirstLevelGroupItemStyle"] as Style
                    });

            }
        }

        private GroupStyle firstGroupStyle;

        public GroupMode GroupMode
        {
            get { return (GroupMode)GetValue(GroupModeProperty); }
            set { SetValue(GroupModeProperty, value); }
        }

        public string FirstLevel
        {
            get { return GetValue(FirstLevelProperty) as string; }
            set { SetValue(FirstLevelProperty, value); }
        }
        private string link1Name;
        private string link2Name;

        public string Link1Name
        {
            get
            {
                return "test1";
            }
            set
            {
                link1Name = value;
            }
        }

        public string Link2Name 
        {
            get
            {
                return "test2";
            }
            set
            {
                link2Name = value;
            }
        }

        private ListCollectionView LcView { get; set; }

        /// <summary>
        /// A new RoutedCommand per grid, so each grid's bindings answer only its own commands.
        /// </summary>
        private ICommand databaseBackupSettingCommand = new RoutedCommand();
        private ICommand instanceBackupSettingCommand = new RoutedCommand();

        public NewDataGridGrouping()
        {
            // Binds each command to this grid, so executing it from an element inside the grid
            // reaches these handlers.
            CommandBindings.Add(
                new CommandBinding(DatabaseBackupSettingCommand, DatabaseBackupSettingExecute, CanDatabaseBackupSettingExecute));
            CommandBindings.Add(
                new CommandBinding(InstanceBackupSettingCommand, InstanceBackupSettingExecute, CanInstanceBackupSettingExecute));
            // 行の自動IDを設定する

            LoadingRow += NewDataGridGrouping_LoadingRow;
        }

        /// <summary>
        /// For example, a grid named orders gets orders0 for its first row and orders4 for the
        /// fifth, used as both automation id and name; an unnamed grid gets the bare index.
        /// </summary>
        private void NewDataGridGrouping_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            string rowId = this.Name + e.Row.GetIndex();
            AutomationProperties.SetAutomationId(e.Row, rowId);
            AutomationProperties.SetName(e.Row, rowId);

        }

        /// <summary>
        /// Always allows execution, so controls bound to the command are never disabled by it.
        /// </summary>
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
            // The ExecutedRoutedEventArgs is passed as the routed event's source, and the event
            // bubbles up from the grid.
            this.RaiseEvent(new RoutedEventArgs(DatabaseBackupSettingClickEvent, e));
        }

        private void InstanceBackupSettingExecute(object sender, ExecutedRoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(InstanceBackupSettingClickEvent, e));
        }

        /// <summary>
        /// Turns star widths into pixel widths. ActualWidth 602 leaves 600, a 100 px fixed column
        /// leaves 500, and stars 2 and 3 become 200 and 300. Pixel columns are set to their
        /// current Value. After one run no star column is left, so later runs change nothing until
        /// star widths are set again.
        /// </summary>
        private void CalcWidth()
        {
            try
            {
                double width = ActualWidth - 2;
                double allFixedWidth = 0;
                double starPoint = 0;

                foreach (var cl in Columns)
                {
                    // Star columns add their weight; every other column, Auto or size-to-cells
                    // included, counts with its current ActualWidth.
                    if (cl.Width.UnitType == DataGridLengthUnitType.Star)
                    {
                        starPoint += cl.Width.Value;
                    }
                    else
                    {
                        allFixedWidth += cl.ActualWidth;
                    }
                }

                foreach (var cl in Columns)
                {
                    int index = Columns.IndexOf(cl);
                    if (cl.Width.UnitType == DataGridLengthUnitType.Star)
                    {
                        // Each star column's share of the leftover width is its weight over the
                        // total weight; with no star column this branch never runs, so starPoint
                        // is never zero here.
                        double newWidth = cl.Width.Value / starPoint * (width - allFixedWidth);
                        Columns[index].Width = newWidth;
                    }
                    else if (cl.Width.UnitType == DataGridLengthUnitType.Pixel)
                    {
                        // Pixel widths are reassigned unchanged; columns of any other unit type
                        // keep their width.
                        double newWidth = cl.Width.Value;
                        Columns[index].Width = newWidth;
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
            // Cleared before the source check, so a source that is not a ListCollectionView ends
            // up with no group style at all.
            GroupStyle.Clear();

            LcView = ItemsSource as ListCollectionView;
            if (LcView == null || LcView.GroupDescriptions == null) return;

            // Each mode picks its container style by a fixed resource key in the template.
            switch (GroupMode)
            {
                case GroupMode.Large:
                    GroupStyle.Add(FirstGroupStyle);
                    break;
                case GroupMode.Normal:
                    GroupStyle.Add(new GroupStyle
                    {
                        ContainerStyle = Template.Resources["FirstLevelNormalGroupItemStyle"] as Style
                    });
                    break;
                case GroupMode.DatabaseBackup:
                    GroupStyle.Add(new GroupStyle
                    {
                        ContainerStyle = Template.Resources["FirstLevelBackupGroupItemStyle"] as Style
                    });
                    break;
            }

            // Old descriptions are always removed, so an empty or null FirstLevel leaves the view
            // ungrouped.
            LcView.GroupDescriptions.Clear();

            if (!string.IsNullOrEmpty(FirstLevel))
            {
                LcView.GroupDescriptions.Add(new PropertyGroupDescription(FirstLevel));
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Runs on every render; once the first pass has turned star widths into pixels, later
            // passes only rewrite pixel widths with their own values.
            CalcWidth();
        }

        /// <summary>
        /// 先頭行に移動
        /// </summary>
        public void ScrollToTop()
        {
            // Does nothing for an empty grid; otherwise brings the first item of the view, in its
            // grouped or sorted order, into view.
            if (Items != null && Items.Count > 0)
            {
                ScrollIntoView(Items[0]);
            }
        }
    }
}
