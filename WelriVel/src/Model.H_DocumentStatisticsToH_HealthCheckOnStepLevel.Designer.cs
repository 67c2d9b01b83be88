namespace WelriVel
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_DocumentStatistics")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class H_DocumentStatistics : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new H_DocumentStatistics object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="documentID">Initial value of the DocumentID property.</param>
        public static H_DocumentStatistics CreateH_DocumentStatistics(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 databaseID, global::System.DateTime timestamp, global::System.Int32 documentID)
        {
            H_DocumentStatistics h_DocumentStatistics = new H_DocumentStatistics();
            h_DocumentStatistics.ID = id;
            h_DocumentStatistics.S_ID = s_ID;
            h_DocumentStatistics.DatabaseID = databaseID;
            h_DocumentStatistics.Timestamp = timestamp;
            h_DocumentStatistics.DocumentID = documentID;
            return h_DocumentStatistics;
        }

        #endregion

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
                if (_ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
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
                this.ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("S_ID");
            }
        }
        private global::System.Int32 _S_ID;
    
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
                this.ReportPropertyChanging("DatabaseID");
                _DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DatabaseID");
            }
        }
        private global::System.Int32 _DatabaseID;
    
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
                this.ReportPropertyChanging("Timestamp");
                _Timestamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Timestamp");
            }
        }
        private global::System.DateTime _Timestamp;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 DocumentID
        {
            get
            {
                return _DocumentID;
            }
            set
            {
                this.ReportPropertyChanging("DocumentID");
                _DocumentID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DocumentID");
            }
        }
        private global::System.Int32 _DocumentID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Count
        {
            get
            {
                return _Count;
            }
            set
            {
                this.ReportPropertyChanging("Count");
                _Count = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Count");
            }
        }
        private global::System.String _Count;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MinLines
        {
            get
            {
                return _MinLines;
            }
            set
            {
                this.ReportPropertyChanging("MinLines");
                _MinLines = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("MinLines");
            }
        }
        private global::System.String _MinLines;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MaxLines
        {
            get
            {
                return _MaxLines;
            }
            set
            {
                this.ReportPropertyChanging("MaxLines");
                _MaxLines = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("MaxLines");
            }
        }
        private global::System.String _MaxLines;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String AvgLines
        {
            get
            {
                return _AvgLines;
            }
            set
            {
                this.ReportPropertyChanging("AvgLines");
                _AvgLines = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("AvgLines");
            }
        }
        private global::System.String _AvgLines;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String UDFs
        {
            get
            {
                return _UDFs;
            }
            set
            {
                this.ReportPropertyChanging("UDFs");
                _UDFs = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("UDFs");
            }
        }
        private global::System.String _UDFs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String UDFsInLines
        {
            get
            {
                return _UDFsInLines;
            }
            set
            {
                this.ReportPropertyChanging("UDFsInLines");
                _UDFsInLines = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("UDFsInLines");
            }
        }
        private global::System.String _UDFsInLines;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String UDFsSize
        {
            get
            {
                return _UDFsSize;
            }
            set
            {
                this.ReportPropertyChanging("UDFsSize");
                _UDFsSize = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("UDFsSize");
            }
        }
        private global::System.String _UDFsSize;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NoneBasedDocument
        {
            get
            {
                return _NoneBasedDocument;
            }
            set
            {
                this.ReportPropertyChanging("NoneBasedDocument");
                _NoneBasedDocument = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("NoneBasedDocument");
            }
        }
        private global::System.String _NoneBasedDocument;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BasedDocument
        {
            get
            {
                return _BasedDocument;
            }
            set
            {
                this.ReportPropertyChanging("BasedDocument");
                _BasedDocument = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("BasedDocument");
            }
        }
        private global::System.String _BasedDocument;

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_FixingResult")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class H_FixingResult : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new H_FixingResult object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="taskID">Initial value of the TaskID property.</param>
        /// <param name="healthCheckResult">Initial value of the HealthCheckResult property.</param>
        public static H_FixingResult CreateH_FixingResult(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 databaseID, global::System.Int32 taskID, global::System.String healthCheckResult)
        {
            H_FixingResult h_FixingResult = new H_FixingResult();
            h_FixingResult.ID = id;
            h_FixingResult.S_ID = s_ID;
            h_FixingResult.DatabaseID = databaseID;
            h_FixingResult.TaskID = taskID;
            h_FixingResult.HealthCheckResult = healthCheckResult;
            return h_FixingResult;
        }
        #endregion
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
                if (_ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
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
                this.ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("S_ID");
            }
        }
        private global::System.Int32 _S_ID;
    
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
                this.ReportPropertyChanging("DatabaseID");
                _DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DatabaseID");
            }
        }
        private global::System.Int32 _DatabaseID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 TaskID
        {
            get
            {
                return _TaskID;
            }
            set
            {
                this.ReportPropertyChanging("TaskID");
                _TaskID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TaskID");
            }
        }
        private global::System.Int32 _TaskID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HealthCheckResult
        {
            get
            {
                return _HealthCheckResult;
            }
            set
            {
                this.ReportPropertyChanging("HealthCheckResult");
                _HealthCheckResult = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("HealthCheckResult");
            }
        }
        private global::System.String _HealthCheckResult;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IssueFoundBeforeFixing
        {
            get
            {
                return _IssueFoundBeforeFixing;
            }
            set
            {
                this.ReportPropertyChanging("IssueFoundBeforeFixing");
                _IssueFoundBeforeFixing = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("IssueFoundBeforeFixing");
            }
        }
        private global::System.String _IssueFoundBeforeFixing;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FixingResult
        {
            get
            {
                return _FixingResult;
            }
            set
            {
                this.ReportPropertyChanging("FixingResult");
                _FixingResult = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("FixingResult");
            }
        }
        private global::System.String _FixingResult;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> ResultID
        {
            get
            {
                return _ResultID;
            }
            set
            {
                this.ReportPropertyChanging("ResultID");
                _ResultID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ResultID");
            }
        }
        private global::System.Nullable<global::System.Int32> _ResultID;

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_HardwareInformation")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class H_HardwareInformation : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new H_HardwareInformation object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="updateDate">Initial value of the UpdateDate property.</param>
        /// <param name="machineName">Initial value of the MachineName property.</param>
        /// <param name="isB1Server">Initial value of the IsB1Server property.</param>
        /// <param name="operationSystem">Initial value of the OperationSystem property.</param>
        /// <param name="oSVersion">Initial value of the OSVersion property.</param>
        /// <param name="hardwareType">Initial value of the HardwareType property.</param>
        /// <param name="cPUType">Initial value of the CPUType property.</param>
        /// <param name="numberOfCPUs">Initial value of the NumberOfCPUs property.</param>
        /// <param name="memory">Initial value of the Memory property.</param>
        public static H_HardwareInformation CreateH_HardwareInformation(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 customerID, global::System.DateTime updateDate, global::System.String machineName, global::System.String isB1Server, global::System.String operationSystem, global::System.String oSVersion, global::System.String hardwareType, global::System.String cPUType, global::System.String numberOfCPUs, global::System.String memory)
        {
            H_HardwareInformation h_HardwareInformation = new H_HardwareInformation();
            h_HardwareInformation.ID = id;
            h_HardwareInformation.S_ID = s_ID;
            h_HardwareInformation.CustomerID = customerID;
            h_HardwareInformation.UpdateDate = updateDate;
            h_HardwareInformation.MachineName = machineName;
            h_HardwareInformation.IsB1Server = isB1Server;
            h_HardwareInformation.OperationSystem = operationSystem;
            h_HardwareInformation.OSVersion = oSVersion;
            h_HardwareInformation.HardwareType = hardwareType;
            h_HardwareInformation.CPUType = cPUType;
            h_HardwareInformation.NumberOfCPUs = numberOfCPUs;
            h_HardwareInformation.Memory = memory;
            return h_HardwareInformation;
        }
        #endregion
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
                if (_ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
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
                this.ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("S_ID");
            }
        }
        private global::System.Int32 _S_ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                this.ReportPropertyChanging("CustomerID");
                _CustomerID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CustomerID");
            }
        }
        private global::System.Int32 _CustomerID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime UpdateDate
        {
            get
            {
                return _UpdateDate;
            }
            set
            {
                this.ReportPropertyChanging("UpdateDate");
                _UpdateDate = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UpdateDate");
            }
        }
        private global::System.DateTime _UpdateDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MachineName
        {
            get
            {
                return _MachineName;
            }
            set
            {
                this.ReportPropertyChanging("MachineName");
                _MachineName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("MachineName");
            }
        }
        private global::System.String _MachineName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IsB1Server
        {
            get
            {
                return _IsB1Server;
            }
            set
            {
                this.ReportPropertyChanging("IsB1Server");
                _IsB1Server = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("IsB1Server");
            }
        }
        private global::System.String _IsB1Server;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OperationSystem
        {
            get
            {
                return _OperationSystem;
            }
            set
            {
                this.ReportPropertyChanging("OperationSystem");
                _OperationSystem = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("OperationSystem");
            }
        }
        private global::System.String _OperationSystem;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OSVersion
        {
            get
            {
                return _OSVersion;
            }
            set
            {
                this.ReportPropertyChanging("OSVersion");
                _OSVersion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("OSVersion");
            }
        }
        private global::System.String _OSVersion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HardwareType
        {
            get
            {
                return _HardwareType;
            }
            set
            {
                this.ReportPropertyChanging("HardwareType");
                _HardwareType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("HardwareType");
            }
        }
        private global::System.String _HardwareType;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CPUType
        {
            get
            {
                return _CPUType;
            }
            set
            {
                this.ReportPropertyChanging("CPUType");
                _CPUType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("CPUType");
            }
        }
        private global::System.String _CPUType;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfCPUs
        {
            get
            {
                return _NumberOfCPUs;
            }
            set
            {
                this.ReportPropertyChanging("NumberOfCPUs");
                _NumberOfCPUs = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("NumberOfCPUs");
            }
        }
        private global::System.String _NumberOfCPUs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Memory
        {
            get
            {
                return _Memory;
            }
            set
            {
                this.ReportPropertyChanging("Memory");
                _Memory = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Memory");
            }
        }
        private global::System.String _Memory;

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_HealthCheckOnStepLevel")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class H_HealthCheckOnStepLevel : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new H_HealthCheckOnStepLevel object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="resultID">Initial value of the ResultID property.</param>
        /// <param name="stepName">Initial value of the StepName property.</param>
        /// <param name="stepResult">Initial value of the StepResult property.</param>
        public static H_HealthCheckOnStepLevel CreateH_HealthCheckOnStepLevel(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 resultID, global::System.String stepName, global::System.String stepResult)
        {
            H_HealthCheckOnStepLevel h_HealthCheckOnStepLevel = new H_HealthCheckOnStepLevel();
            h_HealthCheckOnStepLevel.ID = id;
            h_HealthCheckOnStepLevel.S_ID = s_ID;
            h_HealthCheckOnStepLevel.ResultID = resultID;
            h_HealthCheckOnStepLevel.StepName = stepName;
            h_HealthCheckOnStepLevel.StepResult = stepResult;
            return h_HealthCheckOnStepLevel;
        }
        #endregion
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
                if (_ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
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
                this.ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("S_ID");
            }
        }
        private global::System.Int32 _S_ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ResultID
        {
            get
            {
                return _ResultID;
            }
            set
            {
                this.ReportPropertyChanging("ResultID");
                _ResultID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ResultID");
            }
        }
        private global::System.Int32 _ResultID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String StepName
        {
            get
            {
                return _StepName;
            }
            set
            {
                this.ReportPropertyChanging("StepName");
                _StepName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("StepName");
            }
        }
        private global::System.String _StepName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String StepResult
        {
            get
            {
                return _StepResult;
            }
            set
            {
                this.ReportPropertyChanging("StepResult");
                _StepResult = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("StepResult");
            }
        }
        private global::System.String _StepResult;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IssueID
        {
            get
            {
                return _IssueID;
            }
            set
            {
                this.ReportPropertyChanging("IssueID");
                _IssueID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IssueID");
            }
        }
        private global::System.Nullable<global::System.Int32> _IssueID;

        #endregion

    }
}
