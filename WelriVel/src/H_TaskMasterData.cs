/*
 * Models one H_TaskMasterData row of the RSPSrvModel model as an Entity Framework EntityObject
 * that an object context can track, save and serialize. Every setter wraps its field write in
 * ReportPropertyChanging and ReportPropertyChanged, so the change tracker records the old value
 * first and learns of the new one afterwards. Each value also passes through
 * StructuralObject.SetValidValue, which enforces the nullability declared in the property
 * attribute. ID is the key, and among the other columns only Provider may be null.
 * CreateH_TaskMasterData builds an instance by calling those same setters with the required
 * values.
 */
namespace WelriVel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_TaskMasterData")]
    [global::System.Serializable()]
    public class H_TaskMasterData : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// The attribute makes ID the entity key. Entity Framework throws when the key of an entity
        /// it tracks in a state other than Added is set to a new value, and this is the only setter
        /// in the class that compares before reporting.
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
                // Because the comparison comes first, a same-value assignment returns without
                // validating or notifying anything.
                if (_ID != value)
                {
                    // This must run before the field write so the tracker can still capture the
                    // current value as the original one.
                    ReportPropertyChanging("ID");
                    // For an int, SetValidValue has nothing to check and returns the value as
                    // given.
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Writing this field directly bypasses both notifications, so the context would not learn
        /// of the change; changes should go through the property.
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
                // Non-key setters report on every assignment, even one that repeats the current
                // value.
                ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
            }
        }
        private int _S_ID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TaskGUID
        {
            get
            {
                return _TaskGUID;
            }
            set
            {
                ReportPropertyChanging("TaskGUID");
                // With false, SetValidValue throws a ConstraintException on null. By then
                // ReportPropertyChanging has already fired, but the field and
                // ReportPropertyChanged are left untouched.
                _TaskGUID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TaskGUID");
            }
        }
        private string _TaskGUID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                ReportPropertyChanging("CustomerID");
                _CustomerID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CustomerID");
            }
        }
        private int _CustomerID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                ReportPropertyChanging("Version");
                // Only null is rejected here; the content and length of the string are not
                // checked. The same holds for Priority, Category and TaskName.
                _Version = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Version");
            }
        }
        private string _Version;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Priority
        {
            get
            {
                return _Priority;
            }
            set
            {
                ReportPropertyChanging("Priority");
                _Priority = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Priority");
            }
        }
        private string _Priority;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Category
        {
            get
            {
                return _Category;
            }
            set
            {
                ReportPropertyChanging("Category");
                _Category = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Category");
            }
        }
        private string _Category;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TaskName
        {
            get
            {
                return _TaskName;
            }
            set
            {
                ReportPropertyChanging("TaskName");
                _TaskName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TaskName");
            }
        }
        private string _TaskName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Provider
        {
            get
            {
                return _Provider;
            }
            set
            {
                ReportPropertyChanging("Provider");
                // Passing true lets Provider take null, and it is the only string column on this
                // type that may be cleared.
                _Provider = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Provider");
            }
        }
        private string _Provider;

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new H_TaskMasterData object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="taskGUID">Initial value of the TaskGUID property.</param>
        /// <param name="customerID">Initial value of the CustomerID property.</param>
        /// <param name="version">Initial value of the Version property.</param>
        /// <param name="priority">Initial value of the Priority property.</param>
        /// <param name="category">Initial value of the Category property.</param>
        /// <param name="taskName">Initial value of the TaskName property.</param>
        public static H_TaskMasterData CreateH_TaskMasterData(int id, int s_ID, string taskGUID, int customerID, string version, string priority, string category, string taskName)
        {
            // A new instance starts with every int at 0 and every string null. The values below
            // reach it through the public setters, so validation and notification run just as for
            // any later edit.
            H_TaskMasterData h_TaskMasterData = new H_TaskMasterData();
            // Since _ID starts at 0, an id of 0 raises no key notifications, while an id of 7
            // raises ReportPropertyChanging, stores 7 and raises ReportPropertyChanged.
            h_TaskMasterData.ID = id;
            h_TaskMasterData.S_ID = s_ID;
            // A null taskGUID throws here, so the half-filled object is never returned and later
            // arguments are never applied; the same holds for version, priority, category and
            // taskName.
            h_TaskMasterData.TaskGUID = taskGUID;
            h_TaskMasterData.CustomerID = customerID;
            h_TaskMasterData.Version = version;
            h_TaskMasterData.Priority = priority;
            h_TaskMasterData.Category = category;
            h_TaskMasterData.TaskName = taskName;
            // Provider was not assigned, so the returned object holds null there until a caller
            // sets it.
            return h_TaskMasterData;
        }

        #endregion

    }

    #endregion

}
