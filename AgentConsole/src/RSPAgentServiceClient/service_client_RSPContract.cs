namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SAPChannelConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class SAPChannelConfig : AgentChannelConfig {
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.AuthenticationType authTypeField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.BackendSystemType backendSystemField;
        
        private bool enablePMRField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalType newTaskApprovalField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalType outgoingDataApprovalField;
        
        private string passwordField;
        
        private bool proxyField;
        
        private int refreshIntervalField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.CompressionAlgType resultCompressionAlgField;
        
        private int resultUploadTimeoutField;
        
        private string sC_PasswordField;
        
        private bool sC_UseUserFromSWUField;
        
        private string sC_UserField;
        
        private string s_NumberField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalType updateTaskApprovalField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> urls_prefixField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> urls_prefix_DownloadURLField;
        
        private string userNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.AuthenticationType authType {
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
        public BELTARIA.Agent.Console.RSPAgentServiceClient.BackendSystemType backendSystem {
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
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalType newTaskApproval {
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
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalType outgoingDataApproval {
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
        public BELTARIA.Agent.Console.RSPAgentServiceClient.CompressionAlgType resultCompressionAlg {
            get {
                return this.resultCompressionAlgField;
            }
            set {
                if ((this.resultCompressionAlgField.Equals(value) != true)) {
                    this.resultCompressionAlgField = value;
                    this.RaisePropertyChanged("resultCompressionAlg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int resultUploadTimeout {
            get {
                return this.resultUploadTimeoutField;
            }
            set {
                if ((this.resultUploadTimeoutField.Equals(value) != true)) {
                    this.resultUploadTimeoutField = value;
                    this.RaisePropertyChanged("resultUploadTimeout");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string sC_Password {
            get {
                return this.sC_PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.sC_PasswordField, value) != true)) {
                    this.sC_PasswordField = value;
                    this.RaisePropertyChanged("sC_Password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool sC_UseUserFromSWU {
            get {
                return this.sC_UseUserFromSWUField;
            }
            set {
                if ((this.sC_UseUserFromSWUField.Equals(value) != true)) {
                    this.sC_UseUserFromSWUField = value;
                    this.RaisePropertyChanged("sC_UseUserFromSWU");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string sC_User {
            get {
                return this.sC_UserField;
            }
            set {
                if ((object.ReferenceEquals(this.sC_UserField, value) != true)) {
                    this.sC_UserField = value;
                    this.RaisePropertyChanged("sC_User");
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
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalType updateTaskApproval {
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
        public System.Collections.ObjectModel.ObservableCollection<string> urls_prefix {
            get {
                return this.urls_prefixField;
            }
            set {
                if ((object.ReferenceEquals(this.urls_prefixField, value) != true)) {
                    this.urls_prefixField = value;
                    this.RaisePropertyChanged("urls_prefix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<string> urls_prefix_DownloadURL {
            get {
                return this.urls_prefix_DownloadURLField;
            }
            set {
                if ((object.ReferenceEquals(this.urls_prefix_DownloadURLField, value) != true)) {
                    this.urls_prefix_DownloadURLField = value;
                    this.RaisePropertyChanged("urls_prefix_DownloadURL");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class DownloadConfig : ConfigEntity {
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadAction b1ActionField;
        
        private bool downloadEnableField;
        
        private System.DateTime downloadEndTimeField;
        
        private string downloadPasswordField;
        
        private string downloadPathField;
        
        private int downloadSpeedLimitField;
        
        private bool downloadSpeedLimitEnableField;
        
        private System.DateTime downloadStartTimeField;
        
        private bool downloadTimeLimitEnableField;
        
        private string downloadUserField;
        
        private int maximumDirectorySizeField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadAction rspActionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadAction b1Action {
            get {
                return this.b1ActionField;
            }
            set {
                if ((this.b1ActionField.Equals(value) != true)) {
                    this.b1ActionField = value;
                    this.RaisePropertyChanged("b1Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool downloadEnable {
            get {
                return this.downloadEnableField;
            }
            set {
                if ((this.downloadEnableField.Equals(value) != true)) {
                    this.downloadEnableField = value;
                    this.RaisePropertyChanged("downloadEnable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime downloadEndTime {
            get {
                return this.downloadEndTimeField;
            }
            set {
                if ((this.downloadEndTimeField.Equals(value) != true)) {
                    this.downloadEndTimeField = value;
                    this.RaisePropertyChanged("downloadEndTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string downloadPassword {
            get {
                return this.downloadPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.downloadPasswordField, value) != true)) {
                    this.downloadPasswordField = value;
                    this.RaisePropertyChanged("downloadPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string downloadPath {
            get {
                return this.downloadPathField;
            }
            set {
                if ((object.ReferenceEquals(this.downloadPathField, value) != true)) {
                    this.downloadPathField = value;
                    this.RaisePropertyChanged("downloadPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int downloadSpeedLimit {
            get {
                return this.downloadSpeedLimitField;
            }
            set {
                if ((this.downloadSpeedLimitField.Equals(value) != true)) {
                    this.downloadSpeedLimitField = value;
                    this.RaisePropertyChanged("downloadSpeedLimit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool downloadSpeedLimitEnable {
            get {
                return this.downloadSpeedLimitEnableField;
            }
            set {
                if ((this.downloadSpeedLimitEnableField.Equals(value) != true)) {
                    this.downloadSpeedLimitEnableField = value;
                    this.RaisePropertyChanged("downloadSpeedLimitEnable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime downloadStartTime {
            get {
                return this.downloadStartTimeField;
            }
            set {
                if ((this.downloadStartTimeField.Equals(value) != true)) {
                    this.downloadStartTimeField = value;
                    this.RaisePropertyChanged("downloadStartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool downloadTimeLimitEnable {
            get {
                return this.downloadTimeLimitEnableField;
            }
            set {
                if ((this.downloadTimeLimitEnableField.Equals(value) != true)) {
                    this.downloadTimeLimitEnableField = value;
                    this.RaisePropertyChanged("downloadTimeLimitEnable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string downloadUser {
            get {
                return this.downloadUserField;
            }
            set {
                if ((object.ReferenceEquals(this.downloadUserField, value) != true)) {
                    this.downloadUserField = value;
                    this.RaisePropertyChanged("downloadUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int maximumDirectorySize {
            get {
                return this.maximumDirectorySizeField;
            }
            set {
                if ((this.maximumDirectorySizeField.Equals(value) != true)) {
                    this.maximumDirectorySizeField = value;
                    this.RaisePropertyChanged("maximumDirectorySize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadAction rspAction {
            get {
                return this.rspActionField;
            }
            set {
                if ((this.rspActionField.Equals(value) != true)) {
                    this.rspActionField = value;
                    this.RaisePropertyChanged("rspAction");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class UploadConfig : ConfigEntity {
        
        private long chunkSizeField;
        
        private bool compressionEnableField;
        
        private bool networkFolderEnableField;

        private string networkFolderPasswordField;

        private string networkFolderUserNameField;

        private System.DateTime uploadEndTimeField;
        
        private string uploadNetWorkFolderField;
        
        private string uploadPathField;
        
        private int uploadSpeedLimitField;
        
        private bool uploadSpeedLimitEnableField;
        
        private System.DateTime uploadStartTimeField;
        
        private bool uploadTimeLimitEnableField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long chunkSize {
            get {
                return this.chunkSizeField;
            }
            set {
                if ((this.chunkSizeField.Equals(value) != true)) {
                    this.chunkSizeField = value;
                    this.RaisePropertyChanged("chunkSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool compressionEnable {
            get {
                return this.compressionEnableField;
            }
            set {
                if ((this.compressionEnableField.Equals(value) != true)) {
                    this.compressionEnableField = value;
                    this.RaisePropertyChanged("compressionEnable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool networkFolderEnable {
            get {
                return this.networkFolderEnableField;
            }
            set {
                if ((this.networkFolderEnableField.Equals(value) != true)) {
                    this.networkFolderEnableField = value;
                    this.RaisePropertyChanged("networkFolderEnable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string networkFolderPassword {
            get {
                return this.networkFolderPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.networkFolderPasswordField, value) != true)) {
                    this.networkFolderPasswordField = value;
                    this.RaisePropertyChanged("networkFolderPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string networkFolderUserName {
            get {
                return this.networkFolderUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.networkFolderUserNameField, value) != true)) {
                    this.networkFolderUserNameField = value;
                    this.RaisePropertyChanged("networkFolderUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime uploadEndTime {
            get {
                return this.uploadEndTimeField;
            }
            set {
                if ((this.uploadEndTimeField.Equals(value) != true)) {
                    this.uploadEndTimeField = value;
                    this.RaisePropertyChanged("uploadEndTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string uploadNetWorkFolder {
            get {
                return this.uploadNetWorkFolderField;
            }
            set {
                if ((object.ReferenceEquals(this.uploadNetWorkFolderField, value) != true)) {
                    this.uploadNetWorkFolderField = value;
                    this.RaisePropertyChanged("uploadNetWorkFolder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string uploadPath {
            get {
                return this.uploadPathField;
            }
            set {
                if ((object.ReferenceEquals(this.uploadPathField, value) != true)) {
                    this.uploadPathField = value;
                    this.RaisePropertyChanged("uploadPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int uploadSpeedLimit {
            get {
                return this.uploadSpeedLimitField;
            }
            set {
                if ((this.uploadSpeedLimitField.Equals(value) != true)) {
                    this.uploadSpeedLimitField = value;
                    this.RaisePropertyChanged("uploadSpeedLimit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool uploadSpeedLimitEnable {
            get {
                return this.uploadSpeedLimitEnableField;
            }
            set {
                if ((this.uploadSpeedLimitEnableField.Equals(value) != true)) {
                    this.uploadSpeedLimitEnableField = value;
                    this.RaisePropertyChanged("uploadSpeedLimitEnable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime uploadStartTime {
            get {
                return this.uploadStartTimeField;
            }
            set {
                if ((this.uploadStartTimeField.Equals(value) != true)) {
                    this.uploadStartTimeField = value;
                    this.RaisePropertyChanged("uploadStartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool uploadTimeLimitEnable {
            get {
                return this.uploadTimeLimitEnableField;
            }
            set {
                if ((this.uploadTimeLimitEnableField.Equals(value) != true)) {
                    this.uploadTimeLimitEnableField = value;
                    this.RaisePropertyChanged("uploadTimeLimitEnable");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogonConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class LogonConfig : ConfigEntity {
        
        private uint autoUnlockTimeField;
        
        private uint failedLogonCountField;
        
        private uint historicalPasswordsCountField;
        
        private uint initialPasswordExpiryField;
        
        private bool lockPermanentlyField;
        
        private uint logRetentionPeriodCountField;
        
        private uint logonHistoryCountField;
        
        private uint passwordExpiryDaysField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public uint autoUnlockTime {
            get {
                return this.autoUnlockTimeField;
            }
            set {
                if ((this.autoUnlockTimeField.Equals(value) != true)) {
                    this.autoUnlockTimeField = value;
                    this.RaisePropertyChanged("autoUnlockTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public uint historicalPasswordsCount {
            get {
                return this.historicalPasswordsCountField;
            }
            set {
                if ((this.historicalPasswordsCountField.Equals(value) != true)) {
                    this.historicalPasswordsCountField = value;
                    this.RaisePropertyChanged("historicalPasswordsCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public uint initialPasswordExpiry {
            get {
                return this.initialPasswordExpiryField;
            }
            set {
                if ((this.initialPasswordExpiryField.Equals(value) != true)) {
                    this.initialPasswordExpiryField = value;
                    this.RaisePropertyChanged("initialPasswordExpiry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool lockPermanently {
            get {
                return this.lockPermanentlyField;
            }
            set {
                if ((this.lockPermanentlyField.Equals(value) != true)) {
                    this.lockPermanentlyField = value;
                    this.RaisePropertyChanged("lockPermanently");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public uint logRetentionPeriodCount {
            get {
                return this.logRetentionPeriodCountField;
            }
            set {
                if ((this.logRetentionPeriodCountField.Equals(value) != true)) {
                    this.logRetentionPeriodCountField = value;
                    this.RaisePropertyChanged("logRetentionPeriodCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public uint logonHistoryCount {
            get {
                return this.logonHistoryCountField;
            }
            set {
                if ((this.logonHistoryCountField.Equals(value) != true)) {
                    this.logonHistoryCountField = value;
                    this.RaisePropertyChanged("logonHistoryCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public uint passwordExpiryDays {
            get {
                return this.passwordExpiryDaysField;
            }
            set {
                if ((this.passwordExpiryDaysField.Equals(value) != true)) {
                    this.passwordExpiryDaysField = value;
                    this.RaisePropertyChanged("passwordExpiryDays");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="B1ConnectionConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class B1ConnectionConfig : ConfigEntity {
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity> connectionsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity> connections {
            get {
                return this.connectionsField;
            }
            set {
                if ((object.ReferenceEquals(this.connectionsField, value) != true)) {
                    this.connectionsField = value;
                    this.RaisePropertyChanged("connections");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SLDConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class SLDConfig : ConfigEntity {
        
        private string addressField;
        
        private string passwordField;
        
        private int portField;
        
        private string publicAccessAddressField;
        
        private bool sldEnableField;
        
        private bool useProxyField;
        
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
        public string publicAccessAddress {
            get {
                return this.publicAccessAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.publicAccessAddressField, value) != true)) {
                    this.publicAccessAddressField = value;
                    this.RaisePropertyChanged("publicAccessAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool sldEnable {
            get {
                return this.sldEnableField;
            }
            set {
                if ((this.sldEnableField.Equals(value) != true)) {
                    this.sldEnableField = value;
                    this.RaisePropertyChanged("sldEnable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool useProxy {
            get {
                return this.useProxyField;
            }
            set {
                if ((this.useProxyField.Equals(value) != true)) {
                    this.useProxyField = value;
                    this.RaisePropertyChanged("useProxy");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CurUploadRequestEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class CurUploadRequestEntity : DBEntity {
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentEntity> contentsField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.CurDbUploadInformation databaseUploadInformationField;
        
        private string encryptionKeyField;
        
        private int errorCodeField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.CurFileUploadInformation fileUploadInformationField;
        
        private bool ignoreTimeLimitField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.CurRequestInformation informationField;
        
        private string informationTextField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.CurB1LogUploadInformation logUploadInformationField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.CurUploadRequestStatus statusField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskField;
        
        private int taskIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentEntity> contents {
            get {
                return this.contentsField;
            }
            set {
                if ((object.ReferenceEquals(this.contentsField, value) != true)) {
                    this.contentsField = value;
                    this.RaisePropertyChanged("contents");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.CurDbUploadInformation databaseUploadInformation {
            get {
                return this.databaseUploadInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.databaseUploadInformationField, value) != true)) {
                    this.databaseUploadInformationField = value;
                    this.RaisePropertyChanged("databaseUploadInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string encryptionKey {
            get {
                return this.encryptionKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.encryptionKeyField, value) != true)) {
                    this.encryptionKeyField = value;
                    this.RaisePropertyChanged("encryptionKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                if ((this.errorCodeField.Equals(value) != true)) {
                    this.errorCodeField = value;
                    this.RaisePropertyChanged("errorCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.CurFileUploadInformation fileUploadInformation {
            get {
                return this.fileUploadInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.fileUploadInformationField, value) != true)) {
                    this.fileUploadInformationField = value;
                    this.RaisePropertyChanged("fileUploadInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool ignoreTimeLimit {
            get {
                return this.ignoreTimeLimitField;
            }
            set {
                if ((this.ignoreTimeLimitField.Equals(value) != true)) {
                    this.ignoreTimeLimitField = value;
                    this.RaisePropertyChanged("ignoreTimeLimit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.CurRequestInformation information {
            get {
                return this.informationField;
            }
            set {
                if ((object.ReferenceEquals(this.informationField, value) != true)) {
                    this.informationField = value;
                    this.RaisePropertyChanged("information");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string informationText {
            get {
                return this.informationTextField;
            }
            set {
                if ((object.ReferenceEquals(this.informationTextField, value) != true)) {
                    this.informationTextField = value;
                    this.RaisePropertyChanged("informationText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.CurB1LogUploadInformation logUploadInformation {
            get {
                return this.logUploadInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.logUploadInformationField, value) != true)) {
                    this.logUploadInformationField = value;
                    this.RaisePropertyChanged("logUploadInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.CurUploadRequestStatus status {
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
        public BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task {
            get {
                return this.taskField;
            }
            set {
                if ((object.ReferenceEquals(this.taskField, value) != true)) {
                    this.taskField = value;
                    this.RaisePropertyChanged("task");
                }
            }
        }
        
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
    }
}
