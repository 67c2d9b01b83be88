/*
 * Defines an Entity Framework entity that maps to the D_TaskDefinition type of the RSPSrvModel
 * model. Its integer key, TaskID and TaskName are required, and the remaining text, flag, number
 * and time columns are optional. As in the other entities, each setter sends change notices around
 * its field write so a tracking object context can record edits. Required string setters pass
 * false to SetValidValue and reject null, while optional ones pass true and accept it.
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
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="D_TaskDefinition")]
    public class D_TaskDefinition : EntityObject
    {
        /// <summary>
        /// Create a new D_TaskDefinition object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="taskID">Initial value of the TaskID property.</param>
        /// <param name="taskName">Initial value of the TaskName property.</param>
        public static D_TaskDefinition CreateD_TaskDefinition(global::System.Int32 id, global::System.String taskID, global::System.String taskName)
        {
            // Only ID, TaskID and TaskName are set, and every optional column starts as null. If
            // taskID or taskName is null, the setter throws before the object is returned.
            D_TaskDefinition d_TaskDefinition = new D_TaskDefinition();
            d_TaskDefinition.ID = id;
            d_TaskDefinition.TaskID = taskID;
            d_TaskDefinition.TaskName = taskName;
            return d_TaskDefinition;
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
                // An equality guard keeps a same-value assignment from reporting a key change.
                // Other setters have no such guard and report every assignment.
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
        public global::System.String TaskID
        {
            get
            {
                return _TaskID;
            }
            set
            {
                // The changing and changed calls must stay in this order around the write, or the
                // tracker would not see the original value before it is replaced.
                ReportPropertyChanging("TaskID");
                // The false argument makes TaskID required, so assigning null throws instead of
                // storing it.
                _TaskID = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TaskID");
            }
        }
        private global::System.String _TaskID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String TaskName
        {
            get
            {
                return _TaskName;
            }
            set
            {
                ReportPropertyChanging("TaskName");
                // TaskName follows the same required rule, so a null here throws and leaves the
                // previous value in place.
                _TaskName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TaskName");
            }
        }
        private global::System.String _TaskName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Category
        {
            get
            {
                return _Category;
            }
            set
            {
                ReportPropertyChanging("Category");
                // The true argument lets Category hold null, so this setter does not check the
                // value.
                _Category = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Category");
            }
        }
        private global::System.String _Category;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Priority
        {
            get
            {
                return _Priority;
            }
            set
            {
                ReportPropertyChanging("Priority");
                // Priority is stored as free text with null allowed. Nothing in this class limits
                // which strings it may hold.
                _Priority = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Priority");
            }
        }
        private global::System.String _Priority;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> Version
        {
            get
            {
                return _Version;
            }
            set
            {
                ReportPropertyChanging("Version");
                // Version is a nullable integer, so an unset version reads as null rather than 0.
                _Version = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Version");
            }
        }
        private global::System.Nullable<global::System.Int32> _Version;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> FromSAP
        {
            get
            {
                return _FromSAP;
            }
            set
            {
                ReportPropertyChanging("FromSAP");
                // FromSAP is a nullable flag, so callers must handle null as distinct from false.
                _FromSAP = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FromSAP");
            }
        }
        private global::System.Nullable<global::System.Boolean> _FromSAP;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Auxilliary
        {
            get
            {
                return _Auxilliary;
            }
            set
            {
                ReportPropertyChanging("Auxilliary");
                // The name Auxilliary is spelled this way in both the property and the notice
                // string. The notice string must match the property name exactly for the tracker
                // to find the member, so both must change together.
                _Auxilliary = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Auxilliary");
            }
        }
        private global::System.String _Auxilliary;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> CreationTime
        {
            get
            {
                return _CreationTime;
            }
            set
            {
                ReportPropertyChanging("CreationTime");
                // CreationTime is optional and is never filled in by this class. It stays null
                // unless a caller or the store sets it.
                _CreationTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreationTime");
            }
        }
        private global::System.Nullable<global::System.DateTime> _CreationTime;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Owner
        {
            get
            {
                return _Owner;
            }
            set
            {
                ReportPropertyChanging("Owner");
                _Owner = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Owner");
            }
        }
        private global::System.String _Owner;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TaskContent
        {
            get
            {
                return _TaskContent;
            }
            set
            {
                ReportPropertyChanging("TaskContent");
                // TaskContent and TaskStyleSheet are both unbounded optional strings. No length or
                // format check happens in these setters.
                _TaskContent = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TaskContent");
            }
        }
        private global::System.String _TaskContent;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TaskStyleSheet
        {
            get
            {
                return _TaskStyleSheet;
            }
            set
            {
                ReportPropertyChanging("TaskStyleSheet");
                _TaskStyleSheet = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TaskStyleSheet");
            }
        }
        private global::System.String _TaskStyleSheet;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> Deleted
        {
            get
            {
                return _Deleted;
            }
            set
            {
                ReportPropertyChanging("Deleted");
                // Deleted is a nullable flag stored as an ordinary column, and nothing here
                // excludes rows where it is true. Filtering on it must treat null as its own case.
                _Deleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Deleted");
            }
        }
        private global::System.Nullable<global::System.Boolean> _Deleted;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                // Status is a nullable integer. This class does not check its range, so any Int32
                // value or null is accepted.
                _Status = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Status");
            }
        }
        private global::System.Nullable<global::System.Int32> _Status;

        #endregion

    
    }
}
