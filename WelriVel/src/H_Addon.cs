/*
 * Defines an Entity Framework entity that maps to the H_Addon type of the RSPSrvModel model. Every
 * column is non-nullable: three integers, a Timestamp and three strings. The factory sets all
 * seven at once, and each setter sends change notices around its field write for the tracking
 * context. String setters reject null through SetValidValue, while the value-type properties
 * cannot hold null at all.
 */
namespace WelriVel
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_Addon")]
    public class H_Addon : EntityObject
    {
        /// <summary>
        /// Create a new H_Addon object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="addonName">Initial value of the AddonName property.</param>
        /// <param name="namespace">Initial value of the Namespace property.</param>
        /// <param name="addonVersion">Initial value of the AddonVersion property.</param>
        public static H_Addon CreateH_Addon(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 databaseID, global::System.DateTime timestamp, global::System.String addonName, global::System.String @namespace, global::System.String addonVersion)
        {
            // All seven columns are required, so the factory takes each one. A null addonName,
            // namespace or addonVersion throws part way through, and no partly filled object is
            // returned.
            H_Addon h_Addon = new H_Addon();
            h_Addon.ID = id;
            h_Addon.S_ID = s_ID;
            h_Addon.DatabaseID = databaseID;
            h_Addon.Timestamp = timestamp;
            h_Addon.AddonName = addonName;
            // The parameter is written @namespace because namespace is a C# keyword, and the @
            // prefix lets it serve as an identifier.
            h_Addon.Namespace = @namespace;
            h_Addon.AddonVersion = addonVersion;
            return h_Addon;
        }
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // The guard makes reassigning the current key a no-op. Without it, every
                // assignment would report a key change, even one to the same value.
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 S_ID
        {
            get
            {
                return _S_ID;
            }
            set
            {
                // S_ID is a plain Int32 with no null state. An object built without the factory
                // keeps 0 here until it is set.
                ReportPropertyChanging("S_ID");
                _S_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
            }
        }
        private global::System.Int32 _S_ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                ReportPropertyChanging("DatabaseID");
                // DatabaseID, like S_ID, has no validation beyond the type, so any Int32 value,
                // including negative ones, is stored.
                _DatabaseID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
            }
        }
        private global::System.Int32 _DatabaseID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Timestamp
        {
            get
            {
                return _Timestamp;
            }
            set
            {
                ReportPropertyChanging("Timestamp");
                // Timestamp is a non-nullable DateTime. If this setter is never called, the field
                // keeps DateTime.MinValue, and that value is what would be saved.
                _Timestamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Timestamp");
            }
        }
        private global::System.DateTime _Timestamp;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String AddonName
        {
            get
            {
                return _AddonName;
            }
            set
            {
                ReportPropertyChanging("AddonName");
                // The false argument makes AddonName required, so a null assignment throws before
                // the field is changed.
                _AddonName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AddonName");
            }
        }
        private global::System.String _AddonName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Namespace
        {
            get
            {
                return _Namespace;
            }
            set
            {
                ReportPropertyChanging("Namespace");
                _Namespace = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Namespace");
            }
        }
        private global::System.String _Namespace;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String AddonVersion
        {
            get
            {
                return _AddonVersion;
            }
            set
            {
                ReportPropertyChanging("AddonVersion");
                // AddonVersion is kept as a string, so this class does no version parsing or
                // ordering. Only null is rejected.
                _AddonVersion = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AddonVersion");
            }
        }
        private global::System.String _AddonVersion;

        #endregion

    
    }
}
