/*
 * Defines an Entity Framework ObjectContext entity holding one database's descriptive record
 * (name, type, version, file sizes, recovery and backup details, all text except two integer
 * fields). It links that record to one server record and to many rows of related per-database
 * result and statistics tables. Scalar properties keep their values in private fields; each setter
 * runs a partial Changing hook, reports the change to the inherited change tracker, checks
 * nullability, stores the value, reports completion and runs a Changed hook. Navigation properties
 * hold no state of their own and send every read and write to the inherited RelationshipManager,
 * keyed by a relationship name and a target role. The DataContract marks with IsReference=true let
 * DataContractSerializer keep shared references and cycles between this record and its related
 * rows, while XmlIgnore and SoapIgnore keep the navigations out of XML and SOAP output.
 */
namespace WelriVel
{
    using System;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Core.EntityClient;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    [Serializable]
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_DatabaseMasterData")]
    [DataContract(IsReference=true)]
    public partial class S_DatabaseMasterData : EntityObject
    {
        /// <summary>
        /// Builds a detached instance with exactly the twelve properties the model marks
        /// IsNullable=false, and leaves the nine nullable ones null. Assignment goes through the
        /// public setters rather than the fields, so every partial hook and change notification
        /// fires here as well. A null string argument therefore throws from SetValidValue at its
        /// own assignment.
        /// </summary>
        public static S_DatabaseMasterData CreateS_DatabaseMasterData(int id, string databaseName, string type, int databaseServerID, string version, string systemType, string dataFileSize, string logFileSize, string recoveryModel, string parametrization, string collation, string backupCount)
        {
            // A freshly constructed entity belongs to no context, so the notifications raised by
            // the assignments below are not recorded as modifications of a tracked row.
            S_DatabaseMasterData s_DatabaseMasterData = new S_DatabaseMasterData();
            // _ID starts at 0 and the ID setter skips equal values. CreateS_DatabaseMasterData(0,
            // ...) therefore runs none of the ID hooks or notifications, while id 5 runs them
            // once.
            s_DatabaseMasterData.ID = id;
            s_DatabaseMasterData.DatabaseName = databaseName;
            s_DatabaseMasterData.Type = type;
            // Only the integer is stored here. The S_DatabaseServerMasterData navigation reference
            // is not touched by this factory, so a caller that needs the related server object
            // must set or load it separately.
            s_DatabaseMasterData.DatabaseServerID = databaseServerID;
            s_DatabaseMasterData.Version = version;
            s_DatabaseMasterData.SystemType = systemType;
            // DataFileSize and LogFileSize are taken as strings and stored without parsing, so any
            // non-null text, including an empty string, is accepted.
            s_DatabaseMasterData.DataFileSize = dataFileSize;
            s_DatabaseMasterData.LogFileSize = logFileSize;
            s_DatabaseMasterData.RecoveryModel = recoveryModel;
            s_DatabaseMasterData.Parametrization = parametrization;
            s_DatabaseMasterData.Collation = collation;
            // BackupCount is the only required value listed after the nullable properties in the
            // class. Like the others it must be non-null text, and no count is parsed from it.
            s_DatabaseMasterData.BackupCount = backupCount;
            // AutoShrink, CompatibilityLevel, DatabaseFullPath, Triggers, LogFilePath,
            // DataAutoGrowth, LogAutoGrowth, LastBackupData and LastBackupSize are still null on
            // the returned object; the caller sets them afterwards if needed.
            return s_DatabaseMasterData;
        }

        #region Primitive Properties
    
        /// <summary>
        /// EntityKeyProperty=true makes ID the identity the context uses to match this object with
        /// its row and with tracked copies. Two objects with the same ID cannot both be attached to
        /// one context.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Only this setter compares before writing. Assigning the current key is a no-op.
                // A real change to a key member of an attached, unchanged entity is rejected by
                // the change tracker inside ReportPropertyChanging.
                if (_ID != value)
                {
                    // The hook runs before ReportPropertyChanging, so a partial implementation
                    // that throws here stops the change before the tracker or any PropertyChanging
                    // listener sees it.
                    OnIDChanging(value);
                    // The tracker must be told before the field is overwritten so it can still
                    // read and keep the original value. Moving this after the write would lose the
                    // value it records as original.
                    ReportPropertyChanging("ID");
                    // The integer overload of SetValidValue has no null case to reject and returns
                    // the value it was given.
                    _ID = StructuralObject.SetValidValue(value);
                    // Raises PropertyChanged for listeners and lets the tracker mark ID modified.
                    // This must follow the write so handlers reading ID see the new value.
                    ReportPropertyChanged("ID");
                    // The Changed hook runs last, after all notifications, so an implementation
                    // sees the object fully updated.
                    OnIDChanged();
                }
            }
        }
        /// <summary>
        /// Default 0 until a value is assigned by the factory, a materializing query or a
        /// deserializer.
        /// </summary>
        private int _ID;
    
        /// <summary>
        /// IsNullable=false in the model is enforced in the setter below, not only by the database.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string DatabaseName
        {
            get
            {
                return _DatabaseName;
            }
            set
            {
                // No equality check, unlike ID. Assigning the same name again still runs both
                // hooks and both notifications, and the tracker may count the property as
                // modified.
                OnDatabaseNameChanging(value);
                ReportPropertyChanging("DatabaseName");
                // With isNullable false, SetValidValue throws a ConstraintException for null and
                // passes any other string through, empty included. By then the Changing hook and
                // notification have already run, while the field keeps its old value.
                _DatabaseName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DatabaseName");
                OnDatabaseNameChanged();
            }
        }
        /// <summary>
        /// Null only before the first assignment; the setter prevents storing null afterwards.
        /// </summary>
        private string _DatabaseName;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                // Same order as every scalar setter: hook, tracker notice, validated write,
                // tracker notice, hook.
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private string _Type;
    
        /// <summary>
        /// Plain integer column kept next to the S_DatabaseServerMasterData navigation. This setter
        /// writes only the number and does not touch the related reference.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public int DatabaseServerID
        {
            get
            {
                return _DatabaseServerID;
            }
            set
            {
                OnDatabaseServerIDChanging(value);
                ReportPropertyChanging("DatabaseServerID");
                // Integer overload, so 0 or a negative number is stored unchanged; no range is
                // checked here.
                _DatabaseServerID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseServerID");
                OnDatabaseServerIDChanged();
            }
        }
        private int _DatabaseServerID;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                // Version is free text, so values are not compared or normalised as version
                // numbers anywhere in this class.
                OnVersionChanging(value);
                ReportPropertyChanging("Version");
                _Version = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Version");
                OnVersionChanged();
            }
        }
        private string _Version;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string SystemType
        {
            get
            {
                return _SystemType;
            }
            set
            {
                // SystemType follows the same required-text rule as Type and Version.
                OnSystemTypeChanging(value);
                ReportPropertyChanging("SystemType");
                _SystemType = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SystemType");
                OnSystemTypeChanged();
            }
        }
        private string _SystemType;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string DataFileSize
        {
            get
            {
                return _DataFileSize;
            }
            set
            {
                // Size values are free text; any numeric meaning is left to whoever reads them.
                OnDataFileSizeChanging(value);
                ReportPropertyChanging("DataFileSize");
                _DataFileSize = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DataFileSize");
                OnDataFileSizeChanged();
            }
        }
        private string _DataFileSize;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string LogFileSize
        {
            get
            {
                return _LogFileSize;
            }
            set
            {
                // Same required-text rule as DataFileSize; the two are independent and not checked
                // against each other.
                OnLogFileSizeChanging(value);
                ReportPropertyChanging("LogFileSize");
                _LogFileSize = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LogFileSize");
                OnLogFileSizeChanged();
            }
        }
        private string _LogFileSize;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string RecoveryModel
        {
            get
            {
                return _RecoveryModel;
            }
            set
            {
                // RecoveryModel is stored as text, so any non-null string passes and no fixed list
                // of values is enforced.
                OnRecoveryModelChanging(value);
                ReportPropertyChanging("RecoveryModel");
                _RecoveryModel = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RecoveryModel");
                OnRecoveryModelChanged();
            }
        }
        private string _RecoveryModel;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string Parametrization
        {
            get
            {
                return _Parametrization;
            }
            set
            {
                // Parametrization follows the same required-text rule.
                OnParametrizationChanging(value);
                ReportPropertyChanging("Parametrization");
                _Parametrization = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Parametrization");
                OnParametrizationChanged();
            }
        }
        private string _Parametrization;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string Collation
        {
            get
            {
                return _Collation;
            }
            set
            {
                // Collation is stored as given; casing and spelling are preserved exactly.
                OnCollationChanging(value);
                ReportPropertyChanging("Collation");
                _Collation = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Collation");
                OnCollationChanged();
            }
        }
        private string _Collation;
    
        /// <summary>
        /// IsNullable=true: this and the following eight properties up to LastBackupSize, apart
        /// from BackupCount, accept null and are left null by the factory.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string AutoShrink
        {
            get
            {
                return _AutoShrink;
            }
            set
            {
                OnAutoShrinkChanging(value);
                ReportPropertyChanging("AutoShrink");
                // Passing true lets SetValidValue accept null, so clearing the value by assigning
                // null succeeds and is reported like any other change.
                _AutoShrink = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AutoShrink");
                OnAutoShrinkChanged();
            }
        }
        private string _AutoShrink;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string CompatibilityLevel
        {
            get
            {
                return _CompatibilityLevel;
            }
            set
            {
                OnCompatibilityLevelChanging(value);
                ReportPropertyChanging("CompatibilityLevel");
                // Stored as text, so no numeric comparison happens here.
                _CompatibilityLevel = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CompatibilityLevel");
                OnCompatibilityLevelChanged();
            }
        }
        private string _CompatibilityLevel;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string DatabaseFullPath
        {
            get
            {
                return _DatabaseFullPath;
            }
            set
            {
                OnDatabaseFullPathChanging(value);
                ReportPropertyChanging("DatabaseFullPath");
                // DatabaseFullPath and LogFilePath are plain strings; nothing here checks that a
                // path exists or is well formed.
                _DatabaseFullPath = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DatabaseFullPath");
                OnDatabaseFullPathChanged();
            }
        }
        private string _DatabaseFullPath;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string Triggers
        {
            get
            {
                return _Triggers;
            }
            set
            {
                OnTriggersChanging(value);
                ReportPropertyChanging("Triggers");
                // Triggers accepts null like the other optional fields.
                _Triggers = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Triggers");
                OnTriggersChanged();
            }
        }
        private string _Triggers;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string LogFilePath
        {
            get
            {
                return _LogFilePath;
            }
            set
            {
                OnLogFilePathChanging(value);
                ReportPropertyChanging("LogFilePath");
                // Nullable, unlike the required LogFileSize above.
                _LogFilePath = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LogFilePath");
                OnLogFilePathChanged();
            }
        }
        private string _LogFilePath;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string DataAutoGrowth
        {
            get
            {
                return _DataAutoGrowth;
            }
            set
            {
                OnDataAutoGrowthChanging(value);
                ReportPropertyChanging("DataAutoGrowth");
                // DataAutoGrowth and LogAutoGrowth hold growth settings as free text and may be
                // null.
                _DataAutoGrowth = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DataAutoGrowth");
                OnDataAutoGrowthChanged();
            }
        }
        private string _DataAutoGrowth;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string LogAutoGrowth
        {
            get
            {
                return _LogAutoGrowth;
            }
            set
            {
                OnLogAutoGrowthChanging(value);
                ReportPropertyChanging("LogAutoGrowth");
                // Same nullable rule and call order as DataAutoGrowth.
                _LogAutoGrowth = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LogAutoGrowth");
                OnLogAutoGrowthChanged();
            }
        }
        private string _LogAutoGrowth;
    
        /// <summary>
        /// BackupCount is marked IsNullable=false, so it is one of the twelve factory parameters
        /// even though it sits among optional fields.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string BackupCount
        {
            get
            {
                return _BackupCount;
            }
            set
            {
                OnBackupCountChanging(value);
                ReportPropertyChanging("BackupCount");
                // Passing false means assigning null throws, though neighbouring LastBackupData
                // and LastBackupSize accept it.
                _BackupCount = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("BackupCount");
                OnBackupCountChanged();
            }
        }
        private string _BackupCount;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string LastBackupData
        {
            get
            {
                return _LastBackupData;
            }
            set
            {
                // LastBackupData is held as text, not a date type, so any ordering or parsing is
                // up to the reader.
                OnLastBackupDataChanging(value);
                ReportPropertyChanging("LastBackupData");
                _LastBackupData = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LastBackupData");
                OnLastBackupDataChanged();
            }
        }
        private string _LastBackupData;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string LastBackupSize
        {
            get
            {
                return _LastBackupSize;
            }
            set
            {
                OnLastBackupSizeChanging(value);
                ReportPropertyChanging("LastBackupSize");
                // Nullable text; null stands for no recorded value and passes validation.
                _LastBackupSize = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LastBackupSize");
                OnLastBackupSizeChanged();
            }
        }
        private string _LastBackupSize;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Collection navigations hold no field. XmlIgnore and SoapIgnore drop them from
        /// XmlSerializer and SOAP output, while DataMember keeps them in DataContract
        /// serialization.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_Addon_S_DatabaseMasterData", "S_Addon")]
        public EntityCollection<S_Addon> S_Addon
        {
            get
            {
                // Returns the collection the RelationshipManager keeps for this relationship name
                // and role, creating an empty one on first access. Repeated reads return that same
                // instance.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_Addon>("RSPSrvModel.FK_S_Addon_S_DatabaseMasterData", "S_Addon");
            }
            set
            {
                // A null assignment is ignored, so the collection cannot be cleared or replaced
                // with null this way. Otherwise the given collection is handed to the
                // RelationshipManager for this relationship, which is how DataContract
                // deserialization restores it.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_Addon>("RSPSrvModel.FK_S_Addon_S_DatabaseMasterData", "S_Addon", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_B1BizSettings_S_DatabaseMasterData", "S_B1BizSettings")]
        public EntityCollection<S_B1BizSettings> S_B1BizSettings
        {
            get
            {
                // Same pattern as S_Addon; only the relationship name, role and element type
                // differ.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_B1BizSettings>("RSPSrvModel.FK_S_B1BizSettings_S_DatabaseMasterData", "S_B1BizSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_B1BizSettings>("RSPSrvModel.FK_S_B1BizSettings_S_DatabaseMasterData", "S_B1BizSettings", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_B1Inventory_S_DatabaseMasterData", "S_B1Inventory")]
        public EntityCollection<S_B1Inventory> S_B1Inventory
        {
            get
            {
                // Reading this collection does not query the database by itself; its contents
                // depend on what is loaded or added.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_B1Inventory>("RSPSrvModel.FK_S_B1Inventory_S_DatabaseMasterData", "S_B1Inventory");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_B1Inventory>("RSPSrvModel.FK_S_B1Inventory_S_DatabaseMasterData", "S_B1Inventory", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_B1UpdateHistory_S_DatabaseMasterData", "S_B1UpdateHistory")]
        public EntityCollection<S_B1UpdateHistory> S_B1UpdateHistory
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_B1UpdateHistory>("RSPSrvModel.FK_S_B1UpdateHistory_S_DatabaseMasterData", "S_B1UpdateHistory");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_B1UpdateHistory>("RSPSrvModel.FK_S_B1UpdateHistory_S_DatabaseMasterData", "S_B1UpdateHistory", value);
                }
            }
        }
    
        /// <summary>
        /// Single-valued end of a relationship. Its getter and setter act on the same
        /// EntityReference that S_DatabaseServerMasterDataReference exposes.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_DatabaseMasterData_S_DatabaseServerMasterData", "S_DatabaseServerMasterData")]
        public S_DatabaseServerMasterData S_DatabaseServerMasterData
        {
            get
            {
                // Value is null when no server entity is related or none has been loaded into this
                // reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseServerMasterData>("RSPSrvModel.FK_S_DatabaseMasterData_S_DatabaseServerMasterData", "S_DatabaseServerMasterData").Value;
            }
            // Assigns through the EntityReference, so null is not filtered out here: setting null
            // removes the link to the server entity, unlike the null checks in the other setters.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseServerMasterData>("RSPSrvModel.FK_S_DatabaseMasterData_S_DatabaseServerMasterData", "S_DatabaseServerMasterData").Value = value;
            }
        }
        /// <summary>
        /// BrowsableAttribute(false) hides the reference wrapper from property grids and designers.
        /// Callers use it to load the server entity or inspect the link without going through
        /// Value.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember]
        public EntityReference<S_DatabaseServerMasterData> S_DatabaseServerMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseServerMasterData>("RSPSrvModel.FK_S_DatabaseMasterData_S_DatabaseServerMasterData", "S_DatabaseServerMasterData");
            }
            set
            {
                // Only a non-null reference is handed to the RelationshipManager; null is ignored,
                // so the existing wrapper stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseServerMasterData>("RSPSrvModel.FK_S_DatabaseMasterData_S_DatabaseServerMasterData", "S_DatabaseServerMasterData", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_DocumentStatistics_S_DatabaseMasterData", "S_DocumentStatistics")]
        public EntityCollection<S_DocumentStatistics> S_DocumentStatistics
        {
            get
            {
                // Related rows keyed by FK_S_DocumentStatistics_S_DatabaseMasterData; the string
                // must match the model's relationship name exactly, or the RelationshipManager
                // cannot resolve it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_DocumentStatistics>("RSPSrvModel.FK_S_DocumentStatistics_S_DatabaseMasterData", "S_DocumentStatistics");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_DocumentStatistics>("RSPSrvModel.FK_S_DocumentStatistics_S_DatabaseMasterData", "S_DocumentStatistics", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_FixingResult_S_DatabaseMasterData", "S_FixingResult")]
        public EntityCollection<S_FixingResult> S_FixingResult
        {
            get
            {
                // Same delegation as the other collections; no local caching beyond what the
                // RelationshipManager holds.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_FixingResult>("RSPSrvModel.FK_S_FixingResult_S_DatabaseMasterData", "S_FixingResult");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_FixingResult>("RSPSrvModel.FK_S_FixingResult_S_DatabaseMasterData", "S_FixingResult", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_InventoryAccountsSetupCheck_S_DatabaseMasterData", "S_InventoryAccountsSetupCheck")]
        public EntityCollection<S_InventoryAccountsSetupCheck> S_InventoryAccountsSetupCheck
        {
            get
            {
                // Each navigation repeats its relationship name in both getter and setter, so a
                // rename must change both strings together.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_InventoryAccountsSetupCheck>("RSPSrvModel.FK_S_InventoryAccountsSetupCheck_S_DatabaseMasterData", "S_InventoryAccountsSetupCheck");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_InventoryAccountsSetupCheck>("RSPSrvModel.FK_S_InventoryAccountsSetupCheck_S_DatabaseMasterData", "S_InventoryAccountsSetupCheck", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_IVIVerification_S_DatabaseMasterData", "S_IVIVerification")]
        public EntityCollection<S_IVIVerification> S_IVIVerification
        {
            get
            {
                // Same get and null-ignoring set pattern as every collection navigation in this
                // class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_IVIVerification>("RSPSrvModel.FK_S_IVIVerification_S_DatabaseMasterData", "S_IVIVerification");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_IVIVerification>("RSPSrvModel.FK_S_IVIVerification_S_DatabaseMasterData", "S_IVIVerification", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_LastRunOfDataArchive_S_DatabaseMasterData", "S_LastRunOfDataArchive")]
        public EntityCollection<S_LastRunOfDataArchive> S_LastRunOfDataArchive
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_LastRunOfDataArchive>("RSPSrvModel.FK_S_LastRunOfDataArchive_S_DatabaseMasterData", "S_LastRunOfDataArchive");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_LastRunOfDataArchive>("RSPSrvModel.FK_S_LastRunOfDataArchive_S_DatabaseMasterData", "S_LastRunOfDataArchive", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_LastRunOfIVI_S_DatabaseMasterData", "S_LastRunOfIVI")]
        public EntityCollection<S_LastRunOfIVI> S_LastRunOfIVI
        {
            get
            {
                // Collection of S_LastRunOfIVI rows tied to this database through the named
                // relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_LastRunOfIVI>("RSPSrvModel.FK_S_LastRunOfIVI_S_DatabaseMasterData", "S_LastRunOfIVI");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_LastRunOfIVI>("RSPSrvModel.FK_S_LastRunOfIVI_S_DatabaseMasterData", "S_LastRunOfIVI", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_NumberOfFMS_S_DatabaseMasterData", "S_NumberOfFMS")]
        public EntityCollection<S_NumberOfFMS> S_NumberOfFMS
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_NumberOfFMS>("RSPSrvModel.FK_S_NumberOfFMS_S_DatabaseMasterData", "S_NumberOfFMS");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_NumberOfFMS>("RSPSrvModel.FK_S_NumberOfFMS_S_DatabaseMasterData", "S_NumberOfFMS", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_SystemOverviewStatus_S_DatabaseMasterData", "S_SystemOverviewStatus")]
        public EntityCollection<S_SystemOverviewStatus> S_SystemOverviewStatus
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_SystemOverviewStatus>("RSPSrvModel.FK_S_SystemOverviewStatus_S_DatabaseMasterData", "S_SystemOverviewStatus");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_SystemOverviewStatus>("RSPSrvModel.FK_S_SystemOverviewStatus_S_DatabaseMasterData", "S_SystemOverviewStatus", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_UDFStatistics_S_DatabaseMasterData", "S_UDFStatistics")]
        public EntityCollection<S_UDFStatistics> S_UDFStatistics
        {
            get
            {
                // Same null-ignoring setter as the collections above.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_UDFStatistics>("RSPSrvModel.FK_S_UDFStatistics_S_DatabaseMasterData", "S_UDFStatistics");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_UDFStatistics>("RSPSrvModel.FK_S_UDFStatistics_S_DatabaseMasterData", "S_UDFStatistics", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_UserStatistics_S_DatabaseMasterData", "S_UserStatistics")]
        public EntityCollection<S_UserStatistics> S_UserStatistics
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_UserStatistics>("RSPSrvModel.FK_S_UserStatistics_S_DatabaseMasterData", "S_UserStatistics");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_UserStatistics>("RSPSrvModel.FK_S_UserStatistics_S_DatabaseMasterData", "S_UserStatistics", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_T_RawResult_S_DatabaseMasterData", "T_RawResult")]
        public EntityCollection<T_RawResult> T_RawResult
        {
            get
            {
                // Last collection navigation; like the rest it has no backing field and lives
                // entirely in the RelationshipManager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<T_RawResult>("RSPSrvModel.FK_T_RawResult_S_DatabaseMasterData", "T_RawResult");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<T_RawResult>("RSPSrvModel.FK_T_RawResult_S_DatabaseMasterData", "T_RawResult", value);
                }
            }
        }

        #endregion
    
        #region Partial Methods
    
        /// <summary>
        /// Each scalar property has a Changing and a Changed partial hook. If no other part of the
        /// class implements one, calls to it have no effect and their arguments are not evaluated.
        /// Changing receives the incoming value before validation; Changed takes no arguments and
        /// runs after the store and notifications.
        /// </summary>
        partial void OnIDChanging(int value);
        partial void OnIDChanged();
        /// <summary>
        /// Because the DatabaseName setter has no equality check, these hooks also run when the
        /// same value is reassigned.
        /// </summary>
        partial void OnDatabaseNameChanging(string value);
        partial void OnDatabaseNameChanged();
        partial void OnTypeChanging(string value);
        partial void OnTypeChanged();
        partial void OnDatabaseServerIDChanging(int value);
        partial void OnDatabaseServerIDChanged();
        partial void OnVersionChanging(string value);
        partial void OnVersionChanged();
        partial void OnSystemTypeChanging(string value);
        partial void OnSystemTypeChanged();
        partial void OnDataFileSizeChanging(string value);
        partial void OnDataFileSizeChanged();
        partial void OnLogFileSizeChanging(string value);
        partial void OnLogFileSizeChanged();
        partial void OnRecoveryModelChanging(string value);
        partial void OnRecoveryModelChanged();
        partial void OnParametrizationChanging(string value);
        partial void OnParametrizationChanged();
        partial void OnCollationChanging(string value);
        partial void OnCollationChanged();
        partial void OnAutoShrinkChanging(string value);
        partial void OnAutoShrinkChanged();
        partial void OnCompatibilityLevelChanging(string value);
        partial void OnCompatibilityLevelChanged();
        partial void OnDatabaseFullPathChanging(string value);
        partial void OnDatabaseFullPathChanged();
        partial void OnTriggersChanging(string value);
        partial void OnTriggersChanged();
        partial void OnLogFilePathChanging(string value);
        partial void OnLogFilePathChanged();
        partial void OnDataAutoGrowthChanging(string value);
        partial void OnDataAutoGrowthChanged();
        partial void OnLogAutoGrowthChanging(string value);
        partial void OnLogAutoGrowthChanged();
        /// <summary>
        /// Receives the raw incoming BackupCount, which may still be null here since the null check
        /// in SetValidValue comes afterwards.
        /// </summary>
        partial void OnBackupCountChanging(string value);
        partial void OnBackupCountChanged();
        partial void OnLastBackupDataChanging(string value);
        partial void OnLastBackupDataChanged();
        /// <summary>
        /// Last hook pair; it belongs to the nullable LastBackupSize, so its Changing hook may see
        /// null, and that null is then stored.
        /// </summary>
        partial void OnLastBackupSizeChanging(string value);
        partial void OnLastBackupSizeChanged();
        #endregion
    
    }
}
