/*
 * Maps one row of the model's S_Addon entity for the Entity Framework ObjectContext. Each row
 * holds an integer key, a DatabaseID, a timestamp and three required strings, plus a link to a
 * related S_DatabaseMasterData row. Setters that store a value wrap it in ReportPropertyChanging
 * and ReportPropertyChanged so the change tracker sees the edit. The navigation properties reach
 * the related row through the relationship manager under the FK_S_Addon_S_DatabaseMasterData
 * association. The class is marked for DataContract and binary serialization.
 */
namespace WelriVel
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Current rows of the table whose history is H_Addon (in H_Addon.cs): the same columns without S_ID.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_Addon")]
    public class S_Addon : EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// Entity key. Unlike the other setters, this one skips both change reports when the new
        /// value equals the current one, so assigning the same key does nothing.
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
        /// This setter reports a change on every assignment, even when the value is equal.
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
        /// The false passed to SetValidValue marks the string as not nullable, so null is rejected
        /// instead of stored. Namespace and AddonVersion follow the same rule.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String AddonName
        {
            get
            {
                return _AddonName;
            }
            set
            {
                ReportPropertyChanging("AddonName");
                _AddonName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AddonName");
            }
        }
        private global::System.String _AddonName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Namespace
        {
            get
            {
                return _Namespace;
            }
            set
            {
                ReportPropertyChanging("Namespace");
                _Namespace = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Namespace");
            }
        }
        private global::System.String _Namespace;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String AddonVersion
        {
            get
            {
                return _AddonVersion;
            }
            set
            {
                ReportPropertyChanging("AddonVersion");
                _AddonVersion = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AddonVersion");
            }
        }
        private global::System.String _AddonVersion;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related row out of XML and SOAP output, while
        /// DataMember still includes it in DataContract output. There, IsReference=true on the
        /// class writes shared or cyclic references once.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_Addon_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                // The association and role names here must match the attribute above and the
                // model, or the lookup fails at runtime. Reading Value gives the related object,
                // or null when none is set.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_Addon_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_Addon_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
    
        /// <summary>
        /// Hidden from property grids. This exposes the EntityReference itself, so callers can load
        /// or inspect the link rather than only the related object.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_Addon_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_Addon_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }

        #endregion
    }
}
