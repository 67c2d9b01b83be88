/*
 * Maps one row of the [Schedule] table to a DBEntity. Each setter passes its private field name to
 * Entity.UpdateProperty, which assigns the field by reflection and records the matching public
 * property as changed, so an update writes only the changed columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// When a task runs; SystemNumber "" or "*" marks the schedule for every system.
    /// </summary>
    [Serializable]
    [EntityMapping("[Schedule]")]
    public class ScheduleEntity : DBEntity
    {
        private int taskID;
        private string systemNumber = string.Empty;
        private RecurrenceType recurrenceType;
        private int recurrenceUnit;
        /// <summary>
        /// Starts as an empty list, so Days is never null on a new schedule.
        /// </summary>
        private List<int> days = new List<int>();
        private DateTime startTime;
        /// <summary>
        /// The date fields hold DateTime.MinValue until they are set or loaded.
        /// </summary>
        private DateTime rangeStart;
        private DateTime rangeEnd;

        [PropertyMapping("[TaskID]", DbType.Int32)]
        public int TaskID
        {
            get { return taskID; }
            // The string must match the private field name exactly, because SetField throws
            // EntityException when no field of that name exists.
            set { UpdateProperty("taskID", value); }
        }

        [PropertyMapping("[SystemNumber]", DbType.String)]
        public string SystemNumber
        {
            get { return systemNumber; }
            set { UpdateProperty("systemNumber", value); }
        }

        [PropertyMapping("[RecurrenceType]", DbType.Int32)]
        public RecurrenceType RecurrenceType
        {
            get { return recurrenceType; }
            set { UpdateProperty("recurrenceType", value); }
        }

        [PropertyMapping("[RecurrenceUnit]", DbType.Int32)]
        public int RecurrenceUnit
        {
            get { return recurrenceUnit; }
            set { UpdateProperty("recurrenceUnit", value); }
        }

        [PropertyMapping("[Days]", DbType.Int32)]
        public List<int> Days
        {
            get { return days; }
            // The cast selects the IList overload, and the field then holds the caller's list
            // itself. Later edits made through the getter's list are not marked as changed.
            set { UpdateProperty("days", (IList<int>)value); }
        }

        [PropertyMapping("[StartTime]", DbType.DateTime)]
        public DateTime StartTime
        {
            get { return startTime; }
            set { UpdateProperty("startTime", value); }
        }

        [PropertyMapping("[RangeStart]", DbType.DateTime)]
        public DateTime RangeStart
        {
            get { return rangeStart; }
            set { UpdateProperty("rangeStart", value); }
        }

        [PropertyMapping("[RangeEnd]", DbType.DateTime)]
        public DateTime RangeEnd
        {
            get { return rangeEnd; }
            set { UpdateProperty("rangeEnd", value); }
        }
    }
}
