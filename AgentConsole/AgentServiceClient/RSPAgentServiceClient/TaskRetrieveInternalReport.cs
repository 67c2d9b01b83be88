namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskRetrieveInternalReport", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    [System.SerializableAttribute()]
    public partial class TaskRetrieveInternalReport : SystemTaskReport {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RetrieveInternalStatus InternalStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParamCountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParamErrorCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParamTaskGuidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParamTaskNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParamTaskVersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RetrieveInternalStatus InternalStatus {
            get {
                return this.InternalStatusField;
            }
            set {
                if ((this.InternalStatusField.Equals(value) != true)) {
                    this.InternalStatusField = value;
                    this.RaisePropertyChanged("InternalStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParamCount {
            get {
                return this.ParamCountField;
            }
            set {
                if ((this.ParamCountField.Equals(value) != true)) {
                    this.ParamCountField = value;
                    this.RaisePropertyChanged("ParamCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParamErrorCode {
            get {
                return this.ParamErrorCodeField;
            }
            set {
                if ((this.ParamErrorCodeField.Equals(value) != true)) {
                    this.ParamErrorCodeField = value;
                    this.RaisePropertyChanged("ParamErrorCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParamTaskGuid {
            get {
                return this.ParamTaskGuidField;
            }
            set {
                if ((object.ReferenceEquals(this.ParamTaskGuidField, value) != true)) {
                    this.ParamTaskGuidField = value;
                    this.RaisePropertyChanged("ParamTaskGuid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParamTaskName {
            get {
                return this.ParamTaskNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ParamTaskNameField, value) != true)) {
                    this.ParamTaskNameField = value;
                    this.RaisePropertyChanged("ParamTaskName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParamTaskVersion {
            get {
                return this.ParamTaskVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.ParamTaskVersionField, value) != true)) {
                    this.ParamTaskVersionField = value;
                    this.RaisePropertyChanged("ParamTaskVersion");
                }
            }
        }
    }
}
