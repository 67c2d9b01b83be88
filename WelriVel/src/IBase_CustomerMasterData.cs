/*
 * Models one IBase_CustomerMasterData row as an Entity Framework entity and links it to any number
 * of S_CustomerMasterData entities through the FK_S_CustomerMasterData_IBase_CustomerMasterData
 * association. Scalar setters report around each field write and validate through SetValidValue.
 * ID is the key, five string columns are required, and InstallationNumber and SystemNumber may be
 * null. The navigation property keeps no field of its own: its getter and setter both go through
 * the entity's RelationshipManager, which owns the related collection.
 * CreateIBase_CustomerMasterData sets the key and the required strings, and the related collection
 * is produced on first access.
 */
namespace WelriVel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="IBase_CustomerMasterData")]
    [global::System.Serializable()]
    public class IBase_CustomerMasterData : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// As the key, ID alone is compared before reporting, so writing the value it already holds
        /// triggers nothing.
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
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IBaseNumber
        {
            get
            {
                return _IBaseNumber;
            }
            set
            {
                ReportPropertyChanging("IBaseNumber");
                // IBaseNumber is required, so a null value throws a ConstraintException from
                // SetValidValue after the changing notification has been raised.
                _IBaseNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IBaseNumber");
            }
        }
        private string _IBaseNumber;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PartnerNumber
        {
            get
            {
                return _PartnerNumber;
            }
            set
            {
                ReportPropertyChanging("PartnerNumber");
                // PartnerNumber is an ordinary required column here, not a key. Unlike the key of
                // IBase_PartnerMasterData, its setter reports even for an unchanged value.
                _PartnerNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PartnerNumber");
            }
        }
        private string _PartnerNumber;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerNumber
        {
            get
            {
                return _CustomerNumber;
            }
            set
            {
                ReportPropertyChanging("CustomerNumber");
                // CustomerNumber, CustomerName and CustomerCountryID follow the same rule: null is
                // rejected and any other string is kept.
                _CustomerNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CustomerNumber");
            }
        }
        private string _CustomerNumber;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerName
        {
            get
            {
                return _CustomerName;
            }
            set
            {
                ReportPropertyChanging("CustomerName");
                _CustomerName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CustomerName");
            }
        }
        private string _CustomerName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerCountryID
        {
            get
            {
                return _CustomerCountryID;
            }
            set
            {
                ReportPropertyChanging("CustomerCountryID");
                _CustomerCountryID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CustomerCountryID");
            }
        }
        private string _CustomerCountryID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string InstallationNumber
        {
            get
            {
                return _InstallationNumber;
            }
            set
            {
                ReportPropertyChanging("InstallationNumber");
                // InstallationNumber and SystemNumber pass true, so they accept null, and neither
                // is part of the factory.
                _InstallationNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("InstallationNumber");
            }
        }
        private string _InstallationNumber;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SystemNumber
        {
            get
            {
                return _SystemNumber;
            }
            set
            {
                ReportPropertyChanging("SystemNumber");
                _SystemNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SystemNumber");
            }
        }
        private string _SystemNumber;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_CustomerMasterData_IBase_CustomerMasterData", "S_CustomerMasterData")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<S_CustomerMasterData> S_CustomerMasterData
        {
            // The getter asks the RelationshipManager for the collection of the named association.
            // That collection is created on first access and reused afterwards, so the getter does
            // not return null.
            get
            {
                // The association name is qualified with the RSPSrvModel namespace and must match
                // the one in the attribute above, and the role name picks the S_CustomerMasterData
                // end. A mismatch makes Entity Framework throw at runtime.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_CustomerMasterData>("RSPSrvModel.FK_S_CustomerMasterData_IBase_CustomerMasterData", "S_CustomerMasterData");
            }
            // Because the property is a DataMember, a DataContract serializer can assign it
            // through this setter; XML and SOAP serializers skip it because of the ignore
            // attributes.
            set
            {
                // A null assignment is ignored, so the existing collection stays. A non-null one
                // is handed to InitializeRelatedCollection, which binds it to this entity under
                // the same association and role.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_CustomerMasterData>("RSPSrvModel.FK_S_CustomerMasterData_IBase_CustomerMasterData", "S_CustomerMasterData", value);
                }
            }
        }

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new IBase_CustomerMasterData object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="iBaseNumber">Initial value of the IBaseNumber property.</param>
        /// <param name="partnerNumber">Initial value of the PartnerNumber property.</param>
        /// <param name="customerNumber">Initial value of the CustomerNumber property.</param>
        /// <param name="customerName">Initial value of the CustomerName property.</param>
        /// <param name="customerCountryID">Initial value of the CustomerCountryID property.</param>
        public static IBase_CustomerMasterData CreateIBase_CustomerMasterData(int id, string iBaseNumber, string partnerNumber, string customerNumber, string customerName, string customerCountryID)
        {
            // The factory sets neither the collection nor the two optional strings; the collection
            // appears on the first read of S_CustomerMasterData.
            IBase_CustomerMasterData iBase_CustomerMasterData = new IBase_CustomerMasterData();
            // With id 0 the key setter sees no change and raises nothing; with id 9 it notifies.
            iBase_CustomerMasterData.ID = id;
            // Required strings are assigned in declaration order. For example, a null
            // partnerNumber throws after IBaseNumber has been set, and the object is discarded.
            iBase_CustomerMasterData.IBaseNumber = iBaseNumber;
            iBase_CustomerMasterData.PartnerNumber = partnerNumber;
            iBase_CustomerMasterData.CustomerNumber = customerNumber;
            iBase_CustomerMasterData.CustomerName = customerName;
            iBase_CustomerMasterData.CustomerCountryID = customerCountryID;
            // The returned entity is not attached to a context and has no related
            // S_CustomerMasterData entries yet.
            return iBase_CustomerMasterData;
        }

        #endregion

    }

    #endregion

}
