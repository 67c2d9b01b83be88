/*
 * Maps one row of the [CorruptionFlag] table to an entity: the company, the GUID of the healing
 * task, a fixing-failed flag, when the issue was raised and when fixing was last tried, and the
 * task priority. Each property is bound to its column by PropertyMapping and changed through
 * UpdateProperty with the backing field's name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// A detected corruption of a company database and the healing task for it.
    /// </summary>
    [Serializable]
    [EntityMapping("[CorruptionFlag]")]
    public class CorruptionFlagEntity : DBEntity
    {
        private int companyID;
        private string healingTaskGUID;
        private bool fixingFailedFlag;
        private DateTime issueDateTime;
        private DateTime lastFixingDateTime;
        private TaskPriority priority;

        [PropertyMapping("[CompanyID]", DbType.Int32)]
        public int CompanyID
        {
            get { return companyID; }
            set { UpdateProperty("companyID", value); }
        }

        [PropertyMapping("[HealingTaskGUID]", DbType.String)]
        public string HealingTaskGUID
        {
            get { return healingTaskGUID; }
            set { UpdateProperty("healingTaskGUID", value); }
        }

        /// <summary>
        /// The column is declared with DbType.Int32 even though the property is a bool.
        /// </summary>
        [PropertyMapping("[FixingFailedFlag]", DbType.Int32)]
        public bool FixingFailedFlag
        {
            get { return fixingFailedFlag; }
            set { UpdateProperty("fixingFailedFlag", value); }
        }

        [PropertyMapping("[IssueDateTime]", DbType.DateTime)]
        public DateTime IssueDateTime
        {
            get { return issueDateTime; }
            set { UpdateProperty("issueDateTime", value); }
        }

        [PropertyMapping("[LastFixingDateTime]", DbType.DateTime)]
        public DateTime LastFixingDateTime
        {
            get { return lastFixingDateTime; }
            set { UpdateProperty("lastFixingDateTime", value); }
        }

        /// <summary>
        /// The TaskPriority enum is declared with DbType.Int32, the same numeric column type as the
        /// other enum-free integer fields.
        /// </summary>
        [PropertyMapping("[Priority]", DbType.Int32)]
        public TaskPriority Priority
        {
            get { return priority; }
            set { UpdateProperty("priority", value); }
        }
    }
}
