/*
 * Entity Framework entity for S_Networking in the RSPSrvModel model, change-tracked through
 * EntityObject. Every scalar setter brackets the field write with ReportPropertyChanging and
 * ReportPropertyChanged; only ID, the key, skips both when the value is unchanged. All columns are
 * required: ID and CustomerID are integers, Timestamp is a DateTime and the rest are text. The
 * S_CustomerMasterData properties reach one related customer entity over
 * FK_S_Networking_S_CustomerMasterData through the RelationshipManager.
 */
namespace WelriVel
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Current rows of the table whose history is H_Networking (in WelriVel_Model.Designer.cs): the same columns without S_ID.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_Networking")]
    public class S_Networking : EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key column. Because of the equality guard, assigning the same ID raises no
        /// notifications. Any real change must happen before the entity is attached, since Entity
        /// Framework does not allow an attached entity's key to change.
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
        /// Required integer whose setter has no equality check, so each write, even of the same
        /// number, raises the changing and changed pair.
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
        /// Non-nullable DateTime. SetValidValue passes it through untouched, and a row whose
        /// Timestamp was never set carries DateTime.MinValue.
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String MachineName
        {
            get
            {
                return _MachineName;
            }
            set
            {
                // Null makes SetValidValue throw ConstraintException after ReportPropertyChanging
                // has run. That leaves the old name in the field and skips the changed report; an
                // empty name is stored.
                ReportPropertyChanging("MachineName");
                _MachineName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MachineName");
            }
        }
        private global::System.String _MachineName;
    
        /// <summary>
        /// A count kept as text. Nothing here checks that it is numeric, so callers doing
        /// arithmetic must parse it themselves; for example, "2" parses to 2 while "two" fails.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NumberOfNICInstalled
        {
            get
            {
                return _NumberOfNICInstalled;
            }
            set
            {
                ReportPropertyChanging("NumberOfNICInstalled");
                _NumberOfNICInstalled = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NumberOfNICInstalled");
            }
        }
        private global::System.String _NumberOfNICInstalled;
    
        /// <summary>
        /// Same as the NIC count: text, required, never parsed by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NumberOfPortsOpening
        {
            get
            {
                return _NumberOfPortsOpening;
            }
            set
            {
                ReportPropertyChanging("NumberOfPortsOpening");
                _NumberOfPortsOpening = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NumberOfPortsOpening");
            }
        }
        private global::System.String _NumberOfPortsOpening;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String VPNOrBroadband
        {
            get
            {
                return _VPNOrBroadband;
            }
            set
            {
                ReportPropertyChanging("VPNOrBroadband");
                _VPNOrBroadband = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("VPNOrBroadband");
            }
        }
        private global::System.String _VPNOrBroadband;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NetworkType
        {
            get
            {
                return _NetworkType;
            }
            set
            {
                ReportPropertyChanging("NetworkType");
                _NetworkType = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NetworkType");
            }
        }
        private global::System.String _NetworkType;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// The single related S_CustomerMasterData. Get yields the EntityReference's Value, or null
        /// if it holds none; set records a relationship change. Only data contracts serialize it,
        /// since XmlIgnore and SoapIgnore stop XML and SOAP serializers. IsReference=true on the
        /// class lets a customer shared by several rows appear once.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_Networking_S_CustomerMasterData", "S_CustomerMasterData")]
        public S_CustomerMasterData S_CustomerMasterData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_Networking_S_CustomerMasterData", "S_CustomerMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_Networking_S_CustomerMasterData", "S_CustomerMasterData").Value = value;
            }
        }
    
        /// <summary>
        /// Raw EntityReference for Load, IsLoaded or EntityKey access; hidden from designers.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_CustomerMasterData> S_CustomerMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_Networking_S_CustomerMasterData", "S_CustomerMasterData");
            }
            set
            {
                // A null value changes nothing; a non-null reference object is attached to this
                // entity through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_Networking_S_CustomerMasterData", "S_CustomerMasterData", value);
                }
            }
        }

        #endregion
    }
}
