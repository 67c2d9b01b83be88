namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogonHistory", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities.Xml")]
    public class LogonHistory : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.DateTime createTimeField;
        
        private string ipAddressField;
        
        private string messageField;
        
        private LogonStatus statusField;
        
        private string userNameField;
        
        private string windowsUserNameField;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
        public string ipAddress {
            get {
                return this.ipAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.ipAddressField, value) != true)) {
                    this.ipAddressField = value;
                    this.RaisePropertyChanged("ipAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                if ((object.ReferenceEquals(this.messageField, value) != true)) {
                    this.messageField = value;
                    this.RaisePropertyChanged("message");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LogonStatus status {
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
        public string windowsUserName {
            get {
                return this.windowsUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.windowsUserNameField, value) != true)) {
                    this.windowsUserNameField = value;
                    this.RaisePropertyChanged("windowsUserName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CertificateTransferServiceClient : System.ServiceModel.ClientBase<BELTARIA.Agent.Console.RSPAgentServiceClient.ICertificateTransferService>, BELTARIA.Agent.Console.RSPAgentServiceClient.ICertificateTransferService {
        
        public CertificateTransferServiceClient() {
        }
        
        public CertificateTransferServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CertificateTransferServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CertificateTransferServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CertificateTransferServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public B1CertificationInformation GetCertificationInformation(string certificateGuid) {
            return base.Channel.GetCertificationInformation(certificateGuid);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<B1ConnectionEntity> GetCompanyByLawsset(string targetLawsset, string systemNumber) {
            return base.Channel.GetCompanyByLawsset(targetLawsset, systemNumber);
        }
        
        public bool InstallCertificate(string certificateGuid, int companyId) {
            return base.Channel.InstallCertificate(certificateGuid, companyId);
        }
        
        public bool ImportCertificateTask(string fileNameOnServer) {
            return base.Channel.ImportCertificateTask(fileNameOnServer);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CompanyServiceClient : System.ServiceModel.ClientBase<BELTARIA.Agent.Console.RSPAgentServiceClient.ICompanyService>, BELTARIA.Agent.Console.RSPAgentServiceClient.ICompanyService {
        
        public CompanyServiceClient() {
        }
        
        public CompanyServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CompanyServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CompanyServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CompanyServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void CheckCompanyExistence(CompanyEntity company) {
            base.Channel.CheckCompanyExistence(company);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<CompanyEntity> GetAllCompanies() {
            return base.Channel.GetAllCompanies();
        }
        
        public System.Collections.ObjectModel.ObservableCollection<CompanyEntity> GetAllSelectedCompanies() {
            return base.Channel.GetAllSelectedCompanies();
        }
        
        public CompanyEntity GetCompanyByID(int companyID) {
            return base.Channel.GetCompanyByID(companyID);
        }
        
        public void RefreshCompanies() {
            base.Channel.RefreshCompanies();
        }
        
        public void SaveCompany(CompanyEntity companyEntity) {
            base.Channel.SaveCompany(companyEntity);
        }
        
        public void SaveCompanies(System.Collections.ObjectModel.ObservableCollection<CompanyEntity> companies) {
            base.Channel.SaveCompanies(companies);
        }
        
        public bool SaveCompanyStatus(int companyId, CompanyStatus status) {
            return base.Channel.SaveCompanyStatus(companyId, status);
        }
        
        public B1ConnectionEntity DetectB1InstancesByB1Connection(DbServerType dbServerType, string address, string instanceName, bool useTrustedConnection, string userName, string password) {
            return base.Channel.DetectB1InstancesByB1Connection(dbServerType, address, instanceName, useTrustedConnection, userName, password);
        }
        
        public B1ConnectionEntity DetectExistB1Instances(int connectionID, DbServerType dbServerType, string address, string instanceName, bool useTrustedConnection, string userName, string password) {
            return base.Channel.DetectExistB1Instances(connectionID, dbServerType, address, instanceName, useTrustedConnection, userName, password);
        }
        
        public bool DeleteB1Instances(int b1ConnectionID) {
            return base.Channel.DeleteB1Instances(b1ConnectionID);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<B1ConnectionEntity> RefreshAllB1Instances() {
            return base.Channel.RefreshAllB1Instances();
        }
        
        public void UpdateConnection(int connectionID, string address, string instanceName, bool trusted, string userName, string password, System.Collections.Generic.Dictionary<int, bool> monitorStatus) {
            base.Channel.UpdateConnection(connectionID, address, instanceName, trusted, userName, password, monitorStatus);
        }
        
        public void SaveConnection(B1ConnectionEntity connection) {
            base.Channel.SaveConnection(connection);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<B1ConnectionEntity> GetAllB1Connections() {
            return base.Channel.GetAllB1Connections();
        }
        
        public bool SetCorruptionFlag(CompanyEntity company, CorruptionFlagEntity cfEntity) {
            return base.Channel.SetCorruptionFlag(company, cfEntity);
        }
        
        public bool ResetCorruptionFlag(string healingTaskGuid) {
            return base.Channel.ResetCorruptionFlag(healingTaskGuid);
        }

        public bool ResetCorruptionFlagForSpecialCompany(CompanyEntity company, string healingTaskGuid) {
            return base.Channel.ResetCorruptionFlagForSpecialCompany(company, healingTaskGuid);
        }

        public bool SaveTaskXCompany(TaskXCompanyEntity relation) {
            return base.Channel.SaveTaskXCompany(relation);
        }

        public void ResetTaskLevelX(TaskEntity task) {
            base.Channel.ResetTaskLevelX(task);
        }

        public void ResetAgentLevelX() {
            base.Channel.ResetAgentLevelX();
        }

        public void ResetCompanyLevelX(CompanyEntity company) {
            base.Channel.ResetCompanyLevelX(company);
        }

        public bool IsTaskAssigned(TaskEntity task) {
            return base.Channel.IsTaskAssigned(task);
        }

        public bool IsTaskAssignedToAgent(TaskEntity task) {
            return base.Channel.IsTaskAssignedToAgent(task);
        }

        public bool IsTaskAssignedToCompany(TaskEntity task, CompanyEntity company) {
            return base.Channel.IsTaskAssignedToCompany(task, company);
        }

        public System.Collections.ObjectModel.ObservableCollection<TaskXCompanyEntity> GetAllTaskXCompanyList() {
            return base.Channel.GetAllTaskXCompanyList();
        }

        public bool DeleteTaskXCompany(TaskXCompanyEntity relation) {
            return base.Channel.DeleteTaskXCompany(relation);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ConfigurationServiceClient : System.ServiceModel.ClientBase<BELTARIA.Agent.Console.RSPAgentServiceClient.IConfigurationService>, BELTARIA.Agent.Console.RSPAgentServiceClient.IConfigurationService {
        
        public ConfigurationServiceClient() {
        }
        
        public ConfigurationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ConfigurationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConfigurationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConfigurationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public GeneralConfig GetGeneralConfig() {
            return base.Channel.GetGeneralConfig();
        }
        
        public void SetGeneralConfig(GeneralConfig config) {
            base.Channel.SetGeneralConfig(config);
        }
        
        public B1ServerConfig GetB1ServerConfig() {
            return base.Channel.GetB1ServerConfig();
        }
        
        public void SetB1ServerConfig(B1ServerConfig config) {
            base.Channel.SetB1ServerConfig(config);
        }
        
        public DatabaseBackupConfig GetDatabaseBackupConfig() {
            return base.Channel.GetDatabaseBackupConfig();
        }
        
        public void SetDatabaseBackupConfig(DatabaseBackupConfig config) {
            base.Channel.SetDatabaseBackupConfig(config);
        }
        
        public UserConfig GetAccountConfig() {
            return base.Channel.GetAccountConfig();
        }
        
        public void SetAccountConfig(UserConfig config) {
            base.Channel.SetAccountConfig(config);
        }
        
        public ApprovalConfig GetApprovalConfig() {
            return base.Channel.GetApprovalConfig();
        }
        
        public void SetApprovalConfig(ApprovalConfig config) {
            base.Channel.SetApprovalConfig(config);
        }
        
        public LastRecordConfig GetLastRecordConfig() {
            return base.Channel.GetLastRecordConfig();
        }
        
        public void SetLastRecordConfig(LastRecordConfig config) {
            base.Channel.SetLastRecordConfig(config);
        }
        
        public DbConnectionConfig GetDatabaseConnectionConfig() {
            return base.Channel.GetDatabaseConnectionConfig();
        }
        
        public void SetDatabaseConnectionConfig(DbConnectionConfig config) {
            base.Channel.SetDatabaseConnectionConfig(config);
        }
        
        public B1CompanyConfig GetCompaniesConfig() {
            return base.Channel.GetCompaniesConfig();
        }
        
        public void SetCompaniesConfig(B1CompanyConfig config) {
            base.Channel.SetCompaniesConfig(config);
        }
        
        public ChannelConfig GetChannelConfig() {
            return base.Channel.GetChannelConfig();
        }
        
        public void SetChannelConfig(ChannelConfig config) {
            base.Channel.SetChannelConfig(config);
        }
        
        public DownloadConfig GetDownloadConfig() {
            return base.Channel.GetDownloadConfig();
        }
        
        public int GetDownloadFolderSize() {
            return base.Channel.GetDownloadFolderSize();
        }
        
        public void SetDownloadConfig(DownloadConfig config) {
            base.Channel.SetDownloadConfig(config);
        }
        
        public UploadConfig GetUploadConfig() {
            return base.Channel.GetUploadConfig();
        }
        
        public void SetUploadConfig(UploadConfig config) {
            base.Channel.SetUploadConfig(config);
        }
        
        public LogonConfig GetLogonConfig() {
            return base.Channel.GetLogonConfig();
        }
        
        public void SetLogonConfig(LogonConfig config) {
            base.Channel.SetLogonConfig(config);
        }
        
        public B1ConnectionConfig GetB1ConnectionConfig() {
            return base.Channel.GetB1ConnectionConfig();
        }
        
        public void SetB1ConnectionConfig(B1ConnectionConfig b1ConnectionConfig) {
            base.Channel.SetB1ConnectionConfig(b1ConnectionConfig);
        }
        
        public SLDConfig GetSLDConfig() {
            return base.Channel.GetSLDConfig();
        }
        
        public void SetSLDConfig(SLDConfig config) {
            base.Channel.SetSLDConfig(config);
        }
    }
}
