namespace BELTARIA.Agent.Console.RSPAgentServiceClient {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RSPFault", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseRecoveryMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadResultReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemMaintenanceReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskRetrieveReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveReportItem>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskRetrieveReportItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RetrieveAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskRetrieveInternalReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RetrieveInternalStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PowerShellTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskExecutionParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StepNotificationEventType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SpecialEventType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1CertificationInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ConnectionEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Entity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServerStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1CommonDBEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1CommonDBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CompanyEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CorruptionFlagEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CorruptionFlagEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskPriority))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResultEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExecutionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResultStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadChannelStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RatingValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.RatingEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RatingEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RatingDescriptionEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CompanyStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DbServerType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.RSPInfoEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RSPInfoEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskXCompanyEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskChannelEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskChannelEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChannelLevelType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChannelType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExclusiveMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExecutionModeType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ParameterEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StateType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ParameterType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserInterposalType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VisibilityType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExtensiveParameterType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScheduleEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RecurrenceType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ScheduleEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskSourceType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetApplicantEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StylesheetApplicantEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StylesheetEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TechType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidityEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskXCompanyEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GeneralConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfigEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Notification))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Proxy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ServerConfig))]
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
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuthenticationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SAPChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BackendSystemType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CompressionAlgType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LogonConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ConnectionConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SLDConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurUploadRequestEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurContentEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurContentStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurContentType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AbstractContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DbContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileContentLocationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1LogContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurDbUploadInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurFileUploadInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurRequestInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.SAPConsultant>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SAPConsultant))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurB1LogUploadInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogFilter>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1LogFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurUploadRequestStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CurUploadRequestEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RSPCallBackOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.BaseVersion>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseVersion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpgradeMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.PackagePartEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackagePartEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackagePartStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConnectionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.PackageEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomizedSolutionPackageInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.BackupStatisticEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BackupStatisticEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActionType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BackupType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActionResultStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, bool>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<int, bool>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<int>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DBBackupEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StrategyType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BackupDate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EnableZip))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(KillOtherSessions))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(X509CertificateItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseBackupConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.UserEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupName))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IsUserLock))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CertificateEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CertificateEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.X509CertificateItem>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.DayOfWeek))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Common.NetMail.SmtpSecurityLevel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogItemMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1LogItemMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.DbSessionMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DbSessionMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConnectionStatusMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConnectionResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TestConnectionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SLDVersion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SLDProxyInstallationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Text.StringBuilder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.LogonHistory>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LogonHistory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LogonStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.X509Certificate))]
    public class RSPFault : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<object> ParametersField;
        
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
        public int ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                if ((this.ErrorCodeField.Equals(value) != true)) {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<object> Parameters {
            get {
                return this.ParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.ParametersField, value) != true)) {
                    this.ParametersField = value;
                    this.RaisePropertyChanged("Parameters");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadResultReport", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    [System.SerializableAttribute()]
    public class UploadResultReport : SystemTaskReport {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FailureCountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FailureCount_PartnerWebDavField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IgnoreCountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IgnoreCount_PartnerWebDavField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SuccessCountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SuccessCount_PartnerWebDavField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TotalCount_PartnerWebDavField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TotalCount_SAPField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FailureCount {
            get {
                return this.FailureCountField;
            }
            set {
                if ((this.FailureCountField.Equals(value) != true)) {
                    this.FailureCountField = value;
                    this.RaisePropertyChanged("FailureCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FailureCount_PartnerWebDav {
            get {
                return this.FailureCount_PartnerWebDavField;
            }
            set {
                if ((this.FailureCount_PartnerWebDavField.Equals(value) != true)) {
                    this.FailureCount_PartnerWebDavField = value;
                    this.RaisePropertyChanged("FailureCount_PartnerWebDav");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IgnoreCount {
            get {
                return this.IgnoreCountField;
            }
            set {
                if ((this.IgnoreCountField.Equals(value) != true)) {
                    this.IgnoreCountField = value;
                    this.RaisePropertyChanged("IgnoreCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IgnoreCount_PartnerWebDav {
            get {
                return this.IgnoreCount_PartnerWebDavField;
            }
            set {
                if ((this.IgnoreCount_PartnerWebDavField.Equals(value) != true)) {
                    this.IgnoreCount_PartnerWebDavField = value;
                    this.RaisePropertyChanged("IgnoreCount_PartnerWebDav");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SuccessCount {
            get {
                return this.SuccessCountField;
            }
            set {
                if ((this.SuccessCountField.Equals(value) != true)) {
                    this.SuccessCountField = value;
                    this.RaisePropertyChanged("SuccessCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SuccessCount_PartnerWebDav {
            get {
                return this.SuccessCount_PartnerWebDavField;
            }
            set {
                if ((this.SuccessCount_PartnerWebDavField.Equals(value) != true)) {
                    this.SuccessCount_PartnerWebDavField = value;
                    this.RaisePropertyChanged("SuccessCount_PartnerWebDav");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount_PartnerWebDav {
            get {
                return this.TotalCount_PartnerWebDavField;
            }
            set {
                if ((this.TotalCount_PartnerWebDavField.Equals(value) != true)) {
                    this.TotalCount_PartnerWebDavField = value;
                    this.RaisePropertyChanged("TotalCount_PartnerWebDav");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount_SAP {
            get {
                return this.TotalCount_SAPField;
            }
            set {
                if ((this.TotalCount_SAPField.Equals(value) != true)) {
                    this.TotalCount_SAPField = value;
                    this.RaisePropertyChanged("TotalCount_SAP");
                }
            }
        }
    }
}
