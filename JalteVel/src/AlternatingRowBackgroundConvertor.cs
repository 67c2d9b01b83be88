/*
 * Chooses a row background for a ListViewItem. It finds the item's owning ListView, gets the
 * item's index from that ListView's container generator, and alternates between white and a pale
 * tinted brush by index parity.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;

namespace JalteVel
{
    /// <summary>
    /// 根据odd/even 的情况返回相应背景色Converter,
    /// 注意这里参数为debug用，在这个Converter,没有使用
    /// </summary>
    public sealed class AlternatingRowBackgroundConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the binding passes anything other than a ListViewItem.
            var item = (ListViewItem)value;
            var listView = ItemsControl.ItemsControlFromItemContainer(item) as ListView;
            if (listView == null)
                 
                return Brushes.White;

            // Get the index of a ListViewItem 
            var index = listView.ItemContainerGenerator.IndexFromContainer(item);

            // Index 0 gives white and index 1 gives RGB 246,246,252. An index of -1, returned when
            // the item is not a container of this ListView, gives -1 % 2 == -1 in C#, so it gets
            // the tinted brush.
            return (index%2 == 0 ? Brushes.White : new SolidColorBrush(Color.FromRgb(246, 246, 252)));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
