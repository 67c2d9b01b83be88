namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class TaskEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity {
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskChannelEntity> allChannelsField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.TaskCategory categoryField;
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskChannelEntity> channelsField;
        
        private bool deleteAfterExecutionField;
        
        private string descriptionField;
        
        private string documentField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ExclusiveMode exclusiveField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionModeType executionModeField;
        
        private string guidField;
        
        private bool invisibleField;
        
        private bool isImmediateTaskField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionStatus lastExecutionStatusField;
        
        private System.DateTime lastExecutionTimeField;
        
        private string nameField;
        
        private string notesField;
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterEntity> parametersField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.TaskPriority priorityField;
        
        private System.DateTime publishDateField;
        
        private string referredTaskIDField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ScheduleEntity scheduleField;
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ScheduleEntity> schedulesField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.TaskSourceType sourceField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus statusField;
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetApplicantEntity> stylesheetApplicantsField;

        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetEntity> stylesheetsField;

        private BELTARIA.Agent.Console.RSPAgentServiceClient.TechType techTypeField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ValidityEntity validityField;
        
        private string versionField;
        
        private string workflowField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskChannelEntity> allChannels {
            get {
                return this.allChannelsField;
            }
            set {
                if ((object.ReferenceEquals(this.allChannelsField, value) != true)) {
                    this.allChannelsField = value;
                    this.RaisePropertyChanged("allChannels");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.TaskCategory category {
            get {
                return this.categoryField;
            }
            set {
                if ((this.categoryField.Equals(value) != true)) {
                    this.categoryField = value;
                    this.RaisePropertyChanged("category");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskChannelEntity> channels {
            get {
                return this.channelsField;
            }
            set {
                if ((object.ReferenceEquals(this.channelsField, value) != true)) {
                    this.channelsField = value;
                    this.RaisePropertyChanged("channels");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool deleteAfterExecution {
            get {
                return this.deleteAfterExecutionField;
            }
            set {
                if ((this.deleteAfterExecutionField.Equals(value) != true)) {
                    this.deleteAfterExecutionField = value;
                    this.RaisePropertyChanged("deleteAfterExecution");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.descriptionField, value) != true)) {
                    this.descriptionField = value;
                    this.RaisePropertyChanged("description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string document {
            get {
                return this.documentField;
            }
            set {
                if ((object.ReferenceEquals(this.documentField, value) != true)) {
                    this.documentField = value;
                    this.RaisePropertyChanged("document");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ExclusiveMode exclusive {
            get {
                return this.exclusiveField;
            }
            set {
                if ((this.exclusiveField.Equals(value) != true)) {
                    this.exclusiveField = value;
                    this.RaisePropertyChanged("exclusive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionModeType executionMode {
            get {
                return this.executionModeField;
            }
            set {
                if ((this.executionModeField.Equals(value) != true)) {
                    this.executionModeField = value;
                    this.RaisePropertyChanged("executionMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string guid {
            get {
                return this.guidField;
            }
            set {
                if ((object.ReferenceEquals(this.guidField, value) != true)) {
                    this.guidField = value;
                    this.RaisePropertyChanged("guid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool invisible {
            get {
                return this.invisibleField;
            }
            set {
                if ((this.invisibleField.Equals(value) != true)) {
                    this.invisibleField = value;
                    this.RaisePropertyChanged("invisible");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isImmediateTask {
            get {
                return this.isImmediateTaskField;
            }
            set {
                if ((this.isImmediateTaskField.Equals(value) != true)) {
                    this.isImmediateTaskField = value;
                    this.RaisePropertyChanged("isImmediateTask");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionStatus lastExecutionStatus {
            get {
                return this.lastExecutionStatusField;
            }
            set {
                if ((this.lastExecutionStatusField.Equals(value) != true)) {
                    this.lastExecutionStatusField = value;
                    this.RaisePropertyChanged("lastExecutionStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime lastExecutionTime {
            get {
                return this.lastExecutionTimeField;
            }
            set {
                if ((this.lastExecutionTimeField.Equals(value) != true)) {
                    this.lastExecutionTimeField = value;
                    this.RaisePropertyChanged("lastExecutionTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string notes {
            get {
                return this.notesField;
            }
            set {
                if ((object.ReferenceEquals(this.notesField, value) != true)) {
                    this.notesField = value;
                    this.RaisePropertyChanged("notes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterEntity> parameters {
            get {
                return this.parametersField;
            }
            set {
                if ((object.ReferenceEquals(this.parametersField, value) != true)) {
                    this.parametersField = value;
                    this.RaisePropertyChanged("parameters");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime publishDate {
            get {
                return this.publishDateField;
            }
            set {
                if ((this.publishDateField.Equals(value) != true)) {
                    this.publishDateField = value;
                    this.RaisePropertyChanged("publishDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string referredTaskID {
            get {
                return this.referredTaskIDField;
            }
            set {
                if ((object.ReferenceEquals(this.referredTaskIDField, value) != true)) {
                    this.referredTaskIDField = value;
                    this.RaisePropertyChanged("referredTaskID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ScheduleEntity schedule {
            get {
                return this.scheduleField;
            }
            set {
                if ((object.ReferenceEquals(this.scheduleField, value) != true)) {
                    this.scheduleField = value;
                    this.RaisePropertyChanged("schedule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ScheduleEntity> schedules {
            get {
                return this.schedulesField;
            }
            set {
                if ((object.ReferenceEquals(this.schedulesField, value) != true)) {
                    this.schedulesField = value;
                    this.RaisePropertyChanged("schedules");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.TaskSourceType source {
            get {
                return this.sourceField;
            }
            set {
                if ((this.sourceField.Equals(value) != true)) {
                    this.sourceField = value;
                    this.RaisePropertyChanged("source");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus status {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetApplicantEntity> stylesheetApplicants {
            get {
                return this.stylesheetApplicantsField;
            }
            set {
                if ((object.ReferenceEquals(this.stylesheetApplicantsField, value) != true)) {
                    this.stylesheetApplicantsField = value;
                    this.RaisePropertyChanged("stylesheetApplicants");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetEntity> stylesheets {
            get {
                return this.stylesheetsField;
            }
            set {
                if ((object.ReferenceEquals(this.stylesheetsField, value) != true)) {
                    this.stylesheetsField = value;
                    this.RaisePropertyChanged("stylesheets");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.TechType techType {
            get {
                return this.techTypeField;
            }
            set {
                if ((this.techTypeField.Equals(value) != true)) {
                    this.techTypeField = value;
                    this.RaisePropertyChanged("techType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ValidityEntity validity {
            get {
                return this.validityField;
            }
            set {
                if ((object.ReferenceEquals(this.validityField, value) != true)) {
                    this.validityField = value;
                    this.RaisePropertyChanged("validity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                if ((object.ReferenceEquals(this.versionField, value) != true)) {
                    this.versionField = value;
                    this.RaisePropertyChanged("version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string workflow {
            get {
                return this.workflowField;
            }
            set {
                if ((object.ReferenceEquals(this.workflowField, value) != true)) {
                    this.workflowField = value;
                    this.RaisePropertyChanged("workflow");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskChannelEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class TaskChannelEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity {
        
        private System.Collections.ObjectModel.ObservableCollection<string> destinationsField;
        
        private bool enabledField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelLevelType levelField;
        
        private string systemNumberField;
        
        private int taskIDField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelType typeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<string> destinations {
            get {
                return this.destinationsField;
            }
            set {
                if ((object.ReferenceEquals(this.destinationsField, value) != true)) {
                    this.destinationsField = value;
                    this.RaisePropertyChanged("destinations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                if ((this.enabledField.Equals(value) != true)) {
                    this.enabledField = value;
                    this.RaisePropertyChanged("enabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelLevelType level {
            get {
                return this.levelField;
            }
            set {
                if ((this.levelField.Equals(value) != true)) {
                    this.levelField = value;
                    this.RaisePropertyChanged("level");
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
        public int taskID {
            get {
                return this.taskIDField;
            }
            set {
                if ((this.taskIDField.Equals(value) != true)) {
                    this.taskIDField = value;
                    this.RaisePropertyChanged("taskID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelType type {
            get {
                return this.typeField;
            }
            set {
                if ((this.typeField.Equals(value) != true)) {
                    this.typeField = value;
                    this.RaisePropertyChanged("type");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class ParameterEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity {
        
        private string constraintsField;
        
        private string descriptionField;
        
        private string nameField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.StateType stateField;
        
        private int taskIDField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterType typeField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.UserInterposalType userInterposalField;
        
        private string valueField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.VisibilityType visibilityField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ExtensiveParameterType xTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string constraints {
            get {
                return this.constraintsField;
            }
            set {
                if ((object.ReferenceEquals(this.constraintsField, value) != true)) {
                    this.constraintsField = value;
                    this.RaisePropertyChanged("constraints");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.descriptionField, value) != true)) {
                    this.descriptionField = value;
                    this.RaisePropertyChanged("description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.StateType state {
            get {
                return this.stateField;
            }
            set {
                if ((this.stateField.Equals(value) != true)) {
                    this.stateField = value;
                    this.RaisePropertyChanged("state");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int taskID {
            get {
                return this.taskIDField;
            }
            set {
                if ((this.taskIDField.Equals(value) != true)) {
                    this.taskIDField = value;
                    this.RaisePropertyChanged("taskID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterType type {
            get {
                return this.typeField;
            }
            set {
                if ((this.typeField.Equals(value) != true)) {
                    this.typeField = value;
                    this.RaisePropertyChanged("type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.UserInterposalType userInterposal {
            get {
                return this.userInterposalField;
            }
            set {
                if ((this.userInterposalField.Equals(value) != true)) {
                    this.userInterposalField = value;
                    this.RaisePropertyChanged("userInterposal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                if ((object.ReferenceEquals(this.valueField, value) != true)) {
                    this.valueField = value;
                    this.RaisePropertyChanged("value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.VisibilityType visibility {
            get {
                return this.visibilityField;
            }
            set {
                if ((this.visibilityField.Equals(value) != true)) {
                    this.visibilityField = value;
                    this.RaisePropertyChanged("visibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ExtensiveParameterType xType {
            get {
                return this.xTypeField;
            }
            set {
                if ((this.xTypeField.Equals(value) != true)) {
                    this.xTypeField = value;
                    this.RaisePropertyChanged("xType");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StylesheetApplicantEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class StylesheetApplicantEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity {
        
        private System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetEntity> appliedStylesheetsField;
        
        private string descriptionField;
        
        private bool isDefaultField;
        
        private string nameField;
        
        private int taskIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetEntity> appliedStylesheets {
            get {
                return this.appliedStylesheetsField;
            }
            set {
                if ((object.ReferenceEquals(this.appliedStylesheetsField, value) != true)) {
                    this.appliedStylesheetsField = value;
                    this.RaisePropertyChanged("appliedStylesheets");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.descriptionField, value) != true)) {
                    this.descriptionField = value;
                    this.RaisePropertyChanged("description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isDefault {
            get {
                return this.isDefaultField;
            }
            set {
                if ((this.isDefaultField.Equals(value) != true)) {
                    this.isDefaultField = value;
                    this.RaisePropertyChanged("isDefault");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int taskID {
            get {
                return this.taskIDField;
            }
            set {
                if ((this.taskIDField.Equals(value) != true)) {
                    this.taskIDField = value;
                    this.RaisePropertyChanged("taskID");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StylesheetEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class StylesheetEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity {
        
        private string descriptionField;
        
        private string nameField;
        
        private int taskIDField;
        
        private string uriField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.descriptionField, value) != true)) {
                    this.descriptionField = value;
                    this.RaisePropertyChanged("description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int taskID {
            get {
                return this.taskIDField;
            }
            set {
                if ((this.taskIDField.Equals(value) != true)) {
                    this.taskIDField = value;
                    this.RaisePropertyChanged("taskID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string uri {
            get {
                return this.uriField;
            }
            set {
                if ((object.ReferenceEquals(this.uriField, value) != true)) {
                    this.uriField = value;
                    this.RaisePropertyChanged("uri");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidityEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class ValidityEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity {
        
        private int b1OnDemandField;
        
        private int b1OnPremiseField;
        
        private string b1VersionFromField;
        
        private string b1VersionToField;
        
        private string companyVersionFromField;
        
        private string companyVersionToField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> dbTypeListField;
        
        private string ewaVersionFromField;
        
        private string ewaVersionToField;
        
        private string hanaVersionFromField;
        
        private string hanaVersionToField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> localizationListField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> operatingSystemListField;
        
        private int taskIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int b1OnDemand {
            get {
                return this.b1OnDemandField;
            }
            set {
                if ((this.b1OnDemandField.Equals(value) != true)) {
                    this.b1OnDemandField = value;
                    this.RaisePropertyChanged("b1OnDemand");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int b1OnPremise {
            get {
                return this.b1OnPremiseField;
            }
            set {
                if ((this.b1OnPremiseField.Equals(value) != true)) {
                    this.b1OnPremiseField = value;
                    this.RaisePropertyChanged("b1OnPremise");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string b1VersionFrom {
            get {
                return this.b1VersionFromField;
            }
            set {
                if ((object.ReferenceEquals(this.b1VersionFromField, value) != true)) {
                    this.b1VersionFromField = value;
                    this.RaisePropertyChanged("b1VersionFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string b1VersionTo {
            get {
                return this.b1VersionToField;
            }
            set {
                if ((object.ReferenceEquals(this.b1VersionToField, value) != true)) {
                    this.b1VersionToField = value;
                    this.RaisePropertyChanged("b1VersionTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string companyVersionFrom {
            get {
                return this.companyVersionFromField;
            }
            set {
                if ((object.ReferenceEquals(this.companyVersionFromField, value) != true)) {
                    this.companyVersionFromField = value;
                    this.RaisePropertyChanged("companyVersionFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string companyVersionTo {
            get {
                return this.companyVersionToField;
            }
            set {
                if ((object.ReferenceEquals(this.companyVersionToField, value) != true)) {
                    this.companyVersionToField = value;
                    this.RaisePropertyChanged("companyVersionTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<string> dbTypeList {
            get {
                return this.dbTypeListField;
            }
            set {
                if ((object.ReferenceEquals(this.dbTypeListField, value) != true)) {
                    this.dbTypeListField = value;
                    this.RaisePropertyChanged("dbTypeList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ewaVersionFrom {
            get {
                return this.ewaVersionFromField;
            }
            set {
                if ((object.ReferenceEquals(this.ewaVersionFromField, value) != true)) {
                    this.ewaVersionFromField = value;
                    this.RaisePropertyChanged("ewaVersionFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ewaVersionTo {
            get {
                return this.ewaVersionToField;
            }
            set {
                if ((object.ReferenceEquals(this.ewaVersionToField, value) != true)) {
                    this.ewaVersionToField = value;
                    this.RaisePropertyChanged("ewaVersionTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string hanaVersionFrom {
            get {
                return this.hanaVersionFromField;
            }
            set {
                if ((object.ReferenceEquals(this.hanaVersionFromField, value) != true)) {
                    this.hanaVersionFromField = value;
                    this.RaisePropertyChanged("hanaVersionFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string hanaVersionTo {
            get {
                return this.hanaVersionToField;
            }
            set {
                if ((object.ReferenceEquals(this.hanaVersionToField, value) != true)) {
                    this.hanaVersionToField = value;
                    this.RaisePropertyChanged("hanaVersionTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<string> localizationList {
            get {
                return this.localizationListField;
            }
            set {
                if ((object.ReferenceEquals(this.localizationListField, value) != true)) {
                    this.localizationListField = value;
                    this.RaisePropertyChanged("localizationList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<string> operatingSystemList {
            get {
                return this.operatingSystemListField;
            }
            set {
                if ((object.ReferenceEquals(this.operatingSystemListField, value) != true)) {
                    this.operatingSystemListField = value;
                    this.RaisePropertyChanged("operatingSystemList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int taskID {
            get {
                return this.taskIDField;
            }
            set {
                if ((this.taskIDField.Equals(value) != true)) {
                    this.taskIDField = value;
                    this.RaisePropertyChanged("taskID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GeneralConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class GeneralConfig : BELTARIA.Agent.Console.RSPAgentServiceClient.ConfigEntity {
        
        private bool certificateValidationEnabledField;
        
        private int fullBackupIntervalField;
        
        private bool initializedField;
        
        private string languageField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.Notification notificationField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.Proxy proxyField;
        
        private int rejectedResultMaxSizeField;
        
        private BELTARIA.Agent.Console.RSPAgentServiceClient.X509CertificateItem selectedCertificateField;

        private string serialNumberField;

        private string sharedFolderField;

        private bool showInitializeWizardField;

        private bool sslEnabledField;

        private int sumLogfileLimitedMaxSizeField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool certificateValidationEnabled {
            get {
                return this.certificateValidationEnabledField;
            }
            set {
                if ((this.certificateValidationEnabledField.Equals(value) != true)) {
                    this.certificateValidationEnabledField = value;
                    this.RaisePropertyChanged("certificateValidationEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int fullBackupInterval {
            get {
                return this.fullBackupIntervalField;
            }
            set {
                if ((this.fullBackupIntervalField.Equals(value) != true)) {
                    this.fullBackupIntervalField = value;
                    this.RaisePropertyChanged("fullBackupInterval");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool initialized {
            get {
                return this.initializedField;
            }
            set {
                if ((this.initializedField.Equals(value) != true)) {
                    this.initializedField = value;
                    this.RaisePropertyChanged("initialized");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string language {
            get {
                return this.languageField;
            }
            set {
                if ((object.ReferenceEquals(this.languageField, value) != true)) {
                    this.languageField = value;
                    this.RaisePropertyChanged("language");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.Notification notification {
            get {
                return this.notificationField;
            }
            set {
                if ((object.ReferenceEquals(this.notificationField, value) != true)) {
                    this.notificationField = value;
                    this.RaisePropertyChanged("notification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.Proxy proxy {
            get {
                return this.proxyField;
            }
            set {
                if ((object.ReferenceEquals(this.proxyField, value) != true)) {
                    this.proxyField = value;
                    this.RaisePropertyChanged("proxy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int rejectedResultMaxSize {
            get {
                return this.rejectedResultMaxSizeField;
            }
            set {
                if ((this.rejectedResultMaxSizeField.Equals(value) != true)) {
                    this.rejectedResultMaxSizeField = value;
                    this.RaisePropertyChanged("rejectedResultMaxSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.X509CertificateItem selectedCertificate {
            get {
                return this.selectedCertificateField;
            }
            set {
                if ((object.ReferenceEquals(this.selectedCertificateField, value) != true)) {
                    this.selectedCertificateField = value;
                    this.RaisePropertyChanged("selectedCertificate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.serialNumberField, value) != true)) {
                    this.serialNumberField = value;
                    this.RaisePropertyChanged("serialNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string sharedFolder {
            get {
                return this.sharedFolderField;
            }
            set {
                if ((object.ReferenceEquals(this.sharedFolderField, value) != true)) {
                    this.sharedFolderField = value;
                    this.RaisePropertyChanged("sharedFolder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool showInitializeWizard {
            get {
                return this.showInitializeWizardField;
            }
            set {
                if ((this.showInitializeWizardField.Equals(value) != true)) {
                    this.showInitializeWizardField = value;
                    this.RaisePropertyChanged("showInitializeWizard");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool sslEnabled {
            get {
                return this.sslEnabledField;
            }
            set {
                if ((this.sslEnabledField.Equals(value) != true)) {
                    this.sslEnabledField = value;
                    this.RaisePropertyChanged("sslEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int sumLogfileLimitedMaxSize {
            get {
                return this.sumLogfileLimitedMaxSizeField;
            }
            set {
                if ((this.sumLogfileLimitedMaxSizeField.Equals(value) != true)) {
                    this.sumLogfileLimitedMaxSizeField = value;
                    this.RaisePropertyChanged("sumLogfileLimitedMaxSize");
                }
            }
        }
    }
}
