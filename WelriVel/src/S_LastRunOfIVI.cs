/*
 * Entity Framework entity for the S_LastRunOfIVI type of the RSPSrvModel model, tracked by an
 * ObjectContext through its EntityObject base. Each scalar property keeps its value in a private
 * field and wraps every write between ReportPropertyChanging and ReportPropertyChanged. That pair
 * is how the change tracker and PropertyChanging/PropertyChanged listeners learn of the edit, so
 * it must stay around the assignment in that order. ID is the key; every other column is required,
 * and all of them except DatabaseID and Timestamp are text. The two S_DatabaseMasterData
 * properties work through the RelationshipManager on the FK_S_LastRunOfIVI_S_DatabaseMasterData
 * relationship instead of through any field.
 */
namespace WelriVel
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Current rows of the table whose history is H_LastRunOfIVI (in Models.cs): the same columns without S_ID.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_LastRunOfIVI")]
    public class S_LastRunOfIVI : EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// Entity key. Entity Framework does not let an attached entity's key change. This setter
        /// reports a change only when the new value differs, so re-assigning the current key raises
        /// nothing at all.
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
                // Example: with _ID at 5, setting 5 skips both reports and the store; setting 6
                // reports, stores 6 and reports again.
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
        /// Required integer. Unlike ID it has no equality guard, so every assignment raises both
        /// notifications even when the value is unchanged. Nothing in this class copies it to or
        /// from the S_DatabaseMasterData reference; the two are set independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
            }
        }
        private global::System.Int32 _DatabaseID;
    
        /// <summary>
        /// For a DateTime, SetValidValue has nothing to reject and hands the value back as given.
        /// An object that is never assigned keeps DateTime.MinValue here.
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
        /// SetValidValue with false throws ConstraintException on null instead of storing it. By
        /// then ReportPropertyChanging has already run, but the field write and
        /// ReportPropertyChanged are skipped, so listeners see a changing event with no matching
        /// changed event. An empty string passes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                ReportPropertyChanging("UserName");
                _UserName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("UserName");
            }
        }
        private global::System.String _UserName;
    
        /// <summary>
        /// Stored as plain text rather than as a bool. This class parses nothing, so any flag
        /// convention belongs to the code that reads and writes it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String EnableRun
        {
            get
            {
                return _EnableRun;
            }
            set
            {
                ReportPropertyChanging("EnableRun");
                _EnableRun = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EnableRun");
            }
        }
        private global::System.String _EnableRun;
    
        /// <summary>
        /// No format is checked here: any non-null string, empty included, is stored verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String EnabledOn
        {
            get
            {
                return _EnabledOn;
            }
            set
            {
                ReportPropertyChanging("EnabledOn");
                _EnabledOn = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EnabledOn");
            }
        }
        private global::System.String _EnabledOn;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String EnabledFor
        {
            get
            {
                return _EnabledFor;
            }
            set
            {
                ReportPropertyChanging("EnabledFor");
                _EnabledFor = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EnabledFor");
            }
        }
        private global::System.String _EnabledFor;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String EnableUpdate
        {
            get
            {
                return _EnableUpdate;
            }
            set
            {
                ReportPropertyChanging("EnableUpdate");
                _EnableUpdate = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EnableUpdate");
            }
        }
        private global::System.String _EnableUpdate;
    
        /// <summary>
        /// Like the columns around it, this is a required string whose setter always reports, so
        /// code that copies a whole row field by field raises a changing/changed pair for each
        /// column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String IgnorePreviousUpdate
        {
            get
            {
                return _IgnorePreviousUpdate;
            }
            set
            {
                ReportPropertyChanging("IgnorePreviousUpdate");
                _IgnorePreviousUpdate = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IgnorePreviousUpdate");
            }
        }
        private global::System.String _IgnorePreviousUpdate;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String IsOILMUpdated
        {
            get
            {
                return _IsOILMUpdated;
            }
            set
            {
                ReportPropertyChanging("IsOILMUpdated");
                _IsOILMUpdated = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IsOILMUpdated");
            }
        }
        private global::System.String _IsOILMUpdated;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ObjectIDOfMessageSource
        {
            get
            {
                return _ObjectIDOfMessageSource;
            }
            set
            {
                ReportPropertyChanging("ObjectIDOfMessageSource");
                _ObjectIDOfMessageSource = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ObjectIDOfMessageSource");
            }
        }
        private global::System.String _ObjectIDOfMessageSource;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String LastCheckedOILMMessage
        {
            get
            {
                return _LastCheckedOILMMessage;
            }
            set
            {
                ReportPropertyChanging("LastCheckedOILMMessage");
                _LastCheckedOILMMessage = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LastCheckedOILMMessage");
            }
        }
        private global::System.String _LastCheckedOILMMessage;
    
        /// <summary>
        /// Held as a string, so it carries whatever date format the writer chose; the class neither
        /// parses nor normalizes it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String LastBuildMessageDate
        {
            get
            {
                return _LastBuildMessageDate;
            }
            set
            {
                ReportPropertyChanging("LastBuildMessageDate");
                _LastBuildMessageDate = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LastBuildMessageDate");
            }
        }
        private global::System.String _LastBuildMessageDate;
    
        /// <summary>
        /// No code here relates this to LastCheckedOILMMessage; each is set and stored on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String LastHandledOILMMessage
        {
            get
            {
                return _LastHandledOILMMessage;
            }
            set
            {
                ReportPropertyChanging("LastHandledOILMMessage");
                _LastHandledOILMMessage = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LastHandledOILMMessage");
            }
        }
        private global::System.String _LastHandledOILMMessage;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ApplicationVersion
        {
            get
            {
                return _ApplicationVersion;
            }
            set
            {
                ReportPropertyChanging("ApplicationVersion");
                _ApplicationVersion = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ApplicationVersion");
            }
        }
        private global::System.String _ApplicationVersion;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Gets or replaces the one S_DatabaseMasterData entity at the other end of the
        /// relationship. Get returns the reference's Value, which is null when the reference holds
        /// no entity; set hands the new entity to the reference, so the change tracker records a
        /// relationship change. XmlIgnore and SoapIgnore keep XML and SOAP serializers from
        /// following the link. DataMember keeps it in data-contract output, where the class's
        /// IsReference=true writes a shared or cyclic entity once and refers back to it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_LastRunOfIVI_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_LastRunOfIVI_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_LastRunOfIVI_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
    
        /// <summary>
        /// The EntityReference itself, for what the plain property can't do, such as Load, IsLoaded
        /// or EntityKey. Browsable(false) keeps it out of designer property grids.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_LastRunOfIVI_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                // Null is ignored and the existing reference stays. A non-null reference, such as
                // one a data-contract deserializer produces, is bound to this entity by
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_LastRunOfIVI_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }

        #endregion
    }
}
