namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="B1ConnectionEntity", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    public class B1ConnectionEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBBackupEntity {
        
        private string addressField;
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1CommonDBEntity> b1InstancesField;
        
        private int dbServerTypeField;
        
        private string instanceNameField;
        
        private bool isFromC3Field;
        
        private string passwordField;
        
        private bool trustedField;
        
        private string userNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string address {
            get {
                return this.addressField;
            }
            set {
                if ((object.ReferenceEquals(this.addressField, value) != true)) {
                    this.addressField = value;
                    this.RaisePropertyChanged("address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1CommonDBEntity> b1Instances {
            get {
                return this.b1InstancesField;
            }
            set {
                if ((object.ReferenceEquals(this.b1InstancesField, value) != true)) {
                    this.b1InstancesField = value;
                    this.RaisePropertyChanged("b1Instances");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int dbServerType {
            get {
                return this.dbServerTypeField;
            }
            set {
                if ((this.dbServerTypeField.Equals(value) != true)) {
                    this.dbServerTypeField = value;
                    this.RaisePropertyChanged("dbServerType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string instanceName {
            get {
                return this.instanceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.instanceNameField, value) != true)) {
                    this.instanceNameField = value;
                    this.RaisePropertyChanged("instanceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isFromC3 {
            get {
                return this.isFromC3Field;
            }
            set {
                if ((this.isFromC3Field.Equals(value) != true)) {
                    this.isFromC3Field = value;
                    this.RaisePropertyChanged("isFromC3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                if ((object.ReferenceEquals(this.passwordField, value) != true)) {
                    this.passwordField = value;
                    this.RaisePropertyChanged("password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool trusted {
            get {
                return this.trustedField;
            }
            set {
                if ((this.trustedField.Equals(value) != true)) {
                    this.trustedField = value;
                    this.RaisePropertyChanged("trusted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                if ((object.ReferenceEquals(this.userNameField, value) != true)) {
                    this.userNameField = value;
                    this.RaisePropertyChanged("userName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="B1CommonDBEntity", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    public class B1CommonDBEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBBackupEntity {
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity> b1CommpaniesField;
        
        private int b1ConnectionIDField;
        
        private string commonDBNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity> b1Commpanies {
            get {
                return this.b1CommpaniesField;
            }
            set {
                if ((object.ReferenceEquals(this.b1CommpaniesField, value) != true)) {
                    this.b1CommpaniesField = value;
                    this.RaisePropertyChanged("b1Commpanies");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int b1ConnectionID {
            get {
                return this.b1ConnectionIDField;
            }
            set {
                if ((this.b1ConnectionIDField.Equals(value) != true)) {
                    this.b1ConnectionIDField = value;
                    this.RaisePropertyChanged("b1ConnectionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string commonDBName {
            get {
                return this.commonDBNameField;
            }
            set {
                if ((object.ReferenceEquals(this.commonDBNameField, value) != true)) {
                    this.commonDBNameField = value;
                    this.RaisePropertyChanged("commonDBName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompanyEntity", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    public class CompanyEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBBackupEntity {
        
        private int b1CommonDBIDField;
        
        private string backupPathField;
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CorruptionFlagEntity> corruptionFlagsField;
        
        private string dbNameField;
        
        private int differentialBackupCountField;
        
        private string hardwareKeyField;
        
        private string installationNumberField;
        
        private bool isValidField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity lastSystemStatusReportField;
        
        private string nameField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.RatingValue ratingField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyStatus statusField;
        
        private bool systemIdentificationChangedField;
        
        private string systemNumberField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.SystemType systemTypeField;
        
        private bool useSpecificSystemIDField;
        
        private string versionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int b1CommonDBID {
            get {
                return this.b1CommonDBIDField;
            }
            set {
                if ((this.b1CommonDBIDField.Equals(value) != true)) {
                    this.b1CommonDBIDField = value;
                    this.RaisePropertyChanged("b1CommonDBID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string backupPath {
            get {
                return this.backupPathField;
            }
            set {
                if ((object.ReferenceEquals(this.backupPathField, value) != true)) {
                    this.backupPathField = value;
                    this.RaisePropertyChanged("backupPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CorruptionFlagEntity> corruptionFlags {
            get {
                return this.corruptionFlagsField;
            }
            set {
                if ((object.ReferenceEquals(this.corruptionFlagsField, value) != true)) {
                    this.corruptionFlagsField = value;
                    this.RaisePropertyChanged("corruptionFlags");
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
        public int differentialBackupCount {
            get {
                return this.differentialBackupCountField;
            }
            set {
                if ((this.differentialBackupCountField.Equals(value) != true)) {
                    this.differentialBackupCountField = value;
                    this.RaisePropertyChanged("differentialBackupCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string hardwareKey {
            get {
                return this.hardwareKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.hardwareKeyField, value) != true)) {
                    this.hardwareKeyField = value;
                    this.RaisePropertyChanged("hardwareKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string installationNumber {
            get {
                return this.installationNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.installationNumberField, value) != true)) {
                    this.installationNumberField = value;
                    this.RaisePropertyChanged("installationNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isValid {
            get {
                return this.isValidField;
            }
            set {
                if ((this.isValidField.Equals(value) != true)) {
                    this.isValidField = value;
                    this.RaisePropertyChanged("isValid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity lastSystemStatusReport {
            get {
                return this.lastSystemStatusReportField;
            }
            set {
                if ((object.ReferenceEquals(this.lastSystemStatusReportField, value) != true)) {
                    this.lastSystemStatusReportField = value;
                    this.RaisePropertyChanged("lastSystemStatusReport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.RatingValue rating {
            get {
                return this.ratingField;
            }
            set {
                if ((this.ratingField.Equals(value) != true)) {
                    this.ratingField = value;
                    this.RaisePropertyChanged("rating");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyStatus status {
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
        public bool systemIdentificationChanged {
            get {
                return this.systemIdentificationChangedField;
            }
            set {
                if ((this.systemIdentificationChangedField.Equals(value) != true)) {
                    this.systemIdentificationChangedField = value;
                    this.RaisePropertyChanged("systemIdentificationChanged");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string systemNumber {
            get {
                return this.systemNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.systemNumberField, value) != true)) {
                    this.systemNumberField = value;
                    this.RaisePropertyChanged("systemNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.SystemType systemType {
            get {
                return this.systemTypeField;
            }
            set {
                if ((this.systemTypeField.Equals(value) != true)) {
                    this.systemTypeField = value;
                    this.RaisePropertyChanged("systemType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool useSpecificSystemID {
            get {
                return this.useSpecificSystemIDField;
            }
            set {
                if ((this.useSpecificSystemIDField.Equals(value) != true)) {
                    this.useSpecificSystemIDField = value;
                    this.RaisePropertyChanged("useSpecificSystemID");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CorruptionFlagEntity", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    public class CorruptionFlagEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity {
        
        private int companyIDField;
        
        private bool fixingFailedFlagField;
        
        private string healingTaskGUIDField;
        
        private System.DateTime issueDateTimeField;
        
        private System.DateTime lastFixingDateTimeField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.TaskPriority priorityField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int companyID {
            get {
                return this.companyIDField;
            }
            set {
                if ((this.companyIDField.Equals(value) != true)) {
                    this.companyIDField = value;
                    this.RaisePropertyChanged("companyID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool fixingFailedFlag {
            get {
                return this.fixingFailedFlagField;
            }
            set {
                if ((this.fixingFailedFlagField.Equals(value) != true)) {
                    this.fixingFailedFlagField = value;
                    this.RaisePropertyChanged("fixingFailedFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string healingTaskGUID {
            get {
                return this.healingTaskGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.healingTaskGUIDField, value) != true)) {
                    this.healingTaskGUIDField = value;
                    this.RaisePropertyChanged("healingTaskGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime issueDateTime {
            get {
                return this.issueDateTimeField;
            }
            set {
                if ((this.issueDateTimeField.Equals(value) != true)) {
                    this.issueDateTimeField = value;
                    this.RaisePropertyChanged("issueDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime lastFixingDateTime {
            get {
                return this.lastFixingDateTimeField;
            }
            set {
                if ((this.lastFixingDateTimeField.Equals(value) != true)) {
                    this.lastFixingDateTimeField = value;
                    this.RaisePropertyChanged("lastFixingDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.TaskPriority priority {
            get {
                return this.priorityField;
            }
            set {
                if ((this.priorityField.Equals(value) != true)) {
                    this.priorityField = value;
                    this.RaisePropertyChanged("priority");
                }
            }
        }
    }
}
