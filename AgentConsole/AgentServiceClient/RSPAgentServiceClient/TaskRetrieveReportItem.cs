namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskRetrieveReportItem", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    [System.SerializableAttribute()]
    public class TaskRetrieveReportItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RetrieveAction ActionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ExecutionStatus ExecutionStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GuidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TaskCategory TaskCategoryField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TaskNameField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RetrieveAction Action {
            get {
                return this.ActionField;
            }
            set {
                if ((this.ActionField.Equals(value) != true)) {
                    this.ActionField = value;
                    this.RaisePropertyChanged("Action");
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
        public string Guid {
            get {
                return this.GuidField;
            }
            set {
                if ((object.ReferenceEquals(this.GuidField, value) != true)) {
                    this.GuidField = value;
                    this.RaisePropertyChanged("Guid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TaskCategory TaskCategory {
            get {
                return this.TaskCategoryField;
            }
            set {
                if ((this.TaskCategoryField.Equals(value) != true)) {
                    this.TaskCategoryField = value;
                    this.RaisePropertyChanged("TaskCategory");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedCopy = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler prevPropertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler newPropertyChangedHandler;
                do {
                    prevPropertyChangedHandler = PropertyChangedCopy;
                    newPropertyChangedHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(prevPropertyChangedHandler, value)));
                    PropertyChangedCopy = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, newPropertyChangedHandler, prevPropertyChangedHandler);
                }
                    while ((object.ReferenceEquals(PropertyChangedCopy, prevPropertyChangedHandler) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedCopy = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler prevPropertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler newPropertyChangedHandler;
                do {
                    prevPropertyChangedHandler = PropertyChangedCopy;
                    newPropertyChangedHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(prevPropertyChangedHandler, value)));
                    PropertyChangedCopy = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, newPropertyChangedHandler, prevPropertyChangedHandler);
                }
                    while ((object.ReferenceEquals(PropertyChangedCopy, prevPropertyChangedHandler) == false));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
