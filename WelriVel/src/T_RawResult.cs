/*
 * Defines an Entity Framework entity for one raw result row, keyed by ID, with a task ID, a
 * timestamp, version and status strings, an XML payload, and an optional HTML path, binary file
 * name and bytes. Every scalar setter wraps its field write between ReportPropertyChanging and
 * ReportPropertyChanged so the change tracker records the edit, and passes the value through
 * StructuralObject.SetValidValue to apply the nullability the EDM attributes declare. Related
 * entities are not held in fields: each navigation property asks the RelationshipManager for a
 * collection or reference by association and role name, so those strings must match the
 * RSPSrvModel model exactly.
 */
namespace WelriVel
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// The EdmEntityType namespace and name bind this class to the model's T_RawResult entity type,
    /// and DataContract with IsReference lets shared or circular object graphs serialize without
    /// duplicating entities.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="RSPSrvModel", Name="T_RawResult")]
    public class T_RawResult : EntityObject
    {
        /// <summary>
        /// Sets only the non-nullable scalars, so DatabaseID, HtmlFilePath, BinaryFileName and
        /// BinaryData stay null until assigned. Passing null for rSPVersion, resultStatus or
        /// xmlData fails inside their setters, because those setters call SetValidValue with
        /// nullability false.
        /// </summary>
        public static T_RawResult CreateT_RawResult(int id, int taskID, global::System.DateTime timestamp, string rSPVersion, string resultStatus, string xmlData)
        {
            T_RawResult t_RawResult = new T_RawResult();
            t_RawResult.ID = id;
            t_RawResult.TaskID = taskID;
            t_RawResult.Timestamp = timestamp;
            t_RawResult.RSPVersion = rSPVersion;
            t_RawResult.ResultStatus = resultStatus;
            t_RawResult.XmlData = xmlData;
            return t_RawResult;
        }
    
        /// <summary>
        /// Backing field for the entity key; it is the only property marked EntityKeyProperty=true.
        /// </summary>
        private int _ID;
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Assigning the same key value is a no-op, so no change notification is raised;
                // the setters of the other properties report a change even when the value is
                // equal.
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
    
        /// <summary>
        /// Nullable foreign-key column; no navigation in this class is bound to it by name, so
        /// setting it does not by itself update S_DatabaseMasterData.
        /// </summary>
        private Nullable<int> _DatabaseID;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                // Reports a change even when the new value equals the old one, so the property can
                // be marked modified without its value differing.
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
            }
        }
    
        private int _TaskID;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int TaskID
        {
            get
            {
                return _TaskID;
            }
            set
            {
                ReportPropertyChanging("TaskID");
                _TaskID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TaskID");
            }
        }
    
        private global::System.DateTime _Timestamp;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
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
    
        /// <summary>
        /// Required string: the setter calls SetValidValue with false, so null is rejected while an
        /// empty string is accepted.
        /// </summary>
        private string _RSPVersion;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string RSPVersion
        {
            get
            {
                return _RSPVersion;
            }
            set
            {
                ReportPropertyChanging("RSPVersion");
                _RSPVersion = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RSPVersion");
            }
        }
    
        private string _ResultStatus;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string ResultStatus
        {
            get
            {
                return _ResultStatus;
            }
            set
            {
                ReportPropertyChanging("ResultStatus");
                _ResultStatus = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ResultStatus");
            }
        }
    
        private string _XmlData;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string XmlData
        {
            get
            {
                return _XmlData;
            }
            set
            {
                ReportPropertyChanging("XmlData");
                _XmlData = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("XmlData");
            }
        }
    
        /// <summary>
        /// Optional string: SetValidValue is called with true here and for BinaryFileName, so null
        /// is stored as is.
        /// </summary>
        private string _HtmlFilePath;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string HtmlFilePath
        {
            get
            {
                return _HtmlFilePath;
            }
            set
            {
                ReportPropertyChanging("HtmlFilePath");
                _HtmlFilePath = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HtmlFilePath");
            }
        }
    
        private string _BinaryFileName;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string BinaryFileName
        {
            get
            {
                return _BinaryFileName;
            }
            set
            {
                ReportPropertyChanging("BinaryFileName");
                _BinaryFileName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BinaryFileName");
            }
        }
    
        /// <summary>
        /// Optional binary column mapped as a nullable byte array.
        /// </summary>
        private byte[] _BinaryData;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public byte[] BinaryData
        {
            get
            {
                // Unlike the other getters, this one returns the array through
                // StructuralObject.GetValidValue rather than the field itself.
                return StructuralObject.GetValidValue(_BinaryData);
            }
            set
            {
                ReportPropertyChanging("BinaryData");
                _BinaryData = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BinaryData");
            }
        }
    
        /// <summary>
        /// One-to-many navigation: the collection is fetched from the RelationshipManager on each
        /// get rather than cached, and XmlIgnore and SoapIgnore keep it out of XML and SOAP
        /// serialization while DataMember keeps it in data-contract serialization.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_CustomizedSolution_ResultID_T_RawResult", "S_CustomizedSolution")]
        public EntityCollection<S_CustomizedSolution> S_CustomizedSolution
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_CustomizedSolution>("RSPSrvModel.FK_S_CustomizedSolution_ResultID_T_RawResult", "S_CustomizedSolution");
            }
            set
            {
                // A null assignment is ignored, so this setter cannot detach the collection; a
                // non-null collection is handed to InitializeRelatedCollection to become the
                // related end.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_CustomizedSolution>("RSPSrvModel.FK_S_CustomizedSolution_ResultID_T_RawResult", "S_CustomizedSolution", value);
                }
            }
        }
    
        /// <summary>
        /// Many-to-one navigation: reading it returns the Value of the EntityReference for this
        /// association, which is null when no related entity is loaded or attached.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_T_RawResult_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_T_RawResult_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            // Unlike the collection setters, this one does not ignore null: assigning null writes
            // null into the reference's Value.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_T_RawResult_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself so callers can load or inspect the relationship
        /// without going through the single related object; Browsable(false) hides it from property
        /// grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_T_RawResult_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                // A null assignment leaves the existing reference untouched; only a non-null
                // reference is passed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_T_RawResult_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }
    
        /// <summary>
        /// Same pattern as S_CustomizedSolution, but bound to the FK_S_FixingResult_T_RawResult
        /// association.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_FixingResult_T_RawResult", "S_FixingResult")]
        public EntityCollection<S_FixingResult> S_FixingResult
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_FixingResult>("RSPSrvModel.FK_S_FixingResult_T_RawResult", "S_FixingResult");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_FixingResult>("RSPSrvModel.FK_S_FixingResult_T_RawResult", "S_FixingResult", value);
                }
            }
        }
    
        /// <summary>
        /// Same pattern again, bound to FK_S_HealthCheckOnStepLevel_T_RawResult; the role name
        /// passed to each RelationshipManager call must equal the target role in the model.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_S_HealthCheckOnStepLevel_T_RawResult", "S_HealthCheckOnStepLevel")]
        public EntityCollection<S_HealthCheckOnStepLevel> S_HealthCheckOnStepLevel
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<S_HealthCheckOnStepLevel>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_T_RawResult", "S_HealthCheckOnStepLevel");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<S_HealthCheckOnStepLevel>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_T_RawResult", "S_HealthCheckOnStepLevel", value);
                }
            }
        }
    
        /// <summary>
        /// Many-to-one navigation through FK_T_RawResult_S_TaskMasterData; TaskID is a separate
        /// scalar, so this code does not keep the two in step.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("RSPSrvModel", "FK_T_RawResult_S_TaskMasterData", "S_TaskMasterData")]
        public S_TaskMasterData S_TaskMasterData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_T_RawResult_S_TaskMasterData", "S_TaskMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_T_RawResult_S_TaskMasterData", "S_TaskMasterData").Value = value;
            }
        }
        /// <summary>
        /// Raw EntityReference for the task association, following the same get and set rules as
        /// S_DatabaseMasterDataReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_TaskMasterData> S_TaskMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_T_RawResult_S_TaskMasterData", "S_TaskMasterData");
            }
            set
            {
                // As with the other reference setter, null is ignored here and a non-null
                // reference is passed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_T_RawResult_S_TaskMasterData", "S_TaskMasterData", value);
                }
            }
        }
    }
}
