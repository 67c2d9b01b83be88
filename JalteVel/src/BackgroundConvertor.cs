/*
 * Value converter that ignores its value, target type, parameter and culture and always returns
 * the white brush. It works one way only: ConvertBack throws NotSupportedException, so a binding
 * that writes back fails.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace JalteVel
{
    /// <summary>
    /// backgroundconvertor
    /// </summary>
    public sealed class BackgroundConvertor : System.Windows.Data.IValueConverter
    {
        #region IValueConverter 成員

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Brushes.White;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
