/*
 * Entity Framework entity for S_NumberOfFMS in RSPSrvModel. It has a key, a required DatabaseID
 * and FormID, and a nullable text Count, with one related S_DatabaseMasterData reached over
 * FK_S_NumberOfFMS_S_DatabaseMasterData. Setters report changing and changed around each write;
 * only the key ID skips that when the value is unchanged.
 */
namespace WelriVel
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Current rows of the table whose history is H_NumberOfFMS (in WelriVel_Model.Designer.cs): the same columns without S_ID.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_NumberOfFMS")]
    public class S_NumberOfFMS : EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// Entity key. The guard makes re-assigning the same value a no-op; for example, setting 7
        /// when the key is already 7 raises nothing.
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            // No equality guard: an equal value still raises both notifications.
            set
            {
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
            }
        }
        private global::System.Int32 _DatabaseID;
    
        /// <summary>
        /// Required text: null makes SetValidValue throw ConstraintException, while an empty string
        /// is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String FormID
        {
            get
            {
                return _FormID;
            }
            set
            {
                ReportPropertyChanging("FormID");
                _FormID = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FormID");
            }
        }
        private global::System.String _FormID;
    
        /// <summary>
        /// The only nullable column in the class, matched by SetValidValue(value, true), so null is
        /// stored as given. Because the count is kept as a string, "0", an empty string and null
        /// are three distinct stored values here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Count
        {
            get
            {
                return _Count;
            }
            set
            {
                ReportPropertyChanging("Count");
                _Count = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Count");
            }
        }
        private global::System.String _Count;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Navigation to the related S_DatabaseMasterData. Get returns the reference's Value or
        /// null; set changes the relationship in the change tracker. Only data-contract
        /// serialization follows it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_NumberOfFMS_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_NumberOfFMS_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_NumberOfFMS_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
    
        /// <summary>
        /// Exposes the EntityReference for Load, IsLoaded or EntityKey.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_NumberOfFMS_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                // Null is ignored; a non-null reference is bound to this entity via
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_NumberOfFMS_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }

        #endregion
    }
}
