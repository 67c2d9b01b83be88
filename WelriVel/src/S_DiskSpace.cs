/*
 * Defines an Entity Framework entity in the RSPSrvModel model for one disk-space record. It holds
 * a key, a customer number, a timestamp, a machine and drive name, and four size figures kept as
 * text, plus an optional server-or-client tag and a link to one customer. New instances come from
 * the static factory or from setting properties. Each setter runs a partial Changing hook,
 * notifies the change tracker, writes its backing field through SetValidValue, then reports the
 * change and runs a Changed hook. The customer link lives in the inherited relationship manager
 * under the FK_S_DiskSpace_S_CustomerMasterData association rather than in a field.
 */
namespace WelriVel
{
    /// <summary>
    /// There are no comments for WelriVel.RSPSrvModel.S_DiskSpace in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ID
    /// </KeyProperties>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_DiskSpace")]
    public partial class S_DiskSpace : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new S_DiskSpace object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="machineName">Initial value of the MachineName property.</param>
        /// <param name="drive">Initial value of the Drive property.</param>
        /// <param name="totalSize">Initial value of the TotalSize property.</param>
        /// <param name="usedSpace">Initial value of the UsedSpace property.</param>
        /// <param name="freeSpace">Initial value of the FreeSpace property.</param>
        /// <param name="freeSpacePercentage">Initial value of the FreeSpacePercentage property.</param>
        public static S_DiskSpace CreateS_DiskSpace(int id, int customerID, global::System.DateTime timestamp, string machineName, string drive, string totalSize, string usedSpace, string freeSpace, string freeSpacePercentage)
        {
            // Takes only the nine non-nullable properties. ServerOrClient, the one nullable
            // column, has no argument and stays null on the returned, unattached instance until it
            // is assigned.
            S_DiskSpace s_DiskSpace = new S_DiskSpace();
            // A fresh object already holds 0 in _ID, so an id of 0 leaves the ID setter's body
            // unrun. An id of 12, for example, runs the hooks and the reports once.
            s_DiskSpace.ID = id;
            s_DiskSpace.CustomerID = customerID;
            s_DiskSpace.Timestamp = timestamp;
            // A null machineName, drive or any of the four size strings throws a
            // ConstraintException from SetValidValue and aborts the factory, because those setters
            // pass false as the nullable flag.
            s_DiskSpace.MachineName = machineName;
            s_DiskSpace.Drive = drive;
            s_DiskSpace.TotalSize = totalSize;
            s_DiskSpace.UsedSpace = usedSpace;
            s_DiskSpace.FreeSpace = freeSpace;
            s_DiskSpace.FreeSpacePercentage = freeSpacePercentage;
            return s_DiskSpace;
        }
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property ID in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // The equality guard belongs only to the key in this class. Reassigning the same
                // ID is silent, while the other setters report even an unchanged value.
                if (_ID != value)
                {
                    // The fixed order is: Changing hook, ReportPropertyChanging, store,
                    // ReportPropertyChanged, Changed hook. An exception from the Changing hook
                    // therefore leaves the field and the tracker untouched.
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private int _ID;
        partial void OnIDChanging(int value);
        partial void OnIDChanged();
    
        /// <summary>
        /// There are no comments for Property CustomerID in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CustomerID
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
        /// <summary>
        /// CustomerID is a plain int column. It and the S_CustomerMasterData reference are separate
        /// members, and nothing in this class copies one into the other.
        /// </summary>
        private int _CustomerID;
        partial void OnCustomerIDChanging(int value);
        partial void OnCustomerIDChanged();
    
        /// <summary>
        /// There are no comments for Property Timestamp in the schema.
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
                // DateTime is a value type, so it is never null, and SetValidValue hands it back
                // unchanged. Whatever DateTimeKind the caller supplies is kept, since nothing here
                // converts time zones.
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
        /// There are no comments for Property ServerOrClient in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerOrClient
        {
            get
            {
                return _ServerOrClient;
            }
            set
            {
                OnServerOrClientChanging(value);
                ReportPropertyChanging("ServerOrClient");
                // Passing true lets null through, matching IsNullable=true on the attribute.
                // Clearing ServerOrClient with null is accepted, whereas the other strings in this
                // class would throw.
                _ServerOrClient = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ServerOrClient");
                OnServerOrClientChanged();
            }
        }
        private string _ServerOrClient;
        partial void OnServerOrClientChanging(string value);
        partial void OnServerOrClientChanged();
    
        /// <summary>
        /// There are no comments for Property MachineName in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineName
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
        private string _MachineName;
        partial void OnMachineNameChanging(string value);
        partial void OnMachineNameChanged();
    
        /// <summary>
        /// There are no comments for Property Drive in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Drive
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
        private string _Drive;
        partial void OnDriveChanging(string value);
        partial void OnDriveChanged();
    
        /// <summary>
        /// There are no comments for Property TotalSize in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalSize
        {
            get
            {
                return _TotalSize;
            }
            set
            {
                OnTotalSizeChanging(value);
                ReportPropertyChanging("TotalSize");
                // TotalSize, UsedSpace, FreeSpace and FreeSpacePercentage are stored as strings
                // exactly as supplied. Nothing here parses them or checks that used plus free
                // equals total, so "100", "40" and "50" would be kept together.
                _TotalSize = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TotalSize");
                OnTotalSizeChanged();
            }
        }
        private string _TotalSize;
        partial void OnTotalSizeChanging(string value);
        partial void OnTotalSizeChanged();
    
        /// <summary>
        /// There are no comments for Property UsedSpace in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UsedSpace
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
        private string _UsedSpace;
        partial void OnUsedSpaceChanging(string value);
        partial void OnUsedSpaceChanged();
    
        /// <summary>
        /// There are no comments for Property FreeSpace in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FreeSpace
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
        private string _FreeSpace;
        partial void OnFreeSpaceChanging(string value);
        partial void OnFreeSpaceChanged();
    
        /// <summary>
        /// There are no comments for Property FreeSpacePercentage in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FreeSpacePercentage
        {
            get
            {
                return _FreeSpacePercentage;
            }
            set
            {
                OnFreeSpacePercentageChanging(value);
                ReportPropertyChanging("FreeSpacePercentage");
                // FreeSpacePercentage is whatever text the caller assigns; no value is derived
                // from FreeSpace and TotalSize in this class.
                _FreeSpacePercentage = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FreeSpacePercentage");
                OnFreeSpacePercentageChanged();
            }
        }
        private string _FreeSpacePercentage;
        partial void OnFreeSpacePercentageChanging(string value);
        partial void OnFreeSpacePercentageChanged();
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for S_CustomerMasterData in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_DiskSpace_S_CustomerMasterData", "S_CustomerMasterData")]
        public WelriVel.S_CustomerMasterData S_CustomerMasterData
        {
            get
            {
                // Gets the related customer from the EntityReference found by association name and
                // role. It is null when the reference currently holds no customer.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_DiskSpace_S_CustomerMasterData", "S_CustomerMasterData").Value;
            }
            // Setting Value moves the relationship to the given customer; null removes the link
            // and leaves the customer entity itself in place.
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_DiskSpace_S_CustomerMasterData", "S_CustomerMasterData").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for S_CustomerMasterData in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<WelriVel.S_CustomerMasterData> S_CustomerMasterDataReference
        {
            get
            {
                // Returns the EntityReference object for the same association, which supports
                // Load, IsLoaded and the customer's EntityKey. Browsable(false) hides it from
                // designers.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_DiskSpace_S_CustomerMasterData", "S_CustomerMasterData");
            }
            set
            {
                // Null is ignored here, so this property cannot clear the link. A non-null
                // reference is passed to InitializeRelatedReference, as happens when DataContract
                // deserialization restores this DataMember.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_DiskSpace_S_CustomerMasterData", "S_CustomerMasterData", value);
                }
            }
        }
        #endregion
    }
}
