using System;
using System.Threading;

using BELTARIA.Agent.Common.Entities;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// ThreadPoolScheduleItem
    /// </summary>
    public class ThreadPoolScheduleItem
    {
        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>The target.</value>
        public DBEntity Target { get; set; }

        /// <summary>
        /// Gets or sets the type of the strategy.
        /// </summary>
        /// <value>The type of the strategy.</value>
        public StrategyType StrategyType { get; set; }

        /// <summary>
        /// Gets or sets the run time.
        /// </summary>
        /// <value>The run time.</value>
        public TimeSpan RunTime { get; set; }

        /// <summary>
        /// Gets or sets the day of week.
        /// </summary>
        /// <value>The day of week.</value>
        public DayOfWeek DayOfWeek { get; set; }

        /// <summary>
        /// Gets or sets the day of month.
        /// </summary>
        /// <value>The day of month.</value>
        public int DayOfMonth { get; set; }
      
        /// <summary>
        /// Gets or sets the memo for passing information to calling back.
        /// </summary>
        /// <value>The memo.</value>
        public Object Memo { get; set; }

        /// <summary>
        /// ThreadPoolCallback
        /// </summary>
        public WaitCallback ThreadPoolCallback;

        /// <summary>
        /// nextScheduleTime
        /// </summary>
        private DateTime nextScheduleTime;

        public DateTime NextScheduleTime 
        {
            get {
                return nextScheduleTime;
            }
            set {
                nextScheduleTime = value;
            }
        }

        #region public methods
        /// <summary>
        /// Recalculates the next schedule time.
        /// </summary>
        public bool RecalculateNextScheduleTime(DateTime pilotTime)
        {
            ThreadPoolScheduleCalculator calculator = new ThreadPoolScheduleCalculator(this.Target);
            
            DateTime nextScheduleTime;
            bool success = calculator.GetNextValidTimeAfter(pilotTime, this.StrategyType,
                                                            this.RunTime, this.DayOfWeek, this.DayOfMonth, out nextScheduleTime);
           
            if (success)
            {
                if(this.nextScheduleTime<nextScheduleTime)
                    this.nextScheduleTime = nextScheduleTime;
            }
            return success;
        }
        #endregion

    }
}
