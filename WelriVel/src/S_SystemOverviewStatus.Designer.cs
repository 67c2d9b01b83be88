#pragma warning disable 1591

namespace WelriVel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_SystemOverviewStatus")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class S_SystemOverviewStatus : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new S_SystemOverviewStatus object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="overall">Initial value of the Overall property.</param>
        /// <param name="sAPJalbeVioSoftware">Initial value of the SAPJalbeVioSoftware property.</param>
        /// <param name="databaseInformation">Initial value of the DatabaseInformation property.</param>
        /// <param name="hardwareAndOSInformation">Initial value of the HardwareAndOSInformation property.</param>
        /// <param name="remoteSupportPlatform">Initial value of the RemoteSupportPlatform property.</param>
        public static S_SystemOverviewStatus CreateS_SystemOverviewStatus(global::System.Int32 id, global::System.Int32 databaseID, global::System.DateTime timestamp, global::System.String overall, global::System.String sAPJalbeVioSoftware, global::System.String databaseInformation, global::System.String hardwareAndOSInformation, global::System.String remoteSupportPlatform)
        {
            S_SystemOverviewStatus s_SystemOverviewStatus = new S_SystemOverviewStatus();
            s_SystemOverviewStatus.ID = id;
            s_SystemOverviewStatus.DatabaseID = databaseID;
            s_SystemOverviewStatus.Timestamp = timestamp;
            s_SystemOverviewStatus.Overall = overall;
            s_SystemOverviewStatus.SAPJalbeVioSoftware = sAPJalbeVioSoftware;
            s_SystemOverviewStatus.DatabaseInformation = databaseInformation;
            s_SystemOverviewStatus.HardwareAndOSInformation = hardwareAndOSInformation;
            s_SystemOverviewStatus.RemoteSupportPlatform = remoteSupportPlatform;
            return s_SystemOverviewStatus;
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
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Overall
        {
            get
            {
                return _Overall;
            }
            set
            {
                OnOverallChanging(value);
                ReportPropertyChanging("Overall");
                _Overall = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Overall");
                OnOverallChanged();
            }
        }
        private global::System.String _Overall;
        partial void OnOverallChanging(global::System.String value);
        partial void OnOverallChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SAPJalbeVioSoftware
        {
            get
            {
                return _SAPJalbeVioSoftware;
            }
            set
            {
                OnSAPJalbeVioSoftwareChanging(value);
                ReportPropertyChanging("SAPJalbeVioSoftware");
                _SAPJalbeVioSoftware = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SAPJalbeVioSoftware");
                OnSAPJalbeVioSoftwareChanged();
            }
        }
        private global::System.String _SAPJalbeVioSoftware;
        partial void OnSAPJalbeVioSoftwareChanging(global::System.String value);
        partial void OnSAPJalbeVioSoftwareChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DatabaseInformation
        {
            get
            {
                return _DatabaseInformation;
            }
            set
            {
                OnDatabaseInformationChanging(value);
                ReportPropertyChanging("DatabaseInformation");
                _DatabaseInformation = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DatabaseInformation");
                OnDatabaseInformationChanged();
            }
        }
        private global::System.String _DatabaseInformation;
        partial void OnDatabaseInformationChanging(global::System.String value);
        partial void OnDatabaseInformationChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HardwareAndOSInformation
        {
            get
            {
                return _HardwareAndOSInformation;
            }
            set
            {
                OnHardwareAndOSInformationChanging(value);
                ReportPropertyChanging("HardwareAndOSInformation");
                _HardwareAndOSInformation = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HardwareAndOSInformation");
                OnHardwareAndOSInformationChanged();
            }
        }
        private global::System.String _HardwareAndOSInformation;
        partial void OnHardwareAndOSInformationChanging(global::System.String value);
        partial void OnHardwareAndOSInformationChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RemoteSupportPlatform
        {
            get
            {
                return _RemoteSupportPlatform;
            }
            set
            {
                OnRemoteSupportPlatformChanging(value);
                ReportPropertyChanging("RemoteSupportPlatform");
                _RemoteSupportPlatform = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RemoteSupportPlatform");
                OnRemoteSupportPlatformChanged();
            }
        }
        private global::System.String _RemoteSupportPlatform;
        partial void OnRemoteSupportPlatformChanging(global::System.String value);
        partial void OnRemoteSupportPlatformChanged();
        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_SystemOverviewStatus_S_DatabaseMasterData", "S_DatabaseMasterData")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::WelriVel.S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_SystemOverviewStatus_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_SystemOverviewStatus_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::WelriVel.S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_SystemOverviewStatus_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_SystemOverviewStatus_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }

        #endregion

    }
    
    #endregion

    
}

#pragma warning restore 1591
