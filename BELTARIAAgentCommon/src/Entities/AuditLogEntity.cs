/*
 * Maps one row of the [AuditLog] table. Each property names its column and DbType through
 * PropertyMapping, and each setter routes through UpdateProperty with the matching private field
 * name. The enum properties are mapped as Int32 columns, and Result is marked as a child entity
 * with ChildEntityOperation.SaveKey.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// One audit record; Result is stored as the ID of its result row.
    /// </summary>
    [Serializable]
    [EntityMapping("[AuditLog]")]
    public class AuditLogEntity : DBEntity
    {
        private string userID;
        private string action;
        private AuditType type;
        private AuditPriority priority;
        private string memo;
        private string source;
        private SourceType sourceType;
        private DateTime startTime;
        private DateTime endTime;
        private ResultEntity result;

        [PropertyMapping("[UserID]", DbType.String)]
        public string UserID
        {
            get { return userID; }
            set { UpdateProperty("userID", value); }
        }

        [PropertyMapping("[Action]", DbType.String)]
        public string Action
        {
            get { return action; }
            set { UpdateProperty("action", value); }
        }

        /// <summary>
        /// Stored as the enum's integer value. Renumbering AuditType members would change the
        /// meaning of rows already saved; Priority and SourceType follow the same rule.
        /// </summary>
        [PropertyMapping("[Type]", DbType.Int32)]
        public AuditType Type
        {
            get { return type; }
            set { UpdateProperty("type", value); }
        }

        [PropertyMapping("[Priority]", DbType.Int32)]
        public AuditPriority Priority
        {
            get { return priority; }
            set { UpdateProperty("priority", value); }
        }

        [PropertyMapping("[Memo]", DbType.String)]
        public string Memo
        {
            get { return memo; }
            set { UpdateProperty("memo", value); }
        }

        [PropertyMapping("[Source]", DbType.String)]
        public string Source
        {
            get { return source; }
            set { UpdateProperty("source", value); }
        }

        [PropertyMapping("[SourceType]", DbType.Int32)]
        public SourceType SourceType
        {
            get { return sourceType; }
            set { UpdateProperty("sourceType", value); }
        }

        /// <summary>
        /// A DateTime left unset is DateTime.MinValue, which lies before the earliest value a SQL
        /// Server datetime column accepts. StartTime and EndTime must be set before saving.
        /// </summary>
        [PropertyMapping("[StartTime]", DbType.DateTime)]
        public DateTime StartTime
        {
            get { return startTime; }
            set { UpdateProperty("startTime", value); }
        }

        [PropertyMapping("[EndTime]", DbType.DateTime)]
        public DateTime EndTime
        {
            get { return endTime; }
            set { UpdateProperty("endTime", value); }
        }

        [ChildEntity(ChildEntityOperation.SaveKey)]
        [PropertyMapping("[ResultID]", DbType.Int32)]
        public ResultEntity Result
        {
            get { return result; }
            set { UpdateProperty("result", value); }
        }
    }
}
