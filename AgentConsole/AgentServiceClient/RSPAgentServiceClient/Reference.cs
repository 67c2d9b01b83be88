namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="B1CertificationInformation", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    public partial class B1CertificationInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] bytesContentField;
        
        private string certificateNumberField;
        
        private string expiresOnField;
        
        private string fileNameField;
        
        private string installationNumberField;
        
        private string issuedByField;
        
        private string issuedToField;
        
        private string purposesField;
        
        private string systemNumberField;
        
        private string validFromField;
        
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
        public byte[] bytesContent {
            get {
                return this.bytesContentField;
            }
            set {
                if ((object.ReferenceEquals(this.bytesContentField, value) != true)) {
                    this.bytesContentField = value;
                    this.RaisePropertyChanged("bytesContent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string certificateNumber {
            get {
                return this.certificateNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.certificateNumberField, value) != true)) {
                    this.certificateNumberField = value;
                    this.RaisePropertyChanged("certificateNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string expiresOn {
            get {
                return this.expiresOnField;
            }
            set {
                if ((object.ReferenceEquals(this.expiresOnField, value) != true)) {
                    this.expiresOnField = value;
                    this.RaisePropertyChanged("expiresOn");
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
        public string issuedBy {
            get {
                return this.issuedByField;
            }
            set {
                if ((object.ReferenceEquals(this.issuedByField, value) != true)) {
                    this.issuedByField = value;
                    this.RaisePropertyChanged("issuedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string issuedTo {
            get {
                return this.issuedToField;
            }
            set {
                if ((object.ReferenceEquals(this.issuedToField, value) != true)) {
                    this.issuedToField = value;
                    this.RaisePropertyChanged("issuedTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string purposes {
            get {
                return this.purposesField;
            }
            set {
                if ((object.ReferenceEquals(this.purposesField, value) != true)) {
                    this.purposesField = value;
                    this.RaisePropertyChanged("purposes");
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
        public string validFrom {
            get {
                return this.validFromField;
            }
            set {
                if ((object.ReferenceEquals(this.validFromField, value) != true)) {
                    this.validFromField = value;
                    this.RaisePropertyChanged("validFrom");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RSPFault", Namespace="http://service.sap.com/smb/sbo/rsp/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.User>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveReportItem>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveReportItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RetrieveAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SystemMaintenanceReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveInternalReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RetrieveInternalStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskExecutionParameters))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.StepNotificationEventType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SpecialEventType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ClientType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CertificationInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.Entity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1CommonDBEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CommonDBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CorruptionFlagEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CorruptionFlagEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskPriority))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RatingValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SystemType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DbServerType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskXCompanyEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskChannelEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskChannelEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelLevelType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ExclusiveMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionModeType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.StateType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UserInterposalType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.VisibilityType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ExtensiveParameterType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ScheduleEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RecurrenceType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ScheduleEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskSourceType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetApplicantEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetApplicantEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TechType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ValidityEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskXCompanyEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.GeneralConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ConfigEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.Notification))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.Proxy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ServerConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UserConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.User))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.LastRecordConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultUploadStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CompanyConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DirectoryChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.AgentChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.EmailChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PartnerChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SAPChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.BackendSystemType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UploadConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.LogonConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SLDConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurUploadRequestEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.AbstractContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DbContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurDbUploadInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurFileUploadInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurRequestInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.SAPConsultant>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SAPConsultant))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurB1LogUploadInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogFilter>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurUploadRequestStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CurUploadRequestEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.MemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PackageEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.BaseVersion>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.BaseVersion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UpgradeMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PackageCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PackageStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PackageType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.PackageEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CustomizedSolutionPackageInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.BackupStatisticEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.BackupStatisticEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ActionType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.BackupType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ActionResultStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.FileStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.PowerShellFileEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PowerShellFileEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, bool>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<int, bool>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<int>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DBBackupEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.StrategyType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseBackupConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CertificateEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CertificateEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.DayOfWeek))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Common.NetMail.SmtpSecurityLevel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogItemMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogItemMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.DbSessionMemoryEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DbSessionMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionStatusMemoryEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TestConnectionStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Text.StringBuilder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.LogonHistory>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.LogonHistory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.LogonStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.X509Certificate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.BackupDate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseRecoveryMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.FileCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UploadResultReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SystemTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskReport))]
    public partial class RSPFault : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int ErrorCodeField;
        
        [System.Runtime.Serialization.OptionalField()]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskReport", Namespace="http://service.sap.com/smb/sbo/rsp/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UploadResultReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SystemMaintenanceReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveInternalReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SystemTaskReport))]
    public partial class TaskReport : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemTaskReport", Namespace="http://service.sap.com/smb/sbo/rsp/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UploadResultReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SystemMaintenanceReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveInternalReport))]
    public partial class SystemTaskReport : BELTARIA.Agent.Console.RSPAgentServiceClient.TaskReport {
        
        [System.Runtime.Serialization.OptionalField()]
        private string TaskGuidField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TaskNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaskGuid {
            get {
                return this.TaskGuidField;
            }
            set {
                if ((object.ReferenceEquals(this.TaskGuidField, value) != true)) {
                    this.TaskGuidField = value;
                    this.RaisePropertyChanged("TaskGuid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaskName {
            get {
                return this.TaskNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TaskNameField, value) != true)) {
                    this.TaskNameField = value;
                    this.RaisePropertyChanged("TaskName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadResultReport", Namespace="http://service.sap.com/smb/sbo/rsp/")]
    public partial class UploadResultReport : SystemTaskReport {
        
        [System.Runtime.Serialization.OptionalField()]
        private int FailureCountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IgnoreCountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int SuccessCountField;
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskRetrieveReport", Namespace="http://service.sap.com/smb/sbo/rsp/")]
    public partial class TaskRetrieveReport : SystemTaskReport {
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveReportItem> ItemsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveReportItem> Items {
            get {
                return this.ItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemsField, value) != true)) {
                    this.ItemsField = value;
                    this.RaisePropertyChanged("Items");
                }
            }
        }
    }
}
