namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseTaskReport", Namespace="http://service.sap.com/smb/sbo/rsp/")]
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
}
