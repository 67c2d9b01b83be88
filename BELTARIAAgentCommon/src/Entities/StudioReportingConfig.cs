/*
 * Holds the studio's reporting settings: the result sync interval, the port and the start-up flag.
 * ConfigToObject parses them from the section with fallbacks for empty entries, ObjectToConfig
 * writes back only the properties marked as changed, and Clone copies the fields.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public class StudioReportingConfig : ConfigEntity
    {
        private int syncResultInterval = 20;
        private int port = 48900;
        private bool runOnStartup = true;

        public int SyncResultInterval
        {
            get
            {
                return syncResultInterval;
            }
            set
            {
                this.UpdateProperty<int>("syncResultInterval", value);
            }
        }

        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                this.UpdateProperty<int>("port", value);
            }
        }

        public bool RunOnStartup
        {
            get
            {
                return runOnStartup;
            }
            set
            {
                this.UpdateProperty<bool>("runOnStartup", value);
            }
        }
        protected override string ConfigName => "Reporting";

        protected override string ConfigSectionName => "ReportingConfig";

        protected override string ConfigPrefixName => "RSP.Agent.Studio";

        protected override void ConfigToObject()
        {
            // Empty or missing entries fall back to 20 and 48900, which match the field defaults.
            // A non-numeric entry makes int.Parse throw FormatException.
            syncResultInterval = string.IsNullOrEmpty(Section["SyncResultInterval"]) ? 20 : int.Parse(Section["SyncResultInterval"]);
            port = string.IsNullOrEmpty(Section["Port"]) ? 48900 : int.Parse(Section["Port"]);
            // An empty entry gives false, not the field default of true. bool.Parse accepts "True"
            // or "False" in any case, which is the form runOnStartup.ToString() writes.
            runOnStartup = !string.IsNullOrEmpty(Section["RunOnStartup"]) && bool.Parse(Section["RunOnStartup"]);
        }

        protected override void ObjectToConfig()
        {
            if (IsPropertyChanged("SyncResultInterval"))
                Section["SyncResultInterval"] = syncResultInterval.ToString();

            if (IsPropertyChanged("RunOnStartup"))
                Section["RunOnStartup"] = runOnStartup.ToString();

            if (IsPropertyChanged("Port"))
            {
                Section["Port"] = port.ToString();
            }
        }

        public override object Clone()
        {
            // The fields are copied directly, so the clone's values do not pass through
            // UpdateProperty.
            StudioReportingConfig retValue = new StudioReportingConfig();  
            retValue.syncResultInterval = this.syncResultInterval;
            retValue.runOnStartup = this.runOnStartup;
            retValue.port = port;
            return retValue;
        }
    }
}
