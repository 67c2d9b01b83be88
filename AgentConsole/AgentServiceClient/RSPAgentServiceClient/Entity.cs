namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Entity", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(User))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StylesheetApplicantEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StylesheetEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResultEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfigEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GeneralConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Notification))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Proxy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ServerConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ApprovalConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LastRecordConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DbConnectionConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1CompanyConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AgentChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PartnerChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SAPChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DirectoryChannelConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LogonConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ConnectionConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SLDConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseBackupConfig))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskXCompanyEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskChannelEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ParameterEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScheduleEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidityEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurUploadRequestEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurContentEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BackupStatisticEntity))]
    [System.SerializableAttribute()]
    public class Entity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isNewField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, bool> modifiedPropertiesField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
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
        public bool isNew {
            get {
                return this.isNewField;
            }
            set {
                if ((this.isNewField.Equals(value) != true)) {
                    this.isNewField = value;
                    this.RaisePropertyChanged("isNew");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, bool> modifiedProperties {
            get {
                return this.modifiedPropertiesField;
            }
            set {
                if ((object.ReferenceEquals(this.modifiedPropertiesField, value) != true)) {
                    this.modifiedPropertiesField = value;
                    this.RaisePropertyChanged("modifiedProperties");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedCopy = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler prevPropertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler newPropertyChangedHandler;
                do {
                    prevPropertyChangedHandler = PropertyChangedCopy;
                    newPropertyChangedHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(prevPropertyChangedHandler, value)));
                    PropertyChangedCopy = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, newPropertyChangedHandler, prevPropertyChangedHandler);
                }
                    while ((object.ReferenceEquals(PropertyChangedCopy, prevPropertyChangedHandler) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedCopy = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler prevPropertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler newPropertyChangedHandler;
                do {
                    prevPropertyChangedHandler = PropertyChangedCopy;
                    newPropertyChangedHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(prevPropertyChangedHandler, value)));
                    PropertyChangedCopy = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, newPropertyChangedHandler, prevPropertyChangedHandler);
                }
                    while ((object.ReferenceEquals(PropertyChangedCopy, prevPropertyChangedHandler) == false));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
