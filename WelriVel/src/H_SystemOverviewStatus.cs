/*
 * Holds one row of the RSPSrvModel entity H_SystemOverviewStatus as an Entity Framework
 * EntityObject that change tracking can follow and that data-contract serialization can carry. The
 * static factory creates an instance and then assigns every non-nullable property through its
 * public setter. Each setter runs the same sequence: announce the change, pass the value through
 * StructuralObject.SetValidValue into its backing field, then confirm the change. ID is the entity
 * key, and its setter differs from the rest by skipping that sequence when the new value equals
 * the stored one.
 */
namespace WelriVel
{
    using System;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Core.EntityClient;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContract(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_SystemOverviewStatus")]
    public class H_SystemOverviewStatus : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new H_SystemOverviewStatus object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="overall">Initial value of the Overall property.</param>
        /// <param name="sAPJalbeVioSoftware">Initial value of the SAPJalbeVioSoftware property.</param>
        /// <param name="databaseInformation">Initial value of the DatabaseInformation property.</param>
        /// <param name="hardwareAndOSInformation">Initial value of the HardwareAndOSInformation property.</param>
        /// <param name="remoteSupportPlatform">Initial value of the RemoteSupportPlatform property.</param>
        public static H_SystemOverviewStatus CreateH_SystemOverviewStatus(int id, int s_ID, int databaseID, global::System.DateTime timestamp, string overall, string sAPJalbeVioSoftware, string databaseInformation, string hardwareAndOSInformation, string remoteSupportPlatform)
        {
            // The object is created with the parameterless constructor and starts with every field
            // at its default value: zeros, DateTime.MinValue and null strings. The assignments
            // below replace those defaults.
            H_SystemOverviewStatus h_SystemOverviewStatus = new H_SystemOverviewStatus();
            // Every assignment goes through the property setter rather than the backing field.
            // Each one therefore raises the change notifications and runs SetValidValue, even
            // though the new object is not yet attached to any context.
            h_SystemOverviewStatus.ID = id;
            h_SystemOverviewStatus.S_ID = s_ID;
            h_SystemOverviewStatus.DatabaseID = databaseID;
            h_SystemOverviewStatus.Timestamp = timestamp;
            // The string parameters are passed to setters that call SetValidValue with isNullable
            // false. A null for overall or for any later string parameter throws there, so no
            // object is returned. An empty string is accepted.
            h_SystemOverviewStatus.Overall = overall;
            h_SystemOverviewStatus.SAPJalbeVioSoftware = sAPJalbeVioSoftware;
            h_SystemOverviewStatus.DatabaseInformation = databaseInformation;
            h_SystemOverviewStatus.HardwareAndOSInformation = hardwareAndOSInformation;
            h_SystemOverviewStatus.RemoteSupportPlatform = remoteSupportPlatform;
            return h_SystemOverviewStatus;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // This guard applies only to the key property. Assigning an ID equal to the
                // current one, for example 5 over 5, leaves the field untouched and raises no
                // notification. A different value, for example 6 over 5, goes through the full
                // changing, store and changed sequence.
                if (this._ID != value)
                {
                    // Announcing the change before the field is written lets the change tracker
                    // record the old value first. The matching ReportPropertyChanged after the
                    // store closes the pair, and the two must stay in this order around the
                    // assignment.
                    this.ReportPropertyChanging("ID");
                    // For an int, SetValidValue returns the value as given. The call keeps this
                    // setter in the same shape as the others.
                    this._ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// This backing field holds the entity key. It is written only through the ID setter,
        /// including by the factory.
        /// </summary>
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int S_ID
        {
            get
            {
                return this._S_ID;
            }
            // Unlike ID, this setter has no equality check. Assigning the current value again
            // still raises both notifications.
            set
            {
                this.ReportPropertyChanging("S_ID");
                // The property is non-nullable, so the tracker can never see a missing S_ID. A
                // value of 0 is accepted just like any other int.
                this._S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("S_ID");
            }
        }
        private int _S_ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DatabaseID
        {
            get
            {
                return this._DatabaseID;
            }
            set
            {
                // DatabaseID follows the same unguarded notify, store and notify sequence as S_ID.
                // A repeated value still counts as a change notification.
                this.ReportPropertyChanging("DatabaseID");
                this._DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DatabaseID");
            }
        }
        private int _DatabaseID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime Timestamp
        {
            get
            {
                return this._Timestamp;
            }
            set
            {
                this.ReportPropertyChanging("Timestamp");
                // DateTime is a value type, so Timestamp cannot be null. A new object reads as
                // DateTime.MinValue until the factory or a caller sets it.
                this._Timestamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Timestamp");
            }
        }
        private global::System.DateTime _Timestamp;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Overall
        {
            get
            {
                return this._Overall;
            }
            set
            {
                this.ReportPropertyChanging("Overall");
                // The second argument, false, marks the string as not nullable. Setting Overall to
                // null throws here, and the changing notification has already been raised by then.
                // An empty or whitespace string is stored as given.
                this._Overall = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Overall");
            }
        }
        private string _Overall;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SAPJalbeVioSoftware
        {
            get
            {
                return this._SAPJalbeVioSoftware;
            }
            set
            {
                this.ReportPropertyChanging("SAPJalbeVioSoftware");
                // Like Overall, this setter rejects null but accepts empty text. The property name
                // string passed to both Report calls must match the property name exactly, or the
                // notifications refer to the wrong member.
                this._SAPJalbeVioSoftware = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("SAPJalbeVioSoftware");
            }
        }
        private string _SAPJalbeVioSoftware;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DatabaseInformation
        {
            get
            {
                return this._DatabaseInformation;
            }
            set
            {
                this.ReportPropertyChanging("DatabaseInformation");
                // This setter uses the same null rejection as the other string properties. The
                // value is stored only after ReportPropertyChanging has run.
                this._DatabaseInformation = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DatabaseInformation");
            }
        }
        private string _DatabaseInformation;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HardwareAndOSInformation
        {
            get
            {
                return this._HardwareAndOSInformation;
            }
            set
            {
                this.ReportPropertyChanging("HardwareAndOSInformation");
                // HardwareAndOSInformation uses the same non-nullable string handling. A null
                // throws before the field changes, so the field keeps its earlier value.
                this._HardwareAndOSInformation = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("HardwareAndOSInformation");
            }
        }
        private string _HardwareAndOSInformation;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RemoteSupportPlatform
        {
            get
            {
                return this._RemoteSupportPlatform;
            }
            set
            {
                this.ReportPropertyChanging("RemoteSupportPlatform");
                // This is the last non-nullable string set by the factory. A null passed as
                // remoteSupportPlatform makes CreateH_SystemOverviewStatus throw after all the
                // earlier properties have already been assigned.
                this._RemoteSupportPlatform = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("RemoteSupportPlatform");
            }
        }
        /// <summary>
        /// Like every backing field in this class, this one is null until its setter runs. An
        /// instance built with the parameterless constructor alone can therefore hold null strings
        /// that the setters would have refused.
        /// </summary>
        private string _RemoteSupportPlatform;
    }
}
