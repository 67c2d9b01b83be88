/*
 * Maps a RecentPassword row holding a stored password string and its creation time. Unlike the
 * other entities here, both setters assign the fields directly rather than going through
 * UpdateProperty.
 */
namespace SeldeRex.Entities
{
    using System;
    using System.Data;
    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.ORMapping;

    [Serializable()]
    [EntityMapping("[RecentPassword]")]
    public class RecentPasswordEntity : DBEntity
    {
        private string password = null;
        /// <summary>
        /// A new entity carries its local construction time as CreateTime until a value is assigned
        /// or loaded.
        /// </summary>
        private DateTime createTime = DateTime.Now;

        [PropertyMapping("[Password]", DbType.String)]
        public string Password
        {
            get
            {
                return this.password;
            }

            set
            {
                this.password = value;
            }
        }

        [PropertyMapping("[CreateTime]", DbType.DateTime)]
        public DateTime CreateTime
        {
            get
            {
                return this.createTime;
            }

            set
            {
                this.createTime = value;
            }
        }
    }
}
