/*
 * Maps one row of the [TaskActivity] table recording what happened to a task, keyed by the task's
 * GUID string rather than a numeric ID. Type and Result are enums stored in Int32 columns. The
 * four-argument constructor builds a full record in one call; CreateTime is not among its
 * arguments and comes from the field initializer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// One step in a task's life (retrieved, approved, executed...) and how it ended.
    /// </summary>
    [Serializable]
    [EntityMapping("[TaskActivity]")]
    public class TaskActivityEntity : DBEntity
    {
        private string taskGuid;
        private TaskActivityType type;
        private TaskActivityResult result;
        private string message;
        /// <summary>
        /// Set to local time when the object is constructed, by either constructor, so a record
        /// built ahead of saving carries its build time unless CreateTime is set.
        /// </summary>
        private DateTime createTime = DateTime.Now;

        [PropertyMapping("[TaskGuid]", DbType.String)]
        public string TaskGuid
        {
            get { return taskGuid; }
            set { UpdateProperty("taskGuid", value); }
        }

        [PropertyMapping("[Type]", DbType.Int32)]
        public TaskActivityType Type
        {
            get { return type; }
            set { UpdateProperty("type", value); }
        }

        [PropertyMapping("[Result]", DbType.Int32)]
        public TaskActivityResult Result
        {
            get { return result; }
            set { UpdateProperty("result", value); }
        }

        [PropertyMapping("[Message]", DbType.String)]
        public string Message
        {
            get { return message; }
            set { UpdateProperty("message", value); }
        }

        [PropertyMapping("[CreateTime]", DbType.DateTime)]
        public DateTime CreateTime
        {
            get { return createTime; }
            set { UpdateProperty("createTime", value); }
        }

        public TaskActivityEntity()
        {
        }

        public TaskActivityEntity(string taskGuid, TaskActivityType type, TaskActivityResult result, string message)
        {
            // Assigns the fields directly, so these values do not pass through UpdateProperty.
            this.taskGuid = taskGuid;
            this.type = type;
            this.result = result;
            this.message = message;
        }
    }
}
