namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemMaintenanceReport", Namespace="http://service.sap.com/smb/sbo/rsp/")]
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
}
