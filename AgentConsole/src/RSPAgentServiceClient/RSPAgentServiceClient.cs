namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemTaskReport", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemMaintenanceReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskRetrieveReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskRetrieveInternalReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadResultReport))]
    public class SystemTaskReport : TaskReport {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TaskGuidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TaskNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaskGuid {
            get {
                return this.TaskGuidField;
            }
            set {
                if ((object.ReferenceEquals(this.TaskGuidField, value) != true)) {
                    this.TaskGuidField = value;
                    this.RaisePropertyChanged("TaskGuid");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaskName {
            get {
                return this.TaskNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TaskNameField, value) != true)) {
                    this.TaskNameField = value;
                    this.RaisePropertyChanged("TaskName");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskReport", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PowerShellTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemTaskReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemMaintenanceReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskRetrieveReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskRetrieveInternalReport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadResultReport))]
    public class TaskReport : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseTaskReport", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    [System.SerializableAttribute()]
    public class DatabaseTaskReport : TaskReport {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CompanyDBIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DatabaseNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ExecutionStatus ExecutionStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ResultEntity ResultField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TaskEntity TaskEntityField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CompanyDBID {
            get {
                return this.CompanyDBIDField;
            }
            set {
                if ((this.CompanyDBIDField.Equals(value) != true)) {
                    this.CompanyDBIDField = value;
                    this.RaisePropertyChanged("CompanyDBID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DatabaseName {
            get {
                return this.DatabaseNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseNameField, value) != true)) {
                    this.DatabaseNameField = value;
                    this.RaisePropertyChanged("DatabaseName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ExecutionStatus ExecutionStatus {
            get {
                return this.ExecutionStatusField;
            }
            set {
                if ((this.ExecutionStatusField.Equals(value) != true)) {
                    this.ExecutionStatusField = value;
                    this.RaisePropertyChanged("ExecutionStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ResultEntity Result {
            get {
                return this.ResultField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultField, value) != true)) {
                    this.ResultField = value;
                    this.RaisePropertyChanged("Result");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TaskEntity TaskEntity {
            get {
                return this.TaskEntityField;
            }
            set {
                if ((object.ReferenceEquals(this.TaskEntityField, value) != true)) {
                    this.TaskEntityField = value;
                    this.RaisePropertyChanged("TaskEntity");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemMaintenanceReport", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    [System.SerializableAttribute()]
    public class SystemMaintenanceReport : SystemTaskReport {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long FileSizeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long LogSizeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FileSize {
            get {
                return this.FileSizeField;
            }
            set {
                if ((this.FileSizeField.Equals(value) != true)) {
                    this.FileSizeField = value;
                    this.RaisePropertyChanged("FileSize");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long LogSize {
            get {
                return this.LogSizeField;
            }
            set {
                if ((this.LogSizeField.Equals(value) != true)) {
                    this.LogSizeField = value;
                    this.RaisePropertyChanged("LogSize");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskRetrieveReport", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    [System.SerializableAttribute()]
    public class TaskRetrieveReport : SystemTaskReport {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<TaskRetrieveReportItem> ItemsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<TaskRetrieveReportItem> Items {
            get {
                return this.ItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemsField, value) != true)) {
                    this.ItemsField = value;
                    this.RaisePropertyChanged("Items");
                }
            }
        }
    }
}
