/*
 * One-way converter that turns a TabItem into its header text.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;

namespace JalteVel
{
    public class StringConverter:IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value casts to null and gives an empty string; a value of another type throws
            // InvalidCastException.
            TabItem tab = (TabItem)value;
            if (tab != null)
            {
                return tab.Header.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns null, so only source-to-target bindings are supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
