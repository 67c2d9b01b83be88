/*
 * Defines an Entity Framework entity in the RSPSrvModel model that holds one database server row:
 * a key, a customer number and eight required text settings, plus links to one customer and to
 * many databases. A caller builds a detached instance through the static factory or sets
 * properties one by one. Every scalar setter runs the same sequence: a partial Changing hook, a
 * change-tracker notification, a validated write to the private backing field, a second
 * notification, then a partial Changed hook. The relationship properties keep no fields of their
 * own and reach related entities through the relationship manager inherited from EntityObject,
 * keyed by association and role names.
 */
namespace WelriVel
{
    /// <summary>
    /// There are no comments for WelriVel.RSPSrvModel.S_DatabaseServerMasterData in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ID
    /// </KeyProperties>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_DatabaseServerMasterData")]
    public partial class S_DatabaseServerMasterData : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new S_DatabaseServerMasterData object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="databaseType">Initial value of the DatabaseType property.</param>
        /// <param name="version">Initial value of the Version property.</param>
        /// <param name="language">Initial value of the Language property.</param>
        /// <param name="memoryAllocated">Initial value of the MemoryAllocated property.</param>
        /// <param name="collation">Initial value of the Collation property.</param>
        /// <param name="defaultIndexFillFactor">Initial value of the DefaultIndexFillFactor property.</param>
        /// <param name="minimumServerMemory">Initial value of the MinimumServerMemory property.</param>
        /// <param name="maximumServerMemory">Initial value of the MaximumServerMemory property.</param>
        public static S_DatabaseServerMasterData CreateS_DatabaseServerMasterData(int id, int customerID, string databaseType, string version, string language, string memoryAllocated, string collation, string defaultIndexFillFactor, string minimumServerMemory, string maximumServerMemory)
        {
            // Builds the object only through its public setters, so each partial hook and change
            // notification fires for each argument, exactly as for a later assignment. All ten
            // scalar properties of this class are non-nullable and each has an argument here. The
            // customer relationship is left unset, and the returned instance is not added to any
            // context.
            S_DatabaseServerMasterData s_DatabaseServerMasterData = new S_DatabaseServerMasterData();
            // A new instance already holds 0 in _ID, so passing id 0 makes the setter's inequality
            // test false and skips its hooks and notifications entirely. Any other id, say 7, goes
            // through the full setter path once.
            s_DatabaseServerMasterData.ID = id;
            s_DatabaseServerMasterData.CustomerID = customerID;
            // The string setters pass false as the nullable flag to SetValidValue. A null argument
            // for any of the eight strings therefore throws a ConstraintException at its
            // assignment, and the factory returns nothing. An empty string is accepted.
            s_DatabaseServerMasterData.DatabaseType = databaseType;
            s_DatabaseServerMasterData.Version = version;
            s_DatabaseServerMasterData.Language = language;
            s_DatabaseServerMasterData.MemoryAllocated = memoryAllocated;
            s_DatabaseServerMasterData.Collation = collation;
            s_DatabaseServerMasterData.DefaultIndexFillFactor = defaultIndexFillFactor;
            s_DatabaseServerMasterData.MinimumServerMemory = minimumServerMemory;
            s_DatabaseServerMasterData.MaximumServerMemory = maximumServerMemory;
            return s_DatabaseServerMasterData;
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
                // Only this key setter compares before writing. Setting ID to 7 when it already
                // holds 7 does nothing, while every other setter in the class reports a change
                // even for an equal value.
                if (_ID != value)
                {
                    // The Changing hook and ReportPropertyChanging run before the field is
                    // written, so both still see the old key in _ID and the new one in value.
                    // ReportPropertyChanged and the Changed hook follow the write. The two report
                    // calls must stay paired around it for the change tracker to record the
                    // original and current values.
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    // For an int, SetValidValue returns its argument unchanged; the call only
                    // keeps every setter in the same shape.
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the member that EdmScalarProperty marks with EntityKeyProperty=true,
        /// so this value identifies the row to the object context.
        /// </summary>
        private int _ID;
        /// <summary>
        /// These partial methods have no body here. If no other part of the class implements them,
        /// the compiler drops the calls from the setter. An implementation of the Changing hook
        /// receives the proposed value before it is stored.
        /// </summary>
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
                // An exception thrown from OnCustomerIDChanging stops the setter before
                // ReportPropertyChanging, leaving both _CustomerID and the change tracker as they
                // were.
                OnCustomerIDChanging(value);
                ReportPropertyChanging("CustomerID");
                _CustomerID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CustomerID");
                OnCustomerIDChanged();
            }
        }
        private int _CustomerID;
        partial void OnCustomerIDChanging(int value);
        partial void OnCustomerIDChanged();
    
        /// <summary>
        /// There are no comments for Property DatabaseType in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DatabaseType
        {
            get
            {
                return _DatabaseType;
            }
            set
            {
                OnDatabaseTypeChanging(value);
                ReportPropertyChanging("DatabaseType");
                // Passing false makes a null DatabaseType throw instead of being stored, matching
                // IsNullable=false on the attribute. The same flag guards Version, Language and
                // the five other required strings below.
                _DatabaseType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DatabaseType");
                OnDatabaseTypeChanged();
            }
        }
        private string _DatabaseType;
        partial void OnDatabaseTypeChanging(string value);
        partial void OnDatabaseTypeChanged();
    
        /// <summary>
        /// There are no comments for Property Version in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                OnVersionChanging(value);
                ReportPropertyChanging("Version");
                _Version = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Version");
                OnVersionChanged();
            }
        }
        private string _Version;
        partial void OnVersionChanging(string value);
        partial void OnVersionChanged();
    
        /// <summary>
        /// There are no comments for Property Language in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Language
        {
            get
            {
                return _Language;
            }
            set
            {
                OnLanguageChanging(value);
                ReportPropertyChanging("Language");
                _Language = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Language");
                OnLanguageChanged();
            }
        }
        private string _Language;
        partial void OnLanguageChanging(string value);
        partial void OnLanguageChanged();
    
        /// <summary>
        /// There are no comments for Property MemoryAllocated in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MemoryAllocated
        {
            get
            {
                return _MemoryAllocated;
            }
            set
            {
                OnMemoryAllocatedChanging(value);
                ReportPropertyChanging("MemoryAllocated");
                // MemoryAllocated and the memory and fill-factor properties that follow are plain
                // strings. A value such as "80" is stored exactly as given, with no parsing, unit
                // handling or range check in this class.
                _MemoryAllocated = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MemoryAllocated");
                OnMemoryAllocatedChanged();
            }
        }
        private string _MemoryAllocated;
        partial void OnMemoryAllocatedChanging(string value);
        partial void OnMemoryAllocatedChanged();
    
        /// <summary>
        /// There are no comments for Property Collation in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Collation
        {
            get
            {
                return _Collation;
            }
            set
            {
                OnCollationChanging(value);
                ReportPropertyChanging("Collation");
                _Collation = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Collation");
                OnCollationChanged();
            }
        }
        private string _Collation;
        partial void OnCollationChanging(string value);
        partial void OnCollationChanged();
    
        /// <summary>
        /// There are no comments for Property DefaultIndexFillFactor in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultIndexFillFactor
        {
            get
            {
                return _DefaultIndexFillFactor;
            }
            set
            {
                OnDefaultIndexFillFactorChanging(value);
                ReportPropertyChanging("DefaultIndexFillFactor");
                _DefaultIndexFillFactor = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DefaultIndexFillFactor");
                OnDefaultIndexFillFactorChanged();
            }
        }
        private string _DefaultIndexFillFactor;
        partial void OnDefaultIndexFillFactorChanging(string value);
        partial void OnDefaultIndexFillFactorChanged();
    
        /// <summary>
        /// There are no comments for Property MinimumServerMemory in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MinimumServerMemory
        {
            get
            {
                return _MinimumServerMemory;
            }
            set
            {
                OnMinimumServerMemoryChanging(value);
                ReportPropertyChanging("MinimumServerMemory");
                // MinimumServerMemory and MaximumServerMemory are written independently. Nothing
                // here compares them, so a minimum larger than the maximum is stored as it stands.
                _MinimumServerMemory = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MinimumServerMemory");
                OnMinimumServerMemoryChanged();
            }
        }
        private string _MinimumServerMemory;
        partial void OnMinimumServerMemoryChanging(string value);
        partial void OnMinimumServerMemoryChanged();
    
        /// <summary>
        /// There are no comments for Property MaximumServerMemory in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MaximumServerMemory
        {
            get
            {
                return _MaximumServerMemory;
            }
            set
            {
                OnMaximumServerMemoryChanging(value);
                ReportPropertyChanging("MaximumServerMemory");
                _MaximumServerMemory = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MaximumServerMemory");
                OnMaximumServerMemoryChanged();
            }
        }
        private string _MaximumServerMemory;
        partial void OnMaximumServerMemoryChanging(string value);
        partial void OnMaximumServerMemoryChanged();
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for S_CustomerMasterData in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_DatabaseServerMasterData_S_CustomerMasterData", "S_CustomerMasterData")]
        public WelriVel.S_CustomerMasterData S_CustomerMasterData
        {
            // Reads the single related customer through the EntityReference found by association
            // name and role. The result is null when that reference holds no customer.
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_DatabaseServerMasterData_S_CustomerMasterData", "S_CustomerMasterData").Value;
            }
            // Assigning Value replaces the related customer in the relationship manager; assigning
            // null removes the link without deleting the customer. The association and role
            // strings must match those in the getter and in the model exactly, or the lookup
            // fails.
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_DatabaseServerMasterData_S_CustomerMasterData", "S_CustomerMasterData").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for S_CustomerMasterData in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<WelriVel.S_CustomerMasterData> S_CustomerMasterDataReference
        {
            // Exposes the EntityReference itself, so callers can call Load, check IsLoaded or read
            // the related EntityKey without going through Value. Browsable(false) hides it from
            // property grids.
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_DatabaseServerMasterData_S_CustomerMasterData", "S_CustomerMasterData");
            }
            set
            {
                // A null value is ignored, so setting this property to null neither clears nor
                // replaces the reference. A non-null reference is handed to
                // InitializeRelatedReference, as happens when DataContract deserialization
                // restores this DataMember.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_DatabaseServerMasterData_S_CustomerMasterData", "S_CustomerMasterData", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for S_DatabaseMasterData in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_DatabaseMasterData_S_DatabaseServerMasterData", "S_DatabaseMasterData")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<WelriVel.S_DatabaseMasterData> S_DatabaseMasterData
        {
            get
            {
                // Returns the live collection of databases tied to this server; adding to it or
                // removing from it changes the relationship. XmlIgnore and SoapIgnore keep it out
                // of XML serialization. DataMember together with IsReference=true on the class
                // lets DataContract serialization follow the cycle back to this server without
                // looping.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_DatabaseMasterData_S_DatabaseServerMasterData", "S_DatabaseMasterData");
            }
            set
            {
                // As with the customer reference, a null assignment is skipped, and a non-null
                // collection goes to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_DatabaseMasterData_S_DatabaseServerMasterData", "S_DatabaseMasterData", value);
                }
            }
        }
    
        #endregion
    }
}
