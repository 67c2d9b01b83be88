/*
 * Maps one row of the [User] table to a serializable DBEntity, each property bound to a column and
 * DbType through PropertyMapping. Reads come straight from the private fields; writes hand the
 * field's name as a string and the value to the base class. Password and Email use
 * UpdateSensitiveProperty, and all other properties use UpdateProperty. It keeps the same fields,
 * defaults and column names as StudioUserEntity, and only the table differs.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.ORMapping;
using System;
using System.Data;

namespace SeldeRex.Entities
{
    [Serializable]
    [EntityMapping("[User]")]
    public class UserEntity : DBEntity
    {
        private string name = null;
        /// <summary>
        /// Defaults give a new user the Admin group, IsUserLock.Disabled, no failed logons and no
        /// required password reset.
        /// </summary>
        private GroupName groupName = GroupName.Admin;
        private string password = null;
        private string email = null;
        private int failedLogonCount = 0;
        private bool isRequirePasswordReset = false;
        private IsUserLock isUserLock = IsUserLock.Disabled;
        /// <summary>
        /// Set to local time at construction, so an entity that was never loaded reports its
        /// creation time as the password change date.
        /// </summary>
        private DateTime passwordModifyDate = DateTime.Now;
        /// <summary>
        /// Null stands for no recorded lock time.
        /// </summary>
        private DateTime? lockDateTime = null;

        [PropertyMapping("[Name]", DbType.String)]
        public string Name
        {
            get { return name; }
            // The literal "name" has to match the backing field, or the getter and setter would
            // refer to different fields.
            set { this.UpdateProperty("name", value); }
        }

        [PropertyMapping("[GroupName]", DbType.Int32)]
        public GroupName GroupName
        {
            get { return this.groupName; }
            set { base.UpdateProperty<GroupName>("groupName", value); }
        }

        [PropertyMapping("[Password]", DbType.String)]
        public string Password
        {
            get { return this.password; }
            // Uses the sensitive-property path, as Email does below.
            set { base.UpdateSensitiveProperty("password", value); }
        }

        [PropertyMapping("[Email]", DbType.String)]
        public string Email
        {
            get { return this.email; }
            set { base.UpdateSensitiveProperty("email", value); }
        }

        [PropertyMapping("[FailedLogonCount]", DbType.Int32)]
        public int FailedLogonCount
        {
            get { return this.failedLogonCount; }
            set { base.UpdateProperty<int>("failedLogonCount", value); }
        }

        /// <summary>
        /// A bool property that the mapping declares as DbType.Int32.
        /// </summary>
        [PropertyMapping("[IsRequirePasswordReset]", DbType.Int32)]
        public bool IsRequirePasswordReset
        {
            get { return this.isRequirePasswordReset; }
            set { base.UpdateProperty<bool>("isRequirePasswordReset", value); }
        }

        [PropertyMapping("[IsUserLock]", DbType.Int32)]
        public IsUserLock IsUserLock
        {
            get { return this.isUserLock; }
            set { base.UpdateProperty<IsUserLock>("isUserLock", value); }
        }

        [PropertyMapping("[PasswordModifyDate]", DbType.DateTime)]
        public DateTime PasswordModifyDate
        {
            get { return this.passwordModifyDate; }
            set { base.UpdateProperty<DateTime>("passwordModifyDate", value); }
        }

        [PropertyMapping("[LockDateTime]", DbType.DateTime)]
        public DateTime? LockDateTime
        {
            get { return this.lockDateTime; }
            set { base.UpdateProperty<DateTime?>("lockDateTime", value); }
        }
    }

}
