/*
 * Turns a bound DateTime into display text, showing a localized not-available text when no usable
 * date exists.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.TaskManagement.Converters
{
    [ValueConversion(typeof(DateTime), typeof(string))]
    public class DateTimeConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType,Object parameter, System.Globalization.CultureInfo culture)
        {
            string result = "";

            DateTime? conversion = value as DateTime?;

            // A null or non-DateTime value (the as-cast yields null) or DateTime.MinValue shows
            // the not-available text; other dates are formatted with the current thread culture,
            // not the culture argument.
            if (conversion == null || conversion == DateTime.MinValue)
                result = GeneralResources.General_Text_NotAvailable;
            else
                result = conversion.ToString();

            return result; 
        }

        public Object ConvertBack(Object value,Type targetType,Object parameter,CultureInfo culture)
        {
            // Any binding that writes back to the source hits this exception.
            throw new NotImplementedException("DateTimeConverter back convert is not implemented");
        }
    }
}
