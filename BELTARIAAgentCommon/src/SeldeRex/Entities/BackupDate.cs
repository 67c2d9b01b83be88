using System;

namespace SeldeRex.Entities
{
    /// <summary>
    /// When a backup runs: a time of day ("HH:mm") on a day of the week or of the month. A struct
    /// with these fields, as the console's proxy reads it (every field required on the wire).
    /// </summary>
    [Serializable]
    public struct BackupDate
    {
        private int dayOfMonth;
        private DayOfWeek dayOfWeek;
        private string timeString;

        public int DayOfMonth { get { return dayOfMonth; } set { dayOfMonth = value; } }
        public DayOfWeek DayOfWeek { get { return dayOfWeek; } set { dayOfWeek = value; } }
        public string TimeString { get { return timeString; } set { timeString = value; } }

        /// <summary>
        /// TimeString as a time of day; an empty or unreadable string is midnight.
        /// </summary>
        public TimeSpan Time
        {
            get
            {
                TimeSpan time;
                return TimeSpan.TryParse(TimeString, System.Globalization.CultureInfo.InvariantCulture, out time) ? time : TimeSpan.Zero;
            }
        }
    }
}
