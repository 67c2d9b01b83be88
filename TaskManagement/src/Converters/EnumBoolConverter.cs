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
            // Unchecking leaves the source to the option that was checked; checking writes the
            // parameter's value, so the parameter must name a member of targetType.
            if (!true.Equals(bindObjVal))
            {
                return Binding.DoNothing;
            }
            string enumValue = parameter.ToString();
            return Enum.Parse(targetType, enumValue);
        }
    }
}
