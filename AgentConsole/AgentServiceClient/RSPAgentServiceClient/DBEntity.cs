namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DBEntity", Namespace="http://schemas.datacontract.org/2004/07/RSP.Agent.Common.Entities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScheduleEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StylesheetApplicantEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResultEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DBBackupEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1ConnectionEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(B1CommonDBEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CompanyEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CorruptionFlagEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskXCompanyEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TaskChannelEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ParameterEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StylesheetEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidityEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurUploadRequestEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CurContentEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PackageEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BackupStatisticEntity))]
    [System.SerializableAttribute()]
    public class DBEntity : Entity {
        
        private int idField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int id {
            get {
                return this.idField;
            }
            set {
                if ((this.idField.Equals(value) != true)) {
                    this.idField = value;
                    this.RaisePropertyChanged("id");
                }
            }
        }
    }
}
