/*
 * Holds the agent's download settings as typed fields and converts them to and from a string-keyed
 * config section. Property getters read the private fields directly, while setters hand the value
 * to the base class through UpdateProperty, or through UpdateSensitiveProperty for the password,
 * instead of assigning the field. ConfigToObject parses each Section string into its field and
 * decrypts the stored user and password. ObjectToConfig formats every field back into Section
 * strings and encrypts them again. Clone copies the fields straight into a new instance, without
 * going through the setters.
 */
using System;

using BELTARIA.Agent.Common.Utilities.Inheritance;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Rules for downloading updates, stored in the "downloadConfig" section of the "Download"
    /// config. No ConfigPrefixName override appears here, unlike the connection configs.
    /// </summary>
    [Serializable]
    public class DownloadConfig : ConfigEntity
    {
        /// <summary>
        /// Each setter passes the exact name of its backing field as a string, so a field rename
        /// must change that string as well.
        /// </summary>
        public string DownloadPath
        {
            get { return this.downloadPath; }
            set { UpdateProperty("downloadPath", value); }
        }
        
        public DownloadAction RSPAction
        {
            get { return this.rspAction; }
            set { UpdateProperty("rspAction", value); }
        }

        public DownloadAction B1Action
        {
            get { return this.b1Action; }
            set { UpdateProperty("b1Action", value); }
        }

        public bool DownloadEnable
        {
            get { return this.downloadEnable; }
            set { UpdateProperty("downloadEnable", value); }
        }

        public string DownloadUser
        {
            get { return this.downloadUser; }
            set { UpdateProperty("downloadUser", value); }
        }

        /// <summary>
        /// Only this property goes through UpdateSensitiveProperty; every other setter here uses
        /// UpdateProperty.
        /// </summary>
        public string DownloadPassword
        {
            get { return this.downloadPassword; }
            set { UpdateSensitiveProperty("downloadPassword", value); }
        }

        public bool DownloadTimeLimitEnable
        {
            get { return this.downloadTimeLimitEnable; }
            set { UpdateProperty("downloadTimeLimitEnable", value); }
        }

        public bool DownloadSpeedLimitEnable
        {
            get { return this.downloadSpeedLimitEnable; }
            set { UpdateProperty("downloadSpeedLimitEnable", value); }
        }

        public DateTime DownloadStartTime
        {
            get { return this.downloadStartTime; }
            set { UpdateProperty("downloadStartTime", value); }
        }

        public DateTime DownloadEndTime
        {
            get { return this.downloadEndTime; }
            set { UpdateProperty("downloadEndTime", value); }
        }

        public int DownloadSpeedLimit
        {
            get { return this.downloadSpeedLimit; }
            set { UpdateProperty("downloadSpeedLimit", value); }
        }
        
        public int MaximumDirectorySize
        {
            get { return this.maximumDirectorySize; }
            set { UpdateProperty("maximumDirectorySize", value); }
        }

        /// <summary>
        /// Together with ConfigSectionName, this picks the config and section whose Section both
        /// conversion methods read and write.
        /// </summary>
        protected override string ConfigName
        {
            get { return "Download"; }
        }

        protected override string ConfigSectionName
        {
            get { return "downloadConfig"; }
        }

        protected override void ConfigToObject()
        {
            // The stored path goes through ValidateFolderPath before it is kept.
            this.downloadPath = Common.Utilities.Utility.ValidateFolderPath(this.Section["DownloadPath"]);
            // Actions are stored as integers. Int32.Parse throws on a missing or non-numeric
            // value, and a number with no matching DownloadAction member is still cast without a
            // check.
            this.rspAction = (DownloadAction)Int32.Parse(this.Section["RSPAction"]);
            this.b1Action = (DownloadAction)Int32.Parse(this.Section["B1Action"]);
            // TryParse leaves downloadEnable false when the value is missing or malformed, while
            // the other flags below use Boolean.Parse and throw.
            Boolean.TryParse(this.Section["DownloadEnable"], out this.downloadEnable);
            // The stored user name is decrypted first, and the result decides which value is kept
            // on the next line.
            var decryptedUsername = ProtectedDataCryptographer.Decrypt(this.Section["DownloadUser"]);
            // If decryption yields null or empty, the stored text itself is kept, so a user name
            // that was written unencrypted still loads.
            downloadUser = string.IsNullOrEmpty(decryptedUsername) ? this.Section["DownloadUser"] : decryptedUsername;
            // The password has no such fallback, so whatever Decrypt returns becomes the field
            // value.
            downloadPassword = ProtectedDataCryptographer.Decrypt(this.Section["DownloadPassword"]);
            // Boolean.Parse ignores case, so "true" written by ObjectToConfig and "True" both
            // load, but a missing key throws.
            this.downloadTimeLimitEnable = Boolean.Parse(this.Section["DownloadTimeLimitEnable"]);
            // Start and end times go through DateUtility and are written back with
            // ToLocalInternalShortString.
            this.downloadStartTime = DateUtility.Parse(this.Section["DownloadStartTime"]);
            this.downloadEndTime = DateUtility.Parse(this.Section["DownloadEndTime"]);
            this.downloadSpeedLimitEnable = Boolean.Parse(this.Section["DownloadSpeedLimitEnable"]);
            // This throws on a missing or non-numeric value, while the next line's TryParse leaves
            // the size at 0 in that case.
            this.downloadSpeedLimit = Int32.Parse(this.Section["DownloadSpeedLimit"]);            
            Int32.TryParse(this.Section["MaximumDirectorySize"], out this.maximumDirectorySize);
        }

        /// <summary>
        /// Unlike the connection configs, every key is written on each save, whether it changed or
        /// not.
        /// </summary>
        protected override void ObjectToConfig()
        {
            // The path is written back as it is held, which is the value returned by
            // ValidateFolderPath on load or the value set later.
            this.Section["DownloadPath"] = this.downloadPath;
            // The enum is stored as its underlying number, the form Int32.Parse and the cast in
            // ConfigToObject expect.
            this.Section["RSPAction"] = ((int)this.rspAction).ToString();
            this.Section["B1Action"] = ((int)this.b1Action).ToString();
            // Booleans are written lowercase, for example "true". Boolean.Parse accepts that on
            // load.
            this.Section["DownloadEnable"] = this.downloadEnable.ToString().ToLower();
            // An empty or null user name is saved as an empty string rather than encrypted. On
            // load, if Decrypt yields nothing for it, the raw empty text is used.
            this.Section["DownloadUser"] = string.IsNullOrEmpty(this.downloadUser) ? string.Empty : ProtectedDataCryptographer.Encrypt(downloadUser);
            // The password is encrypted even when empty, unlike the user name above.
            this.Section["DownloadPassword"] = ProtectedDataCryptographer.Encrypt(downloadPassword);
            this.Section["DownloadTimeLimitEnable"] = this.downloadTimeLimitEnable.ToString().ToLower();            
            // ToLocalInternalShortString is the writing half of DateUtility.Parse, so the times
            // survive a save and load cycle in that format.
            this.Section["DownloadStartTime"] = DateUtility.ToLocalInternalShortString(this.downloadStartTime);
            this.Section["DownloadEndTime"] = DateUtility.ToLocalInternalShortString(this.downloadEndTime);
            this.Section["DownloadSpeedLimitEnable"] = this.downloadSpeedLimitEnable.ToString().ToLower();     
            this.Section["DownloadSpeedLimit"] = this.downloadSpeedLimit.ToString();
            this.Section["MaximumDirectorySize"] = this.maximumDirectorySize.ToString();
        }

        /// <summary>
        /// MaximumDirectorySize is copied along with the other settings.
        /// </summary>
        public override object Clone()
        {
            // The fields are assigned directly, so the copy bypasses UpdateProperty and
            // UpdateSensitiveProperty. The strings are shared with the original, which is harmless
            // because strings are immutable.
            var config = new DownloadConfig();
            config.downloadPath = this.downloadPath;
            config.rspAction = this.rspAction;
            config.b1Action = this.b1Action;
            config.downloadEnable = this.downloadEnable;
            config.downloadUser = this.downloadUser;
            config.downloadPassword = this.downloadPassword;
            config.downloadSpeedLimitEnable = this.downloadSpeedLimitEnable;
            config.downloadStartTime = this.downloadStartTime;
            config.downloadEndTime = this.downloadEndTime;
            config.downloadTimeLimitEnable = this.downloadTimeLimitEnable;
            config.downloadSpeedLimit = this.downloadSpeedLimit;
            config.maximumDirectorySize = this.maximumDirectorySize;
            return config;
        }

        #region private attributes

        /// <summary>
        /// The path stays null until ConfigToObject runs or the property is set.
        /// </summary>
        private string downloadPath = null;
        /// <summary>
        /// Both actions start as SendNotification when no config has been loaded.
        /// </summary>
        private DownloadAction rspAction = DownloadAction.SendNotification;
        private DownloadAction b1Action = DownloadAction.SendNotification;
        private bool downloadEnable = false;
        private string downloadUser = "";
        private string downloadPassword = "";
        private bool downloadTimeLimitEnable = false;
        private bool downloadSpeedLimitEnable = false;
        /// <summary>
        /// The start and end times take the construction moment, so an instance that is never
        /// loaded carries its creation time. Clone overwrites both values.
        /// </summary>
        private DateTime downloadStartTime = DateTime.Now;
        private DateTime downloadEndTime = DateTime.Now;
        private int downloadSpeedLimit = 0;     
        /// <summary>
        /// Stays 0 when the stored value is missing or malformed, because Int32.TryParse writes 0
        /// on failure.
        /// </summary>
        private int maximumDirectorySize = 0;
        #endregion
    }
}
