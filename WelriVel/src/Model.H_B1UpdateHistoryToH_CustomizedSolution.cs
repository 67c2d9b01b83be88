/*
 * Defines four Entity Framework entities: H_B1UpdateHistory, H_ContentUpload, H_CustomerMasterData
 * and H_CustomizedSolution. Each type attribute maps its class to the same-named type of the
 * RSPSrvModel conceptual model, and each class is marked for data-contract serialization that
 * keeps object references. Every class pairs a static Create method, which assigns all of that
 * class's non-nullable properties through their public setters, with one property per column
 * backed by a private field. Each setter calls a partial Changing hook, reports the coming change
 * to the change tracker, stores the value through SetValidValue, reports the completed change and
 * calls a partial Changed hook. The classes share no state, and only their ID setters skip that
 * sequence for an unchanged value.
 */
using System;

namespace WelriVel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_B1UpdateHistory")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class H_B1UpdateHistory : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new H_B1UpdateHistory object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="build">Initial value of the Build property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        /// <param name="updateDate">Initial value of the UpdateDate property.</param>
        /// <param name="patchLevel">Initial value of the PatchLevel property.</param>
        /// <param name="algorithm">Initial value of the Algorithm property.</param>
        public static H_B1UpdateHistory CreateH_B1UpdateHistory(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 databaseID, global::System.String build, global::System.String type, global::System.DateTime updateDate, global::System.String patchLevel, global::System.String algorithm)
        {
            // A new instance holds 0 in every Int32 field, null in every string field and
            // DateTime.MinValue in UpdateDate. This factory assigns all eight properties of the
            // class, so no column keeps a default unless the caller passed that default value.
            H_B1UpdateHistory h_B1UpdateHistory = new H_B1UpdateHistory();
            // If id is 0, the ID setter's guard sees no change and raises no notices. Any other
            // value triggers exactly one full notification sequence.
            h_B1UpdateHistory.ID = id;
            h_B1UpdateHistory.S_ID = s_ID;
            h_B1UpdateHistory.DatabaseID = databaseID;
            // Build, Type, PatchLevel and Algorithm are non-nullable strings. A null argument for
            // any of them makes SetValidValue throw, the factory stops at that assignment, and the
            // caller gets the exception instead of an object.
            h_B1UpdateHistory.Build = build;
            h_B1UpdateHistory.Type = type;
            h_B1UpdateHistory.UpdateDate = updateDate;
            h_B1UpdateHistory.PatchLevel = patchLevel;
            h_B1UpdateHistory.Algorithm = algorithm;
            // Every property of this class appears in the factory's parameter list, so the
            // returned object is fully populated.
            return h_B1UpdateHistory;
        }
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            // The getter reads the backing field directly; reads never call hooks or the tracker.
            get
            {
                return _ID;
            }
            set
            {
                // Only the key setter compares before notifying. For a tracked entity in any state
                // other than Added, the tracker refuses a different key inside
                // ReportPropertyChanging. This comparison lets a same-value write through without
                // reaching that check.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    // The two report calls bracket this write, so the tracker sees the old value
                    // before it and the new value after it.
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        /// <summary>
        /// These are optional extension points that another part of this partial class may
        /// implement to validate or react to a change. Unimplemented partial methods and their
        /// calls are removed at compile time.
        /// </summary>
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // S_ID has no equality check, so setting it to its current value still runs both
                // hooks and tells the tracker the property changed.
                OnS_IDChanging(value);
                ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
                OnS_IDChanged();
            }
        }
        /// <summary>
        /// This field stays 0 on an object built with new until S_ID is assigned.
        /// </summary>
        private global::System.Int32 _S_ID;
        partial void OnS_IDChanging(global::System.Int32 value);
        partial void OnS_IDChanged();
    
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
                // The change notice names the property by a string literal. Renaming a property
                // without updating these literals would report the wrong member name.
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
        public global::System.String Build
        {
            get
            {
                return _Build;
            }
            set
            {
                OnBuildChanging(value);
                ReportPropertyChanging("Build");
                // SetValidValue(value, false) enforces the non-nullable flag from the attribute. A
                // null throws; any other string, including an empty one, is stored as given.
                _Build = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Build");
                // OnBuildChanged runs only when the write succeeded, because a null value throws
                // before it is reached.
                OnBuildChanged();
            }
        }
        private global::System.String _Build;
        partial void OnBuildChanging(global::System.String value);
        partial void OnBuildChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // The tracker receives the literal "Type" as the member name; this must match the
                // property name in the model for the notice to apply.
                ReportPropertyChanging("Type");
                _Type = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.String _Type;
        partial void OnTypeChanging(global::System.String value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime UpdateDate
        {
            get
            {
                return _UpdateDate;
            }
            set
            {
                OnUpdateDateChanging(value);
                ReportPropertyChanging("UpdateDate");
                // UpdateDate is a non-nullable DateTime. SetValidValue returns it unchanged, and
                // no range check is applied here.
                _UpdateDate = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateDate");
                OnUpdateDateChanged();
            }
        }
        private global::System.DateTime _UpdateDate;
        partial void OnUpdateDateChanging(global::System.DateTime value);
        partial void OnUpdateDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PatchLevel
        {
            get
            {
                return _PatchLevel;
            }
            set
            {
                OnPatchLevelChanging(value);
                ReportPropertyChanging("PatchLevel");
                // PatchLevel is stored as a string, so nothing in this class parses it or orders
                // it numerically.
                _PatchLevel = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PatchLevel");
                OnPatchLevelChanged();
            }
        }
        private global::System.String _PatchLevel;
        partial void OnPatchLevelChanging(global::System.String value);
        partial void OnPatchLevelChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Algorithm
        {
            get
            {
                return _Algorithm;
            }
            set
            {
                OnAlgorithmChanging(value);
                ReportPropertyChanging("Algorithm");
                // Like the other strings, a null Algorithm is refused before the field changes but
                // after OnAlgorithmChanging and ReportPropertyChanging have run.
                _Algorithm = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Algorithm");
                OnAlgorithmChanged();
            }
        }
        /// <summary>
        /// The getter returns this field without any check, so on an object built with new it
        /// returns null until assigned.
        /// </summary>
        private global::System.String _Algorithm;
        partial void OnAlgorithmChanging(global::System.String value);
        partial void OnAlgorithmChanged();
        #endregion
        #region Navigation Properties
    
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_ContentUpload")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class H_ContentUpload : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new H_ContentUpload object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="requestName">Initial value of the RequestName property.</param>
        /// <param name="priority">Initial value of the Priority property.</param>
        /// <param name="status">Initial value of the Status property.</param>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="note">Initial value of the Note property.</param>
        public static H_ContentUpload CreateH_ContentUpload(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 customerID, global::System.DateTime timestamp, global::System.String requestName, global::System.String priority, global::System.String status, global::System.String gUID, global::System.String note)
        {
            // The nine parameters map one to one onto the class's nine properties, all
            // non-nullable, and each is assigned here in declaration order.
            H_ContentUpload h_ContentUpload = new H_ContentUpload();
            h_ContentUpload.ID = id;
            h_ContentUpload.S_ID = s_ID;
            // CustomerID is a plain Int32 column. The navigation region is empty, so nothing in
            // this class ties CustomerID to another entity.
            h_ContentUpload.CustomerID = customerID;
            h_ContentUpload.Timestamp = timestamp;
            // From RequestName through Note, five strings are assigned. A null in any one throws
            // from SetValidValue and aborts the factory at that line, discarding the assignments
            // already made.
            h_ContentUpload.RequestName = requestName;
            h_ContentUpload.Priority = priority;
            h_ContentUpload.Status = status;
            h_ContentUpload.GUID = gUID;
            h_ContentUpload.Note = note;
            return h_ContentUpload;
        }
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
                // For example, a loaded entity with ID 12 that is assigned 12 again raises
                // nothing. Assigning 13 goes through ReportPropertyChanging, where the tracker
                // rejects a key change for an entity it tracks in any state other than Added.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    // Int32 passes SetValidValue unchanged, so any id, including 0 or a negative
                    // number, is stored.
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        /// <summary>
        /// This is the key's backing field; it is 0 until the setter writes a different value.
        /// </summary>
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // These calls run in a fixed order. Moving the field write before
                // ReportPropertyChanging would let the tracker record the new value as the
                // original one.
                OnS_IDChanging(value);
                ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
                // The closing hook runs after ReportPropertyChanged, so an implementation sees the
                // stored value.
                OnS_IDChanged();
            }
        }
        private global::System.Int32 _S_ID;
        partial void OnS_IDChanging(global::System.Int32 value);
        partial void OnS_IDChanged();
    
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
                // CustomerID gets the same unguarded Int32 sequence as S_ID, with no range or
                // existence check.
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
                // Any DateTime is accepted, and SetValidValue returns it without conversion.
                _Timestamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Timestamp");
                OnTimestampChanged();
            }
        }
        /// <summary>
        /// This field holds DateTime.MinValue until assigned, on any object not built through the
        /// factory.
        /// </summary>
        private global::System.DateTime _Timestamp;
        partial void OnTimestampChanging(global::System.DateTime value);
        partial void OnTimestampChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RequestName
        {
            get
            {
                return _RequestName;
            }
            set
            {
                OnRequestNameChanging(value);
                ReportPropertyChanging("RequestName");
                // A null throws here, after ReportPropertyChanging has already been called for
                // RequestName.
                _RequestName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RequestName");
                OnRequestNameChanged();
            }
        }
        private global::System.String _RequestName;
        partial void OnRequestNameChanging(global::System.String value);
        partial void OnRequestNameChanged();
    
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
                // Priority is held as a string rather than a number, and nothing in this class
                // parses or orders it.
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
        public global::System.String Status
        {
            get
            {
                return _Status;
            }
            set
            {
                OnStatusChanging(value);
                ReportPropertyChanging("Status");
                // Status uses the same non-nullable string path. No set of allowed values is
                // enforced here, so any non-null text is stored.
                _Status = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Status");
                OnStatusChanged();
            }
        }
        private global::System.String _Status;
        partial void OnStatusChanging(global::System.String value);
        partial void OnStatusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GUID
        {
            get
            {
                // The this. qualifiers in this property change nothing; its getter and setter
                // behave like those of the other string properties.
                return this._GUID;
            }
            set
            {
                this.OnGUIDChanging(value);
                this.ReportPropertyChanging("GUID");
                // GUID is stored as text with only the null check; no format of the value is
                // verified here.
                this._GUID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("GUID");
                this.OnGUIDChanged();
            }
        }
        /// <summary>
        /// This field is null on a new instance until the factory or the setter assigns it.
        /// </summary>
        private global::System.String _GUID;
        partial void OnGUIDChanging(global::System.String value);
        partial void OnGUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Note
        {
            get
            {
                return _Note;
            }
            set
            {
                OnNoteChanging(value);
                ReportPropertyChanging("Note");
                // Note is declared non-nullable, so it must be at least an empty string and never
                // null.
                _Note = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Note");
                OnNoteChanged();
            }
        }
        /// <summary>
        /// The field defaults to null, which the setter would refuse; only a direct new leaves it
        /// in that state.
        /// </summary>
        private global::System.String _Note;
        partial void OnNoteChanging(global::System.String value);
        partial void OnNoteChanged();
        #endregion
        #region Navigation Properties
    
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_CustomerMasterData")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class H_CustomerMasterData : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new H_CustomerMasterData object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="systemNumber">Initial value of the SystemNumber property.</param>
        /// <param name="customerName">Initial value of the CustomerName property.</param>
        /// <param name="installationNumber">Initial value of the InstallationNumber property.</param>
        /// <param name="updateOn">Initial value of the UpdateOn property.</param>
        /// <param name="updateBy">Initial value of the UpdateBy property.</param>
        /// <param name="b1Version">Initial value of the B1Version property.</param>
        /// <param name="rSPVersion">Initial value of the RSPVersion property.</param>
        /// <param name="sDKVersion">Initial value of the SDKVersion property.</param>
        public static H_CustomerMasterData CreateH_CustomerMasterData(global::System.Int32 id, global::System.Int32 s_ID, global::System.String systemNumber, global::System.String customerName, global::System.String installationNumber, global::System.DateTime updateOn, global::System.String updateBy, global::System.String b1Version, global::System.String rSPVersion, global::System.String sDKVersion)
        {
            // The ten parameters cover only the non-nullable properties. CountryID, HardwareKey,
            // IBaseID, B1PatchLevel, SSRCount, LastSSRDT, TaskCount and LastTaskDT are left null
            // on the returned object.
            H_CustomerMasterData h_CustomerMasterData = new H_CustomerMasterData();
            h_CustomerMasterData.ID = id;
            h_CustomerMasterData.S_ID = s_ID;
            // Seven of the remaining arguments are non-nullable strings: SystemNumber,
            // CustomerName, InstallationNumber, UpdateBy, B1Version, RSPVersion and SDKVersion. A
            // null in any one throws at its assignment, and the factory returns nothing.
            h_CustomerMasterData.SystemNumber = systemNumber;
            h_CustomerMasterData.CustomerName = customerName;
            h_CustomerMasterData.InstallationNumber = installationNumber;
            h_CustomerMasterData.UpdateOn = updateOn;
            h_CustomerMasterData.UpdateBy = updateBy;
            h_CustomerMasterData.B1Version = b1Version;
            h_CustomerMasterData.RSPVersion = rSPVersion;
            h_CustomerMasterData.SDKVersion = sDKVersion;
            // The caller must set the eight nullable properties separately, and each of them
            // accepts null at any time.
            return h_CustomerMasterData;
        }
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
                // This is the same key guard as in the other entities: an equal value skips both
                // hooks and both notices.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    // For Int32 keys, SetValidValue performs no check, so the guard above is the
                    // only condition on this write.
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
                // Every assignment to S_ID reaches this line, because its setter has no equality
                // guard.
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
                OnS_IDChanged();
            }
        }
        private global::System.Int32 _S_ID;
        partial void OnS_IDChanging(global::System.Int32 value);
        partial void OnS_IDChanged();
    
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
                // CountryID is a Nullable<int>, so SetValidValue lets null through and the
                // property can be cleared as well as set; the attribute marks the column nullable
                // to match.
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
                // SystemNumber is kept as a string, so leading zeros or non-digit characters are
                // stored as given.
                OnSystemNumberChanging(value);
                ReportPropertyChanging("SystemNumber");
                _SystemNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SystemNumber");
                OnSystemNumberChanged();
            }
        }
        /// <summary>
        /// This field stays null on an object built with new, even though the setter never accepts
        /// null.
        /// </summary>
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
                // Here isNullable is true, matching IsNullable=true in the attribute, so null is
                // stored instead of throwing, unlike for SystemNumber or CustomerName.
                _HardwareKey = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HardwareKey");
                OnHardwareKeyChanged();
            }
        }
        /// <summary>
        /// Null is a valid stored state for this field, both on a new object and after an explicit
        /// assignment.
        /// </summary>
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
                // UpdateOn is a required DateTime. The factory always sets it, while an object
                // built with new holds DateTime.MinValue here until it is assigned.
                _UpdateOn = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateOn");
                OnUpdateOnChanged();
            }
        }
        /// <summary>
        /// This field is not nullable, so it has no "unset" marker apart from the DateTime.MinValue
        /// default.
        /// </summary>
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
                // UpdateBy is a non-nullable string. A null throws after OnUpdateByChanging and
                // ReportPropertyChanging have already been called.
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
        public global::System.String IBaseID
        {
            get
            {
                return _IBaseID;
            }
            set
            {
                OnIBaseIDChanging(value);
                ReportPropertyChanging("IBaseID");
                // Despite its name, IBaseID is a nullable string, not an Int32, and it accepts
                // null through SetValidValue(value, true).
                _IBaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("IBaseID");
                OnIBaseIDChanged();
            }
        }
        /// <summary>
        /// This field is null until assigned, and assigning null later is also allowed.
        /// </summary>
        private global::System.String _IBaseID;
        partial void OnIBaseIDChanging(global::System.String value);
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
                // B1Version, RSPVersion and SDKVersion are each required strings; the text is
                // stored verbatim, with no parsing or comparison in this class.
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
        /// <summary>
        /// This field is null on an object built with new, but the factory or setter never leaves
        /// it null.
        /// </summary>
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
                // B1PatchLevel is nullable, unlike B1Version: only the version is a factory
                // parameter, so the patch level may be absent while the version is present.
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
                // This is a nullable count, so null and 0 are distinct stored values, and nothing
                // here keeps the count non-negative.
                _SSRCount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SSRCount");
                OnSSRCountChanged();
            }
        }
        /// <summary>
        /// The field remains null after the factory returns, because the factory does not take this
        /// value.
        /// </summary>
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
                // LastSSRDT is a nullable DateTime. No code here ties it to SSRCount, so either
                // can be set without the other.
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
                // Like SSRCount, TaskCount accepts any int or null unchanged.
                _TaskCount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TaskCount");
                OnTaskCountChanged();
            }
        }
        /// <summary>
        /// The field is null until assigned and independent of every other field in the class.
        /// </summary>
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
                // LastTaskDT is independent of TaskCount; SetValidValue passes null or any
                // DateTime through unchanged.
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
    
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_CustomizedSolution")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class H_CustomizedSolution : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new H_CustomizedSolution object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="taskID">Initial value of the TaskID property.</param>
        /// <param name="incidentNumber">Initial value of the IncidentNumber property.</param>
        /// <param name="resultID">Initial value of the ResultID property.</param>
        public static H_CustomizedSolution CreateH_CustomizedSolution(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 taskID, global::System.String incidentNumber, global::System.Int32 resultID)
        {
            // The five parameters set all five properties, four of them Int32 and one a string, so
            // the returned object has every column assigned.
            H_CustomizedSolution h_CustomizedSolution = new H_CustomizedSolution();
            h_CustomizedSolution.ID = id;
            h_CustomizedSolution.S_ID = s_ID;
            // TaskID and ResultID are plain Int32 columns. The navigation region is empty, so no
            // related entity is loaded or checked through them in this class.
            h_CustomizedSolution.TaskID = taskID;
            // IncidentNumber is the only string here, so it is the only argument that
            // SetValidValue can reject, and it rejects a null.
            h_CustomizedSolution.IncidentNumber = incidentNumber;
            h_CustomizedSolution.ResultID = resultID;
            return h_CustomizedSolution;
        }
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
                // On a fresh instance _ID is 0, so calling the factory with id 0 skips this block
                // entirely and raises no notices.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    // This line is reached only when the new key differs from the current one.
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
                // S_ID has no guard, so each repeated write of the same value produces its own
                // changing-and-changed notice pair.
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
                OnS_IDChanged();
            }
        }
        /// <summary>
        /// This field holds 0 until assigned.
        /// </summary>
        private global::System.Int32 _S_ID;
        partial void OnS_IDChanging(global::System.Int32 value);
        partial void OnS_IDChanged();
    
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
                // SetValidValue for Int32 accepts every value, so a TaskID of 0 or a negative
                // number passes unchecked here.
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
                // A null is refused with an exception; any other string is stored verbatim.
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
                // Like the other Int32 columns, ResultID has no range check, and the Changed hook
                // below runs only after the field holds the new value.
                _ResultID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ResultID");
                OnResultIDChanged();
            }
        }
        private global::System.Int32 _ResultID;
        /// <summary>
        /// These are the last hook pair in the document; if left unimplemented, their calls in the
        /// setter compile to nothing.
        /// </summary>
        partial void OnResultIDChanging(global::System.Int32 value);
        partial void OnResultIDChanged();
        #endregion
        #region Navigation Properties
    
        #endregion
    }

    #endregion
    
}
