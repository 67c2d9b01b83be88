using System;
using System.Globalization;
using System.Windows.Data;

namespace BELTARIA.TaskManagement.Converters
{
    /// <summary>
    /// Converts enum to bool and vice versa: 
    /// </summary>
    public class EnumBoolConverter : IValueConverter
    {
        public object Convert(object bindObjVal, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Checked means the bound value equals the enum given as ConverterParameter; a null
            // bound value throws here.
            return bindObjVal.Equals(parameter);
        }

        public object ConvertBack(object bindObjVal, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string enumValue = parameter.ToString();
            // Unchecking returns the parameter's value too, so the parameter must name a member of
            // targetType.
            return Enum.Parse(targetType, enumValue);
        }
    }
}
