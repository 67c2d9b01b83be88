/*
 * Defines four change-tracked entity types for an Entity Framework object context, each mapped by
 * its attributes onto an entity type in the RSPSrvModel conceptual model and marked for both
 * binary and data-contract serialization. Every type offers a static factory that builds an
 * instance and fills every non-nullable scalar property through the public setters. Each setter
 * wraps the field write between ReportPropertyChanging and ReportPropertyChanged, so a context the
 * object is attached to sees the change. ID is the entity key of every type, and its setter is the
 * only one that skips the notifications when the value is unchanged. No type refers to another;
 * each is a flat row of scalar values.
 */
namespace WelriVel
{
    using System;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Core.EntityClient;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_InventoryAccountsSetupCheck")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class H_InventoryAccountsSetupCheck : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new H_InventoryAccountsSetupCheck object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="perpetualInventory">Initial value of the PerpetualInventory property.</param>
        /// <param name="localization">Initial value of the Localization property.</param>
        /// <param name="oACPRecordCount">Initial value of the OACPRecordCount property.</param>
        /// <param name="oWHSRecordCount">Initial value of the OWHSRecordCount property.</param>
        /// <param name="oITBRecordCount">Initial value of the OITBRecordCount property.</param>
        /// <param name="oITWRecordCount">Initial value of the OITWRecordCount property.</param>
        /// <param name="oITMRecordCount">Initial value of the OITMRecordCount property.</param>
        /// <param name="oITMwithAccountsbyWarehouse">Initial value of the OITMwithAccountsbyWarehouse property.</param>
        /// <param name="oITMwithAccountsbyItemGroup">Initial value of the OITMwithAccountsbyItemGroup property.</param>
        /// <param name="oITMwithAccountsbyItem">Initial value of the OITMwithAccountsbyItem property.</param>
        /// <param name="oWHSAcctSetupOtherThanOACP">Initial value of the OWHSAcctSetupOtherThanOACP property.</param>
        /// <param name="oITBAcctSetupOtherThanOACP">Initial value of the OITBAcctSetupOtherThanOACP property.</param>
        /// <param name="oITWAcctSetupOtherThanOACP">Initial value of the OITWAcctSetupOtherThanOACP property.</param>
        /// <param name="indicatedCase">Initial value of the IndicatedCase property.</param>
        /// <param name="oITMWithAccountsbyWarehousebutCustomizedinOITW">Initial value of the OITMWithAccountsbyWarehousebutCustomizedinOITW property.</param>
        /// <param name="oITMWithAccountsbyItemGroupbutCustomizedinOITW">Initial value of the OITMWithAccountsbyItemGroupbutCustomizedinOITW property.</param>
        public static H_InventoryAccountsSetupCheck CreateH_InventoryAccountsSetupCheck(global::System.Int32 id, global::System.Int32 databaseID, global::System.String perpetualInventory, global::System.String localization, global::System.Int32 oACPRecordCount, global::System.Int32 oWHSRecordCount, global::System.Int32 oITBRecordCount, global::System.Int32 oITWRecordCount, global::System.Int32 oITMRecordCount, global::System.Int32 oITMwithAccountsbyWarehouse, global::System.Int32 oITMwithAccountsbyItemGroup, global::System.Int32 oITMwithAccountsbyItem, global::System.Int32 oWHSAcctSetupOtherThanOACP, global::System.Int32 oITBAcctSetupOtherThanOACP, global::System.Int32 oITWAcctSetupOtherThanOACP, global::System.String indicatedCase, global::System.Int32 oITMWithAccountsbyWarehousebutCustomizedinOITW, global::System.Int32 oITMWithAccountsbyItemGroupbutCustomizedinOITW)
        {
            // The new instance starts with default field values: 0 for the integers and null for
            // the strings. It is not yet attached to any context, so the notifications raised by
            // the assignments below do not mark any tracked state as modified.
            H_InventoryAccountsSetupCheck h_InventoryAccountsSetupCheck = new H_InventoryAccountsSetupCheck();
            // The assignments go through the public setters, not the backing fields, so every
            // string argument passes through SetValidValue with nullability false. A null for any
            // string parameter, for example perpetualInventory = null, throws a
            // ConstraintException and no object is returned.
            h_InventoryAccountsSetupCheck.ID = id;
            h_InventoryAccountsSetupCheck.DatabaseID = databaseID;
            // PerpetualInventory is kept as text. No format or allowed set of values is checked
            // here; any non-null string, including an empty one, is accepted.
            h_InventoryAccountsSetupCheck.PerpetualInventory = perpetualInventory;
            h_InventoryAccountsSetupCheck.Localization = localization;
            // The integer counts are copied as given. No setter checks their range, so a negative
            // or zero count is stored the same way as a positive one.
            h_InventoryAccountsSetupCheck.OACPRecordCount = oACPRecordCount;
            h_InventoryAccountsSetupCheck.OWHSRecordCount = oWHSRecordCount;
            h_InventoryAccountsSetupCheck.OITBRecordCount = oITBRecordCount;
            h_InventoryAccountsSetupCheck.OITWRecordCount = oITWRecordCount;
            h_InventoryAccountsSetupCheck.OITMRecordCount = oITMRecordCount;
            h_InventoryAccountsSetupCheck.OITMwithAccountsbyWarehouse = oITMwithAccountsbyWarehouse;
            h_InventoryAccountsSetupCheck.OITMwithAccountsbyItemGroup = oITMwithAccountsbyItemGroup;
            h_InventoryAccountsSetupCheck.OITMwithAccountsbyItem = oITMwithAccountsbyItem;
            h_InventoryAccountsSetupCheck.OWHSAcctSetupOtherThanOACP = oWHSAcctSetupOtherThanOACP;
            h_InventoryAccountsSetupCheck.OITBAcctSetupOtherThanOACP = oITBAcctSetupOtherThanOACP;
            h_InventoryAccountsSetupCheck.OITWAcctSetupOtherThanOACP = oITWAcctSetupOtherThanOACP;
            // IndicatedCase is the only string among the counts after the first four parameters,
            // and it is the one that is null-checked at this point. The integers cannot be null,
            // so they need no such check.
            h_InventoryAccountsSetupCheck.IndicatedCase = indicatedCase;
            h_InventoryAccountsSetupCheck.OITMWithAccountsbyWarehousebutCustomizedinOITW = oITMWithAccountsbyWarehousebutCustomizedinOITW;
            h_InventoryAccountsSetupCheck.OITMWithAccountsbyItemGroupbutCustomizedinOITW = oITMWithAccountsbyItemGroupbutCustomizedinOITW;
            // Every non-nullable property has now been set. A caller that builds the object with
            // new instead of this factory gets null strings, which an object context would reject
            // when it saves the entity.
            return h_InventoryAccountsSetupCheck;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID
        {
            // The getters return the backing field directly. Reading a property does not involve
            // change tracking.
            get
            {
                return _ID;
            }
            set
            {
                // ID is the entity key. Assigning the value it already holds skips both
                // notifications, so re-setting an unchanged key is a no-op. This matters because
                // the context's change tracker does not allow the key of a tracked entity to be
                // modified.
                if (_ID != value)
                {
                    // The Changing notification has to come before the field write so the tracker
                    // can record the original value. The tracker rejects a Changed call that was
                    // not preceded by a Changing call for the same member.
                    this.ReportPropertyChanging("ID");
                    // For an Int32, SetValidValue returns the value unchanged. It is there so that
                    // every scalar property is written through the same path.
                    _ID = StructuralObject.SetValidValue(value);
                    // The Changed notification runs after the write, so the tracker sees the new
                    // value. The property name passed here must match the name in the
                    // EdmScalarProperty mapping for the tracker to resolve the member.
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// This field holds the key value that the factory sets first. It stays 0 when an instance
        /// is created without the factory.
        /// </summary>
        private global::System.Int32 _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            // Unlike the key setter, this setter has no equality guard. Assigning the same
            // DatabaseID again still raises both notifications, which lets a tracking context
            // treat the property as modified.
            set
            {
                this.ReportPropertyChanging("DatabaseID");
                _DatabaseID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DatabaseID");
            }
        }
        private global::System.Int32 _DatabaseID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PerpetualInventory
        {
            get
            {
                return _PerpetualInventory;
            }
            set
            {
                this.ReportPropertyChanging("PerpetualInventory");
                // The false argument marks the string as non-nullable, which matches
                // IsNullable=false on the attribute above. A null throws a ConstraintException
                // before the field is touched, so the previous value is kept.
                _PerpetualInventory = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("PerpetualInventory");
            }
        }
        private global::System.String _PerpetualInventory;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Localization
        {
            get
            {
                return _Localization;
            }
            set
            {
                this.ReportPropertyChanging("Localization");
                // Localization follows the same rule as the other strings. An empty string is
                // accepted; only null is refused.
                _Localization = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Localization");
            }
        }
        private global::System.String _Localization;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OACPRecordCount
        {
            get
            {
                return _OACPRecordCount;
            }
            set
            {
                this.ReportPropertyChanging("OACPRecordCount");
                // OACPRecordCount accepts any Int32. Nothing here ties it to the other counts, for
                // example requiring it to be at most OITMRecordCount.
                _OACPRecordCount = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OACPRecordCount");
            }
        }
        private global::System.Int32 _OACPRecordCount;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OWHSRecordCount
        {
            get
            {
                return _OWHSRecordCount;
            }
            set
            {
                this.ReportPropertyChanging("OWHSRecordCount");
                _OWHSRecordCount = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OWHSRecordCount");
            }
        }
        private global::System.Int32 _OWHSRecordCount;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OITBRecordCount
        {
            get
            {
                return _OITBRecordCount;
            }
            set
            {
                this.ReportPropertyChanging("OITBRecordCount");
                // The notification name is the literal "OITBRecordCount". If the property is
                // renamed, this literal and the mapping name both have to change with it, or
                // change tracking can no longer match the member.
                _OITBRecordCount = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OITBRecordCount");
            }
        }
        private global::System.Int32 _OITBRecordCount;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OITWRecordCount
        {
            get
            {
                return _OITWRecordCount;
            }
            set
            {
                this.ReportPropertyChanging("OITWRecordCount");
                _OITWRecordCount = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OITWRecordCount");
            }
        }
        private global::System.Int32 _OITWRecordCount;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OITMRecordCount
        {
            get
            {
                return _OITMRecordCount;
            }
            set
            {
                this.ReportPropertyChanging("OITMRecordCount");
                _OITMRecordCount = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OITMRecordCount");
            }
        }
        private global::System.Int32 _OITMRecordCount;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OITMwithAccountsbyWarehouse
        {
            get
            {
                return _OITMwithAccountsbyWarehouse;
            }
            set
            {
                this.ReportPropertyChanging("OITMwithAccountsbyWarehouse");
                // These count properties are independent stored values. None is derived from
                // another inside this class, so a caller has to supply values that agree with each
                // other.
                _OITMwithAccountsbyWarehouse = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OITMwithAccountsbyWarehouse");
            }
        }
        private global::System.Int32 _OITMwithAccountsbyWarehouse;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OITMwithAccountsbyItemGroup
        {
            get
            {
                return _OITMwithAccountsbyItemGroup;
            }
            set
            {
                this.ReportPropertyChanging("OITMwithAccountsbyItemGroup");
                _OITMwithAccountsbyItemGroup = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OITMwithAccountsbyItemGroup");
            }
        }
        private global::System.Int32 _OITMwithAccountsbyItemGroup;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OITMwithAccountsbyItem
        {
            get
            {
                return _OITMwithAccountsbyItem;
            }
            set
            {
                this.ReportPropertyChanging("OITMwithAccountsbyItem");
                _OITMwithAccountsbyItem = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OITMwithAccountsbyItem");
            }
        }
        private global::System.Int32 _OITMwithAccountsbyItem;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OWHSAcctSetupOtherThanOACP
        {
            get
            {
                return _OWHSAcctSetupOtherThanOACP;
            }
            set
            {
                this.ReportPropertyChanging("OWHSAcctSetupOtherThanOACP");
                // Every setter is used by the factory and also by Entity Framework when it fills
                // an entity from the store. The same non-null and notification rules therefore
                // apply in both paths.
                _OWHSAcctSetupOtherThanOACP = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OWHSAcctSetupOtherThanOACP");
            }
        }
        private global::System.Int32 _OWHSAcctSetupOtherThanOACP;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OITBAcctSetupOtherThanOACP
        {
            get
            {
                return _OITBAcctSetupOtherThanOACP;
            }
            set
            {
                this.ReportPropertyChanging("OITBAcctSetupOtherThanOACP");
                _OITBAcctSetupOtherThanOACP = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OITBAcctSetupOtherThanOACP");
            }
        }
        private global::System.Int32 _OITBAcctSetupOtherThanOACP;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OITWAcctSetupOtherThanOACP
        {
            get
            {
                return _OITWAcctSetupOtherThanOACP;
            }
            set
            {
                this.ReportPropertyChanging("OITWAcctSetupOtherThanOACP");
                _OITWAcctSetupOtherThanOACP = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OITWAcctSetupOtherThanOACP");
            }
        }
        private global::System.Int32 _OITWAcctSetupOtherThanOACP;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String IndicatedCase
        {
            get
            {
                return _IndicatedCase;
            }
            set
            {
                this.ReportPropertyChanging("IndicatedCase");
                // IndicatedCase is written only through this setter. As with the other strings,
                // null throws here; any other text, such as an empty string, is stored unchanged.
                _IndicatedCase = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("IndicatedCase");
            }
        }
        private global::System.String _IndicatedCase;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OITMWithAccountsbyWarehousebutCustomizedinOITW
        {
            get
            {
                return _OITMWithAccountsbyWarehousebutCustomizedinOITW;
            }
            set
            {
                this.ReportPropertyChanging("OITMWithAccountsbyWarehousebutCustomizedinOITW");
                // This property name is the longest literal in the class. It is passed verbatim to
                // both notifications and must stay identical to the property name and the mapped
                // name.
                _OITMWithAccountsbyWarehousebutCustomizedinOITW = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OITMWithAccountsbyWarehousebutCustomizedinOITW");
            }
        }
        private global::System.Int32 _OITMWithAccountsbyWarehousebutCustomizedinOITW;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OITMWithAccountsbyItemGroupbutCustomizedinOITW
        {
            get
            {
                return _OITMWithAccountsbyItemGroupbutCustomizedinOITW;
            }
            set
            {
                this.ReportPropertyChanging("OITMWithAccountsbyItemGroupbutCustomizedinOITW");
                _OITMWithAccountsbyItemGroupbutCustomizedinOITW = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OITMWithAccountsbyItemGroupbutCustomizedinOITW");
            }
        }
        /// <summary>
        /// This is the last backing field of this type. Any new mapped property needs its own
        /// field, attributes and the paired notifications in the same order.
        /// </summary>
        private global::System.Int32 _OITMWithAccountsbyItemGroupbutCustomizedinOITW;

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_IVIVerification")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class H_IVIVerification : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new H_IVIVerification object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="iVI_Verification_Result">Initial value of the IVI_Verification_Result property.</param>
        public static H_IVIVerification CreateH_IVIVerification(global::System.Int32 id, global::System.Int32 databaseID, global::System.String iVI_Verification_Result)
        {
            // The instance is created detached with ID 0, DatabaseID 0 and a null result string,
            // and then populated below.
            H_IVIVerification h_IVIVerification = new H_IVIVerification();
            h_IVIVerification.ID = id;
            h_IVIVerification.DatabaseID = databaseID;
            // A null iVI_Verification_Result makes this setter throw a ConstraintException, so the
            // factory never returns an object with a null result.
            h_IVIVerification.IVI_Verification_Result = iVI_Verification_Result;
            return h_IVIVerification;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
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
                // This is the same key guard as in the other types. Writing the current ID again
                // raises no notifications, while a different ID goes through change tracking.
                if (_ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("DatabaseID");
                // DatabaseID is not part of the key. It is reported on every assignment, with or
                // without a change.
                _DatabaseID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DatabaseID");
            }
        }
        private global::System.Int32 _DatabaseID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String IVI_Verification_Result
        {
            get
            {
                return _IVI_Verification_Result;
            }
            set
            {
                this.ReportPropertyChanging("IVI_Verification_Result");
                // The result is stored as free text. The only rule enforced is that it is not
                // null.
                _IVI_Verification_Result = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("IVI_Verification_Result");
            }
        }
        private global::System.String _IVI_Verification_Result;

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_LastRunOfDataArchive")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class H_LastRunOfDataArchive : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new H_LastRunOfDataArchive object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="duePeriod">Initial value of the DuePeriod property.</param>
        /// <param name="items">Initial value of the Items property.</param>
        /// <param name="datetimeOfLastArchiving">Initial value of the DatetimeOfLastArchiving property.</param>
        /// <param name="dBReduction">Initial value of the DBReduction property.</param>
        /// <param name="dBReductionPercentage">Initial value of the DBReductionPercentage property.</param>
        /// <param name="performedBy">Initial value of the PerformedBy property.</param>
        /// <param name="applicationVersion">Initial value of the ApplicationVersion property.</param>
        public static H_LastRunOfDataArchive CreateH_LastRunOfDataArchive(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 databaseID, global::System.String timestamp, global::System.String duePeriod, global::System.String items, global::System.String datetimeOfLastArchiving, global::System.String dBReduction, global::System.String dBReductionPercentage, global::System.String performedBy, global::System.String applicationVersion)
        {
            // The factory takes eleven values and assigns them in parameter order. No value
            // depends on another, so the order does not affect the result.
            H_LastRunOfDataArchive h_LastRunOfDataArchive = new H_LastRunOfDataArchive();
            h_LastRunOfDataArchive.ID = id;
            // S_ID is a separate integer column next to the key. It is not marked
            // EntityKeyProperty and has no equality guard in its setter.
            h_LastRunOfDataArchive.S_ID = s_ID;
            h_LastRunOfDataArchive.DatabaseID = databaseID;
            // In this type Timestamp is a string, whereas in H_LastRunOfIVI it is a DateTime. No
            // parsing or format check happens when it is assigned.
            h_LastRunOfDataArchive.Timestamp = timestamp;
            h_LastRunOfDataArchive.DuePeriod = duePeriod;
            h_LastRunOfDataArchive.Items = items;
            // DatetimeOfLastArchiving is stored as text as well. Ordering or comparing these
            // values as dates would need parsing outside this class.
            h_LastRunOfDataArchive.DatetimeOfLastArchiving = datetimeOfLastArchiving;
            h_LastRunOfDataArchive.DBReduction = dBReduction;
            // DBReduction and DBReductionPercentage are strings. A value such as "12.5" is stored
            // as the text given, not as a number.
            h_LastRunOfDataArchive.DBReductionPercentage = dBReductionPercentage;
            h_LastRunOfDataArchive.PerformedBy = performedBy;
            h_LastRunOfDataArchive.ApplicationVersion = applicationVersion;
            // All nine properties after the two key-like integers have been checked for null by
            // their setters when control reaches here.
            return h_LastRunOfDataArchive;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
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
                    // ReportPropertyChanging runs only when the key really changes. Together with
                    // the guard, this keeps a same-value assignment free of notifications.
                    this.ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 S_ID
        {
            get
            {
                return _S_ID;
            }
            set
            {
                this.ReportPropertyChanging("S_ID");
                // For S_ID, SetValidValue passes the integer through unchanged, so any value,
                // including 0 or a negative one, is stored.
                _S_ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("S_ID");
            }
        }
        private global::System.Int32 _S_ID;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("DatabaseID");
                _DatabaseID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DatabaseID");
            }
        }
        private global::System.Int32 _DatabaseID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Timestamp
        {
            get
            {
                return _Timestamp;
            }
            set
            {
                this.ReportPropertyChanging("Timestamp");
                // The string overload with false throws on null. Setting Timestamp to null on an
                // existing instance leaves the old value in place because the write is skipped.
                _Timestamp = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Timestamp");
            }
        }
        private global::System.String _Timestamp;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DuePeriod
        {
            get
            {
                return _DuePeriod;
            }
            set
            {
                this.ReportPropertyChanging("DuePeriod");
                _DuePeriod = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DuePeriod");
            }
        }
        private global::System.String _DuePeriod;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Items
        {
            get
            {
                return _Items;
            }
            set
            {
                this.ReportPropertyChanging("Items");
                // Items is plain text. Its content is not split or counted here.
                _Items = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Items");
            }
        }
        private global::System.String _Items;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DatetimeOfLastArchiving
        {
            get
            {
                return _DatetimeOfLastArchiving;
            }
            set
            {
                this.ReportPropertyChanging("DatetimeOfLastArchiving");
                // The value is reported as changing, validated, written and then reported as
                // changed. If validation throws, Changing has been raised but Changed has not, and
                // the field is left as it was.
                _DatetimeOfLastArchiving = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DatetimeOfLastArchiving");
            }
        }
        private global::System.String _DatetimeOfLastArchiving;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DBReduction
        {
            get
            {
                return _DBReduction;
            }
            set
            {
                this.ReportPropertyChanging("DBReduction");
                _DBReduction = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DBReduction");
            }
        }
        private global::System.String _DBReduction;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DBReductionPercentage
        {
            get
            {
                return _DBReductionPercentage;
            }
            set
            {
                this.ReportPropertyChanging("DBReductionPercentage");
                // DBReductionPercentage accepts any non-null text. No range such as 0 to 100 is
                // enforced by this setter.
                _DBReductionPercentage = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DBReductionPercentage");
            }
        }
        private global::System.String _DBReductionPercentage;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PerformedBy
        {
            get
            {
                return _PerformedBy;
            }
            set
            {
                this.ReportPropertyChanging("PerformedBy");
                // PerformedBy is a non-nullable string and must be supplied to the factory.
                _PerformedBy = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("PerformedBy");
            }
        }
        private global::System.String _PerformedBy;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                this.ReportPropertyChanging("ApplicationVersion");
                // ApplicationVersion is stored exactly as passed. No comparison with other
                // versions happens here.
                _ApplicationVersion = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ApplicationVersion");
            }
        }
        private global::System.String _ApplicationVersion;

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_LastRunOfIVI")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class H_LastRunOfIVI : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new H_LastRunOfIVI object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="userName">Initial value of the UserName property.</param>
        /// <param name="enableRun">Initial value of the EnableRun property.</param>
        /// <param name="enabledOn">Initial value of the EnabledOn property.</param>
        /// <param name="enabledFor">Initial value of the EnabledFor property.</param>
        /// <param name="enableUpdate">Initial value of the EnableUpdate property.</param>
        /// <param name="ignorePreviousUpdate">Initial value of the IgnorePreviousUpdate property.</param>
        /// <param name="isOILMUpdated">Initial value of the IsOILMUpdated property.</param>
        /// <param name="objectIDOfMessageSource">Initial value of the ObjectIDOfMessageSource property.</param>
        /// <param name="lastCheckedOILMMessage">Initial value of the LastCheckedOILMMessage property.</param>
        /// <param name="lastBuildMessageDate">Initial value of the LastBuildMessageDate property.</param>
        /// <param name="lastHandledOILMMessage">Initial value of the LastHandledOILMMessage property.</param>
        /// <param name="applicationVersion">Initial value of the ApplicationVersion property.</param>
        public static H_LastRunOfIVI CreateH_LastRunOfIVI(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 databaseID, global::System.DateTime timestamp, global::System.String userName, global::System.String enableRun, global::System.String enabledOn, global::System.String enabledFor, global::System.String enableUpdate, global::System.String ignorePreviousUpdate, global::System.String isOILMUpdated, global::System.String objectIDOfMessageSource, global::System.String lastCheckedOILMMessage, global::System.String lastBuildMessageDate, global::System.String lastHandledOILMMessage, global::System.String applicationVersion)
        {
            // This factory takes sixteen values. Timestamp is the only parameter that is neither
            // an integer nor a string.
            H_LastRunOfIVI h_LastRunOfIVI = new H_LastRunOfIVI();
            h_LastRunOfIVI.ID = id;
            h_LastRunOfIVI.S_ID = s_ID;
            h_LastRunOfIVI.DatabaseID = databaseID;
            // Timestamp is a DateTime in this type, so a value is always present. An instance
            // built without the factory holds DateTime.MinValue here.
            h_LastRunOfIVI.Timestamp = timestamp;
            h_LastRunOfIVI.UserName = userName;
            // The enable and ignore flags are stored as strings, not booleans. Each must be
            // non-null, and no particular spelling is checked.
            h_LastRunOfIVI.EnableRun = enableRun;
            h_LastRunOfIVI.EnabledOn = enabledOn;
            h_LastRunOfIVI.EnabledFor = enabledFor;
            h_LastRunOfIVI.EnableUpdate = enableUpdate;
            h_LastRunOfIVI.IgnorePreviousUpdate = ignorePreviousUpdate;
            h_LastRunOfIVI.IsOILMUpdated = isOILMUpdated;
            // ObjectIDOfMessageSource is kept as text even though its name suggests an identifier.
            // It is never converted to a number here.
            h_LastRunOfIVI.ObjectIDOfMessageSource = objectIDOfMessageSource;
            h_LastRunOfIVI.LastCheckedOILMMessage = lastCheckedOILMMessage;
            // LastBuildMessageDate is a string, unlike Timestamp. Any non-null text is accepted as
            // a date without validation.
            h_LastRunOfIVI.LastBuildMessageDate = lastBuildMessageDate;
            h_LastRunOfIVI.LastHandledOILMMessage = lastHandledOILMMessage;
            h_LastRunOfIVI.ApplicationVersion = applicationVersion;
            // The returned object is still detached. Adding it to a context is left to the caller.
            return h_LastRunOfIVI;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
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
                // Only the key setter compares before it reports. An unchanged ID therefore
                // produces no change notifications on an attached entity.
                if (_ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 S_ID
        {
            get
            {
                return _S_ID;
            }
            set
            {
                this.ReportPropertyChanging("S_ID");
                // S_ID is validated as a plain Int32 with no range check, and it is reported even
                // when the value is unchanged.
                _S_ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("S_ID");
            }
        }
        private global::System.Int32 _S_ID;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("DatabaseID");
                _DatabaseID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DatabaseID");
            }
        }
        private global::System.Int32 _DatabaseID;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("Timestamp");
                // For a DateTime, SetValidValue returns the value as given. Neither the Kind nor
                // the time zone is changed on the way into the field.
                _Timestamp = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Timestamp");
            }
        }
        private global::System.DateTime _Timestamp;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("UserName");
                // A null UserName throws here, so this property can be null only on an instance
                // that was never assigned through this setter.
                _UserName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("UserName");
            }
        }
        private global::System.String _UserName;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("EnableRun");
                // EnableRun has no equality check. Every assignment, including of the current
                // text, goes through both notifications.
                _EnableRun = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("EnableRun");
            }
        }
        private global::System.String _EnableRun;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("EnabledOn");
                _EnabledOn = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("EnabledOn");
            }
        }
        private global::System.String _EnabledOn;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                this.ReportPropertyChanging("EnabledFor");
                _EnabledFor = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("EnabledFor");
            }
        }
        private global::System.String _EnabledFor;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                this.ReportPropertyChanging("EnableUpdate");
                // EnableUpdate follows the same pattern. Any non-null string is stored and
                // reported.
                _EnableUpdate = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("EnableUpdate");
            }
        }
        private global::System.String _EnableUpdate;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("IgnorePreviousUpdate");
                _IgnorePreviousUpdate = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("IgnorePreviousUpdate");
            }
        }
        private global::System.String _IgnorePreviousUpdate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                this.ReportPropertyChanging("IsOILMUpdated");
                // IsOILMUpdated is a string flag. Any value other than null is accepted as given.
                _IsOILMUpdated = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("IsOILMUpdated");
            }
        }
        private global::System.String _IsOILMUpdated;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                this.ReportPropertyChanging("ObjectIDOfMessageSource");
                _ObjectIDOfMessageSource = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ObjectIDOfMessageSource");
            }
        }
        private global::System.String _ObjectIDOfMessageSource;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                this.ReportPropertyChanging("LastCheckedOILMMessage");
                // LastCheckedOILMMessage and LastHandledOILMMessage are independent strings.
                // Nothing in this class keeps one consistent with the other.
                _LastCheckedOILMMessage = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("LastCheckedOILMMessage");
            }
        }
        private global::System.String _LastCheckedOILMMessage;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("LastBuildMessageDate");
                _LastBuildMessageDate = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("LastBuildMessageDate");
            }
        }
        private global::System.String _LastBuildMessageDate;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("LastHandledOILMMessage");
                // Null is refused through the non-nullable overload, and the previous value is
                // kept if it throws.
                _LastHandledOILMMessage = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("LastHandledOILMMessage");
            }
        }
        private global::System.String _LastHandledOILMMessage;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                this.ReportPropertyChanging("ApplicationVersion");
                // ApplicationVersion follows the same pattern as in H_LastRunOfDataArchive: stored
                // as non-null text and reported on every assignment.
                _ApplicationVersion = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ApplicationVersion");
            }
        }
        /// <summary>
        /// This is the last backing field of the last entity type. Like the others, it is written
        /// only through its setter so that change tracking sees every update.
        /// </summary>
        private global::System.String _ApplicationVersion;

        #endregion

    }
    
}
