/*
 * Maps an S_Sessions row: a session id, the user name it belongs to and the time of its last
 * activity. The getters return the private fields, and the setters pass the field name and value
 * to the base class's UpdateProperty.
 */
namespace SeldeRex.Entities
{
    using System;
    using System.Data;
    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.ORMapping;

    [Serializable()]
    [EntityMapping("[S_Sessions]")]
    public class SessionEntity : DBEntity
    {
        private string sessionId = null;
        private string username = null;
        /// <summary>
        /// A new entity starts with the local construction time, so a session saved without setting
        /// this value is stored with that time.
        /// </summary>
        private DateTime lastActivityTime = DateTime.Now;

        [PropertyMapping("[SessionId]", DbType.String)]
        public string SessionId
        {
            get
            {
                return this.sessionId;
            }
            set
            {
                this.UpdateProperty<string>("sessionId", value);
            }
        }

        [PropertyMapping("[Username]", DbType.String)]
        public string Username
        {
            get
            {
                return this.username;
            }
            set
            {
                this.UpdateProperty<string>("username", value);
            }
        }

        [PropertyMapping("[LastActivityTime]", DbType.DateTime)]
        public DateTime LastActivityTime
        {
            get
            {
                return this.lastActivityTime;
            }
            set
            {
                this.UpdateProperty<DateTime>("lastActivityTime", value);
            }
        }
    }
}
