#pragma warning disable 1591

namespace WelriVel
{
    /// <summary>
    /// There are no comments for RSPSrvModel.D_ServerProcess in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ID
    /// </KeyProperties>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="D_ServerProcess")]
    public partial class D_ServerProcess : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new D_ServerProcess object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="serverName">Initial value of the ServerName property.</param>
        /// <param name="applicationTypeID">Initial value of the ApplicationTypeID property.</param>
        /// <param name="serverFullName">Initial value of the ServerFullName property.</param>
        /// <param name="serverVersion">Initial value of the ServerVersion property.</param>
        /// <param name="serverGUID">Initial value of the ServerGUID property.</param>
        public static D_ServerProcess CreateD_ServerProcess(global::System.Int32 id, global::System.String serverName, global::System.Int32 applicationTypeID, global::System.String serverFullName, global::System.String serverVersion, global::System.String serverGUID)
        {
            return new D_ServerProcess() { ID = id, ServerName = serverName, ApplicationTypeID = applicationTypeID, ServerFullName = serverFullName, ServerVersion = serverVersion, ServerGUID = serverGUID };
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
        /// There are no comments for Property ServerName in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ServerName
        {
            get
            {
                return _ServerName;
            }
            set
            {
                OnServerNameChanging(value);
                ReportPropertyChanging("ServerName");
                _ServerName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ServerName");
                OnServerNameChanged();
            }
        }
        private global::System.String _ServerName;
        partial void OnServerNameChanging(global::System.String value);
        partial void OnServerNameChanged();
    
        /// <summary>
        /// There are no comments for Property ApplicationTypeID in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ApplicationTypeID
        {
            get
            {
                return _ApplicationTypeID;
            }
            set
            {
                OnApplicationTypeIDChanging(value);
                ReportPropertyChanging("ApplicationTypeID");
                _ApplicationTypeID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApplicationTypeID");
                OnApplicationTypeIDChanged();
            }
        }
        private global::System.Int32 _ApplicationTypeID;
        partial void OnApplicationTypeIDChanging(global::System.Int32 value);
        partial void OnApplicationTypeIDChanged();
    
        /// <summary>
        /// There are no comments for Property ServerFullName in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ServerFullName
        {
            get
            {
                return _ServerFullName;
            }
            set
            {
                OnServerFullNameChanging(value);
                ReportPropertyChanging("ServerFullName");
                _ServerFullName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ServerFullName");
                OnServerFullNameChanged();
            }
        }
        private global::System.String _ServerFullName;
        partial void OnServerFullNameChanging(global::System.String value);
        partial void OnServerFullNameChanged();
    
        /// <summary>
        /// There are no comments for Property ServerVersion in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ServerVersion
        {
            get
            {
                return _ServerVersion;
            }
            set
            {
                OnServerVersionChanging(value);
                ReportPropertyChanging("ServerVersion");
                _ServerVersion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ServerVersion");
                OnServerVersionChanged();
            }
        }
        private global::System.String _ServerVersion;
        partial void OnServerVersionChanging(global::System.String value);
        partial void OnServerVersionChanged();
    
        /// <summary>
        /// There are no comments for Property ServerGUID in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ServerGUID
        {
            get
            {
                return _ServerGUID;
            }
            set
            {
                OnServerGUIDChanging(value);
                ReportPropertyChanging("ServerGUID");
                _ServerGUID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ServerGUID");
                OnServerGUIDChanged();
            }
        }
        private global::System.String _ServerGUID;
        partial void OnServerGUIDChanging(global::System.String value);
        partial void OnServerGUIDChanged();

        #endregion

    }
}

#pragma warning restore 1591
