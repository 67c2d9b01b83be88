#pragma warning disable 1591

namespace WelriVel
{
    /// <summary>
    /// There are no comments for RSPSrvModel.D_DocumentType in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ID
    /// </KeyProperties>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="D_DocumentType")]
    public partial class D_DocumentType : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new D_DocumentType object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="documentType">Initial value of the DocumentType property.</param>
        public static D_DocumentType CreateD_DocumentType(global::System.Int32 id, global::System.String documentType)
        {
            return new D_DocumentType() { ID = id, DocumentType = documentType };
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property ID in the schema.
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
        /// There are no comments for Property DocumentType in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DocumentType
        {
            get
            {
                return _DocumentType;
            }
            set
            {
                OnDocumentTypeChanging(value);
                ReportPropertyChanging("DocumentType");
                _DocumentType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DocumentType");
                OnDocumentTypeChanged();
            }
        }
        private global::System.String _DocumentType;
        partial void OnDocumentTypeChanging(global::System.String value);
        partial void OnDocumentTypeChanged();

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for S_DocumentStatistics in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_DocumentStatistics_D_DocumentType", "S_DocumentStatistics")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::WelriVel.S_DocumentStatistics> S_DocumentStatistics
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::WelriVel.S_DocumentStatistics>("RSPSrvModel.FK_S_DocumentStatistics_D_DocumentType", "S_DocumentStatistics");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::WelriVel.S_DocumentStatistics>("RSPSrvModel.FK_S_DocumentStatistics_D_DocumentType", "S_DocumentStatistics", value);
                }
            }
        }

        #endregion

    }
}

#pragma warning restore 1591
