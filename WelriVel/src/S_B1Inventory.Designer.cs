using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace WelriVel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_B1Inventory")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class S_B1Inventory : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new S_B1Inventory object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="items">Initial value of the Items property.</param>
        /// <param name="itemsWithBatches">Initial value of the ItemsWithBatches property.</param>
        /// <param name="itemsWithSerialNumbers">Initial value of the ItemsWithSerialNumbers property.</param>
        /// <param name="itemsInWarehouses">Initial value of the ItemsInWarehouses property.</param>
        /// <param name="itemsSetGLAccountsByWarehouse">Initial value of the ItemsSetGLAccountsByWarehouse property.</param>
        /// <param name="itemsSetGLAccountsByItemGroup">Initial value of the ItemsSetGLAccountsByItemGroup property.</param>
        /// <param name="itemsSetGLAccountsByItem">Initial value of the ItemsSetGLAccountsByItem property.</param>
        public static S_B1Inventory CreateS_B1Inventory(global::System.Int32 id, global::System.Int32 databaseID, global::System.DateTime timestamp, global::System.String items, global::System.String itemsWithBatches, global::System.String itemsWithSerialNumbers, global::System.String itemsInWarehouses, global::System.String itemsSetGLAccountsByWarehouse, global::System.String itemsSetGLAccountsByItemGroup, global::System.String itemsSetGLAccountsByItem)
        {
            S_B1Inventory s_B1Inventory = new S_B1Inventory();
            s_B1Inventory.ID = id;
            s_B1Inventory.DatabaseID = databaseID;
            s_B1Inventory.Timestamp = timestamp;
            s_B1Inventory.Items = items;
            s_B1Inventory.ItemsWithBatches = itemsWithBatches;
            s_B1Inventory.ItemsWithSerialNumbers = itemsWithSerialNumbers;
            s_B1Inventory.ItemsInWarehouses = itemsInWarehouses;
            s_B1Inventory.ItemsSetGLAccountsByWarehouse = itemsSetGLAccountsByWarehouse;
            s_B1Inventory.ItemsSetGLAccountsByItemGroup = itemsSetGLAccountsByItemGroup;
            s_B1Inventory.ItemsSetGLAccountsByItem = itemsSetGLAccountsByItem;
            return s_B1Inventory;
        }

        #endregion
        #region Primitive Properties
    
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
                ReportPropertyChanging("Items");
                _Items = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Items");
            }
        }
        private global::System.String _Items;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ItemsWithBatches
        {
            get
            {
                return _ItemsWithBatches;
            }
            set
            {
                ReportPropertyChanging("ItemsWithBatches");
                _ItemsWithBatches = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsWithBatches");
            }
        }
        private global::System.String _ItemsWithBatches;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ItemsWithSerialNumbers
        {
            get
            {
                return _ItemsWithSerialNumbers;
            }
            set
            {
                ReportPropertyChanging("ItemsWithSerialNumbers");
                _ItemsWithSerialNumbers = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsWithSerialNumbers");
            }
        }
        private global::System.String _ItemsWithSerialNumbers;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ItemsInWarehouses
        {
            get
            {
                return _ItemsInWarehouses;
            }
            set
            {
                ReportPropertyChanging("ItemsInWarehouses");
                _ItemsInWarehouses = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsInWarehouses");
            }
        }
        private global::System.String _ItemsInWarehouses;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ItemsSetGLAccountsByWarehouse
        {
            get
            {
                return _ItemsSetGLAccountsByWarehouse;
            }
            set
            {
                ReportPropertyChanging("ItemsSetGLAccountsByWarehouse");
                _ItemsSetGLAccountsByWarehouse = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsSetGLAccountsByWarehouse");
            }
        }
        private global::System.String _ItemsSetGLAccountsByWarehouse;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ItemsSetGLAccountsByItemGroup
        {
            get
            {
                return _ItemsSetGLAccountsByItemGroup;
            }
            set
            {
                ReportPropertyChanging("ItemsSetGLAccountsByItemGroup");
                _ItemsSetGLAccountsByItemGroup = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsSetGLAccountsByItemGroup");
            }
        }
        private global::System.String _ItemsSetGLAccountsByItemGroup;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ItemsSetGLAccountsByItem
        {
            get
            {
                return _ItemsSetGLAccountsByItem;
            }
            set
            {
                ReportPropertyChanging("ItemsSetGLAccountsByItem");
                _ItemsSetGLAccountsByItem = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ItemsSetGLAccountsByItem");
            }
        }
        private global::System.String _ItemsSetGLAccountsByItem;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> ItemGroups
        {
            get
            {
                return _ItemGroups;
            }
            set
            {
                ReportPropertyChanging("ItemGroups");
                _ItemGroups = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ItemGroups");
            }
        }
        private Nullable<global::System.Int32> _ItemGroups;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> ItemsWithNegativeQuantity
        {
            get
            {
                return _ItemsWithNegativeQuantity;
            }
            set
            {
                ReportPropertyChanging("ItemsWithNegativeQuantity");
                _ItemsWithNegativeQuantity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ItemsWithNegativeQuantity");
            }
        }
        private Nullable<global::System.Int32> _ItemsWithNegativeQuantity;

        #endregion

        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_B1Inventory_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_B1Inventory_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_B1Inventory_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_B1Inventory_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_B1Inventory_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }

        #endregion
    }

    #endregion
}
