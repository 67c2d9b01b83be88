/*
 * Models one H_UserStatistics row as an Entity Framework EntityObject whose setters feed both the
 * object context's change tracker and the PropertyChanging and PropertyChanged events that
 * EntityObject exposes. ID is the key and S_ID and Timestamp are required. DatabaseID,
 * NumberOfUsers, NumberOfSuperusers, NumberOfLicensedUsers and NumberOfMobileUsers are optional.
 * The class carries DataContract and Serializable attributes, so instances can be passed through
 * either serializer. CreateH_UserStatistics fills the required members through the setters and
 * leaves the rest null.
 */
namespace WelriVel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_UserStatistics")]
    [global::System.Serializable()]
    public class H_UserStatistics : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// This is the key property. The comparison in its setter means reassigning the same ID
        /// neither validates nor notifies, whereas every other setter here always does both.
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
                // For example, with _ID at 3, setting 3 returns at once, while setting 4 fires
                // PropertyChanging and PropertyChanged for "ID" around the write.
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// This is the backing value for the key; it is 0 until a setter or the factory changes it.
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
                return _S_ID;
            }
            set
            {
                // ReportPropertyChanging also raises the PropertyChanging event for S_ID, so
                // subscribers see the old value still in place.
                ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                // ReportPropertyChanged raises PropertyChanged after the new value is stored, so
                // handlers that read S_ID see the update.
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
                ReportPropertyChanging("DatabaseID");
                // DatabaseID is optional; assigning null clears it and still raises both
                // notifications.
                _DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
            }
        }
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
                ReportPropertyChanging("Timestamp");
                // Timestamp must be supplied through the factory or set later; otherwise it holds
                // default(DateTime).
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
        public string NumberOfUsers
        {
            get
            {
                return _NumberOfUsers;
            }
            set
            {
                ReportPropertyChanging("NumberOfUsers");
                // The true flag allows null; NumberOfUsers and the three properties below it are
                // all optional text.
                _NumberOfUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfUsers");
            }
        }
        private string _NumberOfUsers;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfSuperusers
        {
            get
            {
                return _NumberOfSuperusers;
            }
            set
            {
                ReportPropertyChanging("NumberOfSuperusers");
                // NumberOfSuperusers is a string, so nothing checks it against NumberOfUsers; any
                // value, or null, is stored as given.
                _NumberOfSuperusers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfSuperusers");
            }
        }
        private string _NumberOfSuperusers;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfLicensedUsers
        {
            get
            {
                return _NumberOfLicensedUsers;
            }
            set
            {
                ReportPropertyChanging("NumberOfLicensedUsers");
                // NumberOfLicensedUsers is stored the same way, without any numeric validation.
                _NumberOfLicensedUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfLicensedUsers");
            }
        }
        private string _NumberOfLicensedUsers;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfMobileUsers
        {
            get
            {
                return _NumberOfMobileUsers;
            }
            set
            {
                ReportPropertyChanging("NumberOfMobileUsers");
                // This is the last of the four optional string columns, and like the others it is
                // left null by the factory.
                _NumberOfMobileUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfMobileUsers");
            }
        }
        private string _NumberOfMobileUsers;

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new H_UserStatistics object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        public static H_UserStatistics CreateH_UserStatistics(int id, int s_ID, global::System.DateTime timestamp)
        {
            // Only the key, S_ID and Timestamp are set, since the other columns accept null.
            H_UserStatistics h_UserStatistics = new H_UserStatistics();
            h_UserStatistics.ID = id;
            h_UserStatistics.S_ID = s_ID;
            h_UserStatistics.Timestamp = timestamp;
            // The returned object is detached. The class attributes let it go through DataContract
            // or binary serialization, and IsReference keeps shared references intact.
            return h_UserStatistics;
        }

        #endregion

    }

    #endregion

}
