/*
 * Picks a background brush for a ListView row from its position in the owning list, so that rows
 * alternate between white and a pale tint. Conversion works in one direction only.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls;

namespace JalteVel
{
    public sealed class AlternatingRowBackgroundConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a ListViewItem, because the direct cast throws on anything else.
            // An item that sits outside any ListView gets white.
            ListViewItem obj = (ListViewItem)value;
            ListView listv = ItemsControl.ItemsControlFromItemContainer(obj) as ListView;
            if (listv == null)
                return Brushes.White;
            // Even indexes (0, 2, 4) get white, and odd indexes get a new brush on each call. An
            // index of -1 gives -1 % 2 == -1, so it also takes the odd branch.
            int index = listv.ItemContainerGenerator.IndexFromContainer(obj);
            if (index % 2 == 0)
            {
                return Brushes.White;  //偶数行背景颜色
            }
            else
            {
                return new SolidColorBrush(Color.FromRgb(246, 246, 252));   //奇数行颜色
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
