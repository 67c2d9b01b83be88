namespace WelriVel
{
    #region Entities
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_DatabaseMasterData")]
    public partial class H_DatabaseMasterData : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new H_DatabaseMasterData object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="databaseName">Initial value of the DatabaseName property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        /// <param name="databaseServerID">Initial value of the DatabaseServerID property.</param>
        /// <param name="version">Initial value of the Version property.</param>
        /// <param name="systemType">Initial value of the SystemType property.</param>
        /// <param name="dataFileSize">Initial value of the DataFileSize property.</param>
        /// <param name="logFileSize">Initial value of the LogFileSize property.</param>
        /// <param name="recoveryModel">Initial value of the RecoveryModel property.</param>
        /// <param name="parametrization">Initial value of the Parametrization property.</param>
        /// <param name="collation">Initial value of the Collation property.</param>
        /// <param name="backupCount">Initial value of the BackupCount property.</param>
        public static H_DatabaseMasterData CreateH_DatabaseMasterData(global::System.Int32 id, global::System.Int32 s_ID, global::System.String databaseName, global::System.String type, global::System.Int32 databaseServerID, global::System.String version, global::System.String systemType, global::System.String dataFileSize, global::System.String logFileSize, global::System.String recoveryModel, global::System.String parametrization, global::System.String collation, global::System.String backupCount)
        {
            H_DatabaseMasterData h_DatabaseMasterData = new H_DatabaseMasterData();
            h_DatabaseMasterData.ID = id;
            h_DatabaseMasterData.S_ID = s_ID;
            h_DatabaseMasterData.DatabaseName = databaseName;
            h_DatabaseMasterData.Type = type;
            h_DatabaseMasterData.DatabaseServerID = databaseServerID;
            h_DatabaseMasterData.Version = version;
            h_DatabaseMasterData.SystemType = systemType;
            h_DatabaseMasterData.DataFileSize = dataFileSize;
            h_DatabaseMasterData.LogFileSize = logFileSize;
            h_DatabaseMasterData.RecoveryModel = recoveryModel;
            h_DatabaseMasterData.Parametrization = parametrization;
            h_DatabaseMasterData.Collation = collation;
            h_DatabaseMasterData.BackupCount = backupCount;
            return h_DatabaseMasterData;
        }
        #endregion
        #region Primitive Properties
        
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        #region Changed and Changing Methods
    
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 S_ID
        {
            get
            {
                return _S_ID;
            }
            set
            {
                OnS_IDChanging(value);
                ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
                OnS_IDChanged();
            }
        }
        private global::System.Int32 _S_ID;
        #region Changed and Changing Methods
    
        partial void OnS_IDChanging(global::System.Int32 value);
        partial void OnS_IDChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DatabaseName
        {
            get
            {
                return _DatabaseName;
            }
            set
            {
                OnDatabaseNameChanging(value);
                ReportPropertyChanging("DatabaseName");
                _DatabaseName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DatabaseName");
                OnDatabaseNameChanged();
            }
        }
        private global::System.String _DatabaseName;
        #region Changed and Changing Methods
    
        partial void OnDatabaseNameChanging(global::System.String value);
        partial void OnDatabaseNameChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                _Type = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.String _Type;
        #region Changed and Changing Methods
    
        partial void OnTypeChanging(global::System.String value);
        partial void OnTypeChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 DatabaseServerID
        {
            get
            {
                return _DatabaseServerID;
            }
            set
            {
                OnDatabaseServerIDChanging(value);
                ReportPropertyChanging("DatabaseServerID");
                _DatabaseServerID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseServerID");
                OnDatabaseServerIDChanged();
            }
        }
        private global::System.Int32 _DatabaseServerID;
        #region Changed and Changing Methods
    
        partial void OnDatabaseServerIDChanging(global::System.Int32 value);
        partial void OnDatabaseServerIDChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Version
        {
            get
            {
                return _Version;
            }
            set
            {
                OnVersionChanging(value);
                ReportPropertyChanging("Version");
                _Version = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Version");
                OnVersionChanged();
            }
        }
        private global::System.String _Version;
        #region Changed and Changing Methods
    
        partial void OnVersionChanging(global::System.String value);
        partial void OnVersionChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SystemType
        {
            get
            {
                return _SystemType;
            }
            set
            {
                OnSystemTypeChanging(value);
                ReportPropertyChanging("SystemType");
                _SystemType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SystemType");
                OnSystemTypeChanged();
            }
        }
        private global::System.String _SystemType;
        #region Changed and Changing Methods
    
        partial void OnSystemTypeChanging(global::System.String value);
        partial void OnSystemTypeChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DataFileSize
        {
            get
            {
                return _DataFileSize;
            }
            set
            {
                OnDataFileSizeChanging(value);
                ReportPropertyChanging("DataFileSize");
                _DataFileSize = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DataFileSize");
                OnDataFileSizeChanged();
            }
        }
        private global::System.String _DataFileSize;
        #region Changed and Changing Methods
    
        partial void OnDataFileSizeChanging(global::System.String value);
        partial void OnDataFileSizeChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LogFileSize
        {
            get
            {
                return _LogFileSize;
            }
            set
            {
                OnLogFileSizeChanging(value);
                ReportPropertyChanging("LogFileSize");
                _LogFileSize = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LogFileSize");
                OnLogFileSizeChanged();
            }
        }
        private global::System.String _LogFileSize;
        #region Changed and Changing Methods
    
        partial void OnLogFileSizeChanging(global::System.String value);
        partial void OnLogFileSizeChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RecoveryModel
        {
            get
            {
                return _RecoveryModel;
            }
            set
            {
                OnRecoveryModelChanging(value);
                ReportPropertyChanging("RecoveryModel");
                _RecoveryModel = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RecoveryModel");
                OnRecoveryModelChanged();
            }
        }
        private global::System.String _RecoveryModel;
        #region Changed and Changing Methods
    
        partial void OnRecoveryModelChanging(global::System.String value);
        partial void OnRecoveryModelChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Parametrization
        {
            get
            {
                return _Parametrization;
            }
            set
            {
                OnParametrizationChanging(value);
                ReportPropertyChanging("Parametrization");
                _Parametrization = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Parametrization");
                OnParametrizationChanged();
            }
        }
        private global::System.String _Parametrization;
        #region Changed and Changing Methods
    
        partial void OnParametrizationChanging(global::System.String value);
        partial void OnParametrizationChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Collation
        {
            get
            {
                return _Collation;
            }
            set
            {
                OnCollationChanging(value);
                ReportPropertyChanging("Collation");
                _Collation = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Collation");
                OnCollationChanged();
            }
        }
        private global::System.String _Collation;
        #region Changed and Changing Methods
    
        partial void OnCollationChanging(global::System.String value);
        partial void OnCollationChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String AutoShrink
        {
            get
            {
                return _AutoShrink;
            }
            set
            {
                OnAutoShrinkChanging(value);
                ReportPropertyChanging("AutoShrink");
                _AutoShrink = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AutoShrink");
                OnAutoShrinkChanged();
            }
        }
        private global::System.String _AutoShrink;
        #region Changed and Changing Methods
    
        partial void OnAutoShrinkChanging(global::System.String value);
        partial void OnAutoShrinkChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CompatibilityLevel
        {
            get
            {
                return _CompatibilityLevel;
            }
            set
            {
                OnCompatibilityLevelChanging(value);
                ReportPropertyChanging("CompatibilityLevel");
                _CompatibilityLevel = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CompatibilityLevel");
                OnCompatibilityLevelChanged();
            }
        }
        private global::System.String _CompatibilityLevel;
        #region Changed and Changing Methods
    
        partial void OnCompatibilityLevelChanging(global::System.String value);
        partial void OnCompatibilityLevelChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DatabaseFullPath
        {
            get
            {
                return _DatabaseFullPath;
            }
            set
            {
                OnDatabaseFullPathChanging(value);
                ReportPropertyChanging("DatabaseFullPath");
                _DatabaseFullPath = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DatabaseFullPath");
                OnDatabaseFullPathChanged();
            }
        }
        private global::System.String _DatabaseFullPath;
        #region Changed and Changing Methods
    
        partial void OnDatabaseFullPathChanging(global::System.String value);
        partial void OnDatabaseFullPathChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Triggers
        {
            get
            {
                return _Triggers;
            }
            set
            {
                OnTriggersChanging(value);
                ReportPropertyChanging("Triggers");
                _Triggers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Triggers");
                OnTriggersChanged();
            }
        }
        private global::System.String _Triggers;
        #region Changed and Changing Methods
    
        partial void OnTriggersChanging(global::System.String value);
        partial void OnTriggersChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LogFilePath
        {
            get
            {
                return _LogFilePath;
            }
            set
            {
                OnLogFilePathChanging(value);
                ReportPropertyChanging("LogFilePath");
                _LogFilePath = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LogFilePath");
                OnLogFilePathChanged();
            }
        }
        private global::System.String _LogFilePath;
        #region Changed and Changing Methods
    
        partial void OnLogFilePathChanging(global::System.String value);
        partial void OnLogFilePathChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DataAutoGrowth
        {
            get
            {
                return _DataAutoGrowth;
            }
            set
            {
                OnDataAutoGrowthChanging(value);
                ReportPropertyChanging("DataAutoGrowth");
                _DataAutoGrowth = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DataAutoGrowth");
                OnDataAutoGrowthChanged();
            }
        }
        private global::System.String _DataAutoGrowth;
        #region Changed and Changing Methods
    
        partial void OnDataAutoGrowthChanging(global::System.String value);
        partial void OnDataAutoGrowthChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LogAutoGrowth
        {
            get
            {
                return _LogAutoGrowth;
            }
            set
            {
                OnLogAutoGrowthChanging(value);
                ReportPropertyChanging("LogAutoGrowth");
                _LogAutoGrowth = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LogAutoGrowth");
                OnLogAutoGrowthChanged();
            }
        }
        private global::System.String _LogAutoGrowth;
        #region Changed and Changing Methods
    
        partial void OnLogAutoGrowthChanging(global::System.String value);
        partial void OnLogAutoGrowthChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BackupCount
        {
            get
            {
                return _BackupCount;
            }
            set
            {
                OnBackupCountChanging(value);
                ReportPropertyChanging("BackupCount");
                _BackupCount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("BackupCount");
                OnBackupCountChanged();
            }
        }
        private global::System.String _BackupCount;
        #region Changed and Changing Methods
    
        partial void OnBackupCountChanging(global::System.String value);
        partial void OnBackupCountChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LastBackupData
        {
            get
            {
                return _LastBackupData;
            }
            set
            {
                OnLastBackupDataChanging(value);
                ReportPropertyChanging("LastBackupData");
                _LastBackupData = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LastBackupData");
                OnLastBackupDataChanged();
            }
        }
        private global::System.String _LastBackupData;
        #region Changed and Changing Methods
    
        partial void OnLastBackupDataChanging(global::System.String value);
        partial void OnLastBackupDataChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LastBackupSize
        {
            get
            {
                return _LastBackupSize;
            }
            set
            {
                OnLastBackupSizeChanging(value);
                ReportPropertyChanging("LastBackupSize");
                _LastBackupSize = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LastBackupSize");
                OnLastBackupSizeChanged();
            }
        }
        private global::System.String _LastBackupSize;
        #region Changed and Changing Methods
    
        partial void OnLastBackupSizeChanging(global::System.String value);
        partial void OnLastBackupSizeChanged();
        #endregion
    
        #endregion
    
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_DatabaseServerMasterData")]
    public partial class H_DatabaseServerMasterData : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new H_DatabaseServerMasterData object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="databaseType">Initial value of the DatabaseType property.</param>
        /// <param name="version">Initial value of the Version property.</param>
        /// <param name="language">Initial value of the Language property.</param>
        /// <param name="memoryAllocated">Initial value of the MemoryAllocated property.</param>
        /// <param name="collation">Initial value of the Collation property.</param>
        /// <param name="defaultIndexFillFactor">Initial value of the DefaultIndexFillFactor property.</param>
        /// <param name="minimumServerMemory">Initial value of the MinimumServerMemory property.</param>
        /// <param name="maximumServerMemory">Initial value of the MaximumServerMemory property.</param>
        public static H_DatabaseServerMasterData CreateH_DatabaseServerMasterData(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 customerID, global::System.String databaseType, global::System.String version, global::System.String language, global::System.String memoryAllocated, global::System.String collation, global::System.String defaultIndexFillFactor, global::System.String minimumServerMemory, global::System.String maximumServerMemory)
        {
            H_DatabaseServerMasterData h_DatabaseServerMasterData = new H_DatabaseServerMasterData();
            h_DatabaseServerMasterData.ID = id;
            h_DatabaseServerMasterData.S_ID = s_ID;
            h_DatabaseServerMasterData.CustomerID = customerID;
            h_DatabaseServerMasterData.DatabaseType = databaseType;
            h_DatabaseServerMasterData.Version = version;
            h_DatabaseServerMasterData.Language = language;
            h_DatabaseServerMasterData.MemoryAllocated = memoryAllocated;
            h_DatabaseServerMasterData.Collation = collation;
            h_DatabaseServerMasterData.DefaultIndexFillFactor = defaultIndexFillFactor;
            h_DatabaseServerMasterData.MinimumServerMemory = minimumServerMemory;
            h_DatabaseServerMasterData.MaximumServerMemory = maximumServerMemory;
            return h_DatabaseServerMasterData;
        }
        #endregion
        #region Primitive Properties
        
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        #region Changed and Changing Methods
    
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 S_ID
        {
            get
            {
                return _S_ID;
            }
            set
            {
                OnS_IDChanging(value);
                ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
                OnS_IDChanged();
            }
        }
        private global::System.Int32 _S_ID;
        #region Changed and Changing Methods
    
        partial void OnS_IDChanging(global::System.Int32 value);
        partial void OnS_IDChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                OnCustomerIDChanging(value);
                ReportPropertyChanging("CustomerID");
                _CustomerID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CustomerID");
                OnCustomerIDChanged();
            }
        }
        private global::System.Int32 _CustomerID;
        #region Changed and Changing Methods
    
        partial void OnCustomerIDChanging(global::System.Int32 value);
        partial void OnCustomerIDChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DatabaseType
        {
            get
            {
                return _DatabaseType;
            }
            set
            {
                OnDatabaseTypeChanging(value);
                ReportPropertyChanging("DatabaseType");
                _DatabaseType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DatabaseType");
                OnDatabaseTypeChanged();
            }
        }
        private global::System.String _DatabaseType;
        #region Changed and Changing Methods
    
        partial void OnDatabaseTypeChanging(global::System.String value);
        partial void OnDatabaseTypeChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Version
        {
            get
            {
                return _Version;
            }
            set
            {
                OnVersionChanging(value);
                ReportPropertyChanging("Version");
                _Version = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Version");
                OnVersionChanged();
            }
        }
        private global::System.String _Version;
        #region Changed and Changing Methods
    
        partial void OnVersionChanging(global::System.String value);
        partial void OnVersionChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Language
        {
            get
            {
                return _Language;
            }
            set
            {
                OnLanguageChanging(value);
                ReportPropertyChanging("Language");
                _Language = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Language");
                OnLanguageChanged();
            }
        }
        private global::System.String _Language;
        #region Changed and Changing Methods
    
        partial void OnLanguageChanging(global::System.String value);
        partial void OnLanguageChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MemoryAllocated
        {
            get
            {
                return _MemoryAllocated;
            }
            set
            {
                OnMemoryAllocatedChanging(value);
                ReportPropertyChanging("MemoryAllocated");
                _MemoryAllocated = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MemoryAllocated");
                OnMemoryAllocatedChanged();
            }
        }
        private global::System.String _MemoryAllocated;
        #region Changed and Changing Methods
    
        partial void OnMemoryAllocatedChanging(global::System.String value);
        partial void OnMemoryAllocatedChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Collation
        {
            get
            {
                return _Collation;
            }
            set
            {
                OnCollationChanging(value);
                ReportPropertyChanging("Collation");
                _Collation = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Collation");
                OnCollationChanged();
            }
        }
        private global::System.String _Collation;
        #region Changed and Changing Methods
    
        partial void OnCollationChanging(global::System.String value);
        partial void OnCollationChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DefaultIndexFillFactor
        {
            get
            {
                return _DefaultIndexFillFactor;
            }
            set
            {
                OnDefaultIndexFillFactorChanging(value);
                ReportPropertyChanging("DefaultIndexFillFactor");
                _DefaultIndexFillFactor = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DefaultIndexFillFactor");
                OnDefaultIndexFillFactorChanged();
            }
        }
        private global::System.String _DefaultIndexFillFactor;
        #region Changed and Changing Methods
    
        partial void OnDefaultIndexFillFactorChanging(global::System.String value);
        partial void OnDefaultIndexFillFactorChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MinimumServerMemory
        {
            get
            {
                return _MinimumServerMemory;
            }
            set
            {
                OnMinimumServerMemoryChanging(value);
                ReportPropertyChanging("MinimumServerMemory");
                _MinimumServerMemory = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MinimumServerMemory");
                OnMinimumServerMemoryChanged();
            }
        }
        private global::System.String _MinimumServerMemory;
        #region Changed and Changing Methods
    
        partial void OnMinimumServerMemoryChanging(global::System.String value);
        partial void OnMinimumServerMemoryChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MaximumServerMemory
        {
            get
            {
                return _MaximumServerMemory;
            }
            set
            {
                OnMaximumServerMemoryChanging(value);
                ReportPropertyChanging("MaximumServerMemory");
                _MaximumServerMemory = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MaximumServerMemory");
                OnMaximumServerMemoryChanged();
            }
        }
        private global::System.String _MaximumServerMemory;
        #region Changed and Changing Methods
    
        partial void OnMaximumServerMemoryChanging(global::System.String value);
        partial void OnMaximumServerMemoryChanged();
        #endregion
    
        #endregion
    
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_DiskSpace")]
    public partial class H_DiskSpace : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new H_DiskSpace object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="machineName">Initial value of the MachineName property.</param>
        /// <param name="drive">Initial value of the Drive property.</param>
        /// <param name="totalSize">Initial value of the TotalSize property.</param>
        /// <param name="usedSpace">Initial value of the UsedSpace property.</param>
        /// <param name="freeSpace">Initial value of the FreeSpace property.</param>
        /// <param name="freeSpacePercentage">Initial value of the FreeSpacePercentage property.</param>
        public static H_DiskSpace CreateH_DiskSpace(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 customerID, global::System.DateTime timestamp, global::System.String machineName, global::System.String drive, global::System.String totalSize, global::System.String usedSpace, global::System.String freeSpace, global::System.String freeSpacePercentage)
        {
            H_DiskSpace h_DiskSpace = new H_DiskSpace();
            h_DiskSpace.ID = id;
            h_DiskSpace.S_ID = s_ID;
            h_DiskSpace.CustomerID = customerID;
            h_DiskSpace.Timestamp = timestamp;
            h_DiskSpace.MachineName = machineName;
            h_DiskSpace.Drive = drive;
            h_DiskSpace.TotalSize = totalSize;
            h_DiskSpace.UsedSpace = usedSpace;
            h_DiskSpace.FreeSpace = freeSpace;
            h_DiskSpace.FreeSpacePercentage = freeSpacePercentage;
            return h_DiskSpace;
        }
        #endregion
        #region Primitive Properties
        
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        #region Changed and Changing Methods
    
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 S_ID
        {
            get
            {
                return _S_ID;
            }
            set
            {
                OnS_IDChanging(value);
                ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
                OnS_IDChanged();
            }
        }
        private global::System.Int32 _S_ID;
        #region Changed and Changing Methods
    
        partial void OnS_IDChanging(global::System.Int32 value);
        partial void OnS_IDChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                OnCustomerIDChanging(value);
                ReportPropertyChanging("CustomerID");
                _CustomerID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CustomerID");
                OnCustomerIDChanged();
            }
        }
        private global::System.Int32 _CustomerID;
        #region Changed and Changing Methods
    
        partial void OnCustomerIDChanging(global::System.Int32 value);
        partial void OnCustomerIDChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime Timestamp
        {
            get
            {
                return _Timestamp;
            }
            set
            {
                OnTimestampChanging(value);
                ReportPropertyChanging("Timestamp");
                _Timestamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Timestamp");
                OnTimestampChanged();
            }
        }
        private global::System.DateTime _Timestamp;
        #region Changed and Changing Methods
    
        partial void OnTimestampChanging(global::System.DateTime value);
        partial void OnTimestampChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ServerOrClient
        {
            get
            {
                return _ServerOrClient;
            }
            set
            {
                OnServerOrClientChanging(value);
                ReportPropertyChanging("ServerOrClient");
                _ServerOrClient = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ServerOrClient");
                OnServerOrClientChanged();
            }
        }
        private global::System.String _ServerOrClient;
        #region Changed and Changing Methods
    
        partial void OnServerOrClientChanging(global::System.String value);
        partial void OnServerOrClientChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MachineName
        {
            get
            {
                return _MachineName;
            }
            set
            {
                OnMachineNameChanging(value);
                ReportPropertyChanging("MachineName");
                _MachineName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MachineName");
                OnMachineNameChanged();
            }
        }
        private global::System.String _MachineName;
        #region Changed and Changing Methods
    
        partial void OnMachineNameChanging(global::System.String value);
        partial void OnMachineNameChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Drive
        {
            get
            {
                return _Drive;
            }
            set
            {
                OnDriveChanging(value);
                ReportPropertyChanging("Drive");
                _Drive = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Drive");
                OnDriveChanged();
            }
        }
        private global::System.String _Drive;
        #region Changed and Changing Methods
    
        partial void OnDriveChanging(global::System.String value);
        partial void OnDriveChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TotalSize
        {
            get
            {
                return _TotalSize;
            }
            set
            {
                OnTotalSizeChanging(value);
                ReportPropertyChanging("TotalSize");
                _TotalSize = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TotalSize");
                OnTotalSizeChanged();
            }
        }
        private global::System.String _TotalSize;
        #region Changed and Changing Methods
    
        partial void OnTotalSizeChanging(global::System.String value);
        partial void OnTotalSizeChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String UsedSpace
        {
            get
            {
                return _UsedSpace;
            }
            set
            {
                OnUsedSpaceChanging(value);
                ReportPropertyChanging("UsedSpace");
                _UsedSpace = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("UsedSpace");
                OnUsedSpaceChanged();
            }
        }
        private global::System.String _UsedSpace;
        #region Changed and Changing Methods
    
        partial void OnUsedSpaceChanging(global::System.String value);
        partial void OnUsedSpaceChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FreeSpace
        {
            get
            {
                return _FreeSpace;
            }
            set
            {
                OnFreeSpaceChanging(value);
                ReportPropertyChanging("FreeSpace");
                _FreeSpace = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FreeSpace");
                OnFreeSpaceChanged();
            }
        }
        private global::System.String _FreeSpace;
        #region Changed and Changing Methods
    
        partial void OnFreeSpaceChanging(global::System.String value);
        partial void OnFreeSpaceChanged();
        #endregion

    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FreeSpacePercentage
        {
            get
            {
                return _FreeSpacePercentage;
            }
            set
            {
                OnFreeSpacePercentageChanging(value);
                ReportPropertyChanging("FreeSpacePercentage");
                _FreeSpacePercentage = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FreeSpacePercentage");
                OnFreeSpacePercentageChanged();
            }
        }
        private global::System.String _FreeSpacePercentage;
        #region Changed and Changing Methods
    
        partial void OnFreeSpacePercentageChanging(global::System.String value);
        partial void OnFreeSpacePercentageChanged();
        #endregion
    
        #endregion
    
    }
    #endregion

}
