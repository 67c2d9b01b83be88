using System;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Tasks;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// One schedule of a task in the scheduler, with the time it runs next. The time comes from
    /// the schedule (recurrence, unit, days, start time, range); the scheduler moves it forward
    /// when it dispatches the task, and the run it moved past is not scheduled again.
    /// </summary>
    internal sealed class ScheduleItem
    {
        private const int TimeVariation = 3; // seconds, as the scheduler's dispatch window
        private DateTime nextScheduleTime = DateTime.MinValue;
        private DateTime lastDispatched = DateTime.MinValue;

        public ScheduleEntity Target { get; set; }

        public Task Task { get; set; }

        public DateTime NextScheduleTime
        {
            get { return nextScheduleTime; }
            set
            {
                // Moving the time forward marks the current run as dispatched.
                if (value > nextScheduleTime && nextScheduleTime != DateTime.MinValue)
                    lastDispatched = nextScheduleTime;
                nextScheduleTime = value;
            }
        }

        /// <summary>
        /// Sets the next run at or after the pilot time (less the dispatch window). False when the
        /// schedule has no run left (out of its range, a single run that is past, or disabled).
        /// </summary>
        public bool RecalculateNextScheduleTime(DateTime pilotTime)
        {
            ScheduleEntity schedule = Target;
            if (schedule == null || schedule.RecurrenceType == RecurrenceType.Disabled)
                return false;

            DateTime from = pilotTime.AddSeconds(-TimeVariation);
            if (schedule.RangeStart > from)
                from = schedule.RangeStart;
            if (lastDispatched != DateTime.MinValue && lastDispatched >= from)
                from = lastDispatched.AddSeconds(1);

            DateTime? next = NextOccurrence(schedule, from);
            if (next == null)
                return false;
            if (schedule.RangeEnd > DateTime.MinValue && schedule.RangeEnd > schedule.RangeStart && next.Value > schedule.RangeEnd)
                return false;

            nextScheduleTime = next.Value;
            return true;
        }

        private static DateTime? NextOccurrence(ScheduleEntity schedule, DateTime from)
        {
            DateTime start = schedule.StartTime;
            int unit = schedule.RecurrenceUnit > 0 ? schedule.RecurrenceUnit : 1;
            switch (schedule.RecurrenceType)
            {
                case RecurrenceType.None:
                    return start >= from ? start : (DateTime?)null;
                case RecurrenceType.Minutely:
                    return Periodic(start, TimeSpan.FromMinutes(unit), from);
                case RecurrenceType.Hourly:
                    return Periodic(start, TimeSpan.FromHours(unit), from);
                case RecurrenceType.Daily:
                    return Periodic(start, TimeSpan.FromDays(unit), from);
                case RecurrenceType.Weekly:
                case RecurrenceType.Monthly:
                    return ByDays(schedule, unit, from);
                default:
                    return null;
            }
        }

        private static DateTime Periodic(DateTime start, TimeSpan period, DateTime from)
        {
            if (start >= from)
                return start;
            long steps = (long)Math.Ceiling((from - start).Ticks / (double)period.Ticks);
            return start.AddTicks(steps * period.Ticks);
        }

        /// <summary>
        /// Weekly: the listed days of the week (0 = Sunday) of every unit-th week from the start.
        /// Monthly: the listed days of the month of every unit-th month. Both at the start's time
        /// of day.
        /// </summary>
        private static DateTime? ByDays(ScheduleEntity schedule, int unit, DateTime from)
        {
            DateTime start = schedule.StartTime;
            if (schedule.Days == null || schedule.Days.Count == 0)
                return null;
            DateTime day = (from > start ? from : start).Date;
            DateTime startWeek = start.Date.AddDays(-(int)start.DayOfWeek);
            for (int i = 0; i < 366 * unit + 31; i++, day = day.AddDays(1))
            {
                bool match;
                if (schedule.RecurrenceType == RecurrenceType.Weekly)
                {
                    int week = (int)((day.AddDays(-(int)day.DayOfWeek) - startWeek).TotalDays / 7);
                    match = week % unit == 0 && schedule.Days.Contains((int)day.DayOfWeek);
                }
                else
                {
                    int month = (day.Year - start.Year) * 12 + day.Month - start.Month;
                    match = month % unit == 0 && schedule.Days.Contains(day.Day);
                }
                DateTime candidate = day + start.TimeOfDay;
                if (match && candidate >= from && candidate >= start)
                    return candidate;
            }
            return null;
        }

        public override bool Equals(object obj)
        {
            ScheduleItem other = obj as ScheduleItem;
            if (other == null || Task == null || other.Task == null || Target == null || other.Target == null)
                return ReferenceEquals(this, obj);
            return Task.Guid == other.Task.Guid
                && Target.SystemNumber == other.Target.SystemNumber
                && Target.RecurrenceType == other.Target.RecurrenceType
                && Target.RecurrenceUnit == other.Target.RecurrenceUnit
                && Target.StartTime == other.Target.StartTime
                && Target.Days.SequenceEqual(other.Target.Days);
        }

        public override int GetHashCode()
        {
            return Task == null ? 0 : (Task.Guid ?? string.Empty).GetHashCode();
        }
    }
}
