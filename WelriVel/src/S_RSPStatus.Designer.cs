#pragma warning disable 1591

namespace WelriVel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_RSPStatus")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class S_RSPStatus : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new S_RSPStatus object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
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
        public static S_RSPStatus CreateS_RSPStatus(global::System.Int32 id, global::System.Int32 customerID, global::System.DateTime timestamp, global::System.String databaseConnection, global::System.String eMailConnection, global::System.String sAPConnection, global::System.String checkForNewContent, global::System.String uploadResultToSAP, global::System.String tasksToBeApproved, global::System.String rejectedTasks, global::System.String resultsToBeApproved, global::System.String rejectedResults, global::System.String approvedResultsToBeSentToSAP, global::System.String correctionToBePerformed, global::System.String healthChecksIndicatingIssue, global::System.String rSPDatabaseSize)
        {
            S_RSPStatus s_RSPStatus = new S_RSPStatus();
            s_RSPStatus.ID = id;
            s_RSPStatus.CustomerID = customerID;
            s_RSPStatus.Timestamp = timestamp;
            s_RSPStatus.DatabaseConnection = databaseConnection;
            s_RSPStatus.EMailConnection = eMailConnection;
            s_RSPStatus.SAPConnection = sAPConnection;
            s_RSPStatus.CheckForNewContent = checkForNewContent;
            s_RSPStatus.UploadResultToSAP = uploadResultToSAP;
            s_RSPStatus.TasksToBeApproved = tasksToBeApproved;
            s_RSPStatus.RejectedTasks = rejectedTasks;
            s_RSPStatus.ResultsToBeApproved = resultsToBeApproved;
            s_RSPStatus.RejectedResults = rejectedResults;
            s_RSPStatus.ApprovedResultsToBeSentToSAP = approvedResultsToBeSentToSAP;
            s_RSPStatus.CorrectionToBePerformed = correctionToBePerformed;
            s_RSPStatus.HealthChecksIndicatingIssue = healthChecksIndicatingIssue;
            s_RSPStatus.RSPDatabaseSize = rSPDatabaseSize;
            return s_RSPStatus;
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

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_RSPStatus_S_CustomerMasterData", "S_CustomerMasterData")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::WelriVel.S_CustomerMasterData S_CustomerMasterData
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_RSPStatus_S_CustomerMasterData", "S_CustomerMasterData").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_RSPStatus_S_CustomerMasterData", "S_CustomerMasterData").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::WelriVel.S_CustomerMasterData> S_CustomerMasterDataReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_RSPStatus_S_CustomerMasterData", "S_CustomerMasterData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::WelriVel.S_CustomerMasterData>("RSPSrvModel.FK_S_RSPStatus_S_CustomerMasterData", "S_CustomerMasterData", value);
                }
            }
        }

        #endregion

    }
    
    #endregion

    
}

#pragma warning restore 1591
