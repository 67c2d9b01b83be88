/*
 * Maps one row of the [S_User] table to a serializable DBEntity, tying each property to a column
 * and a DbType through PropertyMapping. Getters read the backing field directly, while setters
 * pass that field's name as a string, together with the new value, to a base-class update method.
 * Password and Email go through UpdateSensitiveProperty, and every other property goes through
 * UpdateProperty. Fields, defaults and column mappings match UserEntity exactly, and only the
 * mapped table name differs.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.ORMapping;
using System;
using System.Data;

namespace SeldeRex.Entities
{
    [Serializable]
    [EntityMapping("[S_User]")]
    public class StudioUserEntity : DBEntity
    {
        private string name = null;
        /// <summary>
        /// A new instance starts in the Admin group, with IsUserLock.Disabled, zero failed logons
        /// and no password reset required.
        /// </summary>
        private GroupName groupName = GroupName.Admin;
        private string password = null;
        private string email = null;
        private int failedLogonCount = 0;
        private bool isRequirePasswordReset = false;
        private IsUserLock isUserLock = IsUserLock.Disabled;
        /// <summary>
        /// Defaults to local time when the object is constructed, so an entity that was never
        /// loaded already carries its creation moment.
        /// </summary>
        private DateTime passwordModifyDate = DateTime.Now;
        /// <summary>
        /// Nullable, so the column can hold no lock time at all.
        /// </summary>
        private DateTime? lockDateTime = null;

        [PropertyMapping("[Name]", DbType.String)]
        public string Name
        {
            get { return name; }
            // The string "name" must match the backing field that the getter reads.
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
            // Routed through the sensitive-property update, unlike the plain columns.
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
        /// The property is a bool but is declared to the mapping as DbType.Int32.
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
