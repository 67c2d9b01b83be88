namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DBBackupEntity", Namespace="http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ConnectionEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1CommonDBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CompanyEntity))]
    [System.SerializableAttribute()]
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
        
        private StrategyType fullBackupField;
        
        private bool fullBackupEnableField;
        
        private BackupDate fullBackupTimeField;
        
        private bool validateEnableField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
