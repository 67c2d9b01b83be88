namespace BELTARIA.Agent.Console.RSPAgentServiceClient {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DBBackupEntity", Namespace = "http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ConnectionEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1CommonDBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RSPInfoEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CompanyEntity))]
    public class DBBackupEntity : DBEntity {
        private string backupStrategyField;

        private string currentVersionField;

        private string dataBaseNameField;

        private bool dbccEnableField;

        private StrategyType deltaBackupField;

        private bool deltaBackupEnableField;

        private BackupDate deltaBackupTimeField;

        private StrategyType diffBackupField;

        private bool diffBackupEnableField;

        private BackupDate diffBackupTimeField;

        private bool driverInstalledField;

        private StrategyType fullBackupField;

        private bool fullBackupEnableField;

        private BackupDate fullBackupTimeField;

        private EnableZip fullBackupZipField;

        private StrategyType instanceBackupField;

        private bool instanceBackupDeleteBackupsField;

        private bool instanceBackupEnableField;

        private BackupDate instanceBackupTimeField;

        private KillOtherSessions killOtherSessionsField;

        private bool performOnProductSchemasOnlyField;

        private ServerStatus serverStatusField;

        private bool validateEnableField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string backupStrategy {
            get {
                return this.backupStrategyField;
            }
            set {
                if ((object.ReferenceEquals(this.backupStrategyField, value) != true)) {
                    this.backupStrategyField = value;
                    this.RaisePropertyChanged("backupStrategy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string currentVersion {
            get {
                return this.currentVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.currentVersionField, value) != true)) {
                    this.currentVersionField = value;
                    this.RaisePropertyChanged("currentVersion");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string dataBaseName {
            get {
                return this.dataBaseNameField;
            }
            set {
                if ((object.ReferenceEquals(this.dataBaseNameField, value) != true)) {
                    this.dataBaseNameField = value;
                    this.RaisePropertyChanged("dataBaseName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool dbccEnable {
            get {
                return this.dbccEnableField;
            }
            set {
                if ((this.dbccEnableField.Equals(value) != true)) {
                    this.dbccEnableField = value;
                    this.RaisePropertyChanged("dbccEnable");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public StrategyType deltaBackup {
            get {
                return this.deltaBackupField;
            }
            set {
                if ((this.deltaBackupField.Equals(value) != true)) {
                    this.deltaBackupField = value;
                    this.RaisePropertyChanged("deltaBackup");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool deltaBackupEnable {
            get {
                return this.deltaBackupEnableField;
            }
            set {
                if ((this.deltaBackupEnableField.Equals(value) != true)) {
                    this.deltaBackupEnableField = value;
                    this.RaisePropertyChanged("deltaBackupEnable");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public BackupDate deltaBackupTime {
            get {
                return this.deltaBackupTimeField;
            }
            set {
                if ((this.deltaBackupTimeField.Equals(value) != true)) {
                    this.deltaBackupTimeField = value;
                    this.RaisePropertyChanged("deltaBackupTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public StrategyType diffBackup {
            get {
                return this.diffBackupField;
            }
            set {
                if ((this.diffBackupField.Equals(value) != true)) {
                    this.diffBackupField = value;
                    this.RaisePropertyChanged("diffBackup");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool diffBackupEnable {
            get {
                return this.diffBackupEnableField;
            }
            set {
                if ((this.diffBackupEnableField.Equals(value) != true)) {
                    this.diffBackupEnableField = value;
                    this.RaisePropertyChanged("diffBackupEnable");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public BackupDate diffBackupTime {
            get {
                return this.diffBackupTimeField;
            }
            set {
                if ((this.diffBackupTimeField.Equals(value) != true)) {
                    this.diffBackupTimeField = value;
                    this.RaisePropertyChanged("diffBackupTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool driverInstalled {
            get {
                return this.driverInstalledField;
            }
            set {
                if ((this.driverInstalledField.Equals(value) != true)) {
                    this.driverInstalledField = value;
                    this.RaisePropertyChanged("driverInstalled");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public StrategyType fullBackup {
            get {
                return this.fullBackupField;
            }
            set {
                if ((this.fullBackupField.Equals(value) != true)) {
                    this.fullBackupField = value;
                    this.RaisePropertyChanged("fullBackup");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool fullBackupEnable {
            get {
                return this.fullBackupEnableField;
            }
            set {
                if ((this.fullBackupEnableField.Equals(value) != true)) {
                    this.fullBackupEnableField = value;
                    this.RaisePropertyChanged("fullBackupEnable");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public BackupDate fullBackupTime {
            get {
                return this.fullBackupTimeField;
            }
            set {
                if ((this.fullBackupTimeField.Equals(value) != true)) {
                    this.fullBackupTimeField = value;
                    this.RaisePropertyChanged("fullBackupTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public EnableZip fullBackupZip {
            get {
                return this.fullBackupZipField;
            }
            set {
                if ((this.fullBackupZipField.Equals(value) != true)) {
                    this.fullBackupZipField = value;
                    this.RaisePropertyChanged("fullBackupZip");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public StrategyType instanceBackup {
            get {
                return this.instanceBackupField;
            }
            set {
                if ((this.instanceBackupField.Equals(value) != true)) {
                    this.instanceBackupField = value;
                    this.RaisePropertyChanged("instanceBackup");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool instanceBackupDeleteBackups {
            get {
                return this.instanceBackupDeleteBackupsField;
            }
            set {
                if ((this.instanceBackupDeleteBackupsField.Equals(value) != true)) {
                    this.instanceBackupDeleteBackupsField = value;
                    this.RaisePropertyChanged("instanceBackupDeleteBackups");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool instanceBackupEnable {
            get {
                return this.instanceBackupEnableField;
            }
            set {
                if ((this.instanceBackupEnableField.Equals(value) != true)) {
                    this.instanceBackupEnableField = value;
                    this.RaisePropertyChanged("instanceBackupEnable");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public BackupDate instanceBackupTime {
            get {
                return this.instanceBackupTimeField;
            }
            set {
                if ((this.instanceBackupTimeField.Equals(value) != true)) {
                    this.instanceBackupTimeField = value;
                    this.RaisePropertyChanged("instanceBackupTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public KillOtherSessions killOtherSessions {
            get {
                return this.killOtherSessionsField;
            }
            set {
                if ((this.killOtherSessionsField.Equals(value) != true)) {
                    this.killOtherSessionsField = value;
                    this.RaisePropertyChanged("killOtherSessions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool performOnProductSchemasOnly {
            get {
                return this.performOnProductSchemasOnlyField;
            }
            set {
                if ((this.performOnProductSchemasOnlyField.Equals(value) != true)) {
                    this.performOnProductSchemasOnlyField = value;
                    this.RaisePropertyChanged("performOnProductSchemasOnly");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public ServerStatus serverStatus {
            get {
                return this.serverStatusField;
            }
            set {
                if ((this.serverStatusField.Equals(value) != true)) {
                    this.serverStatusField = value;
                    this.RaisePropertyChanged("serverStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool validateEnable {
            get {
                return this.validateEnableField;
            }
            set {
                if ((this.validateEnableField.Equals(value) != true)) {
                    this.validateEnableField = value;
                    this.RaisePropertyChanged("validateEnable");
                }
            }
        }
    }
}
