namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    /// <summary>
    /// Representa una entidad de certificado digital X.509, que incluye tanto los datos
    /// del certificado como su estado de instalación.
    /// Notifica a la interfaz (por medio de la implementación INotifyPropertyChanged) sobre los siguientes cambios:
    /// Certificate, ID, Installed, Url
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CertificateEntity", Namespace="http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    [System.SerializableAttribute()]
    public partial class CertificateEntity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Security.Cryptography.X509Certificates.X509Certificate CertificateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InstalledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UrlField;
        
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
        public System.Security.Cryptography.X509Certificates.X509Certificate Certificate {
            get {
                return this.CertificateField;
            }
            set {
                if ((object.ReferenceEquals(this.CertificateField, value) != true)) {
                    this.CertificateField = value;
                    this.RaisePropertyChanged("Certificate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID {
            get {
                return this.IDField;
            }
            set {
                if ((object.ReferenceEquals(this.IDField, value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Installed {
            get {
                return this.InstalledField;
            }
            set {
                if ((this.InstalledField.Equals(value) != true)) {
                    this.InstalledField = value;
                    this.RaisePropertyChanged("Installed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Url {
            get {
                return this.UrlField;
            }
            set {
                if ((object.ReferenceEquals(this.UrlField, value) != true)) {
                    this.UrlField = value;
                    this.RaisePropertyChanged("Url");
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
    
    /// <summary>
    /// Representa una entrada del log de B1.
    /// Notifica a la interfaz (por medio de la implementación INotifyPropertyChanged) sobre los siguientes cambios:
    /// id, logDate, logSize, pcName
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="B1LogItemMemoryEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities.MemoryEntities")]
    [System.SerializableAttribute()]
    public partial class B1LogItemMemoryEntity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int idField;
        
        private System.DateTime logDateField;
        
        private int logSizeField;
        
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
        public int id {
            get {
                return this.idField;
            }
            set {
                if ((this.idField.Equals(value) != true)) {
                    this.idField = value;
                    this.RaisePropertyChanged("id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime logDate {
            get {
                return this.logDateField;
            }
            set {
                if ((this.logDateField.Equals(value) != true)) {
                    this.logDateField = value;
                    this.RaisePropertyChanged("logDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int logSize {
            get {
                return this.logSizeField;
            }
            set {
                if ((this.logSizeField.Equals(value) != true)) {
                    this.logSizeField = value;
                    this.RaisePropertyChanged("logSize");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Representa una sesión de base de datos.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DbSessionMemoryEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities.MemoryEntities")]
    [System.SerializableAttribute()]
    public partial class DbSessionMemoryEntity : MemoryEntity {
        
        private string hostNameField;
        
        private string loginUserNameField;
        
        private string programNameField;
        
        private string statusField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string hostName {
            get {
                return this.hostNameField;
            }
            set {
                if ((object.ReferenceEquals(this.hostNameField, value) != true)) {
                    this.hostNameField = value;
                    this.RaisePropertyChanged("hostName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string loginUserName {
            get {
                return this.loginUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.loginUserNameField, value) != true)) {
                    this.loginUserNameField = value;
                    this.RaisePropertyChanged("loginUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string programName {
            get {
                return this.programNameField;
            }
            set {
                if ((object.ReferenceEquals(this.programNameField, value) != true)) {
                    this.programNameField = value;
                    this.RaisePropertyChanged("programName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                if ((object.ReferenceEquals(this.statusField, value) != true)) {
                    this.statusField = value;
                    this.RaisePropertyChanged("status");
                }
            }
        }
    }
    
    /// <summary>
    /// Representa el estado de conexión del agente a la base de datos, al partner, a SAP y al servidor SMTP.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionStatusMemoryEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities.MemoryEntities")]
    [System.SerializableAttribute()]
    public partial class ConnectionStatusMemoryEntity : MemoryEntity {
        
        private ConnectionStatus lastDatabaseConnectionStatusField;
        
        private System.DateTime lastDatabaseConnectionTimeField;
        
        private ConnectionStatus lastPartnerConnectionStatusField;
        
        private System.DateTime lastPartnerConnectionTimeField;
        
        private ConnectionStatus lastSapConnectionStatusField;
        
        private System.DateTime lastSapConnectionTimeField;
        
        private ConnectionStatus lastSmtpConnectionStatusField;
        
        private System.DateTime lastSmtpConnectionTimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ConnectionStatus lastDatabaseConnectionStatus {
            get {
                return this.lastDatabaseConnectionStatusField;
            }
            set {
                if ((this.lastDatabaseConnectionStatusField.Equals(value) != true)) {
                    this.lastDatabaseConnectionStatusField = value;
                    this.RaisePropertyChanged("lastDatabaseConnectionStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime lastDatabaseConnectionTime {
            get {
                return this.lastDatabaseConnectionTimeField;
            }
            set {
                if ((this.lastDatabaseConnectionTimeField.Equals(value) != true)) {
                    this.lastDatabaseConnectionTimeField = value;
                    this.RaisePropertyChanged("lastDatabaseConnectionTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ConnectionStatus lastPartnerConnectionStatus {
            get {
                return this.lastPartnerConnectionStatusField;
            }
            set {
                if ((this.lastPartnerConnectionStatusField.Equals(value) != true)) {
                    this.lastPartnerConnectionStatusField = value;
                    this.RaisePropertyChanged("lastPartnerConnectionStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime lastPartnerConnectionTime {
            get {
                return this.lastPartnerConnectionTimeField;
            }
            set {
                if ((this.lastPartnerConnectionTimeField.Equals(value) != true)) {
                    this.lastPartnerConnectionTimeField = value;
                    this.RaisePropertyChanged("lastPartnerConnectionTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ConnectionStatus lastSapConnectionStatus {
            get {
                return this.lastSapConnectionStatusField;
            }
            set {
                if ((this.lastSapConnectionStatusField.Equals(value) != true)) {
                    this.lastSapConnectionStatusField = value;
                    this.RaisePropertyChanged("lastSapConnectionStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime lastSapConnectionTime {
            get {
                return this.lastSapConnectionTimeField;
            }
            set {
                if ((this.lastSapConnectionTimeField.Equals(value) != true)) {
                    this.lastSapConnectionTimeField = value;
                    this.RaisePropertyChanged("lastSapConnectionTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ConnectionStatus lastSmtpConnectionStatus {
            get {
                return this.lastSmtpConnectionStatusField;
            }
            set {
                if ((this.lastSmtpConnectionStatusField.Equals(value) != true)) {
                    this.lastSmtpConnectionStatusField = value;
                    this.RaisePropertyChanged("lastSmtpConnectionStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime lastSmtpConnectionTime {
            get {
                return this.lastSmtpConnectionTimeField;
            }
            set {
                if ((this.lastSmtpConnectionTimeField.Equals(value) != true)) {
                    this.lastSmtpConnectionTimeField = value;
                    this.RaisePropertyChanged("lastSmtpConnectionTime");
                }
            }
        }
    }
    
    /// <summary>
    /// Representa el resultado de una prueba de conexión. Encapsula un objeto con los datos
    /// resultantes y el estado de conexión.
    /// Notifica a la interfaz (por medio de la implementación INotifyPropertyChanged) sobre los siguientes cambios:
    /// Data, Status
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionResult", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Service.Business.TaskManagement" +
        "")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RSPFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseRecoveryMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadResultReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemMaintenanceReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskRetrieveReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<TaskRetrieveReportItem>))]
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
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<B1ConnectionEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ConnectionEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Entity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServerStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<B1CommonDBEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1CommonDBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CompanyEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CompanyEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CorruptionFlagEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CorruptionFlagEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskPriority))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResultEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExecutionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResultStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadChannelStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RatingValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<RatingEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RatingEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RatingDescriptionEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CompanyStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DbServerType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<RSPInfoEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RSPInfoEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskXCompanyEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<TaskChannelEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskChannelEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChannelLevelType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChannelType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExclusiveMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExecutionModeType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<ParameterEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ParameterEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StateType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ParameterType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserInterposalType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VisibilityType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExtensiveParameterType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScheduleEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RecurrenceType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<ScheduleEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskSourceType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<StylesheetApplicantEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StylesheetApplicantEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<StylesheetEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StylesheetEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TechType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidityEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<TaskXCompanyEntity>))]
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
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CurContentEntity>))]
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
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<SAPConsultant>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SAPConsultant))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurB1LogUploadInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<B1LogFilter>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1LogFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurUploadRequestStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CurUploadRequestEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RSPCallBackOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<ResultEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BaseVersion>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseVersion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpgradeMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<PackagePartEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackagePartEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackagePartStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConnectionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<PackageEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<ResultStatus>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<TaskEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomizedSolutionPackageInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BackupStatisticEntity>))]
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
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<UserEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupName))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IsUserLock))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CertificateEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CertificateEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<X509CertificateItem>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.DayOfWeek))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Common.NetMail.SmtpSecurityLevel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<B1LogItemMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1LogItemMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<DatabaseMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<DbSessionMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DbSessionMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConnectionStatusMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TestConnectionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SLDVersion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SLDProxyInstallationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Text.StringBuilder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<LogonHistory>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LogonHistory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LogonStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.X509Certificate))]
    [System.SerializableAttribute()]
    public partial class ConnectionResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private object DataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TestConnectionStatus StatusField;
        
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
        public object Data {
            get {
                return this.DataField;
            }
            set {
                if ((object.ReferenceEquals(this.DataField, value) != true)) {
                    this.DataField = value;
                    this.RaisePropertyChanged("Data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TestConnectionStatus Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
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
