/*
 * A ListView subclass whose template must hold an inner ListView named PART_ListView with a
 * GridView as its View. When the template is applied, one GridViewColumn is built per entry of
 * Columns, in order. On every render CalcWidth rebinds each GridViewColumn's Width to its column's
 * Width string through ColumnWidthConverter. Selection is copied both ways between this control
 * and the inner list. Columns must be filled before OnApplyTemplate runs, because later additions
 * get no GridViewColumn and break the position match CalcWidth relies on.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace JalteVel
{
    public class DataGridBase : ListView
    {
        /// <summary>
        /// Columns property
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(ObservableCollection<DataGridColumnBase>), typeof(DataGridNormal), new FrameworkPropertyMetadata(null));
        public ObservableCollection<DataGridColumnBase> Columns
        {
            get { return (ObservableCollection<DataGridColumnBase>)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }

        /// <summary>
        /// gridview of DataGrid
        /// </summary>
        private GridView grid;
        private ListView listview;

        public DataGridBase()
        {
            // Each instance gets its own collection. The property's registered default is null, so
            // without this the foreach loops over Columns would throw.
            this.Columns = new ObservableCollection<DataGridColumnBase>();
            // 獲得滑鼠游標圖形設定SizeWE 
            typeof(GridViewColumnHeader).GetField("_splitOpenCursorCache", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Cursors.SizeWE);
            typeof(GridViewColumnHeader).GetField("_splitCursorCache", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Cursors.SizeWE);
        }

        /// <summary>
        /// ApplyTemplate
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Falls back to a new, detached ListView if the part is missing, so the handler hookup
            // below never hits null.
            listview = GetTemplateChild<ListView>("PART_ListView");

            listview.SelectionChanged += new SelectionChangedEventHandler(listview_SelectionChanged);
            // Outer changes are pushed into the inner list and inner changes are copied back.
            // Assigning an index the list already holds raises no further change, so the pair
            // settles.
            this.SelectionChanged += new SelectionChangedEventHandler(DataGridBase_SelectionChanged);

            grid = (GridView)listview.View;
            foreach (DataGridColumnBase column in this.Columns)
            {
                GridViewColumn gvc = new GridViewColumn();
                // Attaches the column's SortPropertyName, an empty string by default, to the
                // GridViewColumn through GridViewSort.
                gvc.SetValue(GridViewSort.PropertyNameProperty, column.SortPropertyName);
                gvc.Header = column.Header;
                // Read-only cell: a TextBlock in a Grid, with Text and ToolTip bound to the same
                // Binding so text cut off by the ellipsis can still be read on hover.
                if (column is DataGridTextColumn)
                {
                    DataTemplate dt = new DataTemplate();
                    FrameworkElementFactory gridTemplate = new FrameworkElementFactory(typeof(Grid));
                    FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
                    textBlockFactory.SetBinding(TextBlock.TextProperty, (column as DataGridTextColumn).Binding);
                    textBlockFactory.SetBinding(TextBlock.ToolTipProperty, (column as DataGridTextColumn).Binding);
                    textBlockFactory.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Left);
                    textBlockFactory.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);
                    textBlockFactory.SetValue(TextBlock.FontFamilyProperty, new FontFamily("Arial"));
                    textBlockFactory.SetValue(TextBlock.FontSizeProperty, 12.0);
                    textBlockFactory.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis);
                    gridTemplate.AppendChild(textBlockFactory);
                    dt.VisualTree = gridTemplate;
                    gvc.CellTemplate = dt;
                }
                else if (column is DataGridEditableTextColumn)
                {
                    DataTemplate dt = new DataTemplate();
                    FrameworkElementFactory gridTemplate = new FrameworkElementFactory(typeof(Grid));
                    FrameworkElementFactory textBoxFactory = new FrameworkElementFactory(typeof(RSPGridEditTextBox));
                    textBoxFactory.SetBinding(TextBox.TextProperty, (column as DataGridEditableTextColumn).Binding);
                    textBoxFactory.SetBinding(TextBox.ToolTipProperty, (column as DataGridEditableTextColumn).Binding);
                    textBoxFactory.SetValue(TextBox.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                    textBoxFactory.SetValue(TextBox.VerticalAlignmentProperty, VerticalAlignment.Center);
                    textBoxFactory.SetValue(TextBox.FontFamilyProperty, new FontFamily("Arial"));
                    textBoxFactory.SetValue(TextBox.FontSizeProperty, 12.0);
                    textBoxFactory.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis);
                    gridTemplate.AppendChild(textBoxFactory);
                    dt.VisualTree = gridTemplate;
                    gvc.CellTemplate = dt;
                }
                else if (column is DataGridTemplateColumn)
                {
                    gvc.CellTemplate = (column as DataGridTemplateColumn).CellTemplate;
                }
                // Added for every column, even one of no known type that therefore has no
                // CellTemplate, so grid.Columns positions stay equal to Columns positions.
                grid.Columns.Add(gvc);
            }

        }

        private void DataGridBase_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            listview.SelectedIndex = ((DataGridBase)sender).SelectedIndex;
        }

        /// <summary>
        /// rendering
        /// </summary>
        /// <param name="drawingContext"></param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Runs on each render so star widths follow ActualWidth. Each pass replaces every
            // width binding with a new one carrying fresh totals.
            CalcWidth();
        }

        /// <summary>
        /// Copies the inner list's selection state to this control and raises a property-changed
        /// notification for each copied property.
        /// </summary>
        private void listview_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectedIndex = listview.SelectedIndex;
            base.OnPropertyChanged(new DependencyPropertyChangedEventArgs(SelectedIndexProperty, this.SelectedIndex, listview.SelectedIndex));

            this.SelectedItem = listview.SelectedItem;
            base.OnPropertyChanged(new DependencyPropertyChangedEventArgs(SelectedItemProperty, this.SelectedItem, listview.SelectedItem));

            this.SelectedValuePath = listview.SelectedValuePath;
            base.OnPropertyChanged(new DependencyPropertyChangedEventArgs(SelectedValuePathProperty, this.SelectedValuePath, listview.SelectedValuePath));

            this.SetSelectedItems(listview.SelectedItems);
            base.OnPropertyChanged(new DependencyPropertyChangedEventArgs(SelectedItemsProperty, this.SelectedItems, listview.SelectedItems));
        }

        /// <summary>
        /// calculate width
        /// </summary>
        private void CalcWidth()
        {
            try
            {
                // A fixed 20 is taken off ActualWidth before sharing. Example: ActualWidth 520
                // with widths "100", "*" and "3*" gives totalWidth 500, totalFixedWidth 100 and
                // totalSharedWidth 4. The converter then yields 100, then 1/4 of 400 = 100, then
                // 3/4 of 400 = 300.
                double totalWidth = this.ActualWidth - 20;
                double totalFixedWidth = 0;
                double totalSharedWidth = 0;
                foreach (DataGridColumnBase column in this.Columns)
                {
                    if (column.Width.EndsWith("*"))
                    {
                        // A bare "*" weighs 1 and "2.5*" weighs 2.5; anything else must parse as a
                        // plain number. A null Width throws here, and the catch below abandons the
                        // whole pass before any binding is set.
                        if (column.Width.Length == 1)
                            totalSharedWidth += 1;
                        else
                            totalSharedWidth += double.Parse(column.Width.Substring(0, column.Width.Length - 1));
                    }
                    else
                        totalFixedWidth += double.Parse(column.Width);

                }
                foreach (DataGridColumnBase column in this.Columns)
                {
                    // IndexOf returns the first match, so a column object listed twice binds the
                    // same GridViewColumn twice. An index past the end of grid.Columns throws and
                    // ends the pass through the catch.
                    var index = this.Columns.IndexOf(column);
                    ColumnWidthConverter cwc = new ColumnWidthConverter(totalWidth, totalFixedWidth, totalSharedWidth);
                    Binding b = new System.Windows.Data.Binding("Width");
                    b.Source = column;
                    // With TwoWay, a width pushed back from the GridViewColumn reaches
                    // column.Width through ConvertBack as a plain number string, which the next
                    // pass treats as a fixed width.
                    b.Mode = System.Windows.Data.BindingMode.TwoWay;
                    b.Converter = cwc;

                    BindingOperations.SetBinding(grid.Columns[index], GridViewColumn.WidthProperty, b);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// get the template child
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="childName"></param>
        /// <returns></returns>
        private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
        {
            // Requires a parameterless constructor. A missing or wrongly typed part yields a
            // fresh, detached instance rather than null.
            T child = GetTemplateChild(childName) as T;
            if (child == null)
            {
                child = new T();
            }
            return child;
        }
        public void ScrollToTop()
        {
            // Does nothing before the template is applied or while the inner list is empty.
            if (listview != null && listview.Items.Count > 0)
            {
                listview.ScrollIntoView(listview.Items[0]);
            }
        }

        public static T TryFindParent<T>(DependencyObject current)
            where T : class
        {
            // Tests only ancestors, never current itself, and recurses upward until a T is found
            // or the root returns null.
            var parent = VisualTreeHelper.GetParent(current);
            if (parent == null) return null;
            else if (parent is T) return parent as T;
            else return TryFindParent<T>(parent);
        }
    }
}
