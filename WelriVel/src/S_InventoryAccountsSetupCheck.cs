/*
 * Defines an Entity Framework entity that holds one inventory account setup check for a database.
 * It stores two setting strings, a set of integer counts, a free-text IndicatedCase and a link to
 * an S_DatabaseMasterData record. The factory builds an instance by running each public setter in
 * turn. Each setter calls the partial Changing hook, ReportPropertyChanging, the field assignment,
 * ReportPropertyChanged and then the Changed hook, so EntityObject can pass changes to a change
 * tracker and to PropertyChanging and PropertyChanged subscribers. The navigation properties store
 * no field of their own and go through the relationship manager, looked up by association name and
 * role.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace WelriVel
{
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_InventoryAccountsSetupCheck")]
    public partial class S_InventoryAccountsSetupCheck : EntityObject
    {
        /// <summary>
        /// Builds a detached entity with every non-nullable scalar set. The navigation to
        /// S_DatabaseMasterData is left unset. perpetualInventory, localization and indicatedCase
        /// must not be null, because their setters throw ConstraintException on null. The
        /// EdmEntityTypeAttribute names tie this type to the RSPSrvModel entity, so they must keep
        /// matching the model.
        /// </summary>
        public static S_InventoryAccountsSetupCheck CreateS_InventoryAccountsSetupCheck(int id, int databaseID, string perpetualInventory, string localization, int oACPRecordCount, int oWHSRecordCount, int oITBRecordCount, int oITWRecordCount, int oITMRecordCount, int oITMwithAccountsbyWarehouse, int oITMwithAccountsbyItemGroup, int oITMwithAccountsbyItem, int oWHSAcctSetupOtherThanOACP, int oITBAcctSetupOtherThanOACP, int oITWAcctSetupOtherThanOACP, string indicatedCase, int oITMWithAccountsbyWarehousebutCustomizedinOITW, int oITMWithAccountsbyItemGroupbutCustomizedinOITW)
        {
            // A new instance is not attached to any context, so the setters below reach no change
            // tracker. Their hooks and property change events still run.
            S_InventoryAccountsSetupCheck s_InventoryAccountsSetupCheck = new S_InventoryAccountsSetupCheck();
            // _ID starts at 0, so a call with id 0 fails the setter's inequality guard. In that
            // case OnIDChanging and OnIDChanged never run, and no notification is raised for ID.
            // Any other id, such as 7, goes through the full sequence.
            s_InventoryAccountsSetupCheck.ID = id;
            // DatabaseID is set here, but the S_DatabaseMasterData navigation is not. Nothing in
            // this class fills in one from the other.
            s_InventoryAccountsSetupCheck.DatabaseID = databaseID;
            // A null perpetualInventory throws ConstraintException here, after ID and DatabaseID
            // have already been assigned. The part-built object is then never returned to the
            // caller.
            s_InventoryAccountsSetupCheck.PerpetualInventory = perpetualInventory;
            // This follows the same null rule as the previous line. A null localization throws
            // after PerpetualInventory has been set.
            s_InventoryAccountsSetupCheck.Localization = localization;
            // The int arguments all share one type, so passing two of them in swapped positions
            // still compiles and stores each count in the wrong property. Each argument is copied
            // to the property of the same name, in parameter order.
            s_InventoryAccountsSetupCheck.OACPRecordCount = oACPRecordCount;
            s_InventoryAccountsSetupCheck.OWHSRecordCount = oWHSRecordCount;
            s_InventoryAccountsSetupCheck.OITBRecordCount = oITBRecordCount;
            s_InventoryAccountsSetupCheck.OITWRecordCount = oITWRecordCount;
            s_InventoryAccountsSetupCheck.OITMRecordCount = oITMRecordCount;
            // The three OITMwithAccountsby counts are assigned one after another. Their total is
            // not compared with the OITMRecordCount set just above.
            s_InventoryAccountsSetupCheck.OITMwithAccountsbyWarehouse = oITMwithAccountsbyWarehouse;
            s_InventoryAccountsSetupCheck.OITMwithAccountsbyItemGroup = oITMwithAccountsbyItemGroup;
            s_InventoryAccountsSetupCheck.OITMwithAccountsbyItem = oITMwithAccountsbyItem;
            s_InventoryAccountsSetupCheck.OWHSAcctSetupOtherThanOACP = oWHSAcctSetupOtherThanOACP;
            s_InventoryAccountsSetupCheck.OITBAcctSetupOtherThanOACP = oITBAcctSetupOtherThanOACP;
            s_InventoryAccountsSetupCheck.OITWAcctSetupOtherThanOACP = oITWAcctSetupOtherThanOACP;
            // A null indicatedCase throws here, after every count before it has been assigned. The
            // last two counts are then never set.
            s_InventoryAccountsSetupCheck.IndicatedCase = indicatedCase;
            // These two counts come after IndicatedCase in the parameter list, so they must be
            // passed as the last two arguments.
            s_InventoryAccountsSetupCheck.OITMWithAccountsbyWarehousebutCustomizedinOITW = oITMWithAccountsbyWarehousebutCustomizedinOITW;
            s_InventoryAccountsSetupCheck.OITMWithAccountsbyItemGroupbutCustomizedinOITW = oITMWithAccountsbyItemGroupbutCustomizedinOITW;
            // The returned entity is still detached. It reaches the database only if a caller adds
            // it to a context and saves.
            return s_InventoryAccountsSetupCheck;
        }

        #region Primitive Properties
    
        /// <summary>
        /// ID is the entity key and cannot be null. The other scalars are plain data.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            // The getters return the backing field directly, with no hook or notification.
            get
            {
                return _ID;
            }
            set
            {
                // The equality guard matters for the key. On a tracked entity, reporting a change
                // to a key member throws. Assigning the same ID again therefore has to raise no
                // notification. The other setters have no guard and notify on every assignment.
                if (_ID != value)
                {
                    // The steps run in this order. The partial Changing hook sees the new value
                    // while the field still holds the old one. ReportPropertyChanging lets the
                    // change tracker capture the original value, so it must come before the
                    // assignment. ReportPropertyChanged must come after it. Each name string must
                    // equal the property name exactly.
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    // OnIDChanged runs after ReportPropertyChanged, so an implementation of the
                    // hook sees the new ID in place.
                    OnIDChanged();
                }
            }
        }
        /// <summary>
        /// The field starts at 0 until the setter changes it. That is why assigning 0 to a fresh
        /// instance raises nothing.
        /// </summary>
        private int _ID;
        /// <summary>
        /// These partial hooks have no effect unless another part of this partial class implements
        /// them.
        /// </summary>
        partial void OnIDChanging(int value);
        partial void OnIDChanged();
    
        /// <summary>
        /// DatabaseID is not part of the entity key. Changing it on a tracked entity therefore
        /// marks the entity modified rather than throwing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                // With no equality check, assigning the current value still raises both
                // notifications and runs both hooks.
                OnDatabaseIDChanging(value);
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
                OnDatabaseIDChanged();
            }
        }
        /// <summary>
        /// This field defaults to 0 on an instance created with new and never passed through the
        /// factory.
        /// </summary>
        private int _DatabaseID;
        partial void OnDatabaseIDChanging(int value);
        partial void OnDatabaseIDChanged();
    
        /// <summary>
        /// PerpetualInventory is stored as text. Nothing here checks it against a fixed set of
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string PerpetualInventory
        {
            get
            {
                return _PerpetualInventory;
            }
            set
            {
                OnPerpetualInventoryChanging(value);
                ReportPropertyChanging("PerpetualInventory");
                // Passing false as isNullable matches IsNullable=false, so a null string throws
                // ConstraintException. An empty string is accepted.
                _PerpetualInventory = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PerpetualInventory");
                OnPerpetualInventoryChanged();
            }
        }
        /// <summary>
        /// The field stays null until the setter runs. An instance created with new, without the
        /// factory, returns null here even though the model marks the property non-nullable.
        /// </summary>
        private string _PerpetualInventory;
        partial void OnPerpetualInventoryChanging(string value);
        partial void OnPerpetualInventoryChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Localization
        {
            get
            {
                return _Localization;
            }
            set
            {
                // The Changing hook runs before the null check below. An implementation therefore
                // sees a null value before SetValidValue rejects it.
                OnLocalizationChanging(value);
                ReportPropertyChanging("Localization");
                _Localization = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Localization");
                OnLocalizationChanged();
            }
        }
        /// <summary>
        /// As with PerpetualInventory, this field is null on an instance that never went through
        /// the setter.
        /// </summary>
        private string _Localization;
        partial void OnLocalizationChanging(string value);
        partial void OnLocalizationChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OACPRecordCount
        {
            get
            {
                return _OACPRecordCount;
            }
            set
            {
                OnOACPRecordCountChanging(value);
                ReportPropertyChanging("OACPRecordCount");
                // SetValidValue returns an int unchanged. No range check is made, so a negative
                // count is stored as given. The same holds for every count below.
                _OACPRecordCount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OACPRecordCount");
                OnOACPRecordCountChanged();
            }
        }
        /// <summary>
        /// All count fields start at 0. An instance created with new and filled only in part
        /// reports 0 for every count left unset.
        /// </summary>
        private int _OACPRecordCount;
        partial void OnOACPRecordCountChanging(int value);
        partial void OnOACPRecordCountChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OWHSRecordCount
        {
            get
            {
                return _OWHSRecordCount;
            }
            set
            {
                OnOWHSRecordCountChanging(value);
                ReportPropertyChanging("OWHSRecordCount");
                // Each count setter follows the same five-step order as ID. Unlike ID, it has no
                // guard, so every assignment notifies.
                _OWHSRecordCount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OWHSRecordCount");
                OnOWHSRecordCountChanged();
            }
        }
        private int _OWHSRecordCount;
        partial void OnOWHSRecordCountChanging(int value);
        partial void OnOWHSRecordCountChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OITBRecordCount
        {
            get
            {
                return _OITBRecordCount;
            }
            set
            {
                OnOITBRecordCountChanging(value);
                ReportPropertyChanging("OITBRecordCount");
                _OITBRecordCount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OITBRecordCount");
                OnOITBRecordCountChanged();
            }
        }
        private int _OITBRecordCount;
        partial void OnOITBRecordCountChanging(int value);
        partial void OnOITBRecordCountChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OITWRecordCount
        {
            get
            {
                return _OITWRecordCount;
            }
            set
            {
                OnOITWRecordCountChanging(value);
                ReportPropertyChanging("OITWRecordCount");
                _OITWRecordCount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OITWRecordCount");
                OnOITWRecordCountChanged();
            }
        }
        private int _OITWRecordCount;
        partial void OnOITWRecordCountChanging(int value);
        partial void OnOITWRecordCountChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OITMRecordCount
        {
            get
            {
                return _OITMRecordCount;
            }
            set
            {
                OnOITMRecordCountChanging(value);
                ReportPropertyChanging("OITMRecordCount");
                // OITMRecordCount is a plain stored number. It is not computed from the counts
                // that follow.
                _OITMRecordCount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OITMRecordCount");
                OnOITMRecordCountChanged();
            }
        }
        private int _OITMRecordCount;
        partial void OnOITMRecordCountChanging(int value);
        partial void OnOITMRecordCountChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OITMwithAccountsbyWarehouse
        {
            get
            {
                return _OITMwithAccountsbyWarehouse;
            }
            set
            {
                OnOITMwithAccountsbyWarehouseChanging(value);
                ReportPropertyChanging("OITMwithAccountsbyWarehouse");
                // Assigning the value already held still marks this count changed on a tracked
                // entity, because no equality check precedes the notification.
                _OITMwithAccountsbyWarehouse = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OITMwithAccountsbyWarehouse");
                OnOITMwithAccountsbyWarehouseChanged();
            }
        }
        private int _OITMwithAccountsbyWarehouse;
        partial void OnOITMwithAccountsbyWarehouseChanging(int value);
        partial void OnOITMwithAccountsbyWarehouseChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OITMwithAccountsbyItemGroup
        {
            get
            {
                return _OITMwithAccountsbyItemGroup;
            }
            set
            {
                OnOITMwithAccountsbyItemGroupChanging(value);
                ReportPropertyChanging("OITMwithAccountsbyItemGroup");
                _OITMwithAccountsbyItemGroup = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OITMwithAccountsbyItemGroup");
                OnOITMwithAccountsbyItemGroupChanged();
            }
        }
        private int _OITMwithAccountsbyItemGroup;
        partial void OnOITMwithAccountsbyItemGroupChanging(int value);
        partial void OnOITMwithAccountsbyItemGroupChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OITMwithAccountsbyItem
        {
            get
            {
                return _OITMwithAccountsbyItem;
            }
            set
            {
                OnOITMwithAccountsbyItemChanging(value);
                ReportPropertyChanging("OITMwithAccountsbyItem");
                _OITMwithAccountsbyItem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OITMwithAccountsbyItem");
                OnOITMwithAccountsbyItemChanged();
            }
        }
        private int _OITMwithAccountsbyItem;
        partial void OnOITMwithAccountsbyItemChanging(int value);
        partial void OnOITMwithAccountsbyItemChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OWHSAcctSetupOtherThanOACP
        {
            get
            {
                return _OWHSAcctSetupOtherThanOACP;
            }
            set
            {
                OnOWHSAcctSetupOtherThanOACPChanging(value);
                ReportPropertyChanging("OWHSAcctSetupOtherThanOACP");
                // The three OtherThanOACP counts and the two CustomizedinOITW counts are stored
                // independently. Nothing here checks them against OWHSRecordCount,
                // OITBRecordCount, OITWRecordCount or OITMRecordCount.
                _OWHSAcctSetupOtherThanOACP = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OWHSAcctSetupOtherThanOACP");
                OnOWHSAcctSetupOtherThanOACPChanged();
            }
        }
        private int _OWHSAcctSetupOtherThanOACP;
        partial void OnOWHSAcctSetupOtherThanOACPChanging(int value);
        partial void OnOWHSAcctSetupOtherThanOACPChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OITBAcctSetupOtherThanOACP
        {
            get
            {
                return _OITBAcctSetupOtherThanOACP;
            }
            set
            {
                OnOITBAcctSetupOtherThanOACPChanging(value);
                ReportPropertyChanging("OITBAcctSetupOtherThanOACP");
                _OITBAcctSetupOtherThanOACP = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OITBAcctSetupOtherThanOACP");
                OnOITBAcctSetupOtherThanOACPChanged();
            }
        }
        private int _OITBAcctSetupOtherThanOACP;
        partial void OnOITBAcctSetupOtherThanOACPChanging(int value);
        partial void OnOITBAcctSetupOtherThanOACPChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OITWAcctSetupOtherThanOACP
        {
            get
            {
                return _OITWAcctSetupOtherThanOACP;
            }
            set
            {
                OnOITWAcctSetupOtherThanOACPChanging(value);
                ReportPropertyChanging("OITWAcctSetupOtherThanOACP");
                // SetValidValue leaves an int as it is, so the value stored here is exactly the
                // one passed in.
                _OITWAcctSetupOtherThanOACP = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OITWAcctSetupOtherThanOACP");
                OnOITWAcctSetupOtherThanOACPChanged();
            }
        }
        private int _OITWAcctSetupOtherThanOACP;
        partial void OnOITWAcctSetupOtherThanOACPChanging(int value);
        partial void OnOITWAcctSetupOtherThanOACPChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string IndicatedCase
        {
            get
            {
                return _IndicatedCase;
            }
            set
            {
                // IndicatedCase has a Changing hook, which an implementation could use to look at
                // the new text before the null check runs.
                OnIndicatedCaseChanging(value);
                ReportPropertyChanging("IndicatedCase");
                // IndicatedCase is free text with no check on its value beyond rejecting null.
                _IndicatedCase = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IndicatedCase");
                OnIndicatedCaseChanged();
            }
        }
        private string _IndicatedCase;
        partial void OnIndicatedCaseChanging(string value);
        partial void OnIndicatedCaseChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OITMWithAccountsbyWarehousebutCustomizedinOITW
        {
            get
            {
                return _OITMWithAccountsbyWarehousebutCustomizedinOITW;
            }
            set
            {
                // When OnOITMWithAccountsbyWarehousebutCustomizedinOITWChanging runs, the getter
                // still returns the old value. An implementation can compare the old value with
                // the one passed in.
                OnOITMWithAccountsbyWarehousebutCustomizedinOITWChanging(value);
                ReportPropertyChanging("OITMWithAccountsbyWarehousebutCustomizedinOITW");
                _OITMWithAccountsbyWarehousebutCustomizedinOITW = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OITMWithAccountsbyWarehousebutCustomizedinOITW");
                OnOITMWithAccountsbyWarehousebutCustomizedinOITWChanged();
            }
        }
        private int _OITMWithAccountsbyWarehousebutCustomizedinOITW;
        partial void OnOITMWithAccountsbyWarehousebutCustomizedinOITWChanging(int value);
        partial void OnOITMWithAccountsbyWarehousebutCustomizedinOITWChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OITMWithAccountsbyItemGroupbutCustomizedinOITW
        {
            get
            {
                return _OITMWithAccountsbyItemGroupbutCustomizedinOITW;
            }
            set
            {
                OnOITMWithAccountsbyItemGroupbutCustomizedinOITWChanging(value);
                ReportPropertyChanging("OITMWithAccountsbyItemGroupbutCustomizedinOITW");
                // Nothing here requires this count to be at most OITMwithAccountsbyItemGroup, or
                // at most OITWRecordCount.
                _OITMWithAccountsbyItemGroupbutCustomizedinOITW = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OITMWithAccountsbyItemGroupbutCustomizedinOITW");
                OnOITMWithAccountsbyItemGroupbutCustomizedinOITWChanged();
            }
        }
        /// <summary>
        /// This is the last scalar field. Like the other counts, it defaults to 0.
        /// </summary>
        private int _OITMWithAccountsbyItemGroupbutCustomizedinOITW;
        partial void OnOITMWithAccountsbyItemGroupbutCustomizedinOITWChanging(int value);
        partial void OnOITMWithAccountsbyItemGroupbutCustomizedinOITWChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related master record out of XmlSerializer and SOAP
        /// output. DataMember keeps it in DataContractSerializer output. There, IsReference=true on
        /// the contract writes an object that is reached twice once and refers back to it, instead
        /// of copying it.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_InventoryAccountsSetupCheck_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                // The association name
                // "RSPSrvModel.FK_S_InventoryAccountsSetupCheck_S_DatabaseMasterData" and the role
                // "S_DatabaseMasterData" must match the model exactly. Value is null when the
                // related record is neither loaded nor set.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_InventoryAccountsSetupCheck_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            // Assigning null removes the link to the master record.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_InventoryAccountsSetupCheck_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
        /// <summary>
        /// This exposes the EntityReference itself, which gives access to Load, IsLoaded and the
        /// related EntityKey. Browsable(false) only hides it from designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                // The getter returns the relationship manager's reference object for this
                // association and role. Reading Value gives the same result as the
                // S_DatabaseMasterData getter. On an entity built by the factory and never linked,
                // that Value is null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_InventoryAccountsSetupCheck_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                // A null value is ignored, so a missing member leaves the existing reference in
                // place. A non-null value, such as one produced by deserialization, is installed
                // into this entity's relationship manager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_InventoryAccountsSetupCheck_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }

        #endregion

    }
}
