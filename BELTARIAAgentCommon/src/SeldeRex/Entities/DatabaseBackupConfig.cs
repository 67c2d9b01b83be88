/*
 * Holds the backup target settings and maps them to and from the databaseBackup config section.
 * ConfigToObject reads each key into its field, decrypting the password with
 * ProtectedDataCryptographer. ObjectToConfig writes the fields back and encrypts the password on
 * the way out. Clone produces a separate instance with the same field values.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using SeldeRex.Entities;

namespace SeldeRex.Entities
{
    /// <summary>
    /// Where database backups go, the account that writes them, and which kinds are enabled.
    /// </summary>
    [Serializable]
    public class DatabaseBackupConfig : ConfigEntity
    {
        private string backupPath;
        private string backupDrive;
        private string userName;
        private string password;
        private bool enableMSSQLBackupStrategy;
        private bool enableHANABackupStrategy;
        private bool enableRSPBackupStrategy;

        public string BackupPath
        {
            get { return backupPath; }
            set { UpdateProperty("backupPath", value); }
        }

        public string BackupDrive
        {
            get { return backupDrive; }
            set { UpdateProperty("backupDrive", value); }
        }

        public string UserName
        {
            get { return userName; }
            set { UpdateProperty("userName", value); }
        }

        public string Password
        {
            get { return password; }
            set { UpdateSensitiveProperty("password", value); }
        }

        public bool EnableMSSQLBackupStrategy
        {
            get { return enableMSSQLBackupStrategy; }
            set { UpdateProperty("enableMSSQLBackupStrategy", value); }
        }

        public bool EnableHANABackupStrategy
        {
            get { return enableHANABackupStrategy; }
            set { UpdateProperty("enableHANABackupStrategy", value); }
        }

        public bool EnableRSPBackupStrategy
        {
            get { return enableRSPBackupStrategy; }
            set { UpdateProperty("enableRSPBackupStrategy", value); }
        }

        protected override string ConfigName
        {
            get { return "DatabaseBackup"; }
        }

        protected override string ConfigSectionName
        {
            get { return "databaseBackupConfig"; }
        }

        /// <summary>
        /// The three strategy flags change only when their text parses as a boolean, so a missing
        /// or malformed key keeps the current value; the comparison ignores case, so True and true
        /// both give true.
        /// </summary>
        protected override void ConfigToObject()
        {
            RSPConfigSection section = this.Section;
            // With an empty prefix, the keys are the bare names, such as BackupPath.
            string prefix = string.Empty;
            backupPath = section[prefix + "BackupPath"];
            backupDrive = section[prefix + "BackupDrive"];
            userName = section[prefix + "UserName"];
            // A missing Password value is replaced by an empty string before Decrypt is called.
            password = ProtectedDataCryptographer.Decrypt(section[prefix + "Password"] ?? "");
            { bool v; if (bool.TryParse(section[prefix + "EnableMSSQLBackupStrategy"], out v)) enableMSSQLBackupStrategy = v; }
            { bool v; if (bool.TryParse(section[prefix + "EnableHANABackupStrategy"], out v)) enableHANABackupStrategy = v; }
            { bool v; if (bool.TryParse(section[prefix + "EnableRSPBackupStrategy"], out v)) enableRSPBackupStrategy = v; }
        }

        protected override void ObjectToConfig()
        {
            RSPConfigSection section = this.Section;
            string prefix = string.Empty;
            // Null strings are stored as empty strings.
            section[prefix + "BackupPath"] = backupPath ?? string.Empty;
            section[prefix + "BackupDrive"] = backupDrive ?? string.Empty;
            section[prefix + "UserName"] = userName ?? string.Empty;
            // The password appears in the section only in encrypted form, which ConfigToObject
            // decrypts when it reads it back.
            section[prefix + "Password"] = ProtectedDataCryptographer.Encrypt(password);
            // bool.ToString writes True or False, which bool.TryParse in ConfigToObject reads
            // back.
            section[prefix + "EnableMSSQLBackupStrategy"] = enableMSSQLBackupStrategy.ToString();
            section[prefix + "EnableHANABackupStrategy"] = enableHANABackupStrategy.ToString();
            section[prefix + "EnableRSPBackupStrategy"] = enableRSPBackupStrategy.ToString();
        }

        public override object Clone()
        {
            // The copy is filled field by field without the setters, so no UpdateProperty or
            // UpdateSensitiveProperty call runs; only the seven fields declared here are copied.
            DatabaseBackupConfig copy = new DatabaseBackupConfig();
            copy.backupPath = this.backupPath;
            copy.backupDrive = this.backupDrive;
            copy.userName = this.userName;
            copy.password = this.password;
            copy.enableMSSQLBackupStrategy = this.enableMSSQLBackupStrategy;
            copy.enableHANABackupStrategy = this.enableHANABackupStrategy;
            copy.enableRSPBackupStrategy = this.enableRSPBackupStrategy;
            return copy;
        }
    }
}
