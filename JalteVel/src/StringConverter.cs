/*
 * A one-way binding converter that shows a tab item's header as text, giving an empty string for
 * null.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;


namespace JalteVel
{
    public class StringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-null value of any other type makes this cast throw.
            TabItem tabItem = (TabItem)value;

            if (tabItem != null)
                return tabItem.Header.ToString();

            return string.Empty;        
        }

        /// <summary>
        /// Returns null, so changes from the target are not written back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
