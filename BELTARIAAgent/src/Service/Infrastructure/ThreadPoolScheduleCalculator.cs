/*
 * Works out the next run time of a daily, weekly or monthly schedule from a start time, a time of
 * day, and a weekday or day of month. GetNextValidTimeAfter is the only public entry point and
 * hands off to one private method per strategy. Each of these first finds the target calendar day
 * and then puts the run time's hours, minutes and seconds on it. The result comes back through the
 * out parameter, and the bool return says whether a time was produced.
 */
using System;

using BELTARIA.Agent.Common.Entities;
using SeldeRex.Entities;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// scheduleCalculator
    /// </summary>
    public class ThreadPoolScheduleCalculator
    {
        /// <summary>
        ///Target object
        /// </summary>
        protected DBEntity entity = null;
        
        /// <summary>
        /// Initialize a new instance of schedule calculator class
        /// </summary>
        public ThreadPoolScheduleCalculator(DBEntity entity)
        {
            // A target entity is required: null is rejected here, so an instance always starts
            // with a non-null entity.
            if(entity==null)
                throw new CommonException("NULL schedule entity");
            this.entity = entity;
        }

        /// <summary>
        /// Get the next valid time based on startTime given
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="resultTime"></param>
        /// <returns></returns>
        public virtual bool GetNextValidTimeAfter(DateTime startTime, StrategyType strategyType, TimeSpan runTime, DayOfWeek dayOfWeek, int dayOfMonth, out DateTime resultTime)
        {
            resultTime = DateTime.MinValue;
            // Each strategy passes on only the argument it uses: daily ignores both day values,
            // weekly uses dayOfWeek, and monthly uses dayOfMonth.
            switch (strategyType)
            {
                case StrategyType.Daily:
                    return this.GetDailyNextTimeAfter(startTime, runTime, out resultTime);
                case StrategyType.Weekly:
                    return this.GetWeeklyNextTimeAfter(startTime, runTime, dayOfWeek, out resultTime);
                case StrategyType.Monthly:
                    return this.GetMonthlyNextTimeAfter(startTime, runTime, dayOfMonth, out resultTime);
            }
            // Any other strategy value returns false, and resultTime stays DateTime.MinValue.
            return false;
        }


        #region private methods
        /// <summary>
        /// Get next daily exection time
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="resultTime"></param>
        /// <returns></returns>
        private bool GetDailyNextTimeAfter(DateTime startTime, TimeSpan runTime, out DateTime resultTime)
        {
            resultTime = DateTime.MinValue;
            if (this.entity == null)
                return false;

            // Starts from today at the run time and steps forward by whole days. For example, a
            // start of 10:30 with a 09:00 run time gives today 09:00, which is earlier, so the
            // result is tomorrow 09:00. A start of exactly 09:00 is returned unchanged, because
            // the loop only moves past times that are strictly earlier.
            resultTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, runTime.Hours, runTime.Minutes, runTime.Seconds);
            while (resultTime < startTime)
            {
                resultTime = resultTime.AddDays(1);
            }
            
            return true;
        }

        /// <summary>
        /// Get next weekly exection time
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="resultTime"></param>
        /// <returns></returns>
        private bool GetWeeklyNextTimeAfter(DateTime startTime, TimeSpan runTime, DayOfWeek dayOfWeek, out DateTime resultTime)
        {
            resultTime = DateTime.MinValue;
            if (this.entity == null)
                return false;
            DateTime tempTime = DateTime.MinValue;
            
            // DayOfWeek counts Sunday as 0. Both days are remapped to Monday=1 … Sunday=7 so the
            // difference between them is the number of days to move forward.
            int _DayOfWeek = (int)dayOfWeek;
            // Sunday only has the value 7
            _DayOfWeek = _DayOfWeek == 0 ? 7 : _DayOfWeek;
            int startDayOfWeek = (int)startTime.DayOfWeek;
            startDayOfWeek = startDayOfWeek == 0 ? 7 : startDayOfWeek;

            // If the target day is earlier in the week, the result wraps into the next week. For
            // example, a Friday start (5) with a Tuesday target (2) adds 2-5+7 = 4 days.
            if (startDayOfWeek > _DayOfWeek)
            {
                tempTime = startTime.AddDays(_DayOfWeek - startDayOfWeek + 7);  
            }
            else
            {
                // A later or equal target moves forward by the plain difference, so a Tuesday
                // start with a Friday target adds 3 days. When the start falls on the target day
                // the offset is 0, and the date is the start's own day whatever its time of day.
                tempTime = startTime.AddDays(_DayOfWeek - startDayOfWeek);  
            }

            // Set the time
            resultTime = new DateTime(tempTime.Year, tempTime.Month, tempTime.Day, runTime.Hours, runTime.Minutes, runTime.Seconds);
            return true;
        }

        /// <summary>
        /// Get next monthly exection time
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="resultTime"></param>
        /// <returns></returns>
        private bool GetMonthlyNextTimeAfter(DateTime startTime, TimeSpan runTime, int dayOfMonth, out DateTime resultTime)
        {
            resultTime = DateTime.MinValue;
            if (this.entity == null)
                return false;
            DateTime tempTime = DateTime.MinValue;
            
            int startDay = startTime.Day;
            // There are three cases: the target day is still ahead this month, it is today, or it
            // has passed and the result moves to next month.
            if (startDay < dayOfMonth)
            {
                int daysOfCurrentMonth = DateTime.DaysInMonth(startTime.Year, startTime.Month);
                // The day is capped at this month's length. For example, a target of 31 with a
                // start on the 10th of a 30-day month gives 30 - 10 = 20 days forward, which is
                // the 30th.
                if (dayOfMonth > daysOfCurrentMonth)
                    dayOfMonth = daysOfCurrentMonth;
                tempTime = startTime.AddDays(dayOfMonth - startDay);
            }
            else if (startDay == dayOfMonth)
            {
                tempTime = startTime;
            }
            else
            {
                // Goes back to the 1st, moves one month on, then adds the target day minus one,
                // capped at that month's length. For example, a start on the 20th with a target of
                // 5 gives the 1st, then the 1st of next month, plus 4 days, which is the 5th. A
                // target of 31 in a 28-day month lands on the 28th.
                tempTime = startTime.AddDays(1 - startDay).AddMonths(1);
                tempTime = tempTime.AddDays(Math.Min(dayOfMonth, DateTime.DaysInMonth(tempTime.Year, tempTime.Month)) - 1);
            }

            // Set the time
            resultTime = new DateTime(tempTime.Year, tempTime.Month, tempTime.Day, runTime.Hours, runTime.Minutes, runTime.Seconds); 
            return true;
        }
        #endregion

    }
}
