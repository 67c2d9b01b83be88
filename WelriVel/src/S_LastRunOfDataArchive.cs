/*
 * Represents one S_LastRunOfDataArchive row of the RSPSrvModel Entity Framework model: an integer
 * key, a DatabaseID, eight required strings about an archiving run, and a link to one
 * S_DatabaseMasterData. Callers either build it with the factory, which fills every non-nullable
 * column, or get it from the context. Each setter calls its Changing hook, reports the pending
 * change, validates and stores the value, reports completion, then calls its Changed hook. This
 * order lets the tracker see the old value before the field is overwritten. The master data link
 * is kept by the RelationshipManager under one fixed relationship name.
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
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_LastRunOfDataArchive")]
    public partial class S_LastRunOfDataArchive : EntityObject
    {
        /// <summary>
        /// Assigns every property in turn; if any string argument is null its setter throws, so no
        /// run record is returned with a missing column. A new object starts with _ID 0, so passing
        /// id 0 skips the key's notifications and hooks entirely.
        /// </summary>
        public static S_LastRunOfDataArchive CreateS_LastRunOfDataArchive(int id, int databaseID, string timestamp, string duePeriod, string items, string datetimeOfLastArchiving, string dBReduction, string dBReductionPercentage, string performedBy, string applicationVersion)
        {
            S_LastRunOfDataArchive s_LastRunOfDataArchive = new S_LastRunOfDataArchive();
            s_LastRunOfDataArchive.ID = id;
            s_LastRunOfDataArchive.DatabaseID = databaseID;
            s_LastRunOfDataArchive.Timestamp = timestamp;
            s_LastRunOfDataArchive.DuePeriod = duePeriod;
            s_LastRunOfDataArchive.Items = items;
            s_LastRunOfDataArchive.DatetimeOfLastArchiving = datetimeOfLastArchiving;
            s_LastRunOfDataArchive.DBReduction = dBReduction;
            s_LastRunOfDataArchive.DBReductionPercentage = dBReductionPercentage;
            s_LastRunOfDataArchive.PerformedBy = performedBy;
            s_LastRunOfDataArchive.ApplicationVersion = applicationVersion;
            return s_LastRunOfDataArchive;
        }

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // The equality guard exists only on the key: setting ID from 5 to 5 does nothing,
                // while 5 to 6 runs both hooks and both reports.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private int _ID;
        /// <summary>
        /// Declared without bodies; when no part of the class supplies one, calls to it are dropped
        /// and cost nothing.
        /// </summary>
        partial void OnIDChanging(int value);
        partial void OnIDChanged();
    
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
                // No equality guard here, so writing the current DatabaseID still reports a change
                // to the tracker and runs both hooks.
                OnDatabaseIDChanging(value);
                ReportPropertyChanging("DatabaseID");
                // For an int, SetValidValue returns the value unchanged, so zero and negatives are
                // stored as given.
                _DatabaseID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
                OnDatabaseIDChanged();
            }
        }
        private int _DatabaseID;
        partial void OnDatabaseIDChanging(int value);
        partial void OnDatabaseIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Timestamp
        {
            get
            {
                return _Timestamp;
            }
            set
            {
                OnTimestampChanging(value);
                ReportPropertyChanging("Timestamp");
                // Timestamp is free text; passing false only forbids null, so no date or format
                // check happens and an empty string is kept as is.
                _Timestamp = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Timestamp");
                OnTimestampChanged();
            }
        }
        private string _Timestamp;
        partial void OnTimestampChanging(string value);
        partial void OnTimestampChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string DuePeriod
        {
            get
            {
                return _DuePeriod;
            }
            set
            {
                OnDuePeriodChanging(value);
                ReportPropertyChanging("DuePeriod");
                // Required but never parsed; any text, including an empty string, passes.
                _DuePeriod = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DuePeriod");
                OnDuePeriodChanged();
            }
        }
        private string _DuePeriod;
        partial void OnDuePeriodChanging(string value);
        partial void OnDuePeriodChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Items
        {
            get
            {
                return _Items;
            }
            set
            {
                OnItemsChanging(value);
                ReportPropertyChanging("Items");
                // Held as a string, so no check makes sure it is a count or non-negative.
                _Items = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Items");
                OnItemsChanged();
            }
        }
        private string _Items;
        partial void OnItemsChanging(string value);
        partial void OnItemsChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string DatetimeOfLastArchiving
        {
            get
            {
                return _DatetimeOfLastArchiving;
            }
            set
            {
                OnDatetimeOfLastArchivingChanging(value);
                ReportPropertyChanging("DatetimeOfLastArchiving");
                // Stored as text beside Timestamp; nothing here compares the two values or puts
                // them in order.
                _DatetimeOfLastArchiving = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DatetimeOfLastArchiving");
                OnDatetimeOfLastArchivingChanged();
            }
        }
        private string _DatetimeOfLastArchiving;
        partial void OnDatetimeOfLastArchivingChanging(string value);
        partial void OnDatetimeOfLastArchivingChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string DBReduction
        {
            get
            {
                return _DBReduction;
            }
            set
            {
                OnDBReductionChanging(value);
                ReportPropertyChanging("DBReduction");
                // Like the other strings, this column only refuses null; its content is not
                // parsed.
                _DBReduction = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DBReduction");
                OnDBReductionChanged();
            }
        }
        private string _DBReduction;
        partial void OnDBReductionChanging(string value);
        partial void OnDBReductionChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string DBReductionPercentage
        {
            get
            {
                return _DBReductionPercentage;
            }
            set
            {
                OnDBReductionPercentageChanging(value);
                ReportPropertyChanging("DBReductionPercentage");
                // No range or number check is made, so text such as "150" or "abc" is stored just
                // like "12".
                _DBReductionPercentage = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DBReductionPercentage");
                OnDBReductionPercentageChanged();
            }
        }
        private string _DBReductionPercentage;
        partial void OnDBReductionPercentageChanging(string value);
        partial void OnDBReductionPercentageChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string PerformedBy
        {
            get
            {
                return _PerformedBy;
            }
            set
            {
                OnPerformedByChanging(value);
                ReportPropertyChanging("PerformedBy");
                // A required text column; an empty string passes the null check.
                _PerformedBy = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PerformedBy");
                OnPerformedByChanged();
            }
        }
        private string _PerformedBy;
        partial void OnPerformedByChanging(string value);
        partial void OnPerformedByChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ApplicationVersion
        {
            get
            {
                return _ApplicationVersion;
            }
            set
            {
                OnApplicationVersionChanging(value);
                ReportPropertyChanging("ApplicationVersion");
                // Last column the factory fills; a null here throws only after all earlier
                // properties have been set on the new object.
                _ApplicationVersion = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ApplicationVersion");
                OnApplicationVersionChanged();
            }
        }
        private string _ApplicationVersion;
        partial void OnApplicationVersionChanging(string value);
        partial void OnApplicationVersionChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore leave the related object out of XML and SOAP output, while
        /// DataMember keeps it in DataContract output.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_LastRunOfDataArchive_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                // Returns null when no related S_DatabaseMasterData is held by the relationship
                // manager for this entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_LastRunOfDataArchive_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            // Writes through the EntityReference, so the relationship manager records the new
            // link; assigning null clears it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_LastRunOfDataArchive_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
        /// <summary>
        /// Browsable(false) hides the raw reference object from property grids and designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_LastRunOfDataArchive_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                // Null is ignored, so this setter never clears the link; a non-null reference is
                // passed to the relationship manager, which DataContract deserialization can use
                // because the property is a DataMember.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_LastRunOfDataArchive_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }

        #endregion

    }
}
