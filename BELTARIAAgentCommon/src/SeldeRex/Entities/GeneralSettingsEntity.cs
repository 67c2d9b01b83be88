/*
 * Maps the S_GeneralSettings row, which holds password and lockout policy values: failed logon
 * limit, password expiry days, count of historical passwords, initial password expiry, log
 * retention period, permanent lock and auto-unlock time. Every column is mapped as DbType.String,
 * so callers parse any numeric or flag meaning themselves. Getters return the private fields, and
 * setters pass the field name and value to the base class's UpdateProperty instead of assigning
 * directly.
 */
namespace SeldeRex.Entities
{
    using System;
    using System.Data;
    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.ORMapping;

    [Serializable]
    [EntityMapping("[S_GeneralSettings]")]
    public class GeneralSettingsEntity : DBEntity
    {
        /// <summary>
        /// These fields start as empty strings rather than null, so an unset setting reads as ""
        /// and int.Parse on it throws.
        /// </summary>
        private string failedLogonLimit = string.Empty;
        private string passwordExpiryDays = string.Empty;
        private string historicalPasswordsCount = string.Empty;
        private string initialPasswordExpiry = string.Empty;
        private string logRetentionPeriodCount = string.Empty;
        private string lockPermanently = string.Empty;
        private string autoUnlockTime = string.Empty;

        [PropertyMapping("[FailedLogonLimit]", DbType.String)]
        public string FailedLogonLimit
        {
            get
            {
                return this.failedLogonLimit;
            }
            set
            {
                // The literal "failedLogonLimit" must keep naming the field above, since the
                // getter reads only that field.
                this.UpdateProperty<string>("failedLogonLimit", value);
            }
        }

        [PropertyMapping("[PasswordExpiryDays]", DbType.String)]
        public string PasswordExpiryDays
        {
            get
            {
                return this.passwordExpiryDays;
            }
            set
            {
                this.UpdateProperty<string>("passwordExpiryDays", value);
            }
        }

        [PropertyMapping("[HistoricalPasswordsCount]", DbType.String)]
        public string HistoricalPasswordsCount
        {
            get
            {
                return this.historicalPasswordsCount;
            }
            set
            {
                this.UpdateProperty<string>("historicalPasswordsCount", value);
            }
        }

        [PropertyMapping("[InitialPasswordExpiry]", DbType.String)]
        public string InitialPasswordExpiry
        {
            get
            {
                return this.initialPasswordExpiry;
            }
            set
            {
                this.UpdateProperty<string>("initialPasswordExpiry", value);
            }
        }

        [PropertyMapping("[LogRetentionPeriodCount]", DbType.String)]
        public string LogRetentionPeriodCount
        {
            get
            {
                return this.logRetentionPeriodCount;
            }
            set
            {
                this.UpdateProperty<string>("logRetentionPeriodCount", value);
            }
        }

        [PropertyMapping("[LockPermanently]", DbType.String)]
        public string LockPermanently
        {
            get
            {
                return this.lockPermanently;
            }
            set
            {
                this.UpdateProperty<string>("lockPermanently", value);
            }
        }

        /// <summary>
        /// Unlike the DateTime columns in SessionEntity and RecentPasswordEntity, this time is
        /// stored as a string, so its format is whatever the writing code puts there.
        /// </summary>
        [PropertyMapping("[AutoUnlockTime]", DbType.String)]
        public string AutoUnlockTime
        {
            get
            {
                return this.autoUnlockTime;
            }
            set
            {
                this.UpdateProperty<string>("autoUnlockTime", value);
            }
        }
    }
}
