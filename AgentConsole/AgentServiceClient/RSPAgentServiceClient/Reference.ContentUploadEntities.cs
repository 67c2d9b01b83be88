namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CurContentEntity", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RSPFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseRecoveryMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadResultReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskRetrieveReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.TaskRetrieveReportItem>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskRetrieveReportItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RetrieveAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemMaintenanceReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskRetrieveInternalReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RetrieveInternalStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskExecutionParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StepNotificationEventType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SpecialEventType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1CertificationInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.B1ConnectionEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ConnectionEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Entity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.B1CommonDBEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1CommonDBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.CompanyEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CompanyEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.CorruptionFlagEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CorruptionFlagEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskPriority))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResultEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExecutionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResultStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RatingValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CompanyStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DbServerType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskXCompanyEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.TaskChannelEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskChannelEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChannelLevelType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChannelType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExclusiveMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExecutionModeType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.ParameterEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ParameterEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StateType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ParameterType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserInterposalType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VisibilityType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExtensiveParameterType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScheduleEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RecurrenceType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.ScheduleEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskSourceType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.StylesheetApplicantEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StylesheetApplicantEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.StylesheetEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StylesheetEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TechType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidityEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.TaskXCompanyEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GeneralConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfigEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Notification))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Proxy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ServerConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.User>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(User))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ApprovalConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ApprovalType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LastRecordConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResultUploadStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DbConnectionConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1CompanyConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DirectoryChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgentChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PartnerChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SAPChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BackendSystemType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SLDConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurUploadRequestEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.CurContentEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurContentStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurContentType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1LogContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AbstractContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DbContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileContentLocationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurDbUploadInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.SAPConsultant>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SAPConsultant))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurB1LogUploadInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.B1LogFilter>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1LogFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurUploadRequestStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.CurUploadRequestEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.ResultEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.BaseVersion>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseVersion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpgradeMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConnectionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.PackageEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.ResultStatus>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.TaskEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomizedSolutionPackageInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.BackupStatisticEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BackupStatisticEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActionType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BackupType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActionResultStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.PowerShellFileEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PowerShellFileEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, bool>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<int>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DBBackupEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StrategyType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BackupDate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseBackupConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.CertificateEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CertificateEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.DayOfWeek))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Common.NetMail.SmtpSecurityLevel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.B1LogItemMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1LogItemMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.DatabaseMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.DbSessionMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DbSessionMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConnectionStatusMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConnectionResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TestConnectionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Text.StringBuilder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Common.Entities.LogonHistory>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LogonHistory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LogonStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<int, bool>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurFileUploadInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurRequestInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LogonConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ConnectionConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.X509Certificate))]
    public class CurContentEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity {
        
        private int chunkCountField;
        
        private object contentDetailsField;
        
        private string extPropertiesField;
        
        private string fileNameField;
        
        private int lastFinishedChunkIndexField;
        
        private int requestIDField;
        
        private long sizeField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentStatus statusField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentType typeField;
        
        private long uploadedSizeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int chunkCount {
            get {
                return this.chunkCountField;
            }
            set {
                if ((this.chunkCountField.Equals(value) != true)) {
                    this.chunkCountField = value;
                    this.RaisePropertyChanged("chunkCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public object contentDetails {
            get {
                return this.contentDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.contentDetailsField, value) != true)) {
                    this.contentDetailsField = value;
                    this.RaisePropertyChanged("contentDetails");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string extProperties {
            get {
                return this.extPropertiesField;
            }
            set {
                if ((object.ReferenceEquals(this.extPropertiesField, value) != true)) {
                    this.extPropertiesField = value;
                    this.RaisePropertyChanged("extProperties");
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
        public int lastFinishedChunkIndex {
            get {
                return this.lastFinishedChunkIndexField;
            }
            set {
                if ((this.lastFinishedChunkIndexField.Equals(value) != true)) {
                    this.lastFinishedChunkIndexField = value;
                    this.RaisePropertyChanged("lastFinishedChunkIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int requestID {
            get {
                return this.requestIDField;
            }
            set {
                if ((this.requestIDField.Equals(value) != true)) {
                    this.requestIDField = value;
                    this.RaisePropertyChanged("requestID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long size {
            get {
                return this.sizeField;
            }
            set {
                if ((this.sizeField.Equals(value) != true)) {
                    this.sizeField = value;
                    this.RaisePropertyChanged("size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentStatus status {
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
        public BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentType type {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long uploadedSize {
            get {
                return this.uploadedSizeField;
            }
            set {
                if ((this.uploadedSizeField.Equals(value) != true)) {
                    this.uploadedSizeField = value;
                    this.RaisePropertyChanged("uploadedSize");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractContentDetails", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1LogContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DbContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileContentDetails))]
    public class AbstractContentDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool isModifiedField;
        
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
        public bool isModified {
            get {
                return this.isModifiedField;
            }
            set {
                if ((this.isModifiedField.Equals(value) != true)) {
                    this.isModifiedField = value;
                    this.RaisePropertyChanged("isModified");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="B1LogContentDetails", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public class B1LogContentDetails : BELTARIA.Agent.Console.RSPAgentServiceClient.AbstractContentDetails {
        
        private string commonDbNameField;

        private System.DateTime createTimeField;

        private BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig dbConnectionConfigField;
        
        private int logIDField;
        
        private string pcNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string commonDbName {
            get {
                return this.commonDbNameField;
            }
            set {
                if ((object.ReferenceEquals(this.commonDbNameField, value) != true)) {
                    this.commonDbNameField = value;
                    this.RaisePropertyChanged("commonDbName");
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
        public BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig dbConnectionConfig {
            get {
                return this.dbConnectionConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.dbConnectionConfigField, value) != true)) {
                    this.dbConnectionConfigField = value;
                    this.RaisePropertyChanged("dbConnectionConfig");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int logID {
            get {
                return this.logIDField;
            }
            set {
                if ((this.logIDField.Equals(value) != true)) {
                    this.logIDField = value;
                    this.RaisePropertyChanged("logID");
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DbContentDetails", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public class DbContentDetails : BELTARIA.Agent.Console.RSPAgentServiceClient.AbstractContentDetails {
        
        private string companyNameField;
        
        private string databaseNameField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig dbConnectionConfigField;
        
        private string versionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string companyName {
            get {
                return this.companyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.companyNameField, value) != true)) {
                    this.companyNameField = value;
                    this.RaisePropertyChanged("companyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string databaseName {
            get {
                return this.databaseNameField;
            }
            set {
                if ((object.ReferenceEquals(this.databaseNameField, value) != true)) {
                    this.databaseNameField = value;
                    this.RaisePropertyChanged("databaseName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig dbConnectionConfig {
            get {
                return this.dbConnectionConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.dbConnectionConfigField, value) != true)) {
                    this.dbConnectionConfigField = value;
                    this.RaisePropertyChanged("dbConnectionConfig");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FileContentDetails", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public class FileContentDetails : BELTARIA.Agent.Console.RSPAgentServiceClient.AbstractContentDetails {
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType typeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType type {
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CurDbUploadInformation", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public class CurDbUploadInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> databaseNameListField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<string> databaseNameList {
            get {
                return this.databaseNameListField;
            }
            set {
                if ((object.ReferenceEquals(this.databaseNameListField, value) != true)) {
                    this.databaseNameListField = value;
                    this.RaisePropertyChanged("databaseNameList");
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
