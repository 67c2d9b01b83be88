namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupStatisticEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class BackupStatisticEntity : DBEntity {
        
        private ActionType actionTypeField;
        
        private int backupSetIdField;
        
        private BackupType backupTypeField;
        
        private decimal checkpointLSNField;
        
        private decimal databaseBackupLSNField;
        
        private ActionResultStatus dbBackupStatusField;
        
        private string dbNameField;
        
        private long dbSizeField;
        
        private ActionResultStatus dbccStatusField;
        
        private ActionResultStatus fileBackupStatusField;
        
        private long fileSizeField;
        
        private decimal firstLSNField;
        
        private decimal lastLSNField;
        
        private string pathField;
        
        private int resultIDField;

        private string serverField;
        
        private FileStatus statusField;

        private System.DateTime timeField;
        
        private ActionResultStatus validityStatusField;

        private string versionField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ActionType actionType {
            get {
                return this.actionTypeField;
            }
            set {
                if ((this.actionTypeField.Equals(value) != true)) {
                    this.actionTypeField = value;
                    this.RaisePropertyChanged("actionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int backupSetId {
            get {
                return this.backupSetIdField;
            }
            set {
                if ((this.backupSetIdField.Equals(value) != true)) {
                    this.backupSetIdField = value;
                    this.RaisePropertyChanged("backupSetId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BackupType backupType {
            get {
                return this.backupTypeField;
            }
            set {
                if ((this.backupTypeField.Equals(value) != true)) {
                    this.backupTypeField = value;
                    this.RaisePropertyChanged("backupType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public decimal checkpointLSN {
            get {
                return this.checkpointLSNField;
            }
            set {
                if ((this.checkpointLSNField.Equals(value) != true)) {
                    this.checkpointLSNField = value;
                    this.RaisePropertyChanged("checkpointLSN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public decimal databaseBackupLSN {
            get {
                return this.databaseBackupLSNField;
            }
            set {
                if ((this.databaseBackupLSNField.Equals(value) != true)) {
                    this.databaseBackupLSNField = value;
                    this.RaisePropertyChanged("databaseBackupLSN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ActionResultStatus dbBackupStatus {
            get {
                return this.dbBackupStatusField;
            }
            set {
                if ((this.dbBackupStatusField.Equals(value) != true)) {
                    this.dbBackupStatusField = value;
                    this.RaisePropertyChanged("dbBackupStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string dbName {
            get {
                return this.dbNameField;
            }
            set {
                if ((object.ReferenceEquals(this.dbNameField, value) != true)) {
                    this.dbNameField = value;
                    this.RaisePropertyChanged("dbName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long dbSize {
            get {
                return this.dbSizeField;
            }
            set {
                if ((this.dbSizeField.Equals(value) != true)) {
                    this.dbSizeField = value;
                    this.RaisePropertyChanged("dbSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ActionResultStatus dbccStatus {
            get {
                return this.dbccStatusField;
            }
            set {
                if ((this.dbccStatusField.Equals(value) != true)) {
                    this.dbccStatusField = value;
                    this.RaisePropertyChanged("dbccStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ActionResultStatus fileBackupStatus {
            get {
                return this.fileBackupStatusField;
            }
            set {
                if ((this.fileBackupStatusField.Equals(value) != true)) {
                    this.fileBackupStatusField = value;
                    this.RaisePropertyChanged("fileBackupStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                if ((this.fileSizeField.Equals(value) != true)) {
                    this.fileSizeField = value;
                    this.RaisePropertyChanged("fileSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public decimal firstLSN {
            get {
                return this.firstLSNField;
            }
            set {
                if ((this.firstLSNField.Equals(value) != true)) {
                    this.firstLSNField = value;
                    this.RaisePropertyChanged("firstLSN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public decimal lastLSN {
            get {
                return this.lastLSNField;
            }
            set {
                if ((this.lastLSNField.Equals(value) != true)) {
                    this.lastLSNField = value;
                    this.RaisePropertyChanged("lastLSN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string path {
            get {
                return this.pathField;
            }
            set {
                if ((object.ReferenceEquals(this.pathField, value) != true)) {
                    this.pathField = value;
                    this.RaisePropertyChanged("path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int resultID {
            get {
                return this.resultIDField;
            }
            set {
                if ((this.resultIDField.Equals(value) != true)) {
                    this.resultIDField = value;
                    this.RaisePropertyChanged("resultID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string server {
            get {
                return this.serverField;
            }
            set {
                if ((object.ReferenceEquals(this.serverField, value) != true)) {
                    this.serverField = value;
                    this.RaisePropertyChanged("server");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FileStatus status {
            get {
                return this.statusField;
            }
            set {
                if ((this.statusField.Equals(value) != true)) {
                    this.statusField = value;
                    this.RaisePropertyChanged("status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime time {
            get {
                return this.timeField;
            }
            set {
                if ((this.timeField.Equals(value) != true)) {
                    this.timeField = value;
                    this.RaisePropertyChanged("time");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ActionResultStatus validityStatus {
            get {
                return this.validityStatusField;
            }
            set {
                if ((this.validityStatusField.Equals(value) != true)) {
                    this.validityStatusField = value;
                    this.RaisePropertyChanged("validityStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                if ((object.ReferenceEquals(this.versionField, value) != true)) {
                    this.versionField = value;
                    this.RaisePropertyChanged("version");
                }
            }
        }
    }
}
