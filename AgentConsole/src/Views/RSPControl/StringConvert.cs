/*
 * A binding converter that passes any non-empty string through unchanged and maps everything else
 * to null. Converting back is not supported.
 */
using System;
using System.Windows.Data;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Console.Views.RSPControl
{
    public class StringConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The as cast gives null for non-string input, so those values also come out as null.
            string str = value as string;
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            else
            {
                return str;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
