using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Windows;

namespace BELTARIA.Agent.Console.RSPAgentServiceClient
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Entity", Namespace = "http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [KnownType(typeof(ConfigEntity))]
    [KnownType(typeof(GeneralConfig))]
    [KnownType(typeof(Notification))]
    [KnownType(typeof(Proxy))]
    [KnownType(typeof(B1ServerConfig))]
    [KnownType(typeof(ApprovalConfig))]
    [KnownType(typeof(LastRecordConfig))]
    [KnownType(typeof(DbConnectionConfig))]
    [KnownType(typeof(B1CompanyConfig))]
    [KnownType(typeof(ChannelConfig))]
    [KnownType(typeof(AgentChannelConfig))]
    [KnownType(typeof(EmailChannelConfig))]
    [KnownType(typeof(PartnerChannelConfig))]
    [KnownType(typeof(SAPChannelConfig))]
    [KnownType(typeof(DirectoryChannelConfig))]
    [KnownType(typeof(DownloadConfig))]
    [KnownType(typeof(UploadConfig))]
    [KnownType(typeof(LogonConfig))]
    [KnownType(typeof(B1ConnectionConfig))]
    [KnownType(typeof(SLDConfig))]
    [KnownType(typeof(DatabaseBackupConfig))]
    [KnownType(typeof(DBEntity))]
    [KnownType(typeof(TaskXCompanyEntity))]
    [KnownType(typeof(TaskEntity))]
    [KnownType(typeof(TaskChannelEntity))]
    [KnownType(typeof(ParameterEntity))]
    [KnownType(typeof(ScheduleEntity))]
    [KnownType(typeof(StylesheetApplicantEntity))]
    [KnownType(typeof(StylesheetEntity))]
    [KnownType(typeof(ValidityEntity))]
    [KnownType(typeof(CurUploadRequestEntity))]
    [KnownType(typeof(CurContentEntity))]
    [KnownType(typeof(PackageEntity))]
    [KnownType(typeof(PackagePartEntity))]
    [KnownType(typeof(BackupStatisticEntity))]
    [KnownType(typeof(UserEntity))]
    [KnownType(typeof(ResultEntity))]
    public class Entity : IDeserializationCallback, IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private bool isNewField;

        [OptionalField]
        private Dictionary<string, bool> modifiedPropertiesField;

        // An entity made in the console starts new with an empty change list, as the service's
        // entities do; received ones keep the service's values (no constructor runs then).
        public Entity()
        {
            isNewField = true;
            modifiedPropertiesField = new Dictionary<string, bool>();
            this.PropertyChanged += new PropertyChangedEventHandler(Entity_PropertyChanged);
        }

        public bool IsDirty
        {
            get { return !isNew && modifiedProperties != null && modifiedProperties.Count > 0; }
        }

        void Entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e != null && !string.IsNullOrEmpty(e.PropertyName))
            {
                modifiedProperties[e.PropertyName.Substring(0, 1).ToUpper() + e.PropertyName.Substring(1)] = true;
            }
        }

        public void OnDeserialization(object sender)
        {
            this.PropertyChanged += new PropertyChangedEventHandler(Entity_PropertyChanged);
        }

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember]
        public bool isNew
        {
            get
            {
                return this.isNewField;
            }
            set
            {
                if (!this.isNewField.Equals(value))
                {
                    this.isNewField = value;
                    this.RaisePropertyChanged("isNew");
                }
            }
        }

        [DataMember]
        public Dictionary<string, bool> modifiedProperties
        {
            get
            {
                return this.modifiedPropertiesField;
            }
            set
            {
                if (!object.ReferenceEquals(this.modifiedPropertiesField, value))
                {
                    this.modifiedPropertiesField = value;
                    this.RaisePropertyChanged("modifiedProperties");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CompanyEntity", Namespace = "http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class CompanyEntity : DBBackupEntity
    {
        bool compatible;

        public bool isSelected;

        private int b1CommonDBIDField;
        private string backupPathField;
        private ObservableCollection<CorruptionFlagEntity> corruptionFlagsField;
        private string dbNameField;
        private int differentialBackupCountField;
        private string hardwareKeyField;
        private string installationNumberField;
        private bool isValidField;
        private DateTime? lastCcOkDateField;
        private ResultEntity lastSystemStatusReportField;
        private string nameField;
        private RatingValue ratingField;
        private ObservableCollection<RatingEntity> ratingEntitiesField;
        private CompanyStatus statusField;
        private bool systemIdentificationChangedField;
        private string systemNumberField;
        private SystemType systemTypeField;
        private bool useSpecificSystemIDField;
        private string versionField;

        public bool IsMonitored
        {
            get
            {
                return this.status == CompanyStatus.Enabled;
            }
            set
            {
                CompanyStatus tmp = value ? CompanyStatus.Enabled : CompanyStatus.Disabled;

                if (this.status != tmp)
                {
                    this.status = tmp;
                    this.RaisePropertyChanged("IsMonitored");
                }
            }
        }

#if !AGENT_SERVICE_CLIENT // display members (console icon and texts): the WPF-free client library leaves them out
        public JalteVel.IconEnum CompatibleEnum
        {
            get {
                if (!Compatible)
                {
                    return JalteVel.IconEnum.Incompatible;
                }
                else
                {
                    return JalteVel.IconEnum.Online;
                }
            }
        }

        public string CompanyTypeString
        {
            get { return BELTARIA.Agent.Console.Utility.ComboBoxUtility.CompanyStatusTypes[this.systemType]; }
        }
#endif

        public bool Compatible
        {
            get
            {
                return this.compatible;
            }
            set
            {
                this.compatible = value;
                this.RaisePropertyChanged("Compatible");
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                if (value && !this.Compatible)
                {
                    return;
                }

                this.isSelected = value;

                this.RaisePropertyChanged("IsSelected");
            }
        }


        public string DisplaySystemNumberString
        {
            get
            {
                return this.useSpecificSystemID ? this.systemNumber : BELTARIA.Agent.Console.Globalization.GeneralResources.General_Text_Default;
            }
            set
            {
                this.RaisePropertyChanged("DisplaySystemNumberString");
            }
        }

        public string DisplayInstallationNumberString
        {
            get
            {
                return this.useSpecificSystemID ? this.installationNumber : BELTARIA.Agent.Console.Globalization.GeneralResources.General_Text_Default;
            }
            set
            {
                this.RaisePropertyChanged("DisplayInstallationNumberString");
            }
        }

        public event BELTARIA.Agent.Console.Models.ComanyMonitioredChangedHandler ComanyMonitioredChanged;

        [DataMember(IsRequired = true)]
        public int b1CommonDBID
        {
            get
            {
                return this.b1CommonDBIDField;
            }
            set
            {
                if (!this.b1CommonDBIDField.Equals(value))
                {
                    this.b1CommonDBIDField = value;
                    this.RaisePropertyChanged("b1CommonDBID");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string backupPath
        {
            get
            {
                return this.backupPathField;
            }
            set
            {
                if (!object.ReferenceEquals(this.backupPathField, value))
                {
                    this.backupPathField = value;
                    this.RaisePropertyChanged("backupPath");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public ObservableCollection<CorruptionFlagEntity> corruptionFlags
        {
            get
            {
                return this.corruptionFlagsField;
            }
            set
            {
                if (!object.ReferenceEquals(this.corruptionFlagsField, value))
                {
                    this.corruptionFlagsField = value;
                    this.RaisePropertyChanged("corruptionFlags");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string dbName
        {
            get
            {
                return this.dbNameField;
            }
            set
            {
                if (!object.ReferenceEquals(this.dbNameField, value))
                {
                    this.dbNameField = value;
                    this.RaisePropertyChanged("dbName");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public int differentialBackupCount
        {
            get
            {
                return this.differentialBackupCountField;
            }
            set
            {
                if (!this.differentialBackupCountField.Equals(value))
                {
                    this.differentialBackupCountField = value;
                    this.RaisePropertyChanged("differentialBackupCount");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string hardwareKey
        {
            get
            {
                return this.hardwareKeyField;
            }
            set
            {
                if (!object.ReferenceEquals(this.hardwareKeyField, value))
                {
                    this.hardwareKeyField = value;
                    this.RaisePropertyChanged("hardwareKey");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string installationNumber
        {
            get
            {
                return this.installationNumberField;
            }
            set
            {
                if (!object.ReferenceEquals(this.installationNumberField, value))
                {
                    this.installationNumberField = value;
                    this.RaisePropertyChanged("installationNumber");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public bool isValid
        {
            get
            {
                return this.isValidField;
            }
            set
            {
                if (!this.isValidField.Equals(value))
                {
                    this.isValidField = value;
                    this.RaisePropertyChanged("isValid");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public DateTime? lastCcOkDate
        {
            get
            {
                return this.lastCcOkDateField;
            }
            set
            {
                if (!this.lastCcOkDateField.Equals(value))
                {
                    this.lastCcOkDateField = value;
                    this.RaisePropertyChanged("lastCcOkDate");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public ResultEntity lastSystemStatusReport
        {
            get
            {
                return this.lastSystemStatusReportField;
            }
            set
            {
                if (!object.ReferenceEquals(this.lastSystemStatusReportField, value))
                {
                    this.lastSystemStatusReportField = value;
                    this.RaisePropertyChanged("lastSystemStatusReport");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                if (!object.ReferenceEquals(this.nameField, value))
                {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public RatingValue rating
        {
            get
            {
                return this.ratingField;
            }
            set
            {
                if (!this.ratingField.Equals(value))
                {
                    this.ratingField = value;
                    this.RaisePropertyChanged("rating");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public ObservableCollection<RatingEntity> ratingEntities
        {
            get
            {
                return this.ratingEntitiesField;
            }
            set
            {
                if (!object.ReferenceEquals(this.ratingEntitiesField, value))
                {
                    this.ratingEntitiesField = value;
                    this.RaisePropertyChanged("ratingEntities");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public CompanyStatus status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                if (!this.statusField.Equals(value))
                {
                    this.statusField = value;
                    this.RaisePropertyChanged("status");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public bool systemIdentificationChanged
        {
            get
            {
                return this.systemIdentificationChangedField;
            }
            set
            {
                if (!this.systemIdentificationChangedField.Equals(value))
                {
                    this.systemIdentificationChangedField = value;
                    this.RaisePropertyChanged("systemIdentificationChanged");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string systemNumber
        {
            get
            {
                return this.systemNumberField;
            }
            set
            {
                if (!object.ReferenceEquals(this.systemNumberField, value))
                {
                    this.systemNumberField = value;
                    this.RaisePropertyChanged("systemNumber");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public SystemType systemType
        {
            get
            {
                return this.systemTypeField;
            }
            set
            {
                if (!this.systemTypeField.Equals(value))
                {
                    this.systemTypeField = value;
                    this.RaisePropertyChanged("systemType");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public bool useSpecificSystemID
        {
            get
            {
                return this.useSpecificSystemIDField;
            }
            set
            {
                if (!this.useSpecificSystemIDField.Equals(value))
                {
                    this.useSpecificSystemIDField = value;
                    this.RaisePropertyChanged("useSpecificSystemID");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                if (!object.ReferenceEquals(this.versionField, value))
                {
                    this.versionField = value;
                    this.RaisePropertyChanged("version");
                }
            }
        }
    }


    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "TaskExecutionParameters", Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public class TaskExecutionParameters : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private ObservableCollection<CompanyEntity> CompanyListField;

        [OptionalField]
        private ObservableCollection<int> DatabaseListField;

        [OptionalField]
        private int EntryField;

        [OptionalField]
        private bool FullBackupField;

        [OptionalField]
        private Dictionary<string, string> ParametersField;
        
        public TaskExecutionParameters()
        {
            FullBackup = true;
            Parameters = new Dictionary<string, string>();
        }

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember]
        public ObservableCollection<CompanyEntity> CompanyList
        {
            get
            {
                return this.CompanyListField;
            }
            set
            {
                if (!object.ReferenceEquals(this.CompanyListField, value))
                {
                    this.CompanyListField = value;
                    this.RaisePropertyChanged("CompanyList");
                }
            }
        }

        [DataMember]
        public ObservableCollection<int> DatabaseList
        {
            get
            {
                return this.DatabaseListField;
            }
            set
            {
                if (!object.ReferenceEquals(this.DatabaseListField, value))
                {
                    this.DatabaseListField = value;
                    this.RaisePropertyChanged("DatabaseList");
                }
            }
        }

        [DataMember]
        public int Entry
        {
            get
            {
                return this.EntryField;
            }
            set
            {
                if (!this.EntryField.Equals(value))
                {
                    this.EntryField = value;
                    this.RaisePropertyChanged("Entry");
                }
            }
        }

        [DataMember]
        public bool FullBackup
        {
            get
            {
                return this.FullBackupField;
            }
            set
            {
                if (!this.FullBackupField.Equals(value))
                {
                    this.FullBackupField = value;
                    this.RaisePropertyChanged("FullBackup");
                }
            }
        }

        [DataMember]
        public Dictionary<string, string> Parameters
        {
            get
            {
                return this.ParametersField;
            }
            set
            {
                if (!object.ReferenceEquals(this.ParametersField, value))
                {
                    this.ParametersField = value;
                    this.RaisePropertyChanged("Parameters");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "PackageEntity", Namespace = "http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class PackageEntity : DBEntity
    {
        private ObservableCollection<BaseVersion> baseVersionsField;
        private string baseVersionsTextField;
        private string commandLineField;
        private string componentField;
        private string descriptionField;
        private DateTime downloadDateField;
        private long downloadSizeField;
        private string errorCodeField;
        private string fastKeyField;
        private string fileKeyField;
        private string fileNameField;
        private string fileURLField;
        private bool ignoreTimeLimitField;
        private bool isGenericField;
        private bool isSupportPackageField;
        private string manifestField;
        private PackageCategory packageCategoryField;
        private ObservableCollection<PackagePartEntity> packagePartsField;
        private PackageStatus packageStatusField;
        private PackageType packageTypeField;
        private TaskPriority priorityField;
        private string sapNoteField;
        private string sapNoteURLField;
        private string taskGUIDField;
        private long totalSizeField;
        private UpgradeMode upgradeModeField;
        private string upgradeNoteField;
        private bool validField;
        private string versionField;
        private string versionNumberField;

      public int ErrorCodeInt
        {
            get
            {
                if (string.IsNullOrEmpty(this.errorCode))
                {
                    return 0;
                }
                int code;
                if (this.errorCode.IndexOf(",") > 0)
                {
                    return Int32.TryParse(errorCode.Split(new char[] { ',' })[0], out code) ? code : 0;
                }
                else
                {
                    return Int32.TryParse(errorCode, out code) ? code : 0;

                }
            }
        }

        public string ErrorMsg
        {
            get
            {
                if (string.IsNullOrEmpty(this.errorCode))
                {
                    return "";
                }
                if (this.errorCode.IndexOf(",") > 0)
                {
                    return errorCode.Split(new char[] { ',' })[1];
                }
                else
                {
                    return errorCode;
                }
            }
        }

        [DataMember(IsRequired = true)]
        public ObservableCollection<BaseVersion> baseVersions
        {
            get
            {
                return this.baseVersionsField;
            }
            set
            {
                if (!object.ReferenceEquals(this.baseVersionsField, value))
                {
                    this.baseVersionsField = value;
                    this.RaisePropertyChanged("baseVersions");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string baseVersionsText
        {
            get
            {
                return this.baseVersionsTextField;
            }
            set
            {
                if (!object.ReferenceEquals(this.baseVersionsTextField, value))
                {
                    this.baseVersionsTextField = value;
                    this.RaisePropertyChanged("baseVersionsText");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string commandLine
        {
            get
            {
                return this.commandLineField;
            }
            set
            {
                if (!object.ReferenceEquals(this.commandLineField, value))
                {
                    this.commandLineField = value;
                    this.RaisePropertyChanged("commandLine");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string component
        {
            get
            {
                return this.componentField;
            }
            set
            {
                if (!object.ReferenceEquals(this.componentField, value))
                {
                    this.componentField = value;
                    this.RaisePropertyChanged("component");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                if (!object.ReferenceEquals(this.descriptionField, value))
                {
                    this.descriptionField = value;
                    this.RaisePropertyChanged("description");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public DateTime downloadDate
        {
            get
            {
                return this.downloadDateField;
            }
            set
            {
                if (!this.downloadDateField.Equals(value))
                {
                    this.downloadDateField = value;
                    this.RaisePropertyChanged("downloadDate");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public long downloadSize
        {
            get
            {
                return this.downloadSizeField;
            }
            set
            {
                if (!this.downloadSizeField.Equals(value))
                {
                    this.downloadSizeField = value;
                    this.RaisePropertyChanged("downloadSize");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string errorCode
        {
            get
            {
                return this.errorCodeField;
            }
            set
            {
                if (!object.ReferenceEquals(this.errorCodeField, value))
                {
                    this.errorCodeField = value;
                    this.RaisePropertyChanged("errorCode");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string fastKey
        {
            get
            {
                return this.fastKeyField;
            }
            set
            {
                if (!object.ReferenceEquals(this.fastKeyField, value))
                {
                    this.fastKeyField = value;
                    this.RaisePropertyChanged("fastKey");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string fileKey
        {
            get
            {
                return this.fileKeyField;
            }
            set
            {
                if (!object.ReferenceEquals(this.fileKeyField, value))
                {
                    this.fileKeyField = value;
                    this.RaisePropertyChanged("fileKey");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string fileName
        {
            get
            {
                return this.fileNameField;
            }
            set
            {
                if (!object.ReferenceEquals(this.fileNameField, value))
                {
                    this.fileNameField = value;
                    this.RaisePropertyChanged("fileName");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string fileURL
        {
            get
            {
                return this.fileURLField;
            }
            set
            {
                if (!object.ReferenceEquals(this.fileURLField, value))
                {
                    this.fileURLField = value;
                    this.RaisePropertyChanged("fileURL");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public bool ignoreTimeLimit
        {
            get
            {
                return this.ignoreTimeLimitField;
            }
            set
            {
                if (!this.ignoreTimeLimitField.Equals(value))
                {
                    this.ignoreTimeLimitField = value;
                    this.RaisePropertyChanged("ignoreTimeLimit");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public bool isGeneric
        {
            get
            {
                return this.isGenericField;
            }
            set
            {
                if (!this.isGenericField.Equals(value))
                {
                    this.isGenericField = value;
                    this.RaisePropertyChanged("isGeneric");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public bool isSupportPackage
        {
            get
            {
                return this.isSupportPackageField;
            }
            set
            {
                if (!this.isSupportPackageField.Equals(value))
                {
                    this.isSupportPackageField = value;
                    this.RaisePropertyChanged("isSupportPackage");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string manifest
        {
            get
            {
                return this.manifestField;
            }
            set
            {
                if (!object.ReferenceEquals(this.manifestField, value))
                {
                    this.manifestField = value;
                    this.RaisePropertyChanged("manifest");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public PackageCategory packageCategory
        {
            get
            {
                return this.packageCategoryField;
            }
            set
            {
                if (!this.packageCategoryField.Equals(value))
                {
                    this.packageCategoryField = value;
                    this.RaisePropertyChanged("packageCategory");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public ObservableCollection<PackagePartEntity> packageParts
        {
            get
            {
                return this.packagePartsField;
            }
            set
            {
                if (!object.ReferenceEquals(this.packagePartsField, value))
                {
                    this.packagePartsField = value;
                    this.RaisePropertyChanged("packageParts");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public PackageStatus packageStatus
        {
            get
            {
                return this.packageStatusField;
            }
            set
            {
                if (!this.packageStatusField.Equals(value))
                {
                    this.packageStatusField = value;
                    this.RaisePropertyChanged("packageStatus");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public PackageType packageType
        {
            get
            {
                return this.packageTypeField;
            }
            set
            {
                if (!this.packageTypeField.Equals(value))
                {
                    this.packageTypeField = value;
                    this.RaisePropertyChanged("packageType");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public TaskPriority priority
        {
            get
            {
                return this.priorityField;
            }
            set
            {
                if (!this.priorityField.Equals(value))
                {
                    this.priorityField = value;
                    this.RaisePropertyChanged("priority");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string sapNote
        {
            get
            {
                return this.sapNoteField;
            }
            set
            {
                if (!object.ReferenceEquals(this.sapNoteField, value))
                {
                    this.sapNoteField = value;
                    this.RaisePropertyChanged("sapNote");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string sapNoteURL
        {
            get
            {
                return this.sapNoteURLField;
            }
            set
            {
                if (!object.ReferenceEquals(this.sapNoteURLField, value))
                {
                    this.sapNoteURLField = value;
                    this.RaisePropertyChanged("sapNoteURL");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string taskGUID
        {
            get
            {
                return this.taskGUIDField;
            }
            set
            {
                if (!object.ReferenceEquals(this.taskGUIDField, value))
                {
                    this.taskGUIDField = value;
                    this.RaisePropertyChanged("taskGUID");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public long totalSize
        {
            get
            {
                return this.totalSizeField;
            }
            set
            {
                if (!this.totalSizeField.Equals(value))
                {
                    this.totalSizeField = value;
                    this.RaisePropertyChanged("totalSize");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public UpgradeMode upgradeMode
        {
            get
            {
                return this.upgradeModeField;
            }
            set
            {
                if (!this.upgradeModeField.Equals(value))
                {
                    this.upgradeModeField = value;
                    this.RaisePropertyChanged("upgradeMode");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string upgradeNote
        {
            get
            {
                return this.upgradeNoteField;
            }
            set
            {
                if (!object.ReferenceEquals(this.upgradeNoteField, value))
                {
                    this.upgradeNoteField = value;
                    this.RaisePropertyChanged("upgradeNote");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public bool valid
        {
            get
            {
                return this.validField;
            }
            set
            {
                if (!this.validField.Equals(value))
                {
                    this.validField = value;
                    this.RaisePropertyChanged("valid");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                if (!object.ReferenceEquals(this.versionField, value))
                {
                    this.versionField = value;
                    this.RaisePropertyChanged("version");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string versionNumber
        {
            get
            {
                return this.versionNumberField;
            }
            set
            {
                if (!object.ReferenceEquals(this.versionNumberField, value))
                {
                    this.versionNumberField = value;
                    this.RaisePropertyChanged("versionNumber");
                }
            }
        }
    }
}
