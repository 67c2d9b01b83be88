// Proxy types that no copy of the proxy holds and whose service side is written from its callers too:
// the members are the ones the service (CompanyManager, PretestStep, GeneralConfig, CertificateManager) and the console use.
namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MemoryEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities.MemoryEntities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseMemoryEntity))]
    public abstract partial class MemoryEntity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [field:System.NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="X509CertificateItem", Namespace="http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    public partial class X509CertificateItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssuedToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssuedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ExpirationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EffectiveDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SerialNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] HashField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IssuedTo {
            get {
                return this.IssuedToField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuedToField, value) != true)) {
                    this.IssuedToField = value;
                    this.RaisePropertyChanged("IssuedTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IssuedBy {
            get {
                return this.IssuedByField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuedByField, value) != true)) {
                    this.IssuedByField = value;
                    this.RaisePropertyChanged("IssuedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ExpirationDate {
            get {
                return this.ExpirationDateField;
            }
            set {
                if ((this.ExpirationDateField.Equals(value) != true)) {
                    this.ExpirationDateField = value;
                    this.RaisePropertyChanged("ExpirationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EffectiveDate {
            get {
                return this.EffectiveDateField;
            }
            set {
                if ((this.EffectiveDateField.Equals(value) != true)) {
                    this.EffectiveDateField = value;
                    this.RaisePropertyChanged("EffectiveDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.SerialNumberField, value) != true)) {
                    this.SerialNumberField = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Hash {
            get {
                return this.HashField;
            }
            set {
                if ((object.ReferenceEquals(this.HashField, value) != true)) {
                    this.HashField = value;
                    this.RaisePropertyChanged("Hash");
                }
            }
        }
        
        [field:System.NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RatingDescriptionEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public partial class RatingDescriptionEntity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SolutionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Solution {
            get {
                return this.SolutionField;
            }
            set {
                if ((object.ReferenceEquals(this.SolutionField, value) != true)) {
                    this.SolutionField = value;
                    this.RaisePropertyChanged("Solution");
                }
            }
        }
        
        [field:System.NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RatingEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public partial class RatingEntity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GeneralDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScriptField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HanaScriptField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RatingDescriptionEntity PoorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RatingDescriptionEntity AcceptableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RatingDescriptionEntity ExcellentField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GeneralDescription {
            get {
                return this.GeneralDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.GeneralDescriptionField, value) != true)) {
                    this.GeneralDescriptionField = value;
                    this.RaisePropertyChanged("GeneralDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Script {
            get {
                return this.ScriptField;
            }
            set {
                if ((object.ReferenceEquals(this.ScriptField, value) != true)) {
                    this.ScriptField = value;
                    this.RaisePropertyChanged("Script");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HanaScript {
            get {
                return this.HanaScriptField;
            }
            set {
                if ((object.ReferenceEquals(this.HanaScriptField, value) != true)) {
                    this.HanaScriptField = value;
                    this.RaisePropertyChanged("HanaScript");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RatingDescriptionEntity Poor {
            get {
                return this.PoorField;
            }
            set {
                if ((object.ReferenceEquals(this.PoorField, value) != true)) {
                    this.PoorField = value;
                    this.RaisePropertyChanged("Poor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RatingDescriptionEntity Acceptable {
            get {
                return this.AcceptableField;
            }
            set {
                if ((object.ReferenceEquals(this.AcceptableField, value) != true)) {
                    this.AcceptableField = value;
                    this.RaisePropertyChanged("Acceptable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RatingDescriptionEntity Excellent {
            get {
                return this.ExcellentField;
            }
            set {
                if ((object.ReferenceEquals(this.ExcellentField, value) != true)) {
                    this.ExcellentField = value;
                    this.RaisePropertyChanged("Excellent");
                }
            }
        }
        
        [field:System.NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseBackupConfig", Namespace="http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    public partial class DatabaseBackupConfig : BELTARIA.Agent.Console.RSPAgentServiceClient.ConfigEntity {
        
        private string backupDriveField;
        
        private string backupPathField;
        
        private bool enableHANABackupStrategyField;
        
        private bool enableMSSQLBackupStrategyField;
        
        private bool enableRSPBackupStrategyField;
        
        private string passwordField;
        
        private string userNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="backupDrive", IsRequired=true)]
        public string BackupDrive {
            get {
                return this.backupDriveField;
            }
            set {
                if ((object.ReferenceEquals(this.backupDriveField, value) != true)) {
                    this.backupDriveField = value;
                    this.RaisePropertyChanged("BackupDrive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="backupPath", IsRequired=true)]
        public string BackupPath {
            get {
                return this.backupPathField;
            }
            set {
                if ((object.ReferenceEquals(this.backupPathField, value) != true)) {
                    this.backupPathField = value;
                    this.RaisePropertyChanged("BackupPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="enableHANABackupStrategy", IsRequired=true)]
        public bool EnableHANABackupStrategy {
            get {
                return this.enableHANABackupStrategyField;
            }
            set {
                if ((this.enableHANABackupStrategyField.Equals(value) != true)) {
                    this.enableHANABackupStrategyField = value;
                    this.RaisePropertyChanged("EnableHANABackupStrategy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="enableMSSQLBackupStrategy", IsRequired=true)]
        public bool EnableMSSQLBackupStrategy {
            get {
                return this.enableMSSQLBackupStrategyField;
            }
            set {
                if ((this.enableMSSQLBackupStrategyField.Equals(value) != true)) {
                    this.enableMSSQLBackupStrategyField = value;
                    this.RaisePropertyChanged("EnableMSSQLBackupStrategy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="enableRSPBackupStrategy", IsRequired=true)]
        public bool EnableRSPBackupStrategy {
            get {
                return this.enableRSPBackupStrategyField;
            }
            set {
                if ((this.enableRSPBackupStrategyField.Equals(value) != true)) {
                    this.enableRSPBackupStrategyField = value;
                    this.RaisePropertyChanged("EnableRSPBackupStrategy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="password", IsRequired=true)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                if ((object.ReferenceEquals(this.passwordField, value) != true)) {
                    this.passwordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="userName", IsRequired=true)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                if ((object.ReferenceEquals(this.userNameField, value) != true)) {
                    this.userNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PowerShellTaskReport", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    public class PowerShellTaskReport : TaskReport {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ExecutionStatus ExecutionStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TaskEntity TaskEntityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ResultEntity ResultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ExecutionStatus ExecutionStatus {
            get {
                return this.ExecutionStatusField;
            }
            set {
                if ((this.ExecutionStatusField.Equals(value) != true)) {
                    this.ExecutionStatusField = value;
                    this.RaisePropertyChanged("ExecutionStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TaskEntity TaskEntity {
            get {
                return this.TaskEntityField;
            }
            set {
                if ((object.ReferenceEquals(this.TaskEntityField, value) != true)) {
                    this.TaskEntityField = value;
                    this.RaisePropertyChanged("TaskEntity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ResultEntity Result {
            get {
                return this.ResultField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultField, value) != true)) {
                    this.ResultField = value;
                    this.RaisePropertyChanged("Result");
                }
            }
        }
    }
}
