/*
 * Defines an Entity Framework entity in the RSPSrvModel model holding one row of document
 * statistics. It has four required members (a key, a database number, a timestamp and a document
 * number) plus nine optional text figures for counts, line sizes, UDF measures and based or
 * non-based documents. It also links to one document type and one database through the inherited
 * relationship manager, using two separate associations. Every scalar setter follows the same
 * route: partial Changing hook, change-tracker notice, validated write to the private field,
 * second notice, Changed hook. Only the key setter first checks whether the value actually
 * changed.
 */
namespace WelriVel
{
    /// <summary>
    /// There are no comments for WelriVel.RSPSrvModel.S_DocumentStatistics in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ID
    /// </KeyProperties>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_DocumentStatistics")]
    public partial class S_DocumentStatistics : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new S_DocumentStatistics object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="documentID">Initial value of the DocumentID property.</param>
        public static S_DocumentStatistics CreateS_DocumentStatistics(int id, int databaseID, global::System.DateTime timestamp, int documentID)
        {
            // Only the four non-nullable properties are set. Count, the three line figures, the
            // three UDF figures and the two document figures all start as null on the returned,
            // unattached instance.
            S_DocumentStatistics s_DocumentStatistics = new S_DocumentStatistics();
            // A fresh instance holds 0 in _ID, so id 0 skips the setter body entirely, while id 3
            // runs both hooks and both reports.
            s_DocumentStatistics.ID = id;
            // No argument here is a reference type, so the factory cannot fail on null input.
            // DatabaseID and DocumentID are stored as given, and neither navigation reference is
            // touched.
            s_DocumentStatistics.DatabaseID = databaseID;
            s_DocumentStatistics.Timestamp = timestamp;
            s_DocumentStatistics.DocumentID = documentID;
            return s_DocumentStatistics;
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
                // The comparison makes reassigning the current key a no-op. DatabaseID, DocumentID
                // and the string properties report a change even when the value is unchanged.
                if (_ID != value)
                {
                    // The hook and ReportPropertyChanging come before the store so that the
                    // tracker can capture the original key. An exception from OnIDChanging leaves
                    // _ID unchanged.
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private int _ID;
        partial void OnIDChanging(int value);
        partial void OnIDChanged();
    
        /// <summary>
        /// There are no comments for Property DatabaseID in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                // DatabaseID is written independently of the S_DatabaseMasterData reference below.
                // Changing one here does not update the other anywhere in this class.
                OnDatabaseIDChanging(value);
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
                OnDatabaseIDChanged();
            }
        }
        private int _DatabaseID;
        partial void OnDatabaseIDChanging(int value);
        partial void OnDatabaseIDChanged();
    
        /// <summary>
        /// There are no comments for Property Timestamp in the schema.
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
                // SetValidValue returns a DateTime unchanged, and its Kind is kept as supplied.
                _Timestamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Timestamp");
                OnTimestampChanged();
            }
        }
        private global::System.DateTime _Timestamp;
        partial void OnTimestampChanging(global::System.DateTime value);
        partial void OnTimestampChanged();
    
        /// <summary>
        /// There are no comments for Property DocumentID in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DocumentID
        {
            get
            {
                return _DocumentID;
            }
            set
            {
                // DocumentID is an ordinary required int. Nothing in this class ties it to the
                // D_DocumentType reference.
                OnDocumentIDChanging(value);
                ReportPropertyChanging("DocumentID");
                _DocumentID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DocumentID");
                OnDocumentIDChanged();
            }
        }
        private int _DocumentID;
        partial void OnDocumentIDChanging(int value);
        partial void OnDocumentIDChanged();
    
        /// <summary>
        /// There are no comments for Property Count in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Count
        {
            get
            {
                return _Count;
            }
            set
            {
                OnCountChanging(value);
                ReportPropertyChanging("Count");
                // Count and every later string in this class pass true to SetValidValue, so null
                // is stored rather than rejected, matching IsNullable=true. Counts are kept as
                // text, so "15" and "015" are different stored values.
                _Count = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Count");
                OnCountChanged();
            }
        }
        private string _Count;
        partial void OnCountChanging(string value);
        partial void OnCountChanged();
    
        /// <summary>
        /// There are no comments for Property MinLines in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MinLines
        {
            get
            {
                return _MinLines;
            }
            set
            {
                OnMinLinesChanging(value);
                ReportPropertyChanging("MinLines");
                // MinLines, MaxLines and AvgLines are set independently. Nothing checks that the
                // minimum is at most the average or the maximum, so MinLines "9" with MaxLines "4"
                // is stored as given.
                _MinLines = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MinLines");
                OnMinLinesChanged();
            }
        }
        private string _MinLines;
        partial void OnMinLinesChanging(string value);
        partial void OnMinLinesChanged();
    
        /// <summary>
        /// There are no comments for Property MaxLines in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MaxLines
        {
            get
            {
                return _MaxLines;
            }
            set
            {
                OnMaxLinesChanging(value);
                ReportPropertyChanging("MaxLines");
                _MaxLines = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MaxLines");
                OnMaxLinesChanged();
            }
        }
        private string _MaxLines;
        partial void OnMaxLinesChanging(string value);
        partial void OnMaxLinesChanged();
    
        /// <summary>
        /// There are no comments for Property AvgLines in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AvgLines
        {
            get
            {
                return _AvgLines;
            }
            set
            {
                OnAvgLinesChanging(value);
                ReportPropertyChanging("AvgLines");
                // AvgLines is not computed from MinLines and MaxLines here; whatever text the
                // caller assigns is kept.
                _AvgLines = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AvgLines");
                OnAvgLinesChanged();
            }
        }
        private string _AvgLines;
        partial void OnAvgLinesChanging(string value);
        partial void OnAvgLinesChanged();
    
        /// <summary>
        /// There are no comments for Property UDFs in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UDFs
        {
            get
            {
                return _UDFs;
            }
            set
            {
                OnUDFsChanging(value);
                ReportPropertyChanging("UDFs");
                // UDFs, UDFsInLines and UDFsSize are three separate nullable strings, and no
                // relation among them is enforced.
                _UDFs = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UDFs");
                OnUDFsChanged();
            }
        }
        private string _UDFs;
        partial void OnUDFsChanging(string value);
        partial void OnUDFsChanged();
    
        /// <summary>
        /// There are no comments for Property UDFsInLines in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UDFsInLines
        {
            get
            {
                return _UDFsInLines;
            }
            set
            {
                OnUDFsInLinesChanging(value);
                ReportPropertyChanging("UDFsInLines");
                _UDFsInLines = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UDFsInLines");
                OnUDFsInLinesChanged();
            }
        }
        private string _UDFsInLines;
        partial void OnUDFsInLinesChanging(string value);
        partial void OnUDFsInLinesChanged();
    
        /// <summary>
        /// There are no comments for Property UDFsSize in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UDFsSize
        {
            get
            {
                return _UDFsSize;
            }
            set
            {
                OnUDFsSizeChanging(value);
                ReportPropertyChanging("UDFsSize");
                _UDFsSize = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UDFsSize");
                OnUDFsSizeChanged();
            }
        }
        private string _UDFsSize;
        partial void OnUDFsSizeChanging(string value);
        partial void OnUDFsSizeChanged();
    
        /// <summary>
        /// There are no comments for Property NoneBasedDocument in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NoneBasedDocument
        {
            get
            {
                return _NoneBasedDocument;
            }
            set
            {
                OnNoneBasedDocumentChanging(value);
                ReportPropertyChanging("NoneBasedDocument");
                // NoneBasedDocument and BasedDocument are likewise free text, and their values are
                // not compared with Count.
                _NoneBasedDocument = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NoneBasedDocument");
                OnNoneBasedDocumentChanged();
            }
        }
        private string _NoneBasedDocument;
        partial void OnNoneBasedDocumentChanging(string value);
        partial void OnNoneBasedDocumentChanged();
    
        /// <summary>
        /// There are no comments for Property BasedDocument in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BasedDocument
        {
            get
            {
                return _BasedDocument;
            }
            set
            {
                OnBasedDocumentChanging(value);
                ReportPropertyChanging("BasedDocument");
                _BasedDocument = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BasedDocument");
                OnBasedDocumentChanged();
            }
        }
        private string _BasedDocument;
        partial void OnBasedDocumentChanging(string value);
        partial void OnBasedDocumentChanged();
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for D_DocumentType in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_DocumentStatistics_D_DocumentType", "D_DocumentType")]
        public WelriVel.D_DocumentType D_DocumentType
        {
            get
            {
                // Returns the related document type through the EntityReference for the
                // FK_S_DocumentStatistics_D_DocumentType association, or null when none is held.
                // XmlIgnore and SoapIgnore keep it out of XML serialization. DataMember with
                // IsReference=true lets DataContract serialization carry it and preserve shared
                // references.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.D_DocumentType>("RSPSrvModel.FK_S_DocumentStatistics_D_DocumentType", "D_DocumentType").Value;
            }
            // Assigning Value relinks this row to another document type; null removes the link but
            // leaves the document type entity alone.
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.D_DocumentType>("RSPSrvModel.FK_S_DocumentStatistics_D_DocumentType", "D_DocumentType").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for D_DocumentType in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<WelriVel.D_DocumentType> D_DocumentTypeReference
        {
            get
            {
                // Returns the reference object itself, so callers can use Load, IsLoaded or
                // EntityKey for the document type without reading Value.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.D_DocumentType>("RSPSrvModel.FK_S_DocumentStatistics_D_DocumentType", "D_DocumentType");
            }
            set
            {
                // A null assignment is skipped. A non-null reference goes to
                // InitializeRelatedReference, as when DataContract deserialization restores this
                // member.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WelriVel.D_DocumentType>("RSPSrvModel.FK_S_DocumentStatistics_D_DocumentType", "D_DocumentType", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for S_DatabaseMasterData in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_DocumentStatistics_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public WelriVel.S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                // Uses a different association, FK_S_DocumentStatistics_S_DatabaseMasterData, so
                // this reference is tracked apart from the document type one. The getter returns
                // null when no database is related.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_DocumentStatistics_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            // Setting Value replaces the related database; null clears the link. The association
            // and role strings must match the getter and the model exactly.
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_DocumentStatistics_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for S_DatabaseMasterData in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<WelriVel.S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                // Exposes the EntityReference for the database association, hidden from designers
                // by Browsable(false).
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_DocumentStatistics_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                // Null is ignored, so this property cannot clear the reference. A non-null value
                // is installed through InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_DocumentStatistics_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }
    
        #endregion
    }
}
