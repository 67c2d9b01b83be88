namespace BELTARIA.Agent.Console.RSPAgentServiceClient {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogonHistory", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities.Xml")]
    [System.SerializableAttribute()]
    public class LogonHistory : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.DateTime createTimeField;

        private string ipAddressField;

        private string messageField;

        private RSPAgentServiceClient.LogonStatus statusField;

        private string userNameField;

        private string windowsUserNameField;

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
        public RSPAgentServiceClient.LogonStatus status {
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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace BELTARIA.Agent.Console.RSPAgentServiceClient {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CertificateTransferServiceClient : System.ServiceModel.ClientBase<RSPAgentServiceClient.ICertificateTransferService>, RSPAgentServiceClient.ICertificateTransferService {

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

        public RSPAgentServiceClient.B1CertificationInformation GetCertificationInformation(string certificateGuid) {
            return base.Channel.GetCertificationInformation(certificateGuid);
        }

        public System.Collections.ObjectModel.ObservableCollection<RSPAgentServiceClient.B1ConnectionEntity> GetCompanyByLawsset(string targetLawsset, string systemNumber) {
            return base.Channel.GetCompanyByLawsset(targetLawsset, systemNumber);
        }

        public bool InstallCertificate(string certificateGuid, int companyId) {
            return base.Channel.InstallCertificate(certificateGuid, companyId);
        }

        public bool ImportCertificateTask(string fileNameOnServer) {
            return base.Channel.ImportCertificateTask(fileNameOnServer);
        }
    }
}

namespace BELTARIA.Agent.Console.RSPAgentServiceClient {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ConfigurationServiceClient : System.ServiceModel.ClientBase<RSPAgentServiceClient.IConfigurationService>, RSPAgentServiceClient.IConfigurationService {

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

        public RSPAgentServiceClient.GeneralConfig GetGeneralConfig() {
            return base.Channel.GetGeneralConfig();
        }

        public void SetGeneralConfig(RSPAgentServiceClient.GeneralConfig config) {
            base.Channel.SetGeneralConfig(config);
        }

        public RSPAgentServiceClient.B1ServerConfig GetB1ServerConfig() {
            return base.Channel.GetB1ServerConfig();
        }

        public void SetB1ServerConfig(RSPAgentServiceClient.B1ServerConfig config) {
            base.Channel.SetB1ServerConfig(config);
        }

        public RSPAgentServiceClient.DatabaseBackupConfig GetDatabaseBackupConfig() {
            return base.Channel.GetDatabaseBackupConfig();
        }

        public void SetDatabaseBackupConfig(RSPAgentServiceClient.DatabaseBackupConfig config) {
            base.Channel.SetDatabaseBackupConfig(config);
        }

        public RSPAgentServiceClient.ApprovalConfig GetApprovalConfig() {
            return base.Channel.GetApprovalConfig();
        }

        public void SetApprovalConfig(RSPAgentServiceClient.ApprovalConfig config) {
            base.Channel.SetApprovalConfig(config);
        }

        public RSPAgentServiceClient.LastRecordConfig GetLastRecordConfig() {
            return base.Channel.GetLastRecordConfig();
        }

        public void SetLastRecordConfig(RSPAgentServiceClient.LastRecordConfig config) {
            base.Channel.SetLastRecordConfig(config);
        }

        public RSPAgentServiceClient.DbConnectionConfig GetDatabaseConnectionConfig() {
            return base.Channel.GetDatabaseConnectionConfig();
        }

        public void SetDatabaseConnectionConfig(RSPAgentServiceClient.DbConnectionConfig config) {
            base.Channel.SetDatabaseConnectionConfig(config);
        }

        public RSPAgentServiceClient.B1CompanyConfig GetCompaniesConfig() {
            return base.Channel.GetCompaniesConfig();
        }

        public void SetCompaniesConfig(RSPAgentServiceClient.B1CompanyConfig config) {
            base.Channel.SetCompaniesConfig(config);
        }

        public RSPAgentServiceClient.ChannelConfig GetChannelConfig() {
            return base.Channel.GetChannelConfig();
        }

        public void SetChannelConfig(RSPAgentServiceClient.ChannelConfig config) {
            base.Channel.SetChannelConfig(config);
        }

        public RSPAgentServiceClient.DownloadConfig GetDownloadConfig() {
            return base.Channel.GetDownloadConfig();
        }

        public int GetDownloadFolderSize() {
            return base.Channel.GetDownloadFolderSize();
        }

        public void SetDownloadConfig(RSPAgentServiceClient.DownloadConfig config) {
            base.Channel.SetDownloadConfig(config);
        }

        public RSPAgentServiceClient.UploadConfig GetUploadConfig() {
            return base.Channel.GetUploadConfig();
        }

        public void SetUploadConfig(RSPAgentServiceClient.UploadConfig config) {
            base.Channel.SetUploadConfig(config);
        }

        public RSPAgentServiceClient.LogonConfig GetLogonConfig() {
            return base.Channel.GetLogonConfig();
        }

        public void SetLogonConfig(RSPAgentServiceClient.LogonConfig config) {
            base.Channel.SetLogonConfig(config);
        }

        public RSPAgentServiceClient.B1ConnectionConfig GetB1ConnectionConfig() {
            return base.Channel.GetB1ConnectionConfig();
        }

        public void SetB1ConnectionConfig(RSPAgentServiceClient.B1ConnectionConfig b1ConnectionConfig) {
            base.Channel.SetB1ConnectionConfig(b1ConnectionConfig);
        }

        public RSPAgentServiceClient.SLDConfig GetSLDConfig() {
            return base.Channel.GetSLDConfig();
        }

        public void SetSLDConfig(RSPAgentServiceClient.SLDConfig config) {
            base.Channel.SetSLDConfig(config);
        }
    }
}

namespace BELTARIA.Agent.Console.RSPAgentServiceClient {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CorrectiveTaskServiceClient : System.ServiceModel.ClientBase<RSPAgentServiceClient.ICorrectiveTaskService>, RSPAgentServiceClient.ICorrectiveTaskService {

        public CorrectiveTaskServiceClient() {
        }

        public CorrectiveTaskServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public CorrectiveTaskServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public CorrectiveTaskServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public CorrectiveTaskServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public bool IsHealingTaskFPExecuted(string healingTaskGuid, string companyDbName) {
            return base.Channel.IsHealingTaskFPExecuted(healingTaskGuid, companyDbName);
        }

        public bool IsTaskRepetitiveEnabled(string healingTaskGuid) {
            return base.Channel.IsTaskRepetitiveEnabled(healingTaskGuid);
        }

        public System.Collections.ObjectModel.ObservableCollection<RSPAgentServiceClient.ResultEntity> GetHealingFixingHistory(int taskID, string companyDbName, int taskVersion) {
            return base.Channel.GetHealingFixingHistory(taskID, companyDbName, taskVersion);
        }
    }
}

namespace BELTARIA.Agent.Console.RSPAgentServiceClient {

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FileServiceClient : System.ServiceModel.DuplexClientBase<RSPAgentServiceClient.IFileService>, RSPAgentServiceClient.IFileService {
        
        public FileServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public FileServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public FileServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public FileServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public FileServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }

        public byte[] DownloadFile(string folderName, string fileName, long startPosition, ref int bufferSize) {
            return base.Channel.DownloadFile(folderName, fileName, startPosition, ref bufferSize);
        }

        public bool FileExists(string fileName) {
            return base.Channel.FileExists(fileName);
        }

        public bool FileExistsByLocationType(RSPAgentServiceClient.FileContentLocationType fileLocationType, string fileName) {
            return base.Channel.FileExistsByLocationType(fileLocationType, fileName);
        }

        public bool FolderExists(RSPAgentServiceClient.FileContentLocationType fileLocationType, string folder) {
            return base.Channel.FolderExists(fileLocationType, folder);
        }

        public long GetFileSize(string fileName) {
            return base.Channel.GetFileSize(fileName);
        }

        public System.Collections.ObjectModel.ObservableCollection<string> GetFilesInFolder(RSPAgentServiceClient.FileContentLocationType fileLocationType, string folder) {
            return base.Channel.GetFilesInFolder(fileLocationType, folder);
        }

        public System.Collections.ObjectModel.ObservableCollection<string> GetFilesInFolderByCategory(RSPAgentServiceClient.FileCategory category) {
            return base.Channel.GetFilesInFolderByCategory(category);
        }

        public long GetFreeDiskSpace(RSPAgentServiceClient.FileContentLocationType fileLocationType, string driverName) {
            return base.Channel.GetFreeDiskSpace(fileLocationType, driverName);
        }

        public string GetPackageFileName(string versionNumber) {
            return base.Channel.GetPackageFileName(versionNumber);
        }

        public string GetPackageFileNameByPackage(RSPAgentServiceClient.PackageEntity package) {
            return base.Channel.GetPackageFileNameByPackage(package);
        }

        public System.Collections.ObjectModel.ObservableCollection<string> GetSubFolders(RSPAgentServiceClient.FileContentLocationType fileLocationType, string folder) {
            return base.Channel.GetSubFolders(fileLocationType, folder);
        }

        public bool IsFolderWriteable(RSPAgentServiceClient.FileContentLocationType fileLocationType, string folder) {
            return base.Channel.IsFolderWriteable(fileLocationType, folder);
        }

        public bool UploadFile(RSPAgentServiceClient.FileCategory category, byte[] data, long startPosition, string fileName, ref string fileNameOnService, bool overwriteExistingFile) {
            return base.Channel.UploadFile(category, data, startPosition, fileName, ref fileNameOnService, overwriteExistingFile);
        }
    }
}
