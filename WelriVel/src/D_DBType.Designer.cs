#pragma warning disable 1591

namespace WelriVel
{
    /// <summary>
    /// There are no comments for RSPSrvModel.D_DBType in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ID
    /// </KeyProperties>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="D_DBType")]
    public partial class D_DBType : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new D_DBType object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="dBVersion">Initial value of the DBVersion property.</param>
        /// <param name="dBType">Initial value of the DBType property.</param>
        /// <param name="oSVersion">Initial value of the OSVersion property.</param>
        public static D_DBType CreateD_DBType(global::System.Int32 id, global::System.String dBVersion, global::System.String dBType, global::System.String oSVersion)
        {
            return new D_DBType() { ID = id, DBVersion = dBVersion, DBType = dBType, OSVersion = oSVersion };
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
        /// There are no comments for Property DBVersion in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DBVersion
        {
            get
            {
                return _DBVersion;
            }
            set
            {
                OnDBVersionChanging(value);
                ReportPropertyChanging("DBVersion");
                _DBVersion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DBVersion");
                OnDBVersionChanged();
            }
        }
        private global::System.String _DBVersion;
        partial void OnDBVersionChanging(global::System.String value);
        partial void OnDBVersionChanged();
    
        /// <summary>
        /// There are no comments for Property DBType in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DBType
        {
            get
            {
                return _DBType;
            }
            set
            {
                OnDBTypeChanging(value);
                ReportPropertyChanging("DBType");
                _DBType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DBType");
                OnDBTypeChanged();
            }
        }
        private global::System.String _DBType;
        partial void OnDBTypeChanging(global::System.String value);
        partial void OnDBTypeChanged();
    
        /// <summary>
        /// There are no comments for Property OSVersion in the schema.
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
                OnOSVersionChanging(value);
                ReportPropertyChanging("OSVersion");
                _OSVersion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("OSVersion");
                OnOSVersionChanged();
            }
        }
        private global::System.String _OSVersion;
        partial void OnOSVersionChanging(global::System.String value);
        partial void OnOSVersionChanged();

        #endregion

    }
}

#pragma warning restore 1591
