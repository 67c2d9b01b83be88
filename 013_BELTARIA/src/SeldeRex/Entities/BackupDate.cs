using System;

namespace SeldeRex.Entities
{
    /// <summary>
    /// When a backup runs: a time of day ("HH:mm") on a day of the week or of the month.
    /// </summary>
    [Serializable]
    public class BackupDate
    {
        public int DayOfMonth { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
        public string TimeString { get; set; }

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
