namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.GeneralConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ServerConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.LastRecordConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CompanyConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UploadConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.LogonConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SLDConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseBackupConfig))]
    public partial class ConfigEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.Entity {
        
        private System.DateTime createTimeField;
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Notification", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public partial class Notification : BELTARIA.Agent.Console.RSPAgentServiceClient.Entity {
        
        private bool enabledField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> recipientsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Proxy", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public partial class Proxy : BELTARIA.Agent.Console.RSPAgentServiceClient.Entity {
        
        private bool enabledField;
        
        private string hostField;
        
        private string passwordField;
        
        private int portField;
        
        private bool useDefaultSettingsField;
        
        private string userNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string host {
            get {
                return this.hostField;
            }
            set {
                if ((object.ReferenceEquals(this.hostField, value) != true)) {
                    this.hostField = value;
                    this.RaisePropertyChanged("host");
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
        public int port {
            get {
                return this.portField;
            }
            set {
                if ((this.portField.Equals(value) != true)) {
                    this.portField = value;
                    this.RaisePropertyChanged("port");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool useDefaultSettings {
            get {
                return this.useDefaultSettingsField;
            }
            set {
                if ((this.useDefaultSettingsField.Equals(value) != true)) {
                    this.useDefaultSettingsField = value;
                    this.RaisePropertyChanged("useDefaultSettings");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="B1ServerConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public partial class B1ServerConfig : BELTARIA.Agent.Console.RSPAgentServiceClient.ConfigEntity {
        
        private string hardwareKeyField;
        
        private string installationNumberField;
        
        private string licenseFilePathField;
        
        private string systemNumberField;
        
        private bool useCustomSystemIDField;
        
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
        public string licenseFilePath {
            get {
                return this.licenseFilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.licenseFilePathField, value) != true)) {
                    this.licenseFilePathField = value;
                    this.RaisePropertyChanged("licenseFilePath");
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
        public bool useCustomSystemID {
            get {
                return this.useCustomSystemIDField;
            }
            set {
                if ((this.useCustomSystemIDField.Equals(value) != true)) {
                    this.useCustomSystemIDField = value;
                    this.RaisePropertyChanged("useCustomSystemID");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ApprovalConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public partial class ApprovalConfig : ConfigEntity {
        
        private ApprovalType healingApprovalField;
        
        private ApprovalType newTaskApprovalField;
        
        private ApprovalType outgoingDataApprovalField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> recipientsField;
        
        private ApprovalType updateTaskApprovalField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApprovalType healingApproval {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApprovalType newTaskApproval {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApprovalType outgoingDataApproval {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApprovalType updateTaskApproval {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LastRecordConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public partial class LastRecordConfig : ConfigEntity {
        
        private System.DateTime currentLogonTimeField;
        
        private string currentLogonUserNameField;
        
        private System.DateTime lastLogonTimeField;
        
        private string lastLogonUserNameField;
        
        private System.DateTime lastUploadResultTimeField;
        
        private ResultUploadStatus uploadResultStatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ResultUploadStatus uploadResultStatus {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="B1CompanyConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public partial class B1CompanyConfig : ConfigEntity {
        
        private System.Collections.ObjectModel.ObservableCollection<CompanyEntity> companiesField;
        
        private System.Collections.ObjectModel.ObservableCollection<CompanyEntity> selectedCompaniesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<CompanyEntity> companies {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<CompanyEntity> selectedCompanies {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public partial class ChannelConfig : ConfigEntity {
        
        private DirectoryChannelConfig directoryChannelField;
        
        private EmailChannelConfig emailChannelField;
        
        private PartnerChannelConfig partnerChannelField;
        
        private SAPChannelConfig sapChannelField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public DirectoryChannelConfig directoryChannel {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmailChannelConfig emailChannel {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public PartnerChannelConfig partnerChannel {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public SAPChannelConfig sapChannel {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DirectoryChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public partial class DirectoryChannelConfig : AgentChannelConfig {
        
        private int maximumSizeField;
        
        private int minimumSizeField;
        
        private string outputPathField;
        
        private int percentToFreeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AgentChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.EmailChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PartnerChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SAPChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DirectoryChannelConfig))]
    [System.SerializableAttribute()]
    public partial class AgentChannelConfig : BELTARIA.Agent.Console.RSPAgentServiceClient.Entity {
        
        private bool enabledField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public partial class EmailChannelConfig : AgentChannelConfig {
        
        private string agentEmailField;
        
        private string clientIDField;
        
        private string clientSecretField;
        
        private int maxAttachmentSizeField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> recipientsField;
        
        private BELTARIA.Agent.Common.NetMail.SmtpSecurityLevel securityLevelField;
        
        private BELTARIA.Agent.Common.NetMail.SmtpAuthenticationType smtpAuthTypeField;
        
        private string smtpPasswordField;
        
        private int smtpPortField;
        
        private string smtpServerField;
        
        private string smtpUserNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string agentEmail {
            get {
                return this.agentEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.agentEmailField, value) != true)) {
                    this.agentEmailField = value;
                    this.RaisePropertyChanged("agentEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string clientID {
            get {
                return this.clientIDField;
            }
            set {
                if ((object.ReferenceEquals(this.clientIDField, value) != true)) {
                    this.clientIDField = value;
                    this.RaisePropertyChanged("clientID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string clientSecret {
            get {
                return this.clientSecretField;
            }
            set {
                if ((object.ReferenceEquals(this.clientSecretField, value) != true)) {
                    this.clientSecretField = value;
                    this.RaisePropertyChanged("clientSecret");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int maxAttachmentSize {
            get {
                return this.maxAttachmentSizeField;
            }
            set {
                if ((this.maxAttachmentSizeField.Equals(value) != true)) {
                    this.maxAttachmentSizeField = value;
                    this.RaisePropertyChanged("maxAttachmentSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Common.NetMail.SmtpSecurityLevel securityLevel {
            get {
                return this.securityLevelField;
            }
            set {
                if ((this.securityLevelField.Equals(value) != true)) {
                    this.securityLevelField = value;
                    this.RaisePropertyChanged("securityLevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Common.NetMail.SmtpAuthenticationType smtpAuthType {
            get {
                return this.smtpAuthTypeField;
            }
            set {
                if ((this.smtpAuthTypeField.Equals(value) != true)) {
                    this.smtpAuthTypeField = value;
                    this.RaisePropertyChanged("smtpAuthType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string smtpPassword {
            get {
                return this.smtpPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.smtpPasswordField, value) != true)) {
                    this.smtpPasswordField = value;
                    this.RaisePropertyChanged("smtpPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int smtpPort {
            get {
                return this.smtpPortField;
            }
            set {
                if ((this.smtpPortField.Equals(value) != true)) {
                    this.smtpPortField = value;
                    this.RaisePropertyChanged("smtpPort");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string smtpServer {
            get {
                return this.smtpServerField;
            }
            set {
                if ((object.ReferenceEquals(this.smtpServerField, value) != true)) {
                    this.smtpServerField = value;
                    this.RaisePropertyChanged("smtpServer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string smtpUserName {
            get {
                return this.smtpUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.smtpUserNameField, value) != true)) {
                    this.smtpUserNameField = value;
                    this.RaisePropertyChanged("smtpUserName");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PartnerChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public partial class PartnerChannelConfig : AgentChannelConfig {
        
        private AuthenticationType authTypeField;
        
        private string certificateSerialNumberField;
        
        private bool immediateExecutionField;
        
        private ApprovalType newTaskApprovalField;
        
        private ApprovalType outgoingDataApprovalField;
        
        private string passwordField;
        
        private int refreshIntervalField;
        
        private X509CertificateItem selectedCertificateField;
        
        private ApprovalType updateTaskApprovalField;
        
        private string userNameField;
        
        private string webDavAddressField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public AuthenticationType authType {
            get {
                return this.authTypeField;
            }
            set {
                if ((this.authTypeField.Equals(value) != true)) {
                    this.authTypeField = value;
                    this.RaisePropertyChanged("authType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string certificateSerialNumber {
            get {
                return this.certificateSerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.certificateSerialNumberField, value) != true)) {
                    this.certificateSerialNumberField = value;
                    this.RaisePropertyChanged("certificateSerialNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool immediateExecution {
            get {
                return this.immediateExecutionField;
            }
            set {
                if ((this.immediateExecutionField.Equals(value) != true)) {
                    this.immediateExecutionField = value;
                    this.RaisePropertyChanged("immediateExecution");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApprovalType newTaskApproval {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApprovalType outgoingDataApproval {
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
        public int refreshInterval {
            get {
                return this.refreshIntervalField;
            }
            set {
                if ((this.refreshIntervalField.Equals(value) != true)) {
                    this.refreshIntervalField = value;
                    this.RaisePropertyChanged("refreshInterval");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public X509CertificateItem selectedCertificate {
            get {
                return this.selectedCertificateField;
            }
            set {
                if ((object.ReferenceEquals(this.selectedCertificateField, value) != true)) {
                    this.selectedCertificateField = value;
                    this.RaisePropertyChanged("selectedCertificate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApprovalType updateTaskApproval {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string webDavAddress {
            get {
                return this.webDavAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.webDavAddressField, value) != true)) {
                    this.webDavAddressField = value;
                    this.RaisePropertyChanged("webDavAddress");
                }
            }
        }
    }
}
