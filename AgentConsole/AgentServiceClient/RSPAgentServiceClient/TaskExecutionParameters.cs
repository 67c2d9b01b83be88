namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskExecutionParameters", Namespace="http://service.sap.com/smb/sbo/rsp/")]
    [System.SerializableAttribute()]
    public class TaskExecutionParameters : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<CompanyEntity> CompanyListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<int> DatabaseListField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EntryField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FullBackupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, string> ParametersField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<CompanyEntity> CompanyList {
            get {
                return this.CompanyListField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyListField, value) != true)) {
                    this.CompanyListField = value;
                    this.RaisePropertyChanged("CompanyList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<int> DatabaseList {
            get {
                return this.DatabaseListField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseListField, value) != true)) {
                    this.DatabaseListField = value;
                    this.RaisePropertyChanged("DatabaseList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Entry {
            get {
                return this.EntryField;
            }
            set {
                if ((this.EntryField.Equals(value) != true)) {
                    this.EntryField = value;
                    this.RaisePropertyChanged("Entry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FullBackup {
            get {
                return this.FullBackupField;
            }
            set {
                if ((this.FullBackupField.Equals(value) != true)) {
                    this.FullBackupField = value;
                    this.RaisePropertyChanged("FullBackup");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Parameters {
            get {
                return this.ParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.ParametersField, value) != true)) {
                    this.ParametersField = value;
                    this.RaisePropertyChanged("Parameters");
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
