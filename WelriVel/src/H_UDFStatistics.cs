/*
 * Models one H_UDFStatistics row as a change-tracked Entity Framework entity with a key ID, a
 * required S_ID and Timestamp, and optional DatabaseID, TableID, UDFCount and UDFTotalSize
 * columns. Each setter raises the tracker's changing notification, validates through
 * SetValidValue, stores the field and raises the changed notification, in that order.
 * CreateH_UDFStatistics sets the three required members and returns an entity whose optional
 * members are null.
 */
namespace WelriVel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_UDFStatistics")]
    [global::System.Serializable()]
    public class H_UDFStatistics : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// ID is the key of this entity, so only its setter skips the notifications when the value
        /// is unchanged. This keeps a same-value assignment from counting as a key change.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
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
                return _S_ID;
            }
            set
            {
                ReportPropertyChanging("S_ID");
                // S_ID is required, but as an int it cannot be null. SetValidValue returns it
                // unchanged, including 0 or a negative number.
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
            }
        }
        private int _S_ID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                // DatabaseID may be set to null. Like the other non-key setters, it notifies even
                // when the value does not change.
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
            }
        }
        /// <summary>
        /// This stays null on an instance built by CreateH_UDFStatistics, since the factory takes
        /// no value for it.
        /// </summary>
        private global::System.Nullable<int> _DatabaseID;
        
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
                // Timestamp is a non-nullable DateTime, so an instance whose Timestamp is never
                // set keeps DateTime.MinValue in the field; the factory takes it as a parameter.
                ReportPropertyChanging("Timestamp");
                _Timestamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Timestamp");
            }
        }
        private global::System.DateTime _Timestamp;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TableID
        {
            get
            {
                return _TableID;
            }
            set
            {
                ReportPropertyChanging("TableID");
                // Passing true permits null; TableID, UDFCount and UDFTotalSize are all optional
                // strings.
                _TableID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TableID");
            }
        }
        private string _TableID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UDFCount
        {
            get
            {
                return _UDFCount;
            }
            set
            {
                ReportPropertyChanging("UDFCount");
                // UDFCount is stored as a string, so no numeric parsing or range check happens
                // when it is set; whatever text arrives is kept.
                _UDFCount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UDFCount");
            }
        }
        private string _UDFCount;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UDFTotalSize
        {
            get
            {
                return _UDFTotalSize;
            }
            set
            {
                ReportPropertyChanging("UDFTotalSize");
                // Like UDFCount, UDFTotalSize is text, so any conversion to a number has to happen
                // in the code that reads it.
                _UDFTotalSize = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UDFTotalSize");
            }
        }
        private string _UDFTotalSize;

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new H_UDFStatistics object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        public static H_UDFStatistics CreateH_UDFStatistics(int id, int s_ID, global::System.DateTime timestamp)
        {
            // Only ID, S_ID and Timestamp are set; DatabaseID, TableID, UDFCount and UDFTotalSize
            // keep their null defaults.
            H_UDFStatistics h_UDFStatistics = new H_UDFStatistics();
            // Passing id 0 raises no key notifications because _ID already holds 0, while id 12
            // raises both.
            h_UDFStatistics.ID = id;
            h_UDFStatistics.S_ID = s_ID;
            h_UDFStatistics.Timestamp = timestamp;
            // Nothing here touches an object context, so the returned entity is detached until a
            // caller adds it to one.
            return h_UDFStatistics;
        }

        #endregion

    }

    #endregion

}
