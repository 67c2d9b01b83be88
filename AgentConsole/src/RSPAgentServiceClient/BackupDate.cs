namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupDate", Namespace="http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    public struct BackupDate : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private int dayOfMonthField;
        
        private System.DayOfWeek dayOfWeekField;
        
        private string timeStringField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int dayOfMonth {
            get {
                return this.dayOfMonthField;
            }
            set {
                if ((this.dayOfMonthField.Equals(value) != true)) {
                    this.dayOfMonthField = value;
                    this.RaisePropertyChanged("dayOfMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DayOfWeek dayOfWeek {
            get {
                return this.dayOfWeekField;
            }
            set {
                if ((this.dayOfWeekField.Equals(value) != true)) {
                    this.dayOfWeekField = value;
                    this.RaisePropertyChanged("dayOfWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string timeString {
            get {
                return this.timeStringField;
            }
            set {
                if ((object.ReferenceEquals(this.timeStringField, value) != true)) {
                    this.timeStringField = value;
                    this.RaisePropertyChanged("timeString");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
