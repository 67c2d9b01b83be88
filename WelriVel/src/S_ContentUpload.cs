/*
 * Maps one row of the model's S_ContentUpload entity for the Entity Framework ObjectContext. Each
 * row holds an integer key, a CustomerID, a timestamp and five required strings, plus a link to a
 * related S_CustomerMasterData row. Setters that store a value surround the store with
 * ReportPropertyChanging and ReportPropertyChanged so the change tracker records it. The
 * navigation properties reach the related customer row through the relationship manager under the
 * FK_S_ContentUpload_S_CustomerMasterData association. The class is marked for DataContract and
 * binary serialization.
 */
namespace WelriVel
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Current rows of the table whose history is H_ContentUpload (in Model.H_B1UpdateHistoryToH_CustomizedSolution.cs): the same columns without S_ID.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_ContentUpload")]
    public class S_ContentUpload : EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// Entity key. The setter returns without any change report when the value is unchanged, so
        /// re-assigning the same key is a no-op for the change tracker.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
        /// <summary>
        /// Reports a change on every assignment, equal value or not.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                ReportPropertyChanging("CustomerID");
                _CustomerID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CustomerID");
            }
        }
        private global::System.Int32 _CustomerID;
    
        /// <summary>
        /// IsNullable=false with a DateTime field means there is always a value. A new entity holds
        /// default(DateTime) until one is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Timestamp
        {
            get
            {
                return _Timestamp;
            }
            set
            {
                ReportPropertyChanging("Timestamp");
                _Timestamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Timestamp");
            }
        }
        private global::System.DateTime _Timestamp;
    
        /// <summary>
        /// The false argument tells SetValidValue that null is not allowed, so null is refused
        /// instead of stored. Priority, Status, GUID and Note all make the same call, so each of
        /// the five string columns is required.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String RequestName
        {
            get
            {
                return _RequestName;
            }
            set
            {
                ReportPropertyChanging("RequestName");
                _RequestName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RequestName");
            }
        }
        private global::System.String _RequestName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Priority
        {
            get
            {
                return _Priority;
            }
            set
            {
                ReportPropertyChanging("Priority");
                _Priority = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Priority");
            }
        }
        private global::System.String _Priority;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Status");
            }
        }
        private global::System.String _Status;
    
        /// <summary>
        /// Held as a plain string, so no GUID format is checked here; any non-null text is
        /// accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String GUID
        {
            get
            {
                return _GUID;
            }
            set
            {
                ReportPropertyChanging("GUID");
                _GUID = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("GUID");
            }
        }
        private global::System.String _GUID;
    
        /// <summary>
        /// Even this column is not nullable, so a row without a note has to be given an empty
        /// string, because assigning null is rejected.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Note
        {
            get
            {
                return _Note;
            }
            set
            {
                ReportPropertyChanging("Note");
                _Note = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Note");
            }
        }
        private global::System.String _Note;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// XML and SOAP serialization skip the related customer row, while DataMember keeps it in
        /// DataContract output. There, IsReference=true on the class writes shared references once.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_ContentUpload_S_CustomerMasterData", "S_CustomerMasterData")]
        public S_CustomerMasterData S_CustomerMasterData
        {
            get
            {
                // The association and role strings must match the attribute above and the model,
                // or the lookup fails at runtime. Value is null when no customer is related.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_ContentUpload_S_CustomerMasterData", "S_CustomerMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_ContentUpload_S_CustomerMasterData", "S_CustomerMasterData").Value = value;
            }
        }
    
        /// <summary>
        /// Hidden from property grids. Exposes the EntityReference itself, so callers can load or
        /// inspect the link instead of only the related object.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_CustomerMasterData> S_CustomerMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_ContentUpload_S_CustomerMasterData", "S_CustomerMasterData");
            }
            set
            {
                // A null assignment is ignored and leaves the existing reference unchanged.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_ContentUpload_S_CustomerMasterData", "S_CustomerMasterData", value);
                }
            }
        }

        #endregion
    }
}
