// Proxy types only the older copy in RSPAgentServiceClient/ holds, in files that also repeat the console's classes
// (DBEntity.cs, Reference.CompanyEntities.cs, Reference.MemoryAndConnectionEntities.cs): these blocks are built once
// here with the service's wire namespaces. TaskRetrieveInternalReport.cs and TaskRetrieveReportItem.cs are built from
// the older copy; the report gets here the Param* members the service's report carries and the older copy lacks.
namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DBEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="B1CommonDBEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class B1CommonDBEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBBackupEntity {
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity> b1CommpaniesField;
        
        private int b1ConnectionIDField;
        
        private string commonDBNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity> b1Commpanies {
            get {
                return this.b1CommpaniesField;
            }
            set {
                if ((object.ReferenceEquals(this.b1CommpaniesField, value) != true)) {
                    this.b1CommpaniesField = value;
                    this.RaisePropertyChanged("b1Commpanies");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int b1ConnectionID {
            get {
                return this.b1ConnectionIDField;
            }
            set {
                if ((this.b1ConnectionIDField.Equals(value) != true)) {
                    this.b1ConnectionIDField = value;
                    this.RaisePropertyChanged("b1ConnectionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string commonDBName {
            get {
                return this.commonDBNameField;
            }
            set {
                if ((object.ReferenceEquals(this.commonDBNameField, value) != true)) {
                    this.commonDBNameField = value;
                    this.RaisePropertyChanged("commonDBName");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CorruptionFlagEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class CorruptionFlagEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity {
        
        private int companyIDField;
        
        private bool fixingFailedFlagField;
        
        private string healingTaskGUIDField;
        
        private System.DateTime issueDateTimeField;
        
        private System.DateTime lastFixingDateTimeField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.TaskPriority priorityField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int companyID {
            get {
                return this.companyIDField;
            }
            set {
                if ((this.companyIDField.Equals(value) != true)) {
                    this.companyIDField = value;
                    this.RaisePropertyChanged("companyID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool fixingFailedFlag {
            get {
                return this.fixingFailedFlagField;
            }
            set {
                if ((this.fixingFailedFlagField.Equals(value) != true)) {
                    this.fixingFailedFlagField = value;
                    this.RaisePropertyChanged("fixingFailedFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string healingTaskGUID {
            get {
                return this.healingTaskGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.healingTaskGUIDField, value) != true)) {
                    this.healingTaskGUIDField = value;
                    this.RaisePropertyChanged("healingTaskGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime issueDateTime {
            get {
                return this.issueDateTimeField;
            }
            set {
                if ((this.issueDateTimeField.Equals(value) != true)) {
                    this.issueDateTimeField = value;
                    this.RaisePropertyChanged("issueDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime lastFixingDateTime {
            get {
                return this.lastFixingDateTimeField;
            }
            set {
                if ((this.lastFixingDateTimeField.Equals(value) != true)) {
                    this.lastFixingDateTimeField = value;
                    this.RaisePropertyChanged("lastFixingDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.TaskPriority priority {
            get {
                return this.priorityField;
            }
            set {
                if ((this.priorityField.Equals(value) != true)) {
                    this.priorityField = value;
                    this.RaisePropertyChanged("priority");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseMemoryEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities.MemoryEntities")]
    public partial class DatabaseMemoryEntity : MemoryEntity {
        
        private string databaseNameField;
        
        private DbConnectionConfig dbConnConfigField;
        
        private long sizeField;
        
        private ServerStatus statusField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string databaseName {
            get {
                return this.databaseNameField;
            }
            set {
                if ((object.ReferenceEquals(this.databaseNameField, value) != true)) {
                    this.databaseNameField = value;
                    this.RaisePropertyChanged("databaseName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public DbConnectionConfig dbConnConfig {
            get {
                return this.dbConnConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.dbConnConfigField, value) != true)) {
                    this.dbConnConfigField = value;
                    this.RaisePropertyChanged("dbConnConfig");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long size {
            get {
                return this.sizeField;
            }
            set {
                if ((this.sizeField.Equals(value) != true)) {
                    this.sizeField = value;
                    this.RaisePropertyChanged("size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ServerStatus status {
            get {
                return this.statusField;
            }
            set {
                if ((this.statusField.Equals(value) != true)) {
                    this.statusField = value;
                    this.RaisePropertyChanged("status");
                }
            }
        }
    }

    public partial class TaskRetrieveInternalReport {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParamSystemNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParamSystemNumber {
            get {
                return this.ParamSystemNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ParamSystemNumberField, value) != true)) {
                    this.ParamSystemNumberField = value;
                    this.RaisePropertyChanged("ParamSystemNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParamPostboxMessageIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParamPostboxMessageID {
            get {
                return this.ParamPostboxMessageIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ParamPostboxMessageIDField, value) != true)) {
                    this.ParamPostboxMessageIDField = value;
                    this.RaisePropertyChanged("ParamPostboxMessageID");
                }
            }
        }
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ParamTimestampField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ParamTimestamp {
            get {
                return this.ParamTimestampField;
            }
            set {
                if ((this.ParamTimestampField.Equals(value) != true)) {
                    this.ParamTimestampField = value;
                    this.RaisePropertyChanged("ParamTimestamp");
                }
            }
        }
    }

}