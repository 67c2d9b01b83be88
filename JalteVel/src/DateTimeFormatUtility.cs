/*
 * Looks up abbreviated month and weekday names using the current UI culture, not the formatting
 * culture.
 */
using System;
using System.Globalization;

namespace JalteVel
{
    public class DateTimeFormatUtility
    {
        public static string GetMonthName( int month )
        {
            DateTimeFormatInfo current = DateTimeFormatInfo.GetInstance(CultureInfo.CurrentUICulture);

            // Accepts 1 to 13; other values throw ArgumentOutOfRangeException.
            return current.GetAbbreviatedMonthName(month);
        }

        public static string GetDayOfWeekName( DayOfWeek dayOfWeek )
        {
            DateTimeFormatInfo current = DateTimeFormatInfo.GetInstance(CultureInfo.CurrentUICulture);

            return current.GetAbbreviatedDayName(dayOfWeek);
        }
    }
}
