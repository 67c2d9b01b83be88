namespace WelriVel
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_Networking")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class H_Networking : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new H_Networking object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="machineName">Initial value of the MachineName property.</param>
        /// <param name="numberOfNICInstalled">Initial value of the NumberOfNICInstalled property.</param>
        /// <param name="numberOfPortsOpening">Initial value of the NumberOfPortsOpening property.</param>
        /// <param name="vPNOrBroadband">Initial value of the VPNOrBroadband property.</param>
        /// <param name="networkType">Initial value of the NetworkType property.</param>
        public static H_Networking CreateH_Networking(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 customerID, global::System.DateTime timestamp, global::System.String machineName, global::System.String numberOfNICInstalled, global::System.String numberOfPortsOpening, global::System.String vPNOrBroadband, global::System.String networkType)
        {
            H_Networking h_Networking = new H_Networking();
            h_Networking.ID = id;
            h_Networking.S_ID = s_ID;
            h_Networking.CustomerID = customerID;
            h_Networking.Timestamp = timestamp;
            h_Networking.MachineName = machineName;
            h_Networking.NumberOfNICInstalled = numberOfNICInstalled;
            h_Networking.NumberOfPortsOpening = numberOfPortsOpening;
            h_Networking.VPNOrBroadband = vPNOrBroadband;
            h_Networking.NetworkType = networkType;
            return h_Networking;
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
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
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
        public global::System.Int32 CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                OnCustomerIDChanging(value);
                ReportPropertyChanging("CustomerID");
                _CustomerID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CustomerID");
                OnCustomerIDChanged();
            }
        }
        private global::System.Int32 _CustomerID;
        partial void OnCustomerIDChanging(global::System.Int32 value);
        partial void OnCustomerIDChanged();
    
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
        public global::System.String MachineName
        {
            get
            {
                return _MachineName;
            }
            set
            {
                OnMachineNameChanging(value);
                ReportPropertyChanging("MachineName");
                _MachineName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MachineName");
                OnMachineNameChanged();
            }
        }
        private global::System.String _MachineName;
        partial void OnMachineNameChanging(global::System.String value);
        partial void OnMachineNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfNICInstalled
        {
            get
            {
                return _NumberOfNICInstalled;
            }
            set
            {
                OnNumberOfNICInstalledChanging(value);
                ReportPropertyChanging("NumberOfNICInstalled");
                _NumberOfNICInstalled = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NumberOfNICInstalled");
                OnNumberOfNICInstalledChanged();
            }
        }
        private global::System.String _NumberOfNICInstalled;
        partial void OnNumberOfNICInstalledChanging(global::System.String value);
        partial void OnNumberOfNICInstalledChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfPortsOpening
        {
            get
            {
                return _NumberOfPortsOpening;
            }
            set
            {
                OnNumberOfPortsOpeningChanging(value);
                ReportPropertyChanging("NumberOfPortsOpening");
                _NumberOfPortsOpening = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NumberOfPortsOpening");
                OnNumberOfPortsOpeningChanged();
            }
        }
        private global::System.String _NumberOfPortsOpening;
        partial void OnNumberOfPortsOpeningChanging(global::System.String value);
        partial void OnNumberOfPortsOpeningChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VPNOrBroadband
        {
            get
            {
                return _VPNOrBroadband;
            }
            set
            {
                OnVPNOrBroadbandChanging(value);
                ReportPropertyChanging("VPNOrBroadband");
                _VPNOrBroadband = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("VPNOrBroadband");
                OnVPNOrBroadbandChanged();
            }
        }
        private global::System.String _VPNOrBroadband;
        partial void OnVPNOrBroadbandChanging(global::System.String value);
        partial void OnVPNOrBroadbandChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NetworkType
        {
            get
            {
                return _NetworkType;
            }
            set
            {
                OnNetworkTypeChanging(value);
                ReportPropertyChanging("NetworkType");
                _NetworkType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NetworkType");
                OnNetworkTypeChanged();
            }
        }
        private global::System.String _NetworkType;
        partial void OnNetworkTypeChanging(global::System.String value);
        partial void OnNetworkTypeChanged();

        #endregion

    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_NumberOfFMS")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class H_NumberOfFMS : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new H_NumberOfFMS object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="formID">Initial value of the FormID property.</param>
        public static H_NumberOfFMS CreateH_NumberOfFMS(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 databaseID, global::System.String formID)
        {
            H_NumberOfFMS h_NumberOfFMS = new H_NumberOfFMS();
            h_NumberOfFMS.ID = id;
            h_NumberOfFMS.S_ID = s_ID;
            h_NumberOfFMS.DatabaseID = databaseID;
            h_NumberOfFMS.FormID = formID;
            return h_NumberOfFMS;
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
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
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
        public global::System.String FormID
        {
            get
            {
                return _FormID;
            }
            set
            {
                OnFormIDChanging(value);
                ReportPropertyChanging("FormID");
                _FormID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FormID");
                OnFormIDChanged();
            }
        }
        private global::System.String _FormID;
        partial void OnFormIDChanging(global::System.String value);
        partial void OnFormIDChanged();
    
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
                OnCountChanging(value);
                ReportPropertyChanging("Count");
                _Count = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Count");
                OnCountChanged();
            }
        }
        private global::System.String _Count;
        partial void OnCountChanging(global::System.String value);
        partial void OnCountChanged();

        #endregion

    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_RawResult")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class H_RawResult : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new H_RawResult object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="taskID">Initial value of the TaskID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="rSPVersion">Initial value of the RSPVersion property.</param>
        /// <param name="resultStatus">Initial value of the ResultStatus property.</param>
        /// <param name="xmlData">Initial value of the XmlData property.</param>
        /// <param name="htmlFilePath">Initial value of the HtmlFilePath property.</param>
        public static H_RawResult CreateH_RawResult(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 taskID, global::System.DateTime timestamp, global::System.String rSPVersion, global::System.String resultStatus, global::System.String xmlData, global::System.String htmlFilePath)
        {
            H_RawResult h_RawResult = new H_RawResult();
            h_RawResult.ID = id;
            h_RawResult.S_ID = s_ID;
            h_RawResult.TaskID = taskID;
            h_RawResult.Timestamp = timestamp;
            h_RawResult.RSPVersion = rSPVersion;
            h_RawResult.ResultStatus = resultStatus;
            h_RawResult.XmlData = xmlData;
            h_RawResult.HtmlFilePath = htmlFilePath;
            return h_RawResult;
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
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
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
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                OnDatabaseIDChanging(value);
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
                OnDatabaseIDChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _DatabaseID;
        partial void OnDatabaseIDChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnDatabaseIDChanged();
    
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
                OnTaskIDChanging(value);
                ReportPropertyChanging("TaskID");
                _TaskID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TaskID");
                OnTaskIDChanged();
            }
        }
        private global::System.Int32 _TaskID;
        partial void OnTaskIDChanging(global::System.Int32 value);
        partial void OnTaskIDChanged();
    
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
        public global::System.String RSPVersion
        {
            get
            {
                return _RSPVersion;
            }
            set
            {
                OnRSPVersionChanging(value);
                ReportPropertyChanging("RSPVersion");
                _RSPVersion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RSPVersion");
                OnRSPVersionChanged();
            }
        }
        private global::System.String _RSPVersion;
        partial void OnRSPVersionChanging(global::System.String value);
        partial void OnRSPVersionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ResultStatus
        {
            get
            {
                return _ResultStatus;
            }
            set
            {
                OnResultStatusChanging(value);
                ReportPropertyChanging("ResultStatus");
                _ResultStatus = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ResultStatus");
                OnResultStatusChanged();
            }
        }
        private global::System.String _ResultStatus;
        partial void OnResultStatusChanging(global::System.String value);
        partial void OnResultStatusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String XmlData
        {
            get
            {
                return _XmlData;
            }
            set
            {
                OnXmlDataChanging(value);
                ReportPropertyChanging("XmlData");
                _XmlData = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("XmlData");
                OnXmlDataChanged();
            }
        }
        private global::System.String _XmlData;
        partial void OnXmlDataChanging(global::System.String value);
        partial void OnXmlDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HtmlFilePath
        {
            get
            {
                return _HtmlFilePath;
            }
            set
            {
                OnHtmlFilePathChanging(value);
                ReportPropertyChanging("HtmlFilePath");
                _HtmlFilePath = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HtmlFilePath");
                OnHtmlFilePathChanged();
            }
        }
        private global::System.String _HtmlFilePath;
        partial void OnHtmlFilePathChanging(global::System.String value);
        partial void OnHtmlFilePathChanged();

        #endregion

    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_RSPStatus")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class H_RSPStatus : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new H_RSPStatus object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="databaseConnection">Initial value of the DatabaseConnection property.</param>
        /// <param name="eMailConnection">Initial value of the EMailConnection property.</param>
        /// <param name="sAPConnection">Initial value of the SAPConnection property.</param>
        /// <param name="checkForNewContent">Initial value of the CheckForNewContent property.</param>
        /// <param name="uploadResultToSAP">Initial value of the UploadResultToSAP property.</param>
        /// <param name="tasksToBeApproved">Initial value of the TasksToBeApproved property.</param>
        /// <param name="rejectedTasks">Initial value of the RejectedTasks property.</param>
        /// <param name="resultsToBeApproved">Initial value of the ResultsToBeApproved property.</param>
        /// <param name="rejectedResults">Initial value of the RejectedResults property.</param>
        /// <param name="approvedResultsToBeSentToSAP">Initial value of the ApprovedResultsToBeSentToSAP property.</param>
        /// <param name="correctionToBePerformed">Initial value of the CorrectionToBePerformed property.</param>
        /// <param name="healthChecksIndicatingIssue">Initial value of the HealthChecksIndicatingIssue property.</param>
        /// <param name="rSPDatabaseSize">Initial value of the RSPDatabaseSize property.</param>
        public static H_RSPStatus CreateH_RSPStatus(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 customerID, global::System.DateTime timestamp, global::System.String databaseConnection, global::System.String eMailConnection, global::System.String sAPConnection, global::System.String checkForNewContent, global::System.String uploadResultToSAP, global::System.String tasksToBeApproved, global::System.String rejectedTasks, global::System.String resultsToBeApproved, global::System.String rejectedResults, global::System.String approvedResultsToBeSentToSAP, global::System.String correctionToBePerformed, global::System.String healthChecksIndicatingIssue, global::System.String rSPDatabaseSize)
        {
            H_RSPStatus h_RSPStatus = new H_RSPStatus();
            h_RSPStatus.ID = id;
            h_RSPStatus.S_ID = s_ID;
            h_RSPStatus.CustomerID = customerID;
            h_RSPStatus.Timestamp = timestamp;
            h_RSPStatus.DatabaseConnection = databaseConnection;
            h_RSPStatus.EMailConnection = eMailConnection;
            h_RSPStatus.SAPConnection = sAPConnection;
            h_RSPStatus.CheckForNewContent = checkForNewContent;
            h_RSPStatus.UploadResultToSAP = uploadResultToSAP;
            h_RSPStatus.TasksToBeApproved = tasksToBeApproved;
            h_RSPStatus.RejectedTasks = rejectedTasks;
            h_RSPStatus.ResultsToBeApproved = resultsToBeApproved;
            h_RSPStatus.RejectedResults = rejectedResults;
            h_RSPStatus.ApprovedResultsToBeSentToSAP = approvedResultsToBeSentToSAP;
            h_RSPStatus.CorrectionToBePerformed = correctionToBePerformed;
            h_RSPStatus.HealthChecksIndicatingIssue = healthChecksIndicatingIssue;
            h_RSPStatus.RSPDatabaseSize = rSPDatabaseSize;
            return h_RSPStatus;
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
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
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
        public global::System.Int32 CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                OnCustomerIDChanging(value);
                ReportPropertyChanging("CustomerID");
                _CustomerID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CustomerID");
                OnCustomerIDChanged();
            }
        }
        private global::System.Int32 _CustomerID;
        partial void OnCustomerIDChanging(global::System.Int32 value);
        partial void OnCustomerIDChanged();
    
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
        public global::System.String DatabaseConnection
        {
            get
            {
                return _DatabaseConnection;
            }
            set
            {
                OnDatabaseConnectionChanging(value);
                ReportPropertyChanging("DatabaseConnection");
                _DatabaseConnection = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DatabaseConnection");
                OnDatabaseConnectionChanged();
            }
        }
        private global::System.String _DatabaseConnection;
        partial void OnDatabaseConnectionChanging(global::System.String value);
        partial void OnDatabaseConnectionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String EMailConnection
        {
            get
            {
                return _EMailConnection;
            }
            set
            {
                OnEMailConnectionChanging(value);
                ReportPropertyChanging("EMailConnection");
                _EMailConnection = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EMailConnection");
                OnEMailConnectionChanged();
            }
        }
        private global::System.String _EMailConnection;
        partial void OnEMailConnectionChanging(global::System.String value);
        partial void OnEMailConnectionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SAPConnection
        {
            get
            {
                return _SAPConnection;
            }
            set
            {
                OnSAPConnectionChanging(value);
                ReportPropertyChanging("SAPConnection");
                _SAPConnection = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SAPConnection");
                OnSAPConnectionChanged();
            }
        }
        private global::System.String _SAPConnection;
        partial void OnSAPConnectionChanging(global::System.String value);
        partial void OnSAPConnectionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CheckForNewContent
        {
            get
            {
                return _CheckForNewContent;
            }
            set
            {
                OnCheckForNewContentChanging(value);
                ReportPropertyChanging("CheckForNewContent");
                _CheckForNewContent = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CheckForNewContent");
                OnCheckForNewContentChanged();
            }
        }
        private global::System.String _CheckForNewContent;
        partial void OnCheckForNewContentChanging(global::System.String value);
        partial void OnCheckForNewContentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String UploadResultToSAP
        {
            get
            {
                return _UploadResultToSAP;
            }
            set
            {
                OnUploadResultToSAPChanging(value);
                ReportPropertyChanging("UploadResultToSAP");
                _UploadResultToSAP = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("UploadResultToSAP");
                OnUploadResultToSAPChanged();
            }
        }
        private global::System.String _UploadResultToSAP;
        partial void OnUploadResultToSAPChanging(global::System.String value);
        partial void OnUploadResultToSAPChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TasksToBeApproved
        {
            get
            {
                return _TasksToBeApproved;
            }
            set
            {
                OnTasksToBeApprovedChanging(value);
                ReportPropertyChanging("TasksToBeApproved");
                _TasksToBeApproved = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TasksToBeApproved");
                OnTasksToBeApprovedChanged();
            }
        }
        private global::System.String _TasksToBeApproved;
        partial void OnTasksToBeApprovedChanging(global::System.String value);
        partial void OnTasksToBeApprovedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RejectedTasks
        {
            get
            {
                return _RejectedTasks;
            }
            set
            {
                OnRejectedTasksChanging(value);
                ReportPropertyChanging("RejectedTasks");
                _RejectedTasks = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RejectedTasks");
                OnRejectedTasksChanged();
            }
        }
        private global::System.String _RejectedTasks;
        partial void OnRejectedTasksChanging(global::System.String value);
        partial void OnRejectedTasksChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ResultsToBeApproved
        {
            get
            {
                return _ResultsToBeApproved;
            }
            set
            {
                OnResultsToBeApprovedChanging(value);
                ReportPropertyChanging("ResultsToBeApproved");
                _ResultsToBeApproved = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ResultsToBeApproved");
                OnResultsToBeApprovedChanged();
            }
        }
        private global::System.String _ResultsToBeApproved;
        partial void OnResultsToBeApprovedChanging(global::System.String value);
        partial void OnResultsToBeApprovedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RejectedResults
        {
            get
            {
                return _RejectedResults;
            }
            set
            {
                OnRejectedResultsChanging(value);
                ReportPropertyChanging("RejectedResults");
                _RejectedResults = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RejectedResults");
                OnRejectedResultsChanged();
            }
        }
        private global::System.String _RejectedResults;
        partial void OnRejectedResultsChanging(global::System.String value);
        partial void OnRejectedResultsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ApprovedResultsToBeSentToSAP
        {
            get
            {
                return _ApprovedResultsToBeSentToSAP;
            }
            set
            {
                OnApprovedResultsToBeSentToSAPChanging(value);
                ReportPropertyChanging("ApprovedResultsToBeSentToSAP");
                _ApprovedResultsToBeSentToSAP = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ApprovedResultsToBeSentToSAP");
                OnApprovedResultsToBeSentToSAPChanged();
            }
        }
        private global::System.String _ApprovedResultsToBeSentToSAP;
        partial void OnApprovedResultsToBeSentToSAPChanging(global::System.String value);
        partial void OnApprovedResultsToBeSentToSAPChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CorrectionToBePerformed
        {
            get
            {
                return _CorrectionToBePerformed;
            }
            set
            {
                OnCorrectionToBePerformedChanging(value);
                ReportPropertyChanging("CorrectionToBePerformed");
                _CorrectionToBePerformed = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CorrectionToBePerformed");
                OnCorrectionToBePerformedChanged();
            }
        }
        private global::System.String _CorrectionToBePerformed;
        partial void OnCorrectionToBePerformedChanging(global::System.String value);
        partial void OnCorrectionToBePerformedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HealthChecksIndicatingIssue
        {
            get
            {
                return _HealthChecksIndicatingIssue;
            }
            set
            {
                OnHealthChecksIndicatingIssueChanging(value);
                ReportPropertyChanging("HealthChecksIndicatingIssue");
                _HealthChecksIndicatingIssue = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HealthChecksIndicatingIssue");
                OnHealthChecksIndicatingIssueChanged();
            }
        }
        private global::System.String _HealthChecksIndicatingIssue;
        partial void OnHealthChecksIndicatingIssueChanging(global::System.String value);
        partial void OnHealthChecksIndicatingIssueChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RSPDatabaseSize
        {
            get
            {
                return _RSPDatabaseSize;
            }
            set
            {
                OnRSPDatabaseSizeChanging(value);
                ReportPropertyChanging("RSPDatabaseSize");
                _RSPDatabaseSize = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RSPDatabaseSize");
                OnRSPDatabaseSizeChanged();
            }
        }
        private global::System.String _RSPDatabaseSize;
        partial void OnRSPDatabaseSizeChanging(global::System.String value);
        partial void OnRSPDatabaseSizeChanged();

        #endregion

    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_SoftwareUpdates")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class H_SoftwareUpdates : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new H_SoftwareUpdates object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="softwareName">Initial value of the SoftwareName property.</param>
        /// <param name="version">Initial value of the Version property.</param>
        /// <param name="packageType">Initial value of the PackageType property.</param>
        /// <param name="status">Initial value of the Status property.</param>
        /// <param name="downloadDate">Initial value of the DownloadDate property.</param>
        /// <param name="note">Initial value of the Note property.</param>
        public static H_SoftwareUpdates CreateH_SoftwareUpdates(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 customerID, global::System.DateTime timestamp, global::System.String softwareName, global::System.String version, global::System.String packageType, global::System.String status, global::System.DateTime downloadDate, global::System.String note)
        {
            H_SoftwareUpdates h_SoftwareUpdates = new H_SoftwareUpdates();
            h_SoftwareUpdates.ID = id;
            h_SoftwareUpdates.S_ID = s_ID;
            h_SoftwareUpdates.CustomerID = customerID;
            h_SoftwareUpdates.Timestamp = timestamp;
            h_SoftwareUpdates.SoftwareName = softwareName;
            h_SoftwareUpdates.Version = version;
            h_SoftwareUpdates.PackageType = packageType;
            h_SoftwareUpdates.Status = status;
            h_SoftwareUpdates.DownloadDate = downloadDate;
            h_SoftwareUpdates.Note = note;
            return h_SoftwareUpdates;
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
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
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
        public global::System.Int32 CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                OnCustomerIDChanging(value);
                ReportPropertyChanging("CustomerID");
                _CustomerID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CustomerID");
                OnCustomerIDChanged();
            }
        }
        private global::System.Int32 _CustomerID;
        partial void OnCustomerIDChanging(global::System.Int32 value);
        partial void OnCustomerIDChanged();
    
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
        public global::System.String SoftwareName
        {
            get
            {
                return _SoftwareName;
            }
            set
            {
                OnSoftwareNameChanging(value);
                ReportPropertyChanging("SoftwareName");
                _SoftwareName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SoftwareName");
                OnSoftwareNameChanged();
            }
        }
        private global::System.String _SoftwareName;
        partial void OnSoftwareNameChanging(global::System.String value);
        partial void OnSoftwareNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Version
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
        private global::System.String _Version;
        partial void OnVersionChanging(global::System.String value);
        partial void OnVersionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PackageType
        {
            get
            {
                return _PackageType;
            }
            set
            {
                OnPackageTypeChanging(value);
                ReportPropertyChanging("PackageType");
                _PackageType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PackageType");
                OnPackageTypeChanged();
            }
        }
        private global::System.String _PackageType;
        partial void OnPackageTypeChanging(global::System.String value);
        partial void OnPackageTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Status
        {
            get
            {
                return _Status;
            }
            set
            {
                OnStatusChanging(value);
                ReportPropertyChanging("Status");
                _Status = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Status");
                OnStatusChanged();
            }
        }
        private global::System.String _Status;
        partial void OnStatusChanging(global::System.String value);
        partial void OnStatusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime DownloadDate
        {
            get
            {
                return _DownloadDate;
            }
            set
            {
                OnDownloadDateChanging(value);
                ReportPropertyChanging("DownloadDate");
                _DownloadDate = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DownloadDate");
                OnDownloadDateChanged();
            }
        }
        private global::System.DateTime _DownloadDate;
        partial void OnDownloadDateChanging(global::System.DateTime value);
        partial void OnDownloadDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Note
        {
            get
            {
                return _Note;
            }
            set
            {
                OnNoteChanging(value);
                ReportPropertyChanging("Note");
                _Note = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Note");
                OnNoteChanged();
            }
        }
        private global::System.String _Note;
        partial void OnNoteChanging(global::System.String value);
        partial void OnNoteChanged();

        #endregion

    
    }

    #endregion

    
}
