#pragma warning disable 1591

namespace WelriVel
{
    /// <summary>
    /// There are no comments for RSPSrvModel.D_StyleSheet in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ID
    /// </KeyProperties>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="D_StyleSheet")]
    public partial class D_StyleSheet : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new D_StyleSheet object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="taskID">Initial value of the TaskID property.</param>
        /// <param name="sheetName">Initial value of the SheetName property.</param>
        public static D_StyleSheet CreateD_StyleSheet(global::System.Int32 id, global::System.String taskID, global::System.String sheetName)
        {
            return new D_StyleSheet() { ID = id, TaskID = taskID, SheetName = sheetName };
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
        /// There are no comments for Property TaskID in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TaskID
        {
            get
            {
                return _TaskID;
            }
            set
            {
                OnTaskIDChanging(value);
                ReportPropertyChanging("TaskID");
                _TaskID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TaskID");
                OnTaskIDChanged();
            }
        }
        private global::System.String _TaskID;
        partial void OnTaskIDChanging(global::System.String value);
        partial void OnTaskIDChanged();
    
        /// <summary>
        /// There are no comments for Property SheetName in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SheetName
        {
            get
            {
                return _SheetName;
            }
            set
            {
                OnSheetNameChanging(value);
                ReportPropertyChanging("SheetName");
                _SheetName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SheetName");
                OnSheetNameChanged();
            }
        }
        private global::System.String _SheetName;
        partial void OnSheetNameChanging(global::System.String value);
        partial void OnSheetNameChanged();
    
        /// <summary>
        /// There are no comments for Property SheetContent in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SheetContent
        {
            get
            {
                return _SheetContent;
            }
            set
            {
                OnSheetContentChanging(value);
                ReportPropertyChanging("SheetContent");
                _SheetContent = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SheetContent");
                OnSheetContentChanged();
            }
        }
        private global::System.String _SheetContent;
        partial void OnSheetContentChanging(global::System.String value);
        partial void OnSheetContentChanged();

        #endregion

    }
}

#pragma warning restore 1591
