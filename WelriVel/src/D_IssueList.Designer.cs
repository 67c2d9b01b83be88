#pragma warning disable 1591

namespace WelriVel
{
    /// <summary>
    /// There are no comments for RSPSrvModel.D_IssueList in the schema.
    /// </summary>
    /// <KeyProperties>
    /// IssueID
    /// </KeyProperties>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="D_IssueList")]
    public partial class D_IssueList : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new D_IssueList object.
        /// </summary>
        /// <param name="issueID">Initial value of the IssueID property.</param>
        /// <param name="noteNumber">Initial value of the NoteNumber property.</param>
        /// <param name="taskID">Initial value of the TaskID property.</param>
        public static D_IssueList CreateD_IssueList(global::System.Int32 issueID, global::System.String noteNumber, global::System.String taskID)
        {
            return new D_IssueList() { IssueID = issueID, NoteNumber = noteNumber, TaskID = taskID };
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property IssueID in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IssueID
        {
            get
            {
                return _IssueID;
            }
            set
            {
                if (_IssueID != value)
                {
                    OnIssueIDChanging(value);
                    ReportPropertyChanging("IssueID");
                    _IssueID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IssueID");
                    OnIssueIDChanged();
                }
            }
        }
        private global::System.Int32 _IssueID;
        partial void OnIssueIDChanging(global::System.Int32 value);
        partial void OnIssueIDChanged();
    
        /// <summary>
        /// There are no comments for Property NoteNumber in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NoteNumber
        {
            get
            {
                return _NoteNumber;
            }
            set
            {
                OnNoteNumberChanging(value);
                ReportPropertyChanging("NoteNumber");
                _NoteNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NoteNumber");
                OnNoteNumberChanged();
            }
        }
        private global::System.String _NoteNumber;
        partial void OnNoteNumberChanging(global::System.String value);
        partial void OnNoteNumberChanged();
    
        /// <summary>
        /// There are no comments for Property TaskID in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TaskID
        {
            get
            {
                return _TaskID;
            }
            set
            {
                OnTaskIDChanging(value);
                ReportPropertyChanging("TaskID");
                _TaskID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TaskID");
                OnTaskIDChanged();
            }
        }
        private global::System.String _TaskID;
        partial void OnTaskIDChanging(global::System.String value);
        partial void OnTaskIDChanged();
    
        /// <summary>
        /// There are no comments for Property ShortText in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ShortText
        {
            get
            {
                return _ShortText;
            }
            set
            {
                OnShortTextChanging(value);
                ReportPropertyChanging("ShortText");
                _ShortText = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ShortText");
                OnShortTextChanged();
            }
        }
        private global::System.String _ShortText;
        partial void OnShortTextChanging(global::System.String value);
        partial void OnShortTextChanged();

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for S_HealthCheckOnStepLevel in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_HealthCheckOnStepLevel_D_IssueList", "S_HealthCheckOnStepLevel")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::WelriVel.S_HealthCheckOnStepLevel> S_HealthCheckOnStepLevel
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::WelriVel.S_HealthCheckOnStepLevel>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_D_IssueList", "S_HealthCheckOnStepLevel");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::WelriVel.S_HealthCheckOnStepLevel>("RSPSrvModel.FK_S_HealthCheckOnStepLevel_D_IssueList", "S_HealthCheckOnStepLevel", value);
                }
            }
        }

        #endregion

    }
}

#pragma warning restore 1591
