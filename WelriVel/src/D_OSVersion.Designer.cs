#pragma warning disable 1591

namespace WelriVel
{
    /// <summary>
    /// There are no comments for RSPSrvModel.D_OSVersion in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ID
    /// </KeyProperties>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="D_OSVersion")]
    public partial class D_OSVersion : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new D_OSVersion object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="oSVersion">Initial value of the OSVersion property.</param>
        /// <param name="oSName">Initial value of the OSName property.</param>
        /// <param name="servicePack">Initial value of the ServicePack property.</param>
        public static D_OSVersion CreateD_OSVersion(global::System.Int32 id, global::System.String oSVersion, global::System.String oSName, global::System.String servicePack)
        {
            return new D_OSVersion() { ID = id, OSVersion = oSVersion, OSName = oSName, ServicePack = servicePack };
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
    
        /// <summary>
        /// There are no comments for Property OSName in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OSName
        {
            get
            {
                return _OSName;
            }
            set
            {
                OnOSNameChanging(value);
                ReportPropertyChanging("OSName");
                _OSName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("OSName");
                OnOSNameChanged();
            }
        }
        private global::System.String _OSName;
        partial void OnOSNameChanging(global::System.String value);
        partial void OnOSNameChanged();
    
        /// <summary>
        /// There are no comments for Property ServicePack in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ServicePack
        {
            get
            {
                return _ServicePack;
            }
            set
            {
                OnServicePackChanging(value);
                ReportPropertyChanging("ServicePack");
                _ServicePack = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ServicePack");
                OnServicePackChanged();
            }
        }
        private global::System.String _ServicePack;
        partial void OnServicePackChanging(global::System.String value);
        partial void OnServicePackChanged();

        #endregion
    
    }
}

#pragma warning restore 1591
