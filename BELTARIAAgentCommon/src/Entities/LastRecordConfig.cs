/*
 * Tracks the last and current logon user and time plus the last result upload status and time,
 * mapped to the "lastRecord" section under its own ConfigPrefixName. Setting the current logon
 * user or time first moves the old current value into the matching last-logon property, so the
 * record keeps one step of history. ObjectToConfig always writes the last-logon pair, but writes
 * the other four entries only when IsPropertyChanged reports them.
 */
using System;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public class LastRecordConfig : ConfigEntity
    {
        private string lastLogonUserName = null;
        /// <summary>
        /// These timestamps start at construction time and are replaced when ConfigToObject loads
        /// the section.
        /// </summary>
        private DateTime lastLogonTime = DateTime.Now;
        private string currentLogonUserName = null;
        private DateTime currentLogonTime = DateTime.Now;
        private ResultUploadStatus uploadResultStatus = ResultUploadStatus.None;
        private DateTime lastUploadResultTime = DateTime.Now;

        public string LastLogonUserName
        {
            get
            {
                return this.lastLogonUserName;
            }
            // Private, so the last-logon values change only through the current-logon setters or a
            // load.
            private set
            {
                this.UpdateProperty("lastLogonUserName", value);
            }
        }

        public DateTime LastLogonTime
        {
            get
            {
                return this.lastLogonTime;
            }
            private set
            {
                this.UpdateProperty("lastLogonTime", value);
            }
        }

        public string CurrentLogonUserName
        {
            get
            {
                return this.currentLogonUserName;
            }
            set
            {
                // The old current name must be copied before UpdateProperty receives the new one.
                // For example, with current "A", setting "B" passes "A" to LastLogonUserName and
                // then "B" to UpdateProperty.
                this.LastLogonUserName = this.currentLogonUserName;
                this.UpdateProperty("currentLogonUserName", value);
            }
        }

        public DateTime CurrentLogonTime
        {
            get
            {
                return this.currentLogonTime;
            }
            set
            {
                // Same shift as the user name: the previous current time goes to LastLogonTime
                // before the new time is passed on.
                this.LastLogonTime = this.currentLogonTime;
                this.UpdateProperty("currentLogonTime", value);
            }
        }

        public ResultUploadStatus UploadResultStatus
        {
            get
            {
                return this.uploadResultStatus;
            }
            set
            {
                this.UpdateProperty("uploadResultStatus", value);
            }
        }

        public DateTime LastUploadResultTime
        {
            get
            {
                return this.lastUploadResultTime;
            }
            set
            {
                this.UpdateProperty("lastUploadResultTime", value);
            }
        }

        protected override string ConfigName
        {
            get
            {
                return "Record";
            }
        }
        protected override string ConfigSectionName
        {
            get
            {
                return "lastRecord";
            }
        }
        /// <summary>
        /// Among these entities only this one overrides the prefix, returning the service name
        /// instead of the inherited value.
        /// </summary>
        protected override string ConfigPrefixName
        {
            get
            {
                return "BELTARIA.Agent.Service";
            }
        }

        protected override void ConfigToObject()
        {
            this.lastLogonUserName = this.Section["LastLogonUserName"];
            this.lastLogonTime = DateUtility.Parse(this.Section["LastLogonTime"]);
            this.currentLogonUserName = this.Section["CurrentLogonUserName"];
            this.currentLogonTime = DateUtility.Parse(this.Section["CurrentLogonTime"]);
            // Enum.Parse throws when the entry is missing or names no ResultUploadStatus member.
            // The load then stops here, after the logon fields above are already set.
            this.uploadResultStatus = (ResultUploadStatus)Enum.Parse(typeof(ResultUploadStatus), this.Section["UploadResultStatus"]);            
            this.lastUploadResultTime = DateUtility.Parse(this.Section["LastUploadResultTime"]);
        }

        protected override void ObjectToConfig()
        {
            this.Section["LastLogonUserName"] = this.lastLogonUserName;
            this.Section["LastLogonTime"] = DateUtility.ToLocalInternalString(this.lastLogonTime);
            // These four entries keep their stored text unless IsPropertyChanged reports the named
            // property, whereas the last-logon pair above is rewritten on every save.
            if (this.IsPropertyChanged("CurrentLogonUserName")) this.Section["CurrentLogonUserName"] = this.currentLogonUserName;
            if (this.IsPropertyChanged("CurrentLogonTime")) this.Section["CurrentLogonTime"] = DateUtility.ToLocalInternalString(this.currentLogonTime);
            if (this.IsPropertyChanged("UploadResultStatus")) this.Section["UploadResultStatus"] = this.uploadResultStatus.ToString();            
            if (this.IsPropertyChanged("LastUploadResultTime")) this.Section["LastUploadResultTime"] = DateUtility.ToLocalInternalString(this.lastUploadResultTime);
        }

        public override object Clone()
        {
            // Copies all six fields; they are value types or strings, so the copy shares no
            // mutable state with this instance.
            LastRecordConfig config = new LastRecordConfig();
            config.lastLogonUserName = this.lastLogonUserName;
            config.lastLogonTime = this.lastLogonTime;
            config.currentLogonUserName = this.currentLogonUserName;
            config.currentLogonTime = this.currentLogonTime;
            config.uploadResultStatus = this.uploadResultStatus;
            config.lastUploadResultTime = this.lastUploadResultTime;

            return config;
        }
    }
}
