#pragma warning disable 1591

namespace WelriVel
{
    /// <summary>
    /// There are no comments for RSPSrvModel.D_B1Versions in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ID
    /// </KeyProperties>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="D_B1Versions")]
    public partial class D_B1Versions : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new D_B1Versions object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="b1Version">Initial value of the B1Version property.</param>
        /// <param name="b1Name">Initial value of the B1Name property.</param>
        public static D_B1Versions CreateD_B1Versions(global::System.Int32 id, global::System.String b1Version, global::System.String b1Name)
        {
            return new D_B1Versions() { ID = id, B1Version = b1Version, B1Name = b1Name };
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
        /// There are no comments for Property B1Version in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String B1Version
        {
            get
            {
                return _B1Version;
            }
            set
            {
                OnB1VersionChanging(value);
                ReportPropertyChanging("B1Version");
                _B1Version = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("B1Version");
                OnB1VersionChanged();
            }
        }
        private global::System.String _B1Version;
        partial void OnB1VersionChanging(global::System.String value);
        partial void OnB1VersionChanged();
    
        /// <summary>
        /// There are no comments for Property B1Name in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String B1Name
        {
            get
            {
                return _B1Name;
            }
            set
            {
                OnB1NameChanging(value);
                ReportPropertyChanging("B1Name");
                _B1Name = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("B1Name");
                OnB1NameChanged();
            }
        }
        private global::System.String _B1Name;
        partial void OnB1NameChanging(global::System.String value);
        partial void OnB1NameChanged();

        #endregion
    
    }
}

#pragma warning restore 1591
