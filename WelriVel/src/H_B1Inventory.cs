/*
 * Defines one Entity Framework entity, H_B1Inventory, which its type attribute maps to the
 * H_B1Inventory type of the RSPSrvModel conceptual model. It is marked for both binary and
 * data-contract serialization, and the data-contract form keeps object references. The static
 * factory fills every non-nullable property in one call, while the two nullable counters stay null
 * until someone sets them. Each setter runs the same sequence: a partial hook, a change-tracker
 * notice, a validated store into a private backing field, a second notice and a second partial
 * hook. Only the key property ID skips that sequence when the new value equals the current one, so
 * reassigning the same key produces no tracker traffic.
 */
using System;

namespace WelriVel
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_B1Inventory")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class H_B1Inventory : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new H_B1Inventory object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="items">Initial value of the Items property.</param>
        /// <param name="itemsWithBatches">Initial value of the ItemsWithBatches property.</param>
        /// <param name="itemsWithSerialNumbers">Initial value of the ItemsWithSerialNumbers property.</param>
        /// <param name="itemsInWarehouses">Initial value of the ItemsInWarehouses property.</param>
        /// <param name="itemsSetGLAccountsByWarehouse">Initial value of the ItemsSetGLAccountsByWarehouse property.</param>
        /// <param name="itemsSetGLAccountsByItemGroup">Initial value of the ItemsSetGLAccountsByItemGroup property.</param>
        /// <param name="itemsSetGLAccountsByItem">Initial value of the ItemsSetGLAccountsByItem property.</param>
        public static H_B1Inventory CreateH_B1Inventory(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 databaseID, global::System.DateTime timestamp, global::System.String items, global::System.String itemsWithBatches, global::System.String itemsWithSerialNumbers, global::System.String itemsInWarehouses, global::System.String itemsSetGLAccountsByWarehouse, global::System.String itemsSetGLAccountsByItemGroup, global::System.String itemsSetGLAccountsByItem)
        {
            // A new instance holds 0 in every Int32 field, null in every string field and
            // DateTime.MinValue in Timestamp. The assignments below replace each required column
            // through the public setters, so the same validation and change notices apply during
            // construction as later.
            H_B1Inventory h_B1Inventory = new H_B1Inventory();
            // The ID setter compares against the starting value of 0. So CreateH_B1Inventory(0,
            // ...) leaves ID at 0 and raises no notice at all, while CreateH_B1Inventory(7, ...)
            // runs the full hook-and-tracker sequence once.
            h_B1Inventory.ID = id;
            h_B1Inventory.S_ID = s_ID;
            h_B1Inventory.DatabaseID = databaseID;
            h_B1Inventory.Timestamp = timestamp;
            // Each of the seven string assignments from here on goes through SetValidValue with
            // nullability off. A null for any of them throws, the factory stops at that line, and
            // the caller gets the exception rather than an object; an empty string is accepted.
            h_B1Inventory.Items = items;
            h_B1Inventory.ItemsWithBatches = itemsWithBatches;
            h_B1Inventory.ItemsWithSerialNumbers = itemsWithSerialNumbers;
            h_B1Inventory.ItemsInWarehouses = itemsInWarehouses;
            h_B1Inventory.ItemsSetGLAccountsByWarehouse = itemsSetGLAccountsByWarehouse;
            h_B1Inventory.ItemsSetGLAccountsByItemGroup = itemsSetGLAccountsByItemGroup;
            h_B1Inventory.ItemsSetGLAccountsByItem = itemsSetGLAccountsByItem;
            // ItemGroups and ItemsWithNegativeQuantity are not parameters, so the returned object
            // carries null in both until the caller assigns them.
            return h_B1Inventory;
        }
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // This equal-value guard exists only on the key property, and it makes assigning
                // the current ID a no-op. For an entity that the context tracks in any state other
                // than Added, EF refuses a real key change inside ReportPropertyChanging. This
                // comparison therefore lets harmless same-value writes pass without reaching that
                // check.
                if (_ID != value)
                {
                    // The first partial hook runs while _ID still holds the old value. An
                    // implementation in another part of this partial class can therefore compare
                    // old and new, or throw to stop the change before the tracker hears of it.
                    // Without an implementation, the compiler removes the call.
                    OnIDChanging(value);
                    // This notice must come before the field write so that the change tracker can
                    // record the original value of ID.
                    ReportPropertyChanging("ID");
                    // For Int32, SetValidValue applies no constraint and returns the value
                    // unchanged.
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    // This notice is raised after the write, so the tracker and any
                    // property-changed listeners see the new value.
                    ReportPropertyChanged("ID");
                    // The closing hook runs last, after both tracker notices, so it observes a
                    // change that has already been stored.
                    OnIDChanged();
                }
            }
        }
        /// <summary>
        /// This is the backing field for the entity key; the attribute on ID marks that property as
        /// the key and as non-nullable.
        /// </summary>
        private global::System.Int32 _ID;
        /// <summary>
        /// These are declarations only. Without an implementing part, the compiler removes both of
        /// them and every call to them.
        /// </summary>
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 S_ID
        {
            get
            {
                return _S_ID;
            }
            set
            {
                // Unlike ID, this setter has no equality check. Every assignment, even of the
                // current value, runs both hooks and both tracker notices, so the tracker is told
                // of a change even when nothing differs.
                OnS_IDChanging(value);
                ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
                OnS_IDChanged();
            }
        }
        private global::System.Int32 _S_ID;
        partial void OnS_IDChanging(global::System.Int32 value);
        partial void OnS_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                OnDatabaseIDChanging(value);
                ReportPropertyChanging("DatabaseID");
                // DatabaseID follows the same Int32 path as S_ID: any int, including zero or a
                // negative number, passes SetValidValue.
                _DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
                OnDatabaseIDChanged();
            }
        }
        private global::System.Int32 _DatabaseID;
        partial void OnDatabaseIDChanging(global::System.Int32 value);
        partial void OnDatabaseIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime Timestamp
        {
            get
            {
                return _Timestamp;
            }
            set
            {
                OnTimestampChanging(value);
                ReportPropertyChanging("Timestamp");
                // SetValidValue passes a DateTime through unchanged. An entity built with new
                // instead of the factory keeps DateTime.MinValue here until Timestamp is assigned.
                _Timestamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Timestamp");
                OnTimestampChanged();
            }
        }
        private global::System.DateTime _Timestamp;
        partial void OnTimestampChanging(global::System.DateTime value);
        partial void OnTimestampChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Items
        {
            get
            {
                return _Items;
            }
            set
            {
                OnItemsChanging(value);
                ReportPropertyChanging("Items");
                // With isNullable set to false, a null throws before _Items is written. By then,
                // OnItemsChanging and ReportPropertyChanging have already been called with that
                // value.
                _Items = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Items");
                OnItemsChanged();
            }
        }
        /// <summary>
        /// The field starts null on a new instance even though the column is declared non-nullable.
        /// The nullability rule is enforced in the setter, not on the field itself.
        /// </summary>
        private global::System.String _Items;
        partial void OnItemsChanging(global::System.String value);
        partial void OnItemsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ItemsWithBatches
        {
            get
            {
                return _ItemsWithBatches;
            }
            set
            {
                OnItemsWithBatchesChanging(value);
                ReportPropertyChanging("ItemsWithBatches");
                // ItemsWithBatches uses the same non-nullable string check as Items, and it has
                // its own hook pair.
                _ItemsWithBatches = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsWithBatches");
                OnItemsWithBatchesChanged();
            }
        }
        private global::System.String _ItemsWithBatches;
        partial void OnItemsWithBatchesChanging(global::System.String value);
        partial void OnItemsWithBatchesChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ItemsWithSerialNumbers
        {
            get
            {
                return _ItemsWithSerialNumbers;
            }
            set
            {
                OnItemsWithSerialNumbersChanging(value);
                ReportPropertyChanging("ItemsWithSerialNumbers");
                _ItemsWithSerialNumbers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsWithSerialNumbers");
                OnItemsWithSerialNumbersChanged();
            }
        }
        private global::System.String _ItemsWithSerialNumbers;
        partial void OnItemsWithSerialNumbersChanging(global::System.String value);
        partial void OnItemsWithSerialNumbersChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ItemsInWarehouses
        {
            get
            {
                return _ItemsInWarehouses;
            }
            set
            {
                OnItemsInWarehousesChanging(value);
                ReportPropertyChanging("ItemsInWarehouses");
                _ItemsInWarehouses = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsInWarehouses");
                OnItemsInWarehousesChanged();
            }
        }
        private global::System.String _ItemsInWarehouses;
        partial void OnItemsInWarehousesChanging(global::System.String value);
        partial void OnItemsInWarehousesChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ItemsSetGLAccountsByWarehouse
        {
            get
            {
                return _ItemsSetGLAccountsByWarehouse;
            }
            set
            {
                OnItemsSetGLAccountsByWarehouseChanging(value);
                ReportPropertyChanging("ItemsSetGLAccountsByWarehouse");
                // The three GL-account strings follow the same non-nullable path as Items. Each
                // has its own pair of hooks, so logic added to one property's hook does not affect
                // the others.
                _ItemsSetGLAccountsByWarehouse = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsSetGLAccountsByWarehouse");
                OnItemsSetGLAccountsByWarehouseChanged();
            }
        }
        private global::System.String _ItemsSetGLAccountsByWarehouse;
        partial void OnItemsSetGLAccountsByWarehouseChanging(global::System.String value);
        partial void OnItemsSetGLAccountsByWarehouseChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ItemsSetGLAccountsByItemGroup
        {
            get
            {
                return _ItemsSetGLAccountsByItemGroup;
            }
            set
            {
                OnItemsSetGLAccountsByItemGroupChanging(value);
                ReportPropertyChanging("ItemsSetGLAccountsByItemGroup");
                _ItemsSetGLAccountsByItemGroup = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsSetGLAccountsByItemGroup");
                OnItemsSetGLAccountsByItemGroupChanged();
            }
        }
        private global::System.String _ItemsSetGLAccountsByItemGroup;
        partial void OnItemsSetGLAccountsByItemGroupChanging(global::System.String value);
        partial void OnItemsSetGLAccountsByItemGroupChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ItemsSetGLAccountsByItem
        {
            get
            {
                return _ItemsSetGLAccountsByItem;
            }
            set
            {
                OnItemsSetGLAccountsByItemChanging(value);
                ReportPropertyChanging("ItemsSetGLAccountsByItem");
                _ItemsSetGLAccountsByItem = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsSetGLAccountsByItem");
                OnItemsSetGLAccountsByItemChanged();
            }
        }
        private global::System.String _ItemsSetGLAccountsByItem;
        partial void OnItemsSetGLAccountsByItemChanging(global::System.String value);
        partial void OnItemsSetGLAccountsByItemChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> ItemGroups
        {
            get
            {
                return _ItemGroups;
            }
            set
            {
                OnItemGroupsChanging(value);
                ReportPropertyChanging("ItemGroups");
                // For Nullable<int>, SetValidValue accepts null, so ItemGroups can be cleared as
                // well as set; this matches IsNullable=true in its attribute.
                _ItemGroups = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ItemGroups");
                OnItemGroupsChanged();
            }
        }
        /// <summary>
        /// The field is null on a new instance and still null after the factory returns, because
        /// the factory never assigns it.
        /// </summary>
        private Nullable<global::System.Int32> _ItemGroups;
        partial void OnItemGroupsChanging(Nullable<global::System.Int32> value);
        partial void OnItemGroupsChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> ItemsWithNegativeQuantity
        {
            get
            {
                return _ItemsWithNegativeQuantity;
            }
            set
            {
                OnItemsWithNegativeQuantityChanging(value);
                ReportPropertyChanging("ItemsWithNegativeQuantity");
                // This takes the same nullable path as ItemGroups: null or any int, negative
                // included, is stored as given.
                _ItemsWithNegativeQuantity = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ItemsWithNegativeQuantity");
                OnItemsWithNegativeQuantityChanged();
            }
        }
        /// <summary>
        /// The field is null until assigned, so null and 0 remain distinct states for this counter.
        /// </summary>
        private Nullable<global::System.Int32> _ItemsWithNegativeQuantity;
        partial void OnItemsWithNegativeQuantityChanging(Nullable<global::System.Int32> value);
        partial void OnItemsWithNegativeQuantityChanged();
        #endregion
        #region Navigation Properties
    
        #endregion
    }

    #endregion
}
