/*
 * Checks how ScheduleItem.RecalculateNextScheduleTime picks the next run of a ScheduleEntity for
 * daily, weekly, monthly, hourly, one-time and disabled recurrences. Each test builds an item
 * through Item, calls the recalculation with a fixed current time, then reads the returned boolean
 * and NextScheduleTime.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Infrastructure;
using Xunit;

namespace BELTARIA.Agent.Tests
{
    public class ScheduleItemTests
    {
        /// <summary>
        /// Builds a ScheduleItem whose Target sets only recurrence type, unit, start time and day
        /// list; the range fields keep their defaults unless a test sets them afterwards.
        /// </summary>
        private static ScheduleItem Item(RecurrenceType type, int unit, DateTime start, params int[] days)
        {
            ScheduleEntity schedule = new ScheduleEntity();
            schedule.RecurrenceType = type;
            schedule.RecurrenceUnit = unit;
            schedule.StartTime = start;
            schedule.Days = new List<int>(days);
            return new ScheduleItem { Target = schedule };
        }

        [Fact]
        public void DailyScheduleRunsAtItsTimeAndADispatchedRunIsNotRepeated()
        {
            ScheduleItem item = Item(RecurrenceType.Daily, 1, new DateTime(2026, 1, 1, 8, 0, 0));

            // Asked at 9:00, an hour after the 8:00 start time of that day, the next run is 8:00
            // of the following day, so a slot already passed that day is skipped.
            Assert.True(item.RecalculateNextScheduleTime(new DateTime(2026, 3, 5, 9, 0, 0)));
            Assert.Equal(new DateTime(2026, 3, 6, 8, 0, 0), item.NextScheduleTime);

            // The scheduler moves the time forward when it dispatches; that run is then done.
            item.NextScheduleTime = item.NextScheduleTime.AddMinutes(30);
            // NextScheduleTime now stands at 8:30 and the clock at 8:00:01 of that same day. The
            // result is 8:00 of the day after, so the shifted time counts as the run already taken
            // and that day's slot is not returned again.
            Assert.True(item.RecalculateNextScheduleTime(new DateTime(2026, 3, 6, 8, 0, 1)));
            Assert.Equal(new DateTime(2026, 3, 7, 8, 0, 0), item.NextScheduleTime);
        }

        [Fact]
        public void WeeklyAndMonthlySchedulesRunOnTheirDays()
        {
            // 2026-03-05 is a Thursday; the schedule runs on Mondays (1) and Fridays (5).
            ScheduleItem weekly = Item(RecurrenceType.Weekly, 1, new DateTime(2026, 1, 1, 22, 30, 0), 1, 5);
            // Asked on Thursday at noon, the Friday slot comes before Monday's, so the next run is
            // the next day at the start time's 22:30.
            Assert.True(weekly.RecalculateNextScheduleTime(new DateTime(2026, 3, 5, 12, 0, 0)));
            Assert.Equal(new DateTime(2026, 3, 6, 22, 30, 0), weekly.NextScheduleTime);

            ScheduleItem monthly = Item(RecurrenceType.Monthly, 1, new DateTime(2026, 1, 1, 1, 0, 0), 15);
            // Asked on the 20th, after the 15th has passed, the monthly run moves to the 15th of
            // the next month at the start time's 1:00.
            Assert.True(monthly.RecalculateNextScheduleTime(new DateTime(2026, 3, 20, 0, 0, 0)));
            Assert.Equal(new DateTime(2026, 4, 15, 1, 0, 0), monthly.NextScheduleTime);
        }

        [Fact]
        public void ScheduleWithoutRunsLeftIsDropped()
        {
            ScheduleItem once = Item(RecurrenceType.None, 0, new DateTime(2026, 1, 1, 8, 0, 0));
            // A None recurrence whose start lies in the past returns false, meaning no further
            // run.
            Assert.False(once.RecalculateNextScheduleTime(new DateTime(2026, 1, 2)));

            ScheduleItem ended = Item(RecurrenceType.Hourly, 1, new DateTime(2026, 1, 1, 8, 0, 0));
            // The range ends before the time asked, so even an hourly schedule has nothing left
            // and returns false.
            ended.Target.RangeStart = new DateTime(2026, 1, 1);
            ended.Target.RangeEnd = new DateTime(2026, 1, 31);
            Assert.False(ended.RecalculateNextScheduleTime(new DateTime(2026, 2, 1)));

            // Disabled returns false even when asked exactly at its own start time.
            Assert.False(Item(RecurrenceType.Disabled, 1, new DateTime(2026, 1, 1)).RecalculateNextScheduleTime(new DateTime(2026, 1, 1)));
        }
    }
}
