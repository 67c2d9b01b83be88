/*
 * Defines an Entity Framework entity that maps to the D_TaskAssignment type of the RSPSrvModel
 * conceptual model. Each record pairs a TaskID string with a SystemNumber string under an integer
 * key, and can also carry an optional IsGeneric flag and AssignmentDate. Every setter wraps its
 * field write between ReportPropertyChanging and ReportPropertyChanged, so the change tracker of
 * an attached object context records the edit. The DataContract attribute with IsReference set
 * makes data-contract serializers keep shared references to one instance rather than copy it.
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
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="D_TaskAssignment")]
    public class D_TaskAssignment : EntityObject
    {
        /// <summary>
        /// Create a new D_TaskAssignment object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="taskID">Initial value of the TaskID property.</param>
        /// <param name="systemNumber">Initial value of the SystemNumber property.</param>
        public static D_TaskAssignment CreateD_TaskAssignment(global::System.Int32 id, global::System.String taskID, global::System.String systemNumber)
        {
            // Only the three columns declared non-nullable are set here, and IsGeneric and
            // AssignmentDate stay null. A null taskID or systemNumber makes the string setter
            // throw, so no object comes back with a missing required value.
            D_TaskAssignment d_TaskAssignment = new D_TaskAssignment();
            d_TaskAssignment.ID = id;
            d_TaskAssignment.TaskID = taskID;
            d_TaskAssignment.SystemNumber = systemNumber;
            return d_TaskAssignment;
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
                // The key setter reports nothing when the value is unchanged. For example, on a
                // fresh object _ID is 0, so calling the factory with id 0 raises no change events
                // for ID. The other setters report on every assignment, even when the new value
                // equals the old one.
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
                // The changing notice must come before the field write and the changed notice
                // after it, so the tracker sees the old value and then the new one.
                ReportPropertyChanging("TaskID");
                // Passing false marks the column as required. SetValidValue throws on null here,
                // so TaskID can never be stored as null through this setter.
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
        public global::System.String SystemNumber
        {
            get
            {
                return _SystemNumber;
            }
            set
            {
                ReportPropertyChanging("SystemNumber");
                // SystemNumber uses the same required-string rule as TaskID, so a null assignment
                // throws before the field changes.
                _SystemNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SystemNumber");
            }
        }
        private global::System.String _SystemNumber;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> IsGeneric
        {
            get
            {
                return _IsGeneric;
            }
            set
            {
                ReportPropertyChanging("IsGeneric");
                // IsGeneric is nullable, so null, true and false are three distinct stored states.
                // Code reading it must treat null separately from false.
                _IsGeneric = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsGeneric");
            }
        }
        private global::System.Nullable<global::System.Boolean> _IsGeneric;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> AssignmentDate
        {
            get
            {
                return _AssignmentDate;
            }
            set
            {
                ReportPropertyChanging("AssignmentDate");
                _AssignmentDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AssignmentDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _AssignmentDate;

        #endregion

    
    }
}
