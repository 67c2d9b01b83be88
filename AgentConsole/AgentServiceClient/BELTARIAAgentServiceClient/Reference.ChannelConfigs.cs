namespace BELTARIA.Agent.Console.BELTARIAAgentServiceClient {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class EmailChannelConfig : BELTARIA.Agent.Console.BELTARIAAgentServiceClient.AgentChannelConfig {
        
        private string agentEmailField;
        
        private int maxAttachmentSizeField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> recipientsField;
        
        private BELTARIA.Agent.Common.NetMail.SmtpSecurityLevel securityLevelField;
        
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PartnerChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class PartnerChannelConfig : BELTARIA.Agent.Console.BELTARIAAgentServiceClient.AgentChannelConfig {
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType newTaskApprovalField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType outgoingDataApprovalField;
        
        private string passwordField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType updateTaskApprovalField;
        
        private string userNameField;
        
        private string webDavAddressField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SAPChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class SAPChannelConfig : BELTARIA.Agent.Console.BELTARIAAgentServiceClient.AgentChannelConfig {
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.BackendSystemType backendSystemField;
        
        private bool enablePMRField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType newTaskApprovalField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType outgoingDataApprovalField;
        
        private string passwordField;
        
        private bool proxyField;
        
        private string s_NumberField;
        
        private BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ApprovalType updateTaskApprovalField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> urlsField;
        
        private string userNameField;
        
        private string userPasswordField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.BELTARIAAgentServiceClient.BackendSystemType backendSystem {
            get {
                return this.backendSystemField;
            }
            set {
                if ((this.backendSystemField.Equals(value) != true)) {
                    this.backendSystemField = value;
                    this.RaisePropertyChanged("backendSystem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool enablePMR {
            get {
                return this.enablePMRField;
            }
            set {
                if ((this.enablePMRField.Equals(value) != true)) {
                    this.enablePMRField = value;
                    this.RaisePropertyChanged("enablePMR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        public bool proxy {
            get {
                return this.proxyField;
            }
            set {
                if ((this.proxyField.Equals(value) != true)) {
                    this.proxyField = value;
                    this.RaisePropertyChanged("proxy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string s_Number {
            get {
                return this.s_NumberField;
            }
            set {
                if ((object.ReferenceEquals(this.s_NumberField, value) != true)) {
                    this.s_NumberField = value;
                    this.RaisePropertyChanged("s_Number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<string> urls {
            get {
                return this.urlsField;
            }
            set {
                if ((object.ReferenceEquals(this.urlsField, value) != true)) {
                    this.urlsField = value;
                    this.RaisePropertyChanged("urls");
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
        public string userPassword {
            get {
                return this.userPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.userPasswordField, value) != true)) {
                    this.userPasswordField = value;
                    this.RaisePropertyChanged("userPassword");
                }
            }
        }
    }
}
