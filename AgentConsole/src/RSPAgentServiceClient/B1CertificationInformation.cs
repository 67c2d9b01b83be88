namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="B1CertificationInformation", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [System.SerializableAttribute()]
    public class B1CertificationInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] bytesContentField;
        
        private string certificateNumberField;
        
        private string expiresOnField;
        
        private string fileNameField;
        
        private string installationNumberField;
        
        private string issuedByField;
        
        private string issuedToField;
        
        private string purposesField;
        
        private string systemNumberField;
        
        private string validFromField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] bytesContent {
            get {
                return this.bytesContentField;
            }
            set {
                if ((object.ReferenceEquals(this.bytesContentField, value) != true)) {
                    this.bytesContentField = value;
                    this.RaisePropertyChanged("bytesContent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string certificateNumber {
            get {
                return this.certificateNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.certificateNumberField, value) != true)) {
                    this.certificateNumberField = value;
                    this.RaisePropertyChanged("certificateNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string expiresOn {
            get {
                return this.expiresOnField;
            }
            set {
                if ((object.ReferenceEquals(this.expiresOnField, value) != true)) {
                    this.expiresOnField = value;
                    this.RaisePropertyChanged("expiresOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.fileNameField, value) != true)) {
                    this.fileNameField = value;
                    this.RaisePropertyChanged("fileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string installationNumber {
            get {
                return this.installationNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.installationNumberField, value) != true)) {
                    this.installationNumberField = value;
                    this.RaisePropertyChanged("installationNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string issuedBy {
            get {
                return this.issuedByField;
            }
            set {
                if ((object.ReferenceEquals(this.issuedByField, value) != true)) {
                    this.issuedByField = value;
                    this.RaisePropertyChanged("issuedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string issuedTo {
            get {
                return this.issuedToField;
            }
            set {
                if ((object.ReferenceEquals(this.issuedToField, value) != true)) {
                    this.issuedToField = value;
                    this.RaisePropertyChanged("issuedTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string purposes {
            get {
                return this.purposesField;
            }
            set {
                if ((object.ReferenceEquals(this.purposesField, value) != true)) {
                    this.purposesField = value;
                    this.RaisePropertyChanged("purposes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string systemNumber {
            get {
                return this.systemNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.systemNumberField, value) != true)) {
                    this.systemNumberField = value;
                    this.RaisePropertyChanged("systemNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string validFrom {
            get {
                return this.validFromField;
            }
            set {
                if ((object.ReferenceEquals(this.validFromField, value) != true)) {
                    this.validFromField = value;
                    this.RaisePropertyChanged("validFrom");
                }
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
}
