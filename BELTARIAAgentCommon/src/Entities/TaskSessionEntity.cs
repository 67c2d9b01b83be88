/*
 * Maps one row of the [TaskSession] table to an entity whose four properties are tied to columns
 * by PropertyMapping attributes. Getters read the backing fields directly, while setters pass the
 * value and the backing field's name to the inherited UpdateProperty instead of assigning it.
 */
using System;
using BELTARIA.Agent.Common.ORMapping;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// A bag class with TaskSession read/write properties; 
    /// results in the data layer are mapped with this class instances.
    /// </summary>
    [Serializable]
    [EntityMapping("[TaskSession]")]
    public class TaskSessionEntity : DBEntity
    {
        int resultID = 0;
        string taskGuid = null;
        string sessionKey = null;
        /// <summary>
        /// Defaults to the local time when the entity is constructed, so a new entity carries a
        /// creation time even if CreateTime is never set.
        /// </summary>
        DateTime createTime = DateTime.Now;

        [PropertyMapping("[ResultID]", System.Data.DbType.Int32)]
        public int ResultID
        {
            get { return resultID; }
            set { this.UpdateProperty<int>("resultID", value); }
        }

        [PropertyMapping("[TaskGuid]", System.Data.DbType.String)]
        public string TaskGuid
        {
            get { return taskGuid; }
            set { this.UpdateProperty<string>("taskGuid", value); }
        }

        [PropertyMapping("[SessionKey]", System.Data.DbType.String)]
        public string SessionKey
        {
            get { return sessionKey; }
            set { this.UpdateProperty<string>("sessionKey", value); }
        }

        [PropertyMapping("[CreateTime]", System.Data.DbType.DateTime)]
        public DateTime CreateTime
        {
            get { return createTime; }
            set { this.UpdateProperty<DateTime>("createTime", value); }
        }
    }
}
