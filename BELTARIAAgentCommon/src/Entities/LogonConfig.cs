/*
 * Holds logon and password policy values for the "logonConfig" section of the "Users" config:
 * failed logon count, history sizes, password expiry, log retention, permanent locking and
 * auto-unlock time. Each field starts from a public default constant. ConfigToObject overwrites a
 * field only when its entry is non-empty, and ObjectToConfig always writes all eight back as
 * strings, so a section with gaps loads with defaults and is complete after the next save.
 */
using System;
using BELTARIA.Agent.Common.Runtime.Environment;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Security.Asymmetric;
using BELTARIA.Agent.Common.Logging;
namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public class LogonConfig : ConfigEntity
    {
        /// <summary>
        /// Initialized from the constants below; a const can be referenced before its declaration
        /// in a class, so this order is valid.
        /// </summary>
        private uint failedLogonCount = DefaultFailedLogonCount;
        private uint logonHistoryCount = DefaultLogonHistoryCount;
        private uint historicalPasswordsCount = DefaultHistoricalPasswordsCount;
        private uint passwordExpiryDays = DefaultPasswordExpiryDays;
        private uint logRetentionPeriodCount = DefaultLogRetentionPeriodCount;
        private uint initialPasswordExpiry = DefaultInitialPasswordExpiry;
        private bool lockPermanently = DefaultLockPermanentlyField;
        private uint autoUnlockTime = DefaultAutoUnlockTime;

        /// <summary>
        /// These public defaults remain in the fields for any key whose entry is blank or missing
        /// when ConfigToObject runs.
        /// </summary>
        public const uint DefaultFailedLogonCount = 3;
        public const uint DefaultLogonHistoryCount = 50;
        public const uint DefaultHistoricalPasswordsCount = 5;
        public const uint DefaultPasswordExpiryDays = 30;
        public const uint DefaultInitialPasswordExpiry = 30;
        public const uint DefaultLogRetentionPeriodCount = 90;
        public const bool DefaultLockPermanentlyField = true;
        public const uint DefaultAutoUnlockTime = 15;
        public uint FailedLogonCount
        {
            get
            {
                return this.failedLogonCount;
            }
            set
            {
                this.UpdateProperty("failedLogonCount", value);
            }
        }

        public uint LogonHistoryCount
        {
            get
            {
                return this.logonHistoryCount;
            }
            set
            {
                this.UpdateProperty("logonHistoryCount", value);
            }
        }

        public uint HistoricalPasswordsCount
        {
            get
            {
                return this.historicalPasswordsCount;
            }
            set
            {
                this.UpdateProperty("historicalPasswordsCount", value);
            }
        }

        public uint PasswordExpiryDays
        {
            get
            {
                return this.passwordExpiryDays;
            }
            set
            {
                this.UpdateProperty("passwordExpiryDays", value);
            }
        }

        public uint LogRetentionPeriodCount
        {
            get
            {
                return this.logRetentionPeriodCount;
            }
            set
            {
                this.UpdateProperty("logRetentionPeriodCount", value);
            }
        }

        public uint InitialPasswordExpiry
        {
            get
            {
                return this.initialPasswordExpiry;
            }
            set
            {
                this.UpdateProperty("initialPasswordExpiry", value);
            }
        }

        public bool LockPermanently
        {
            get
            {
                return this.lockPermanently;
            }
            set
            {
                this.UpdateProperty("lockPermanently", value);
            }
        }

        public uint AutoUnlockTime
        {
            get
            {
                return this.autoUnlockTime;
            }
            set
            {
                // Passes the value as uint?, unlike the other setters, which pass uint or bool;
                // the implicit conversion from uint always yields a non-null value.
                this.UpdateProperty<uint?>("autoUnlockTime", value);
            }
        }

        protected override void ConfigToObject()
        {
            // Blank entries are skipped, so with no FailedLogonCount key the field stays 3. A
            // present but invalid entry such as "-1" or "abc" still makes uint.Parse throw, and
            // the keys after it are then not read.
            if (!string.IsNullOrEmpty(this.Section["FailedLogonCount"])) this.failedLogonCount = uint.Parse(this.Section["FailedLogonCount"]);
            if (!string.IsNullOrEmpty(this.Section["LogonHistoryCount"])) this.logonHistoryCount = uint.Parse(this.Section["LogonHistoryCount"]);
            if (!string.IsNullOrEmpty(this.Section["HistoricalPasswordsCount"])) this.historicalPasswordsCount = uint.Parse(this.Section["HistoricalPasswordsCount"]);
            if (!string.IsNullOrEmpty(this.Section["PasswordExpiryDays"])) this.passwordExpiryDays = uint.Parse(this.Section["PasswordExpiryDays"]);
            // bool.Parse accepts "True" or "False" in any letter case, which matches what
            // ObjectToConfig writes.
            if (!string.IsNullOrEmpty(this.Section["LockPermanently"])) this.lockPermanently = bool.Parse(this.Section["LockPermanently"]);
            if (!string.IsNullOrEmpty(this.Section["AutoUnlockTime"])) this.autoUnlockTime = uint.Parse(this.Section["AutoUnlockTime"]);
            if (!string.IsNullOrEmpty(this.Section["LogRetentionPeriodCount"])) this.logRetentionPeriodCount = uint.Parse(this.Section["LogRetentionPeriodCount"]);
            if (!string.IsNullOrEmpty(this.Section["InitialPasswordExpiry"])) this.initialPasswordExpiry = uint.Parse(this.Section["InitialPasswordExpiry"]);
        }

        protected override void ObjectToConfig()
        {
            // Every field is written, including those left at defaults because their entry was
            // blank, so the saved section afterwards holds all eight keys.
            this.Section["FailedLogonCount"] = this.failedLogonCount.ToString();
            this.Section["LogonHistoryCount"] = this.logonHistoryCount.ToString();
            this.Section["HistoricalPasswordsCount"] = this.historicalPasswordsCount.ToString();
            this.Section["PasswordExpiryDays"] = this.passwordExpiryDays.ToString();
            this.Section["LockPermanently"] = this.lockPermanently.ToString();
            this.Section["AutoUnlockTime"] = this.autoUnlockTime.ToString();
            this.Section["LogRetentionPeriodCount"] = this.logRetentionPeriodCount.ToString();
            this.Section["InitialPasswordExpiry"] = this.initialPasswordExpiry.ToString();
        }

        protected override string ConfigName
        {
            get
            {
                return "Users";
            }
        }

        protected override string ConfigSectionName
        {
            get
            {
                return "logonConfig";
            }
        }

        /// <summary>
        /// Copies all eight policy fields into a new instance, so the copy matches this one field
        /// for field.
        /// </summary>
        public override object Clone()
        {
            LogonConfig config = new LogonConfig();
            config.failedLogonCount = this.failedLogonCount;
            config.logonHistoryCount = this.logonHistoryCount;
            config.historicalPasswordsCount = this.historicalPasswordsCount;
            config.passwordExpiryDays = this.passwordExpiryDays;
            config.lockPermanently = this.lockPermanently;
            config.autoUnlockTime = this.autoUnlockTime;
            config.logRetentionPeriodCount = this.logRetentionPeriodCount;
            config.initialPasswordExpiry = this.initialPasswordExpiry;

            return config;
        }
    }
}
