namespace WelriVel
{
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_TaskMasterData")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class S_TaskMasterData : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new S_TaskMasterData object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="taskGUID">Initial value of the TaskGUID property.</param>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="version">Initial value of the Version property.</param>
        /// <param name="priority">Initial value of the Priority property.</param>
        /// <param name="category">Initial value of the Category property.</param>
        /// <param name="taskName">Initial value of the TaskName property.</param>
        public static S_TaskMasterData CreateS_TaskMasterData(global::System.Int32 id, global::System.String taskGUID, global::System.Int32 customerID, global::System.String version, global::System.String priority, global::System.String category, global::System.String taskName)
        {
            S_TaskMasterData s_TaskMasterData = new S_TaskMasterData();
            s_TaskMasterData.ID = id;
            s_TaskMasterData.TaskGUID = taskGUID;
            s_TaskMasterData.CustomerID = customerID;
            s_TaskMasterData.Version = version;
            s_TaskMasterData.Priority = priority;
            s_TaskMasterData.Category = category;
            s_TaskMasterData.TaskName = taskName;
            return s_TaskMasterData;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TaskGUID
        {
            get
            {
                return _TaskGUID;
            }
            set
            {
                OnTaskGUIDChanging(value);
                ReportPropertyChanging("TaskGUID");
                _TaskGUID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TaskGUID");
                OnTaskGUIDChanged();
            }
        }
        private global::System.String _TaskGUID;
        partial void OnTaskGUIDChanging(global::System.String value);
        partial void OnTaskGUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
        partial void OnCustomerIDChanging(global::System.Int32 value);
        partial void OnCustomerIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
        partial void OnVersionChanging(global::System.String value);
        partial void OnVersionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Priority
        {
            get
            {
                return _Priority;
            }
            set
            {
                OnPriorityChanging(value);
                ReportPropertyChanging("Priority");
                _Priority = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Priority");
                OnPriorityChanged();
            }
        }
        private global::System.String _Priority;
        partial void OnPriorityChanging(global::System.String value);
        partial void OnPriorityChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Category
        {
            get
            {
                return _Category;
            }
            set
            {
                OnCategoryChanging(value);
                ReportPropertyChanging("Category");
                _Category = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Category");
                OnCategoryChanged();
            }
        }
        private global::System.String _Category;
        partial void OnCategoryChanging(global::System.String value);
        partial void OnCategoryChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TaskName
        {
            get
            {
                return _TaskName;
            }
            set
            {
                OnTaskNameChanging(value);
                ReportPropertyChanging("TaskName");
                _TaskName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TaskName");
                OnTaskNameChanged();
            }
        }
        private global::System.String _TaskName;
        partial void OnTaskNameChanging(global::System.String value);
        partial void OnTaskNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Provider
        {
            get
            {
                return _Provider;
            }
            set
            {
                OnProviderChanging(value);
                ReportPropertyChanging("Provider");
                _Provider = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Provider");
                OnProviderChanged();
            }
        }
        private global::System.String _Provider;
        partial void OnProviderChanging(global::System.String value);
        partial void OnProviderChanged();

        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_TaskMasterData_S_CustomerMasterData", "S_CustomerMasterData")]
        public S_CustomerMasterData S_CustomerMasterData
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_TaskMasterData_S_CustomerMasterData", "S_CustomerMasterData").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_TaskMasterData_S_CustomerMasterData", "S_CustomerMasterData").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<S_CustomerMasterData> S_CustomerMasterDataReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_TaskMasterData_S_CustomerMasterData", "S_CustomerMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_TaskMasterData_S_CustomerMasterData", "S_CustomerMasterData", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_CustomizedSolution_TaskID_S_TaskMasterData", "S_CustomizedSolution")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<S_CustomizedSolution> S_CustomizedSolution
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_CustomizedSolution>("RSPSrvModel.FK_S_CustomizedSolution_TaskID_S_TaskMasterData", "S_CustomizedSolution");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_CustomizedSolution>("RSPSrvModel.FK_S_CustomizedSolution_TaskID_S_TaskMasterData", "S_CustomizedSolution", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_FixingResult_S_TaskMasterData", "S_FixingResult")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<S_FixingResult> S_FixingResult
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_FixingResult>("RSPSrvModel.FK_S_FixingResult_S_TaskMasterData", "S_FixingResult");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_FixingResult>("RSPSrvModel.FK_S_FixingResult_S_TaskMasterData", "S_FixingResult", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_T_RawResult_S_TaskMasterData", "T_RawResult")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<T_RawResult> T_RawResult
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<T_RawResult>("RSPSrvModel.FK_T_RawResult_S_TaskMasterData", "T_RawResult");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<T_RawResult>("RSPSrvModel.FK_T_RawResult_S_TaskMasterData", "T_RawResult", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_UDFStatistics")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class S_UDFStatistics : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new S_UDFStatistics object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        public static S_UDFStatistics CreateS_UDFStatistics(global::System.Int32 id, global::System.Int32 databaseID, global::System.DateTime timestamp)
        {
            S_UDFStatistics s_UDFStatistics = new S_UDFStatistics();
            s_UDFStatistics.ID = id;
            s_UDFStatistics.DatabaseID = databaseID;
            s_UDFStatistics.Timestamp = timestamp;
            return s_UDFStatistics;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                OnDatabaseIDChanging(value);
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
                OnDatabaseIDChanged();
            }
        }
        private global::System.Int32 _DatabaseID;
        partial void OnDatabaseIDChanging(global::System.Int32 value);
        partial void OnDatabaseIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
        partial void OnTimestampChanging(global::System.DateTime value);
        partial void OnTimestampChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TableID
        {
            get
            {
                return _TableID;
            }
            set
            {
                OnTableIDChanging(value);
                ReportPropertyChanging("TableID");
                _TableID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TableID");
                OnTableIDChanged();
            }
        }
        private global::System.String _TableID;
        partial void OnTableIDChanging(global::System.String value);
        partial void OnTableIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String UDFCount
        {
            get
            {
                return _UDFCount;
            }
            set
            {
                OnUDFCountChanging(value);
                ReportPropertyChanging("UDFCount");
                _UDFCount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UDFCount");
                OnUDFCountChanged();
            }
        }
        private global::System.String _UDFCount;
        partial void OnUDFCountChanging(global::System.String value);
        partial void OnUDFCountChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String UDFTotalSize
        {
            get
            {
                return _UDFTotalSize;
            }
            set
            {
                OnUDFTotalSizeChanging(value);
                ReportPropertyChanging("UDFTotalSize");
                _UDFTotalSize = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UDFTotalSize");
                OnUDFTotalSizeChanged();
            }
        }
        private global::System.String _UDFTotalSize;
        partial void OnUDFTotalSizeChanging(global::System.String value);
        partial void OnUDFTotalSizeChanged();

        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_UDFStatistics_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_UDFStatistics_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_UDFStatistics_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_UDFStatistics_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_UDFStatistics_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_UserStatistics")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class S_UserStatistics : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new S_UserStatistics object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        public static S_UserStatistics CreateS_UserStatistics(global::System.Int32 id, global::System.Int32 databaseID, global::System.DateTime timestamp)
        {
            S_UserStatistics s_UserStatistics = new S_UserStatistics();
            s_UserStatistics.ID = id;
            s_UserStatistics.DatabaseID = databaseID;
            s_UserStatistics.Timestamp = timestamp;
            return s_UserStatistics;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                OnDatabaseIDChanging(value);
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
                OnDatabaseIDChanged();
            }
        }
        private global::System.Int32 _DatabaseID;
        partial void OnDatabaseIDChanging(global::System.Int32 value);
        partial void OnDatabaseIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
        partial void OnTimestampChanging(global::System.DateTime value);
        partial void OnTimestampChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfUsers
        {
            get
            {
                return _NumberOfUsers;
            }
            set
            {
                OnNumberOfUsersChanging(value);
                ReportPropertyChanging("NumberOfUsers");
                _NumberOfUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfUsers");
                OnNumberOfUsersChanged();
            }
        }
        private global::System.String _NumberOfUsers;
        partial void OnNumberOfUsersChanging(global::System.String value);
        partial void OnNumberOfUsersChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfSuperusers
        {
            get
            {
                return _NumberOfSuperusers;
            }
            set
            {
                OnNumberOfSuperusersChanging(value);
                ReportPropertyChanging("NumberOfSuperusers");
                _NumberOfSuperusers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfSuperusers");
                OnNumberOfSuperusersChanged();
            }
        }
        private global::System.String _NumberOfSuperusers;
        partial void OnNumberOfSuperusersChanging(global::System.String value);
        partial void OnNumberOfSuperusersChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfLicensedUsers
        {
            get
            {
                return _NumberOfLicensedUsers;
            }
            set
            {
                OnNumberOfLicensedUsersChanging(value);
                ReportPropertyChanging("NumberOfLicensedUsers");
                _NumberOfLicensedUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfLicensedUsers");
                OnNumberOfLicensedUsersChanged();
            }
        }
        private global::System.String _NumberOfLicensedUsers;
        partial void OnNumberOfLicensedUsersChanging(global::System.String value);
        partial void OnNumberOfLicensedUsersChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfMobileUsers
        {
            get
            {
                return _NumberOfMobileUsers;
            }
            set
            {
                OnNumberOfMobileUsersChanging(value);
                ReportPropertyChanging("NumberOfMobileUsers");
                _NumberOfMobileUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfMobileUsers");
                OnNumberOfMobileUsersChanged();
            }
        }
        private global::System.String _NumberOfMobileUsers;
        partial void OnNumberOfMobileUsersChanging(global::System.String value);
        partial void OnNumberOfMobileUsersChanged();

        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_UserStatistics_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_UserStatistics_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_UserStatistics_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_UserStatistics_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_UserStatistics_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }

        #endregion
    }
}
