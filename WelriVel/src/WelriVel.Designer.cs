namespace WelriVel
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_FixingResult")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class S_FixingResult : EntityObject
    {
        public static S_FixingResult CreateS_FixingResult(int id, int databaseID, int taskID, string healthCheckResult)
        {
            S_FixingResult s_FixingResult = new S_FixingResult();
            s_FixingResult.ID = id;
            s_FixingResult.DatabaseID = databaseID;
            s_FixingResult.TaskID = taskID;
            s_FixingResult.HealthCheckResult = healthCheckResult;
            return s_FixingResult;
        }

        private int _ID;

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
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }

        private int _DatabaseID;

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
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
            }
        }

        private int _TaskID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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

        private string _HealthCheckResult;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string HealthCheckResult
        {
            get
            {
                return _HealthCheckResult;
            }
            set
            {
                ReportPropertyChanging("HealthCheckResult");
                _HealthCheckResult = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HealthCheckResult");
            }
        }

        private string _IssueFoundBeforeFixing;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IssueFoundBeforeFixing
        {
            get
            {
                return _IssueFoundBeforeFixing;
            }
            set
            {
                ReportPropertyChanging("IssueFoundBeforeFixing");
                _IssueFoundBeforeFixing = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("IssueFoundBeforeFixing");
            }
        }

        private string _FixingResult;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string FixingResult
        {
            get
            {
                return _FixingResult;
            }
            set
            {
                ReportPropertyChanging("FixingResult");
                _FixingResult = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FixingResult");
            }
        }

        private Nullable<int> _ResultID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> ResultID
        {
            get
            {
                return _ResultID;
            }
            set
            {
                ReportPropertyChanging("ResultID");
                _ResultID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ResultID");
            }
        }

        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_FixingResult_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_FixingResult_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_FixingResult_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
    
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_FixingResult_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_FixingResult_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_FixingResult_S_TaskMasterData", "S_TaskMasterData")]
        public S_TaskMasterData S_TaskMasterData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_S_FixingResult_S_TaskMasterData", "S_TaskMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_S_FixingResult_S_TaskMasterData", "S_TaskMasterData").Value = value;
            }
        }
    
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_TaskMasterData> S_TaskMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_S_FixingResult_S_TaskMasterData", "S_TaskMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_TaskMasterData>("RSPSrvModel.FK_S_FixingResult_S_TaskMasterData", "S_TaskMasterData", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_FixingResult_T_RawResult", "T_RawResult")]
        public T_RawResult T_RawResult
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<T_RawResult>("RSPSrvModel.FK_S_FixingResult_T_RawResult", "T_RawResult").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<T_RawResult>("RSPSrvModel.FK_S_FixingResult_T_RawResult", "T_RawResult").Value = value;
            }
        }
    
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<T_RawResult> T_RawResultReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<T_RawResult>("RSPSrvModel.FK_S_FixingResult_T_RawResult", "T_RawResult");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<T_RawResult>("RSPSrvModel.FK_S_FixingResult_T_RawResult", "T_RawResult", value);
                }
            }
        }

        #endregion
    }
    
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_HardwareInformation")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class S_HardwareInformation : EntityObject
    {
        public static S_HardwareInformation CreateS_HardwareInformation(int id, int customerID, global::System.DateTime updateDate, string machineName, string isB1Server, string operationSystem, string oSVersion, string hardwareType, string cPUType, string numberOfCPUs, string memory)
        {
            S_HardwareInformation s_HardwareInformation = new S_HardwareInformation();
            s_HardwareInformation.ID = id;
            s_HardwareInformation.CustomerID = customerID;
            s_HardwareInformation.UpdateDate = updateDate;
            s_HardwareInformation.MachineName = machineName;
            s_HardwareInformation.IsB1Server = isB1Server;
            s_HardwareInformation.OperationSystem = operationSystem;
            s_HardwareInformation.OSVersion = oSVersion;
            s_HardwareInformation.HardwareType = hardwareType;
            s_HardwareInformation.CPUType = cPUType;
            s_HardwareInformation.NumberOfCPUs = numberOfCPUs;
            s_HardwareInformation.Memory = memory;
            return s_HardwareInformation;
        }

        private int _ID;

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
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }

        private int _CustomerID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int CustomerID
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

        private global::System.DateTime _UpdateDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UpdateDate
        {
            get
            {
                return _UpdateDate;
            }
            set
            {
                ReportPropertyChanging("UpdateDate");
                _UpdateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateDate");
            }
        }

        private string _MachineName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string MachineName
        {
            get
            {
                return _MachineName;
            }
            set
            {
                ReportPropertyChanging("MachineName");
                _MachineName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MachineName");
            }
        }

        private string _IsB1Server;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string IsB1Server
        {
            get
            {
                return _IsB1Server;
            }
            set
            {
                ReportPropertyChanging("IsB1Server");
                _IsB1Server = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IsB1Server");
            }
        }

        private string _OperationSystem;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string OperationSystem
        {
            get
            {
                return _OperationSystem;
            }
            set
            {
                ReportPropertyChanging("OperationSystem");
                _OperationSystem = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("OperationSystem");
            }
        }

        private string _OSVersion;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string OSVersion
        {
            get
            {
                return _OSVersion;
            }
            set
            {
                ReportPropertyChanging("OSVersion");
                _OSVersion = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("OSVersion");
            }
        }

        private string _HardwareType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string HardwareType
        {
            get
            {
                return _HardwareType;
            }
            set
            {
                ReportPropertyChanging("HardwareType");
                _HardwareType = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HardwareType");
            }
        }

        private string _CPUType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string CPUType
        {
            get
            {
                return _CPUType;
            }
            set
            {
                ReportPropertyChanging("CPUType");
                _CPUType = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CPUType");
            }
        }

        private string _NumberOfCPUs;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string NumberOfCPUs
        {
            get
            {
                return _NumberOfCPUs;
            }
            set
            {
                ReportPropertyChanging("NumberOfCPUs");
                _NumberOfCPUs = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NumberOfCPUs");
            }
        }

        private string _Memory;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Memory
        {
            get
            {
                return _Memory;
            }
            set
            {
                ReportPropertyChanging("Memory");
                _Memory = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Memory");
            }
        }

        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_HardwareInformation_S_CustomerMasterData", "S_CustomerMasterData")]
        public S_CustomerMasterData S_CustomerMasterData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_HardwareInformation_S_CustomerMasterData", "S_CustomerMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_HardwareInformation_S_CustomerMasterData", "S_CustomerMasterData").Value = value;
            }
        }
    
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_CustomerMasterData> S_CustomerMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_HardwareInformation_S_CustomerMasterData", "S_CustomerMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_CustomerMasterData>("RSPSrvModel.FK_S_HardwareInformation_S_CustomerMasterData", "S_CustomerMasterData", value);
                }
            }
        }

        #endregion
    }
    
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_HealthCheckOnStepLevel")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class S_HealthCheckOnStepLevel : EntityObject
    {
        public static S_HealthCheckOnStepLevel CreateS_HealthCheckOnStepLevel(int id, int resultID, string stepName, string stepResult)
        {
            S_HealthCheckOnStepLevel s_HealthCheckOnStepLevel = new S_HealthCheckOnStepLevel();
            s_HealthCheckOnStepLevel.ID = id;
            s_HealthCheckOnStepLevel.ResultID = resultID;
            s_HealthCheckOnStepLevel.StepName = stepName;
            s_HealthCheckOnStepLevel.StepResult = stepResult;
            return s_HealthCheckOnStepLevel;
        }

        private int _ID;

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
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }

        private int _ResultID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ResultID
        {
            get
            {
                return _ResultID;
            }
            set
            {
                ReportPropertyChanging("ResultID");
                _ResultID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ResultID");
            }
        }

        private string _StepName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string StepName
        {
            get
            {
                return _StepName;
            }
            set
            {
                ReportPropertyChanging("StepName");
                _StepName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("StepName");
            }
        }

        private string _StepResult;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string StepResult
        {
            get
            {
                return _StepResult;
            }
            set
            {
                ReportPropertyChanging("StepResult");
                _StepResult = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("StepResult");
            }
        }

        private Nullable<int> _IssueID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> IssueID
        {
            get
            {
                return _IssueID;
            }
            set
            {
                ReportPropertyChanging("IssueID");
                _IssueID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IssueID");
            }
        }

        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_HealthCheckOnStepLevel_D_IssueList", "D_IssueList")]
        public D_IssueList D_IssueList
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<D_IssueList>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_D_IssueList", "D_IssueList").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<D_IssueList>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_D_IssueList", "D_IssueList").Value = value;
            }
        }
    
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<D_IssueList> D_IssueListReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<D_IssueList>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_D_IssueList", "D_IssueList");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<D_IssueList>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_D_IssueList", "D_IssueList", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_HealthCheckOnStepLevel_T_RawResult", "T_RawResult")]
        public T_RawResult T_RawResult
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<T_RawResult>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_T_RawResult", "T_RawResult").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<T_RawResult>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_T_RawResult", "T_RawResult").Value = value;
            }
        }
    
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<T_RawResult> T_RawResultReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<T_RawResult>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_T_RawResult", "T_RawResult");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<T_RawResult>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_T_RawResult", "T_RawResult", value);
                }
            }
        }

        #endregion
    }
}
