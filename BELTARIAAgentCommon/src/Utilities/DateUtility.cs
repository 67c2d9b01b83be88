using System;
using System.Globalization;
using BELTARIA.Agent.Common.Logging;
using System.Text.RegularExpressions;

namespace BELTARIA.Agent.Common.Utilities
{
    /// <summary>
    /// <para>
    /// Common DateTime api for injection date and time
    /// supports these feature
    /// 1: Save to database with utc time format
    /// 2: Display for local date and time ,eg: HANA or MSSQL instance time zone
    /// 3: Time zone convert
    /// 4: Display in different culture setting
    /// 5: Save file with suitable local date and time format
    /// </para>
    /// </summary>
    public static class DateUtility
    {
        /// <summary>
        /// Culture that is used converting date time object to string
        /// </summary>
        private static CultureInfo displayCulture = CultureInfo.CurrentUICulture;
        /// <summary>
        /// Culture for the display formatters only; the internal, universal, compact and log-file
        /// formats always use the fixed en-US provider, so changing this never alters stored or
        /// parsed strings.
        /// </summary>
        public static CultureInfo DisplayCulture
        {
            get { return displayCulture; }
            set { displayCulture = value; }
        }

        // To local date string
        public static string ToLocalShortDateDisplayString(DateTime date) { return date.ToString("d", displayCulture); }
        public static string ToLocalShortTimeDisplayString(DateTime time) { return time.ToString("t", displayCulture); }
        public static string ToLocalLongDateDisplayString(DateTime date) { return date.ToString("D", displayCulture); }
        public static string ToLocalLongTimeDisplayString(DateTime time) { return time.ToString("T", displayCulture); }
        public static string ToLocalLongFullDisplayString(DateTime date) { return date.ToString("F", displayCulture); }
        public static string ToLocalShortGeneralDisplayString(this DateTime date) { return date.ToString("g", displayCulture); }
        public static string ToLocalInternalString(this DateTime date) { return date.ToString("yyyy-MM-ddTHH:mm:ss", DefaultFormatProvider); }
        public static string ToLocalInternalShortString(DateTime date) { return date.ToString("HH:mm:ss", DefaultFormatProvider); }

        //Convert to db store string, it must be Utc time 
        public static string ToUniversalString(DateTime date) { return date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", DefaultFormatProvider); }

        /// <summary>
        /// Convert Local date to normal string, yyyy-MM-dd HH:mm:ss
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string ToNormalString(DateTime date) { return date.ToString("yyyy-MM-dd HH:mm:ss", DefaultFormatProvider); }

        /// <summary>
        /// Same output as ToNormalString, with no "T" and no zone marker.
        /// </summary>
        public static string ToISOString(DateTime date) { return date.ToString("yyyy-MM-dd HH:mm:ss", DefaultFormatProvider); }

        /// <summary>
        /// Convert local date to file surffix format : yyyyMMdd_HHmmss, be careful, not customizable
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string ToLogFileDateString(DateTime date) { return date.ToString("yyyyMMdd_HHmmss", DefaultFormatProvider); }

        public static string ToCompactString(this DateTime date) { return date.ToString("yyyyMMddHHmmss", DefaultFormatProvider); }

        /// <summary>
        /// No provider is passed, so this uses the current thread culture. "FFF" drops trailing
        /// zero digits, so the length varies: 500 ms gives "...5" and 0 ms gives no digits.
        /// </summary>
        public static string ToHighPrecisionString(this DateTime date) { return date.ToString("yyyyMMddHHmmssFFF"); }

        public static DateTime Parse(string date) { return DateTime.Parse(date, DefaultFormatProvider); }

        /// <summary>
        /// RoundtripKind keeps the "Z" as Utc, so ToLocalTime shifts it. Text without an offset
        /// comes back as Unspecified and ToLocalTime treats it as UTC.
        /// </summary>
        public static DateTime ParseUtc(string date) { return DateTime.Parse(date, DefaultFormatProvider, DateTimeStyles.RoundtripKind).ToLocalTime(); }

        public static DateTime ParseExact(string date, string format) { return DateTime.ParseExact(date, format, DefaultFormatProvider); }

        public static DateTime ParseCompact(string date) { return ParseExact(date, "yyyyMMddHHmmss"); }

        /// <summary>
        /// The viewer  local timezone adjusted date time, Because is command line tools, so use en-US format, content is on json file
        /// </summary>
        private static IFormatProvider defaultFormatProvider = null;
        /// <summary>
        /// Lazily created without a lock. Two threads may each build one, but they give equal
        /// formatting, so it does no harm.
        /// </summary>
        private static IFormatProvider DefaultFormatProvider
        {
            get
            {
                if (defaultFormatProvider == null)
                {
                    // The false argument ignores user overrides of the en-US culture on this
                    // machine, so the format stays stable across hosts.
                    defaultFormatProvider = new CultureInfo("en-US", false).DateTimeFormat;
                }
                return defaultFormatProvider;
            }
        }

        /// <summary>
        /// <example>
        /// 20121105 2:06:43PM
        /// 20121029 2:06:43PM
        /// 20121103 2:06:43PM
        /// <param name="datetimeString"></param>
        /// <returns></returns>
        /// </example>
        /// </summary>
        public static DateTime SpecificParse(string datetimeString)
        {
            try
            {
                // Needs exactly one whitespace before the hour and no space before AM/PM, as in
                // "20121105 2:06:43PM". A space before "PM" gives no match.
                Regex regex = new Regex(@"(?<Year>[0-9]{4})(?<Month>[0-9]{2})(?<Day>[0-9]{2})\s(?<Hour>[0-9]{1,2}):(?<Minute>[0-9]{2}):(?<Second>[0-9]{2})(?<Flag>[AP]M)");
                // Only the first match is used; the loop returns on its first pass.
                foreach (Match item in regex.Matches(datetimeString))
                {
                    int year = int.Parse(item.Groups["Year"].Value);
                    int month = int.Parse(item.Groups["Month"].Value);
                    int day = int.Parse(item.Groups["Day"].Value);
                    int hour = int.Parse(item.Groups["Hour"].Value);
                    int minute = int.Parse(item.Groups["Minute"].Value);
                    int second = int.Parse(item.Groups["Second"].Value);
                    string flag = item.Groups["Flag"].Value;
                    // 12-hour to 24-hour: 1PM to 11PM add 12, 12PM stays 12, 12AM becomes 0. So
                    // 2:06:43PM becomes 14:06:43.
                    if (flag.ToUpper() == "PM")
                    {
                        if (hour < 12)
                        {
                            hour = hour + 12;
                        }
                    }
                    else if (hour == 12)
                    {
                        hour = 0;
                    }
                    // An out-of-range field such as month 13 throws here and ends up in the catch
                    // below.
                    return new DateTime(year, month, day, hour, minute, second);
                }
            }
            catch (Exception)
            {
                LogManager.Logger.Error(string.Format("The date {0} convert failed.",datetimeString));
            }
            // Reached when nothing matches or parsing throws. Callers get DateTime.MinValue rather
            // than an exception; only the failure path logs.
            return new DateTime();
        }
    }
}
