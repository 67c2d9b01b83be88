/*
 * Maps one row of the [TaskXCompany] table, linking a task ID to a system number through
 * properties tied to columns by PropertyMapping attributes. As in the session entity, setters go
 * through the inherited UpdateProperty with the backing field's name.
 */
using System;
using BELTARIA.Agent.Common.ORMapping;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// A bag class with TaskXCompany read/write properties; 
    /// results in the data layer are mapped with this class instances.
    /// </summary>
    [Serializable]
    [EntityMapping("[TaskXCompany]")]
    public class TaskXCompanyEntity : DBEntity
    {
        public const string GENERIC_SYSTEM_NUMBER = "*";
        public const string AGENTLEVEL_SYSTEM_NUMBER_ANOTATION = "";

        int taskID = 0;
        /// <summary>
        /// Starts as the "*" constant, and the SystemNumber getter turns a null field into an empty
        /// string, so callers never receive null.
        /// </summary>
        string systemNumber = GENERIC_SYSTEM_NUMBER;
        DateTime createTime = DateTime.Now;

        [PropertyMapping("[TaskID]", System.Data.DbType.Int32)]
        [NullValue(0)]
        public int TaskID
        {
            get { return taskID; }
            set { this.UpdateProperty<int>("taskID", value); }
        }

        [PropertyMapping("[SystemNumber]", System.Data.DbType.String)]
        public string SystemNumber
        {
            get { return systemNumber ?? string.Empty; }
            set { this.UpdateProperty<string>("systemNumber", value); }
        }

        [PropertyMapping("[CreateTime]", System.Data.DbType.DateTime)]
        public DateTime CreateTime
        {
            get { return createTime; }
            set { this.UpdateProperty<DateTime>("createTime", value); }
        }
    }
}
