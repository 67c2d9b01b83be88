namespace BELTARIA.Agent.Console.BELTARIAAgentServiceClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="User", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class User : BELTARIA.Agent.Console.BELTARIAAgentServiceClient.Entity {
        
        private string emailField;
        
        private uint failedLogonCountField;
        
        private string groupNameField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> historicalPasswordsField;
        
        private string nameField;
        
        private string passwordField;

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                if ((object.ReferenceEquals(this.emailField, value) != true)) {
                    this.emailField = value;
                    this.RaisePropertyChanged("email");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public uint failedLogonCount {
            get {
                return this.failedLogonCountField;
            }
            set {
                if ((this.failedLogonCountField.Equals(value) != true)) {
                    this.failedLogonCountField = value;
                    this.RaisePropertyChanged("failedLogonCount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string groupName {
            get {
                return this.groupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.groupNameField, value) != true)) {
                    this.groupNameField = value;
                    this.RaisePropertyChanged("groupName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<string> historicalPasswords {
            get {
                return this.historicalPasswordsField;
            }
            set {
                if ((object.ReferenceEquals(this.historicalPasswordsField, value) != true)) {
                    this.historicalPasswordsField = value;
                    this.RaisePropertyChanged("historicalPasswords");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ApprovalConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class ApprovalConfig : BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ConfigEntity {
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType healingApprovalField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType newTaskApprovalField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType outgoingDataApprovalField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> recipientsField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType updateTaskApprovalField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType healingApproval {
            get {
                return this.healingApprovalField;
            }
            set {
                if ((this.healingApprovalField.Equals(value) != true)) {
                    this.healingApprovalField = value;
                    this.RaisePropertyChanged("healingApproval");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType newTaskApproval {
            get {
                return this.newTaskApprovalField;
            }
            set {
                if ((this.newTaskApprovalField.Equals(value) != true)) {
                    this.newTaskApprovalField = value;
                    this.RaisePropertyChanged("newTaskApproval");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType outgoingDataApproval {
            get {
                return this.outgoingDataApprovalField;
            }
            set {
                if ((this.outgoingDataApprovalField.Equals(value) != true)) {
                    this.outgoingDataApprovalField = value;
                    this.RaisePropertyChanged("outgoingDataApproval");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<string> recipients {
            get {
                return this.recipientsField;
            }
            set {
                if ((object.ReferenceEquals(this.recipientsField, value) != true)) {
                    this.recipientsField = value;
                    this.RaisePropertyChanged("recipients");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType updateTaskApproval {
            get {
                return this.updateTaskApprovalField;
            }
            set {
                if ((this.updateTaskApprovalField.Equals(value) != true)) {
                    this.updateTaskApprovalField = value;
                    this.RaisePropertyChanged("updateTaskApproval");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="LastRecordConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class LastRecordConfig : BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ConfigEntity {
        
        private System.DateTime currentLogonTimeField;
        
        private string currentLogonUserNameField;
        
        private System.DateTime lastLogonTimeField;
        
        private string lastLogonUserNameField;
        
        private System.DateTime lastUploadResultTimeField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ResultUploadStatus uploadResultStatusField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime currentLogonTime {
            get {
                return this.currentLogonTimeField;
            }
            set {
                if ((this.currentLogonTimeField.Equals(value) != true)) {
                    this.currentLogonTimeField = value;
                    this.RaisePropertyChanged("currentLogonTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string currentLogonUserName {
            get {
                return this.currentLogonUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.currentLogonUserNameField, value) != true)) {
                    this.currentLogonUserNameField = value;
                    this.RaisePropertyChanged("currentLogonUserName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime lastLogonTime {
            get {
                return this.lastLogonTimeField;
            }
            set {
                if ((this.lastLogonTimeField.Equals(value) != true)) {
                    this.lastLogonTimeField = value;
                    this.RaisePropertyChanged("lastLogonTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string lastLogonUserName {
            get {
                return this.lastLogonUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.lastLogonUserNameField, value) != true)) {
                    this.lastLogonUserNameField = value;
                    this.RaisePropertyChanged("lastLogonUserName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime lastUploadResultTime {
            get {
                return this.lastUploadResultTimeField;
            }
            set {
                if ((this.lastUploadResultTimeField.Equals(value) != true)) {
                    this.lastUploadResultTimeField = value;
                    this.RaisePropertyChanged("lastUploadResultTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ResultUploadStatus uploadResultStatus {
            get {
                return this.uploadResultStatusField;
            }
            set {
                if ((this.uploadResultStatusField.Equals(value) != true)) {
                    this.uploadResultStatusField = value;
                    this.RaisePropertyChanged("uploadResultStatus");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DbConnectionConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class DbConnectionConfig : BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ConfigEntity {
        
        private string passwordField;
        
        private string serverField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.DbServerType typeField;
        
        private bool useTrustedConnectionField;
        
        private string userNameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.BELTARIAAgentServiceClient.DbServerType type {
            get {
                return this.typeField;
            }
            set {
                if ((this.typeField.Equals(value) != true)) {
                    this.typeField = value;
                    this.RaisePropertyChanged("type");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool useTrustedConnection {
            get {
                return this.useTrustedConnectionField;
            }
            set {
                if ((this.useTrustedConnectionField.Equals(value) != true)) {
                    this.useTrustedConnectionField = value;
                    this.RaisePropertyChanged("useTrustedConnection");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
    [global::System.Runtime.Serialization.DataContractAttribute(Name="B1CompanyConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class B1CompanyConfig : BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ConfigEntity {
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.BELTARIAAgentServiceClient.CompanyEntity> companiesField;
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.BELTARIAAgentServiceClient.CompanyEntity> selectedCompaniesField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.BELTARIAAgentServiceClient.CompanyEntity> companies {
            get {
                return this.companiesField;
            }
            set {
                if ((object.ReferenceEquals(this.companiesField, value) != true)) {
                    this.companiesField = value;
                    this.RaisePropertyChanged("companies");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.BELTARIAAgentServiceClient.CompanyEntity> selectedCompanies {
            get {
                return this.selectedCompaniesField;
            }
            set {
                if ((object.ReferenceEquals(this.selectedCompaniesField, value) != true)) {
                    this.selectedCompaniesField = value;
                    this.RaisePropertyChanged("selectedCompanies");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class ChannelConfig : BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ConfigEntity {
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.DirectoryChannelConfig directoryChannelField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.EmailChannelConfig emailChannelField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.PartnerChannelConfig partnerChannelField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.SAPChannelConfig sapChannelField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.BELTARIAAgentServiceClient.DirectoryChannelConfig directoryChannel {
            get {
                return this.directoryChannelField;
            }
            set {
                if ((object.ReferenceEquals(this.directoryChannelField, value) != true)) {
                    this.directoryChannelField = value;
                    this.RaisePropertyChanged("directoryChannel");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.BELTARIAAgentServiceClient.EmailChannelConfig emailChannel {
            get {
                return this.emailChannelField;
            }
            set {
                if ((object.ReferenceEquals(this.emailChannelField, value) != true)) {
                    this.emailChannelField = value;
                    this.RaisePropertyChanged("emailChannel");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.BELTARIAAgentServiceClient.PartnerChannelConfig partnerChannel {
            get {
                return this.partnerChannelField;
            }
            set {
                if ((object.ReferenceEquals(this.partnerChannelField, value) != true)) {
                    this.partnerChannelField = value;
                    this.RaisePropertyChanged("partnerChannel");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.BELTARIAAgentServiceClient.SAPChannelConfig sapChannel {
            get {
                return this.sapChannelField;
            }
            set {
                if ((object.ReferenceEquals(this.sapChannelField, value) != true)) {
                    this.sapChannelField = value;
                    this.RaisePropertyChanged("sapChannel");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AgentChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.BELTARIAAgentServiceClient.DirectoryChannelConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.BELTARIAAgentServiceClient.SAPChannelConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.BELTARIAAgentServiceClient.EmailChannelConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.BELTARIAAgentServiceClient.PartnerChannelConfig))]
    public class AgentChannelConfig : BELTARIA.Agent.Console.BELTARIAAgentServiceClient.Entity {
        
        private bool enabledField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                if ((this.enabledField.Equals(value) != true)) {
                    this.enabledField = value;
                    this.RaisePropertyChanged("enabled");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DirectoryChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class DirectoryChannelConfig : BELTARIA.Agent.Console.BELTARIAAgentServiceClient.AgentChannelConfig {
        
        private int maximumSizeField;
        
        private int minimumSizeField;
        
        private string outputPathField;
        
        private int percentToFreeField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int maximumSize {
            get {
                return this.maximumSizeField;
            }
            set {
                if ((this.maximumSizeField.Equals(value) != true)) {
                    this.maximumSizeField = value;
                    this.RaisePropertyChanged("maximumSize");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int minimumSize {
            get {
                return this.minimumSizeField;
            }
            set {
                if ((this.minimumSizeField.Equals(value) != true)) {
                    this.minimumSizeField = value;
                    this.RaisePropertyChanged("minimumSize");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string outputPath {
            get {
                return this.outputPathField;
            }
            set {
                if ((object.ReferenceEquals(this.outputPathField, value) != true)) {
                    this.outputPathField = value;
                    this.RaisePropertyChanged("outputPath");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int percentToFree {
            get {
                return this.percentToFreeField;
            }
            set {
                if ((this.percentToFreeField.Equals(value) != true)) {
                    this.percentToFreeField = value;
                    this.RaisePropertyChanged("percentToFree");
                }
            }
        }
    }
}
