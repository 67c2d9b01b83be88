/*
 * Recurrence intervals: Minutely is 5, after Monthly, and Disabled is set apart at 100.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum RecurrenceType
    {
        None = 0,
        Hourly = 1,
        Daily = 2,
        Weekly = 3,
        Monthly = 4,
        Minutely = 5,
        Disabled = 100
    }
}
