/*
 * Formats DateTime values as compact all-digit timestamps using fixed patterns and en-US date
 * formatting without user overrides, so the output does not change with the machine's culture
 * settings.
 */
using System;
using System.Globalization;

namespace BELTARIA.Agent.Common.Extensions
{
    public static class Date
    {
        public static string ToFullDate(this DateTime dateTime)
        {
            return dateTime.ToString(DateFormat.FullDateFormat, DateFormat.USFormatProvider);
        }
    }

    public class DateFormat
    {
        /// <summary>
        /// FFF drops trailing zero fractions, so this form is 14 to 17 digits long.
        /// </summary>
        public const string HighPrecisionDateFormat = "yyyyMMddHHmmssFFF";
        public const string FullDateFormat = "yyyyMMddHHmmss";
        public const string ShortDateFormat = "yyyyMMdd";
        public static readonly IFormatProvider USFormatProvider= new CultureInfo("en-US", false).DateTimeFormat;

    }
}
