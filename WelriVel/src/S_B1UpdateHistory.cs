/*
 * Maps one row of the model's S_B1UpdateHistory entity for the Entity Framework ObjectContext.
 * Each row holds an integer key, a DatabaseID, an update date and four required strings, plus a
 * link to a related S_DatabaseMasterData row. Setters that store a value report the change to the
 * change tracker before and after storing it. Both navigation properties work through the
 * relationship manager, using the FK_S_B1UpdateHistory_S_DatabaseMasterData association and the
 * S_DatabaseMasterData role.
 */
namespace WelriVel
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Current rows of the table whose history is H_B1UpdateHistory (in Model.H_B1UpdateHistoryToH_CustomizedSolution.cs): the same columns without S_ID.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_B1UpdateHistory")]
    public class S_B1UpdateHistory : EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// Entity key. The setter compares first, so assigning the current key raises no change
        /// reports. Every other setter here reports unconditionally.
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
        /// Reports a change on each assignment, including one that repeats the current value.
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
        /// SetValidValue with false treats the string as not nullable, so assigning null is refused
        /// rather than stored. Type, PatchLevel and Algorithm use the same call, so all four string
        /// columns follow this rule.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Build
        {
            get
            {
                return _Build;
            }
            set
            {
                ReportPropertyChanging("Build");
                _Build = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Build");
            }
        }
        private global::System.String _Build;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Type");
            }
        }
        private global::System.String _Type;
    
        /// <summary>
        /// IsNullable=false and a DateTime field mean a value is always present. A new entity holds
        /// default(DateTime) until this is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UpdateDate
        {
            get
            {
                return _UpdateDate;
            }
            set
            {
                ReportPropertyChanging("UpdateDate");
                _UpdateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateDate");
            }
        }
        private global::System.DateTime _UpdateDate;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PatchLevel
        {
            get
            {
                return _PatchLevel;
            }
            set
            {
                ReportPropertyChanging("PatchLevel");
                _PatchLevel = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PatchLevel");
            }
        }
        private global::System.String _PatchLevel;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Algorithm
        {
            get
            {
                return _Algorithm;
            }
            set
            {
                ReportPropertyChanging("Algorithm");
                _Algorithm = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Algorithm");
            }
        }
        private global::System.String _Algorithm;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// The ignore attributes leave the related row out of XML and SOAP serialization, while
        /// DataMember keeps it in DataContract output. The class-level IsReference=true lets shared
        /// references be written once there.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_B1UpdateHistory_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                // The association and role strings must stay identical to the attribute above and
                // to the model. The getter returns the reference's Value, which is null when
                // nothing is related.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_B1UpdateHistory_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_B1UpdateHistory_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
    
        /// <summary>
        /// Not shown in property grids. Returns the reference object itself, which callers use to
        /// load or inspect the link.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_B1UpdateHistory_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                // Assigning null has no effect. A non-null value is attached through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_B1UpdateHistory_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }

        #endregion
    }
}
