using System;

namespace WelriVel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_CustomerMasterData")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class S_CustomerMasterData : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new S_CustomerMasterData object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="systemNumber">Initial value of the SystemNumber property.</param>
        /// <param name="customerName">Initial value of the CustomerName property.</param>
        /// <param name="installationNumber">Initial value of the InstallationNumber property.</param>
        /// <param name="updateOn">Initial value of the UpdateOn property.</param>
        /// <param name="updateBy">Initial value of the UpdateBy property.</param>
        /// <param name="b1Version">Initial value of the B1Version property.</param>
        /// <param name="rSPVersion">Initial value of the RSPVersion property.</param>
        /// <param name="sDKVersion">Initial value of the SDKVersion property.</param>
        public static S_CustomerMasterData CreateS_CustomerMasterData(global::System.Int32 id, global::System.String systemNumber, global::System.String customerName, global::System.String installationNumber, global::System.DateTime updateOn, global::System.String updateBy, global::System.String b1Version, global::System.String rSPVersion, global::System.String sDKVersion)
        {
            S_CustomerMasterData s_CustomerMasterData = new S_CustomerMasterData();
            s_CustomerMasterData.ID = id;
            s_CustomerMasterData.SystemNumber = systemNumber;
            s_CustomerMasterData.CustomerName = customerName;
            s_CustomerMasterData.InstallationNumber = installationNumber;
            s_CustomerMasterData.UpdateOn = updateOn;
            s_CustomerMasterData.UpdateBy = updateBy;
            s_CustomerMasterData.B1Version = b1Version;
            s_CustomerMasterData.RSPVersion = rSPVersion;
            s_CustomerMasterData.SDKVersion = sDKVersion;
            return s_CustomerMasterData;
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
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> CountryID
        {
            get
            {
                return _CountryID;
            }
            set
            {
                OnCountryIDChanging(value);
                ReportPropertyChanging("CountryID");
                _CountryID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CountryID");
                OnCountryIDChanged();
            }
        }
        private Nullable<global::System.Int32> _CountryID;
        partial void OnCountryIDChanging(Nullable<global::System.Int32> value);
        partial void OnCountryIDChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SystemNumber
        {
            get
            {
                return _SystemNumber;
            }
            set
            {
                OnSystemNumberChanging(value);
                ReportPropertyChanging("SystemNumber");
                _SystemNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SystemNumber");
                OnSystemNumberChanged();
            }
        }
        private global::System.String _SystemNumber;
        partial void OnSystemNumberChanging(global::System.String value);
        partial void OnSystemNumberChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CustomerName
        {
            get
            {
                return _CustomerName;
            }
            set
            {
                OnCustomerNameChanging(value);
                ReportPropertyChanging("CustomerName");
                _CustomerName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CustomerName");
                OnCustomerNameChanged();
            }
        }
        private global::System.String _CustomerName;
        partial void OnCustomerNameChanging(global::System.String value);
        partial void OnCustomerNameChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String InstallationNumber
        {
            get
            {
                return _InstallationNumber;
            }
            set
            {
                OnInstallationNumberChanging(value);
                ReportPropertyChanging("InstallationNumber");
                _InstallationNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("InstallationNumber");
                OnInstallationNumberChanged();
            }
        }
        private global::System.String _InstallationNumber;
        partial void OnInstallationNumberChanging(global::System.String value);
        partial void OnInstallationNumberChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HardwareKey
        {
            get
            {
                return _HardwareKey;
            }
            set
            {
                OnHardwareKeyChanging(value);
                ReportPropertyChanging("HardwareKey");
                _HardwareKey = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HardwareKey");
                OnHardwareKeyChanged();
            }
        }
        private global::System.String _HardwareKey;
        partial void OnHardwareKeyChanging(global::System.String value);
        partial void OnHardwareKeyChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime UpdateOn
        {
            get
            {
                return _UpdateOn;
            }
            set
            {
                OnUpdateOnChanging(value);
                ReportPropertyChanging("UpdateOn");
                _UpdateOn = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateOn");
                OnUpdateOnChanged();
            }
        }
        private global::System.DateTime _UpdateOn;
        partial void OnUpdateOnChanging(global::System.DateTime value);
        partial void OnUpdateOnChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String UpdateBy
        {
            get
            {
                return _UpdateBy;
            }
            set
            {
                OnUpdateByChanging(value);
                ReportPropertyChanging("UpdateBy");
                _UpdateBy = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("UpdateBy");
                OnUpdateByChanged();
            }
        }
        private global::System.String _UpdateBy;
        partial void OnUpdateByChanging(global::System.String value);
        partial void OnUpdateByChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> IBaseID
        {
            get
            {
                return _IBaseID;
            }
            set
            {
                OnIBaseIDChanging(value);
                ReportPropertyChanging("IBaseID");
                _IBaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IBaseID");
                OnIBaseIDChanged();
            }
        }
        private Nullable<global::System.Int32> _IBaseID;
        partial void OnIBaseIDChanging(Nullable<global::System.Int32> value);
        partial void OnIBaseIDChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String B1Version
        {
            get
            {
                return _B1Version;
            }
            set
            {
                OnB1VersionChanging(value);
                ReportPropertyChanging("B1Version");
                _B1Version = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("B1Version");
                OnB1VersionChanged();
            }
        }
        private global::System.String _B1Version;
        partial void OnB1VersionChanging(global::System.String value);
        partial void OnB1VersionChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RSPVersion
        {
            get
            {
                return _RSPVersion;
            }
            set
            {
                OnRSPVersionChanging(value);
                ReportPropertyChanging("RSPVersion");
                _RSPVersion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RSPVersion");
                OnRSPVersionChanged();
            }
        }
        private global::System.String _RSPVersion;
        partial void OnRSPVersionChanging(global::System.String value);
        partial void OnRSPVersionChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SDKVersion
        {
            get
            {
                return _SDKVersion;
            }
            set
            {
                OnSDKVersionChanging(value);
                ReportPropertyChanging("SDKVersion");
                _SDKVersion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SDKVersion");
                OnSDKVersionChanged();
            }
        }
        private global::System.String _SDKVersion;
        partial void OnSDKVersionChanging(global::System.String value);
        partial void OnSDKVersionChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String B1PatchLevel
        {
            get
            {
                return _B1PatchLevel;
            }
            set
            {
                OnB1PatchLevelChanging(value);
                ReportPropertyChanging("B1PatchLevel");
                _B1PatchLevel = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("B1PatchLevel");
                OnB1PatchLevelChanged();
            }
        }
        private global::System.String _B1PatchLevel;
        partial void OnB1PatchLevelChanging(global::System.String value);
        partial void OnB1PatchLevelChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> SSRCount
        {
            get
            {
                return _SSRCount;
            }
            set
            {
                OnSSRCountChanging(value);
                ReportPropertyChanging("SSRCount");
                _SSRCount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SSRCount");
                OnSSRCountChanged();
            }
        }
        private Nullable<global::System.Int32> _SSRCount;
        partial void OnSSRCountChanging(Nullable<global::System.Int32> value);
        partial void OnSSRCountChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> LastSSRDT
        {
            get
            {
                return _LastSSRDT;
            }
            set
            {
                OnLastSSRDTChanging(value);
                ReportPropertyChanging("LastSSRDT");
                _LastSSRDT = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastSSRDT");
                OnLastSSRDTChanged();
            }
        }
        private Nullable<global::System.DateTime> _LastSSRDT;
        partial void OnLastSSRDTChanging(Nullable<global::System.DateTime> value);
        partial void OnLastSSRDTChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> TaskCount
        {
            get
            {
                return _TaskCount;
            }
            set
            {
                OnTaskCountChanging(value);
                ReportPropertyChanging("TaskCount");
                _TaskCount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TaskCount");
                OnTaskCountChanged();
            }
        }
        private Nullable<global::System.Int32> _TaskCount;
        partial void OnTaskCountChanging(Nullable<global::System.Int32> value);
        partial void OnTaskCountChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> LastTaskDT
        {
            get
            {
                return _LastTaskDT;
            }
            set
            {
                OnLastTaskDTChanging(value);
                ReportPropertyChanging("LastTaskDT");
                _LastTaskDT = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastTaskDT");
                OnLastTaskDTChanged();
            }
        }
        private Nullable<global::System.DateTime> _LastTaskDT;
        partial void OnLastTaskDTChanging(Nullable<global::System.DateTime> value);
        partial void OnLastTaskDTChanged();

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_CustomerMasterData_IBase_CustomerMasterData", "IBase_CustomerMasterData")]
        public IBase_CustomerMasterData IBase_CustomerMasterData
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IBase_CustomerMasterData>("RSPSrvModel.FK_S_CustomerMasterData_IBase_CustomerMasterData", "IBase_CustomerMasterData").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IBase_CustomerMasterData>("RSPSrvModel.FK_S_CustomerMasterData_IBase_CustomerMasterData", "IBase_CustomerMasterData").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<IBase_CustomerMasterData> IBase_CustomerMasterDataReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IBase_CustomerMasterData>("RSPSrvModel.FK_S_CustomerMasterData_IBase_CustomerMasterData", "IBase_CustomerMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IBase_CustomerMasterData>("RSPSrvModel.FK_S_CustomerMasterData_IBase_CustomerMasterData", "IBase_CustomerMasterData", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_ContentUpload_S_CustomerMasterData", "S_ContentUpload")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<S_ContentUpload> S_ContentUpload
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_ContentUpload>("RSPSrvModel.FK_S_ContentUpload_S_CustomerMasterData", "S_ContentUpload");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_ContentUpload>("RSPSrvModel.FK_S_ContentUpload_S_CustomerMasterData", "S_ContentUpload", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_DatabaseServerMasterData_S_CustomerMasterData", "S_DatabaseServerMasterData")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<S_DatabaseServerMasterData> S_DatabaseServerMasterData
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_DatabaseServerMasterData>("RSPSrvModel.FK_S_DatabaseServerMasterData_S_CustomerMasterData", "S_DatabaseServerMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_DatabaseServerMasterData>("RSPSrvModel.FK_S_DatabaseServerMasterData_S_CustomerMasterData", "S_DatabaseServerMasterData", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_DiskSpace_S_CustomerMasterData", "S_DiskSpace")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<S_DiskSpace> S_DiskSpace
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_DiskSpace>("RSPSrvModel.FK_S_DiskSpace_S_CustomerMasterData", "S_DiskSpace");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_DiskSpace>("RSPSrvModel.FK_S_DiskSpace_S_CustomerMasterData", "S_DiskSpace", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_HardwareInformation_S_CustomerMasterData", "S_HardwareInformation")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<S_HardwareInformation> S_HardwareInformation
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_HardwareInformation>("RSPSrvModel.FK_S_HardwareInformation_S_CustomerMasterData", "S_HardwareInformation");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_HardwareInformation>("RSPSrvModel.FK_S_HardwareInformation_S_CustomerMasterData", "S_HardwareInformation", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_Networking_S_CustomerMasterData", "S_Networking")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<S_Networking> S_Networking
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_Networking>("RSPSrvModel.FK_S_Networking_S_CustomerMasterData", "S_Networking");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_Networking>("RSPSrvModel.FK_S_Networking_S_CustomerMasterData", "S_Networking", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_RSPStatus_S_CustomerMasterData", "S_RSPStatus")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<S_RSPStatus> S_RSPStatus
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_RSPStatus>("RSPSrvModel.FK_S_RSPStatus_S_CustomerMasterData", "S_RSPStatus");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_RSPStatus>("RSPSrvModel.FK_S_RSPStatus_S_CustomerMasterData", "S_RSPStatus", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_SoftwareUpdates_S_CustomerMasterData", "S_SoftwareUpdates")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<S_SoftwareUpdates> S_SoftwareUpdates
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_SoftwareUpdates>("RSPSrvModel.FK_S_SoftwareUpdates_S_CustomerMasterData", "S_SoftwareUpdates");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_SoftwareUpdates>("RSPSrvModel.FK_S_SoftwareUpdates_S_CustomerMasterData", "S_SoftwareUpdates", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_TaskMasterData_S_CustomerMasterData", "S_TaskMasterData")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<S_TaskMasterData> S_TaskMasterData
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_TaskMasterData>("RSPSrvModel.FK_S_TaskMasterData_S_CustomerMasterData", "S_TaskMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_TaskMasterData>("RSPSrvModel.FK_S_TaskMasterData_S_CustomerMasterData", "S_TaskMasterData", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_CustomizedSolution")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class S_CustomizedSolution : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new S_CustomizedSolution object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="taskID">Initial value of the TaskID property.</param>
        /// <param name="incidentNumber">Initial value of the IncidentNumber property.</param>
        /// <param name="resultID">Initial value of the ResultID property.</param>
        public static S_CustomizedSolution CreateS_CustomizedSolution(global::System.Int32 id, global::System.Int32 taskID, global::System.String incidentNumber, global::System.Int32 resultID)
        {
            S_CustomizedSolution s_CustomizedSolution = new S_CustomizedSolution();
            s_CustomizedSolution.ID = id;
            s_CustomizedSolution.TaskID = taskID;
            s_CustomizedSolution.IncidentNumber = incidentNumber;
            s_CustomizedSolution.ResultID = resultID;
            return s_CustomizedSolution;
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
                    IDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    IDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        partial void IDChanging(global::System.Int32 value);
        partial void IDChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 TaskID
        {
            get
            {
                return _TaskID;
            }
            set
            {
                OnTaskIDChanging(value);
                ReportPropertyChanging("TaskID");
                _TaskID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TaskID");
                OnTaskIDChanged();
            }
        }
        private global::System.Int32 _TaskID;
        partial void OnTaskIDChanging(global::System.Int32 value);
        partial void OnTaskIDChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IncidentNumber
        {
            get
            {
                return _IncidentNumber;
            }
            set
            {
                OnIncidentNumberChanging(value);
                ReportPropertyChanging("IncidentNumber");
                _IncidentNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IncidentNumber");
                OnIncidentNumberChanged();
            }
        }
        private global::System.String _IncidentNumber;
        partial void OnIncidentNumberChanging(global::System.String value);
        partial void OnIncidentNumberChanged();

    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ResultID
        {
            get
            {
                return _ResultID;
            }
            set
            {
                OnResultIDChanging(value);
                ReportPropertyChanging("ResultID");
                _ResultID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ResultID");
                OnResultIDChanged();
            }
        }
        private global::System.Int32 _ResultID;
        partial void OnResultIDChanging(global::System.Int32 value);
        partial void OnResultIDChanged();

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_CustomizedSolution_ResultID_T_RawResult", "T_RawResult")]
        public T_RawResult T_RawResult
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<T_RawResult>("RSPSrvModel.FK_S_CustomizedSolution_ResultID_T_RawResult", "T_RawResult").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<T_RawResult>("RSPSrvModel.FK_S_CustomizedSolution_ResultID_T_RawResult", "T_RawResult").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<T_RawResult> T_RawResultReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<T_RawResult>("RSPSrvModel.FK_S_CustomizedSolution_ResultID_T_RawResult", "T_RawResult");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<T_RawResult>("RSPSrvModel.FK_S_CustomizedSolution_ResultID_T_RawResult", "T_RawResult", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_CustomizedSolution_TaskID_S_TaskMasterData", "S_TaskMasterData")]
        public S_TaskMasterData S_TaskMasterData
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_S_CustomizedSolution_TaskID_S_TaskMasterData", "S_TaskMasterData").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_S_CustomizedSolution_TaskID_S_TaskMasterData", "S_TaskMasterData").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<S_TaskMasterData> S_TaskMasterDataReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_S_CustomizedSolution_TaskID_S_TaskMasterData", "S_TaskMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_S_CustomizedSolution_TaskID_S_TaskMasterData", "S_TaskMasterData", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
