/*
 * A ListView whose template hosts an inner ListView named PART_ListView with a GridView. Columns
 * described in the Columns collection become GridViewColumns when the template is applied.
 * Selection is mirrored between the outer control and the inner list in both directions. Every
 * render recomputes the star and fixed width totals and rebinds each GridViewColumn's Width
 * through ColumnWidthConverter. SimpleDataGrid only gives the control its own default style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Input;

namespace JalteVel
{
    public class DataGridBase : ListView
    {
        private GridView grid;
        private ListView listview;

        public DataGridBase()
            : base()
        {
            // Each instance gets its own collection, so instances do not share one column list.
            Columns = new ObservableCollection<DataGridColumnBase>();
            // Reflection overwrites two private static cursor caches of GridViewColumnHeader with
            // SizeWE. Because they are static, the change affects every GridViewColumnHeader in
            // the process, and it depends on these private field names.
            typeof(GridViewColumnHeader).GetField("_splitOpenCursorCache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, Cursors.SizeWE);
            typeof(GridViewColumnHeader).GetField("_splitCursorCache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, Cursors.SizeWE);
        }
        public static readonly DependencyProperty ColumnsProperty =
        DependencyProperty.Register("Columns",
                                    typeof(ObservableCollection<DataGridColumnBase>),
                                    typeof(DataGridNormal),
                                    new FrameworkPropertyMetadata(null));

        public ObservableCollection<DataGridColumnBase> Columns
        {
            get
            {
                return (ObservableCollection<DataGridColumnBase>)GetValue(ColumnsProperty);
            }
            set
            {
                SetValue(ColumnsProperty, value);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            //1. 获得Listview
            listview = GetTemplateChild<ListView>("PART_ListView");
            // The inner list's handler copies selection outward, and the handler on this control
            // pushes the index inward.
            listview.SelectionChanged += new SelectionChangedEventHandler(listview_SelectionChanged);
            SelectionChanged += new SelectionChangedEventHandler(DataGridBase_SelectionChanged);
            //2. 获得GridView
            grid = (GridView)listview.View;

            //初始化控件的列
            foreach (DataGridColumnBase column in Columns)
            {
                //创建GridViewColumn对象，以使用datagrid的column对象中的属性值

                GridViewColumn gridColumn = new GridViewColumn();
                // Each column's SortPropertyName is placed on the GridViewColumn through the
                // attached GridViewSort.PropertyNameProperty.
                gridColumn.SetValue(GridViewSort.PropertyNameProperty, column.SortPropertyName);
                gridColumn.Header = column.Header;

                //设置GridView中列所使用的模板
                if (column is DataGridTextColumn)//Textcolumn
                {
                    DataTemplate t = new DataTemplate();
                    FrameworkElementFactory infoPanel2 = new FrameworkElementFactory(typeof(Grid));

                    FrameworkElementFactory txtBox = new FrameworkElementFactory(typeof(TextBlock));
                    // Text and ToolTip share the column's Binding, so a cell cut short with an
                    // ellipsis still shows its full text on hover.
                    txtBox.SetBinding(TextBlock.TextProperty, (column as DataGridTextColumn).Binding);
                    txtBox.SetBinding(TextBlock.ToolTipProperty, (column as DataGridTextColumn).Binding);
                    //通过txtboxbinding绑定到ti列的gridcell
                    txtBox.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Left);
                    txtBox.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);
                    txtBox.SetValue(TextBlock.FontFamilyProperty, new FontFamily("Arial"));
                    txtBox.SetValue(TextBlock.FontSizeProperty, 12.0);
                    txtBox.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis);

                    infoPanel2.AppendChild(txtBox);
                    t.VisualTree = infoPanel2;
                    gridColumn.CellTemplate = t;
                }
                else
                {
                    if (column is DataGridEditableTextColumn)//EditableTextcolumn
                    {
                        DataTemplate t = new DataTemplate();
                        FrameworkElementFactory infoPanel2 = new FrameworkElementFactory(typeof(Grid));

                        // Editable columns use BELTARIAGridEditTextBox stretched across the cell,
                        // and it is bound the same way as a text column.
                        FrameworkElementFactory txtBox = new FrameworkElementFactory(typeof(BELTARIAGridEditTextBox));
                        txtBox.SetBinding(TextBox.TextProperty, (column as DataGridEditableTextColumn).Binding);
                        txtBox.SetBinding(TextBox.ToolTipProperty, (column as DataGridEditableTextColumn).Binding);
                        //通过txtboxbinding绑定到ti列的gridcell
                        txtBox.SetValue(TextBox.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                        txtBox.SetValue(TextBox.VerticalAlignmentProperty, VerticalAlignment.Center);
                        txtBox.SetValue(TextBox.FontFamilyProperty, new FontFamily("Arial"));
                        txtBox.SetValue(TextBox.FontSizeProperty, 12.0);
                        txtBox.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis);

                        infoPanel2.AppendChild(txtBox);
                        t.VisualTree = infoPanel2;
                        gridColumn.CellTemplate = t;
                    }
                    else
                    {
                        // A template column supplies its own CellTemplate. Any other column kind
                        // gets no cell template.
                        if (column is DataGridTemplateColumn)
                            gridColumn.CellTemplate = (column as DataGridTemplateColumn).CellTemplate;
                    }

                }
                // Columns are added in the same order as the Columns collection, and CalcWidth
                // relies on that order when it maps by index.
                grid.Columns.Add(gridColumn);
            }
        }

        void DataGridBase_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Pushes the outer control's SelectedIndex into the inner list, the opposite direction
            // from listview_SelectionChanged.
            listview.SelectedIndex = (sender as DataGridBase).SelectedIndex;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Widths are recomputed on every render so they follow the control's current
            // ActualWidth.
            CalcWidth();
        }

        void listview_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Copies the index, item, value path and selected items from the inner list onto this
            // control, raising a property change for each.
            SelectedIndex = listview.SelectedIndex;
            OnPropertyChanged(new DependencyPropertyChangedEventArgs(ListView.SelectedIndexProperty, SelectedIndex, listview.SelectedIndex));
            SelectedItem = listview.SelectedItem;
            OnPropertyChanged(new DependencyPropertyChangedEventArgs(ListView.SelectedItemProperty, SelectedItem, listview.SelectedItem));
            SelectedValuePath = listview.SelectedValuePath;
            OnPropertyChanged(new DependencyPropertyChangedEventArgs(ListView.SelectedValuePathProperty, SelectedValuePath, listview.SelectedValuePath));
            this.SetSelectedItems(listview.SelectedItems);
            OnPropertyChanged(new DependencyPropertyChangedEventArgs(ListView.SelectedItemsProperty, SelectedItems, listview.SelectedItems));
        }

        private void CalcWidth()
        {
            try
            {
                double actualwidth = this.ActualWidth - 20;  //20为滚动条的宽度,！通过计算可得
                double fixedwidth = 0;
                double starcount = 0;
                foreach (DataGridColumnBase t in Columns)    //循环遍历当前表中的所有列
                {
                    // For example, widths "100", "*" and "2*" give fixedwidth 100 and starcount 1
                    // + 2 = 3, and a width of "1.5*" would add 1.5.
                    if (t.Width.EndsWith("*"))    //如果是*列   宽度是可以根据比例变化
                    {
                        if (t.Width.Length == 1)  //长度 为1
                            starcount = starcount + 1;
                        else                    //如果长度不为1 如1*是一个整数  2*是两个整数
                            starcount = starcount + double.Parse(t.Width.Substring(0, t.Width.Length - 1)); //如果不等于1就转换为double 并加到整数位
                    }
                    else
                        fixedwidth = fixedwidth + double.Parse(t.Width);       //宽度是不是按比例变化的
                }

                foreach (DataGridColumnBase t in Columns)    //循环遍历所有的列
                {
                    // IndexOf finds the GridViewColumn at the same position. A column object that
                    // is listed twice maps to its first position.
                    int index = Columns.IndexOf(t);
                    // Every converter gets the same totals. For example, at ActualWidth 420 with
                    // the widths above, it receives 400, 100 and 3.
                    ColumnWidthConverter cwc = new ColumnWidthConverter(actualwidth, fixedwidth, starcount);
                    Binding b = new Binding("Width")
                    {
                        Source = t,
                        Mode = BindingMode.TwoWay,
                        Converter = cwc
                    };
                    // The TwoWay binding ties the GridViewColumn's Width to the column's Width
                    // string through the converter. The binding is replaced on each render.
                    BindingOperations.SetBinding(grid.Columns[index], GridViewColumn.WidthProperty, b);
                }
            }
            catch
            {
            }
        }

        private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
        {
            T child = base.GetTemplateChild(childName) as T;
            // A missing template part is replaced by a new, detached T, so callers never receive
            // null.
            if (child == null)
            {
                child = new T();
            }
            return child;
        }

        public void ScrollToTop()
        {
            // Does nothing before the template supplies the inner list, or when the list has no
            // items.
            if (listview != null && listview.Items.Count > 0)
                listview.ScrollIntoView(listview.Items[0]);
        }

        public static T TryFindParent<T>(DependencyObject current)
                   where T : class
        {
            // The search starts at the parent, so current itself is never returned. Reaching the
            // root of the visual tree gives null.
            DependencyObject parent = VisualTreeHelper.GetParent(current);
            if (parent == null)
                return null;

            if (parent is T)
                return parent as T;
            else
                return TryFindParent<T>(parent);
        }
    }

    public class SimpleDataGrid : DataGridBase
    {
        static SimpleDataGrid()
        {
            // Only the default style key changes, so SimpleDataGrid picks up its own theme style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SimpleDataGrid), new FrameworkPropertyMetadata(typeof(SimpleDataGrid)));
        }
    }
}
