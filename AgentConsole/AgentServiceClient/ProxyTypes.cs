// Proxy types and enums that no copy of the generated proxy holds: written from the service's own
// entities (the common library's Entities and SeldeRex/Entities, the agent's Services) so that the wire names match.
namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActionType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ActionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Schedule = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserAction = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum AuthenticationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Password = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Certificate = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChannelLevelType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ChannelLevelType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Custom = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChannelType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ChannelType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Directory = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Email = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SAP = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GenericIF = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PartnerWebDav = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExecutionModeType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ExecutionModeType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutoManual = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManualOnly = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FileStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum FileStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Online = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Archiving = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ServerStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Online = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum SystemType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Productive = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Demo = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Testing = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nothing = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskPriority", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum TaskPriority : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Low = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Medium = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        High = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VeryHigh = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum TaskStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Inactive = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rejected = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uninstalled = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hidden = 128,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpgradeMode", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum UpgradeMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AUTO = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MANUAL = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRN = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VisibilityType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum VisibilityType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadWrite = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invisible = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DbServerType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum DbServerType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MSSQL = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HANA = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EnableZip", Namespace="http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    public enum EnableZip : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yes = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        No = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupName", Namespace="http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    public enum GroupName : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Admin = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StrategyType", Namespace="http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    public enum StrategyType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Daily = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Weekly = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monthly = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientType", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    public enum ClientType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Console = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaskComposer = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseRecoveryMode", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    public enum DatabaseRecoveryMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Full = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Simple = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BulkLogged = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveAction", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    public enum RetrieveAction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Update = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uninstall = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StepNotificationEventType", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    public enum StepNotificationEventType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartRunning = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Complete = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="B1LogFilter", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public partial class B1LogFilter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string MatchAllField;
        
        private System.DateTime fromField;
        
        private System.DateTime toField;
        
        private string pcNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string MatchAll {
            get {
                return this.MatchAllField;
            }
            set {
                if ((object.ReferenceEquals(this.MatchAllField, value) != true)) {
                    this.MatchAllField = value;
                    this.RaisePropertyChanged("MatchAll");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime from {
            get {
                return this.fromField;
            }
            set {
                if ((this.fromField.Equals(value) != true)) {
                    this.fromField = value;
                    this.RaisePropertyChanged("from");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime to {
            get {
                return this.toField;
            }
            set {
                if ((this.toField.Equals(value) != true)) {
                    this.toField = value;
                    this.RaisePropertyChanged("to");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string pcName {
            get {
                return this.pcNameField;
            }
            set {
                if ((object.ReferenceEquals(this.pcNameField, value) != true)) {
                    this.pcNameField = value;
                    this.RaisePropertyChanged("pcName");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CurB1LogUploadInformation", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public partial class CurB1LogUploadInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.ObjectModel.ObservableCollection<B1LogFilter> filterListField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<B1LogFilter> filterList {
            get {
                return this.filterListField;
            }
            set {
                if ((object.ReferenceEquals(this.filterListField, value) != true)) {
                    this.filterListField = value;
                    this.RaisePropertyChanged("filterList");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CurRequestInformation", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public partial class CurRequestInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string installationNumberField;
        
        private string systemNumberField;
        
        private string hardwareKeyField;
        
        private string incidentNumberField;
        
        private string incidentUrlField;
        
        private System.Collections.ObjectModel.ObservableCollection<SAPConsultant> sapConsultantListField;
        
        private string webDavUriField;
        
        private string webDavDirectoryField;
        
        private string webDavUserNameField;
        
        private string webDavPasswordField;
        
        private string webDavCertificateSerialNumberField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
        public string incidentNumber {
            get {
                return this.incidentNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.incidentNumberField, value) != true)) {
                    this.incidentNumberField = value;
                    this.RaisePropertyChanged("incidentNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string incidentUrl {
            get {
                return this.incidentUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.incidentUrlField, value) != true)) {
                    this.incidentUrlField = value;
                    this.RaisePropertyChanged("incidentUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<SAPConsultant> sapConsultantList {
            get {
                return this.sapConsultantListField;
            }
            set {
                if ((object.ReferenceEquals(this.sapConsultantListField, value) != true)) {
                    this.sapConsultantListField = value;
                    this.RaisePropertyChanged("sapConsultantList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string webDavUri {
            get {
                return this.webDavUriField;
            }
            set {
                if ((object.ReferenceEquals(this.webDavUriField, value) != true)) {
                    this.webDavUriField = value;
                    this.RaisePropertyChanged("webDavUri");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string webDavDirectory {
            get {
                return this.webDavDirectoryField;
            }
            set {
                if ((object.ReferenceEquals(this.webDavDirectoryField, value) != true)) {
                    this.webDavDirectoryField = value;
                    this.RaisePropertyChanged("webDavDirectory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string webDavUserName {
            get {
                return this.webDavUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.webDavUserNameField, value) != true)) {
                    this.webDavUserNameField = value;
                    this.RaisePropertyChanged("webDavUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string webDavPassword {
            get {
                return this.webDavPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.webDavPasswordField, value) != true)) {
                    this.webDavPasswordField = value;
                    this.RaisePropertyChanged("webDavPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string webDavCertificateSerialNumber {
            get {
                return this.webDavCertificateSerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.webDavCertificateSerialNumberField, value) != true)) {
                    this.webDavCertificateSerialNumberField = value;
                    this.RaisePropertyChanged("webDavCertificateSerialNumber");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomizedSolutionPackageInformation", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public partial class CustomizedSolutionPackageInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string taskFileNameOnServiceField;
        
        private string systemNumberField;
        
        private string installationNumberField;
        
        private string incidentNumberField;
        
        private string incidentURLField;
        
        private string nameField;
        
        private string guidField;
        
        private TaskCategory categoryField;
        
        private TaskPriority priorityField;
        
        private string descriptionField;
        
        private string versionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string taskFileNameOnService {
            get {
                return this.taskFileNameOnServiceField;
            }
            set {
                if ((object.ReferenceEquals(this.taskFileNameOnServiceField, value) != true)) {
                    this.taskFileNameOnServiceField = value;
                    this.RaisePropertyChanged("taskFileNameOnService");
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
        public string incidentNumber {
            get {
                return this.incidentNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.incidentNumberField, value) != true)) {
                    this.incidentNumberField = value;
                    this.RaisePropertyChanged("incidentNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string incidentURL {
            get {
                return this.incidentURLField;
            }
            set {
                if ((object.ReferenceEquals(this.incidentURLField, value) != true)) {
                    this.incidentURLField = value;
                    this.RaisePropertyChanged("incidentURL");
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
        public string guid {
            get {
                return this.guidField;
            }
            set {
                if ((object.ReferenceEquals(this.guidField, value) != true)) {
                    this.guidField = value;
                    this.RaisePropertyChanged("guid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TaskCategory category {
            get {
                return this.categoryField;
            }
            set {
                if ((this.categoryField.Equals(value) != true)) {
                    this.categoryField = value;
                    this.RaisePropertyChanged("category");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TaskPriority priority {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.descriptionField, value) != true)) {
                    this.descriptionField = value;
                    this.RaisePropertyChanged("description");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SAPConsultant", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public partial class SAPConsultant : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string consultantIDField;
        
        private string consultantEmailField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string consultantID {
            get {
                return this.consultantIDField;
            }
            set {
                if ((object.ReferenceEquals(this.consultantIDField, value) != true)) {
                    this.consultantIDField = value;
                    this.RaisePropertyChanged("consultantID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string consultantEmail {
            get {
                return this.consultantEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.consultantEmailField, value) != true)) {
                    this.consultantEmailField = value;
                    this.RaisePropertyChanged("consultantEmail");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseVersion", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public partial class BaseVersion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string numberField;
        
        private UpgradeMode modeField;
        
        private string noteField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string number {
            get {
                return this.numberField;
            }
            set {
                if ((object.ReferenceEquals(this.numberField, value) != true)) {
                    this.numberField = value;
                    this.RaisePropertyChanged("number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public UpgradeMode mode {
            get {
                return this.modeField;
            }
            set {
                if ((this.modeField.Equals(value) != true)) {
                    this.modeField = value;
                    this.RaisePropertyChanged("mode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string note {
            get {
                return this.noteField;
            }
            set {
                if ((object.ReferenceEquals(this.noteField, value) != true)) {
                    this.noteField = value;
                    this.RaisePropertyChanged("note");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PackagePartEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class PackagePartEntity : DBEntity {
        
        private int packageIDField;
        
        private int stepField;
        
        private int partField;
        
        private string fastKeyField;
        
        private string fileKeyField;
        
        private string fileNameField;
        
        private string versionField;
        
        private string nameField;
        
        private string descriptionField;
        
        private long totalSizeField;
        
        private long downloadSizeField;
        
        private System.DateTime downloadDateField;
        
        private PackagePartStatus partStatusField;
        
        private string fileURLField;
        
        private string errorCodeField;
        
        private bool validField;
        
        private bool deleteField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int packageID {
            get {
                return this.packageIDField;
            }
            set {
                if ((this.packageIDField.Equals(value) != true)) {
                    this.packageIDField = value;
                    this.RaisePropertyChanged("packageID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int step {
            get {
                return this.stepField;
            }
            set {
                if ((this.stepField.Equals(value) != true)) {
                    this.stepField = value;
                    this.RaisePropertyChanged("step");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int part {
            get {
                return this.partField;
            }
            set {
                if ((this.partField.Equals(value) != true)) {
                    this.partField = value;
                    this.RaisePropertyChanged("part");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string fastKey {
            get {
                return this.fastKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.fastKeyField, value) != true)) {
                    this.fastKeyField = value;
                    this.RaisePropertyChanged("fastKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string fileKey {
            get {
                return this.fileKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.fileKeyField, value) != true)) {
                    this.fileKeyField = value;
                    this.RaisePropertyChanged("fileKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.fileNameField, value) != true)) {
                    this.fileNameField = value;
                    this.RaisePropertyChanged("fileName");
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
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.descriptionField, value) != true)) {
                    this.descriptionField = value;
                    this.RaisePropertyChanged("description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long totalSize {
            get {
                return this.totalSizeField;
            }
            set {
                if ((this.totalSizeField.Equals(value) != true)) {
                    this.totalSizeField = value;
                    this.RaisePropertyChanged("totalSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long downloadSize {
            get {
                return this.downloadSizeField;
            }
            set {
                if ((this.downloadSizeField.Equals(value) != true)) {
                    this.downloadSizeField = value;
                    this.RaisePropertyChanged("downloadSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime downloadDate {
            get {
                return this.downloadDateField;
            }
            set {
                if ((this.downloadDateField.Equals(value) != true)) {
                    this.downloadDateField = value;
                    this.RaisePropertyChanged("downloadDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public PackagePartStatus partStatus {
            get {
                return this.partStatusField;
            }
            set {
                if ((this.partStatusField.Equals(value) != true)) {
                    this.partStatusField = value;
                    this.RaisePropertyChanged("partStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string fileURL {
            get {
                return this.fileURLField;
            }
            set {
                if ((object.ReferenceEquals(this.fileURLField, value) != true)) {
                    this.fileURLField = value;
                    this.RaisePropertyChanged("fileURL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.errorCodeField, value) != true)) {
                    this.errorCodeField = value;
                    this.RaisePropertyChanged("errorCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool valid {
            get {
                return this.validField;
            }
            set {
                if ((this.validField.Equals(value) != true)) {
                    this.validField = value;
                    this.RaisePropertyChanged("valid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool delete {
            get {
                return this.deleteField;
            }
            set {
                if ((this.deleteField.Equals(value) != true)) {
                    this.deleteField = value;
                    this.RaisePropertyChanged("delete");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RSPInfoEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class RSPInfoEntity : DBBackupEntity {
        
        private int b1ConnectionIDField;
        
        private string rspDBNameField;
        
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
        public string rspDBName {
            get {
                return this.rspDBNameField;
            }
            set {
                if ((object.ReferenceEquals(this.rspDBNameField, value) != true)) {
                    this.rspDBNameField = value;
                    this.RaisePropertyChanged("rspDBName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class ResultEntity : DBEntity {
        
        private int taskIDField;
        
        private int comapanyIDField;
        
        private string nameField;
        
        private string dbNameField;
        
        private System.DateTime createTimeField;
        
        private ResultStatus statusField;
        
        private int versionField;
        
        private ExecutionStatus executionStatusField;
        
        private string descriptionField;
        
        private bool changedField;
        
        private UploadChannelStatus uploadSAPStatusField;
        
        private UploadChannelStatus uploadPartnerStatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int taskID {
            get {
                return this.taskIDField;
            }
            set {
                if ((this.taskIDField.Equals(value) != true)) {
                    this.taskIDField = value;
                    this.RaisePropertyChanged("taskID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int comapanyID {
            get {
                return this.comapanyIDField;
            }
            set {
                if ((this.comapanyIDField.Equals(value) != true)) {
                    this.comapanyIDField = value;
                    this.RaisePropertyChanged("comapanyID");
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
        public System.DateTime createTime {
            get {
                return this.createTimeField;
            }
            set {
                if ((this.createTimeField.Equals(value) != true)) {
                    this.createTimeField = value;
                    this.RaisePropertyChanged("createTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ResultStatus status {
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
        public int version {
            get {
                return this.versionField;
            }
            set {
                if ((this.versionField.Equals(value) != true)) {
                    this.versionField = value;
                    this.RaisePropertyChanged("version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ExecutionStatus executionStatus {
            get {
                return this.executionStatusField;
            }
            set {
                if ((this.executionStatusField.Equals(value) != true)) {
                    this.executionStatusField = value;
                    this.RaisePropertyChanged("executionStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.descriptionField, value) != true)) {
                    this.descriptionField = value;
                    this.RaisePropertyChanged("description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool changed {
            get {
                return this.changedField;
            }
            set {
                if ((this.changedField.Equals(value) != true)) {
                    this.changedField = value;
                    this.RaisePropertyChanged("changed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public UploadChannelStatus uploadSAPStatus {
            get {
                return this.uploadSAPStatusField;
            }
            set {
                if ((this.uploadSAPStatusField.Equals(value) != true)) {
                    this.uploadSAPStatusField = value;
                    this.RaisePropertyChanged("uploadSAPStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public UploadChannelStatus uploadPartnerStatus {
            get {
                return this.uploadPartnerStatusField;
            }
            set {
                if ((this.uploadPartnerStatusField.Equals(value) != true)) {
                    this.uploadPartnerStatusField = value;
                    this.RaisePropertyChanged("uploadPartnerStatus");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskXCompanyEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class TaskXCompanyEntity : DBEntity {
        
        private int taskIDField;
        
        private string systemNumberField;
        
        private System.DateTime createTimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int taskID {
            get {
                return this.taskIDField;
            }
            set {
                if ((this.taskIDField.Equals(value) != true)) {
                    this.taskIDField = value;
                    this.RaisePropertyChanged("taskID");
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
        public System.DateTime createTime {
            get {
                return this.createTimeField;
            }
            set {
                if ((this.createTimeField.Equals(value) != true)) {
                    this.createTimeField = value;
                    this.RaisePropertyChanged("createTime");
                }
            }
        }
    }
    
}
