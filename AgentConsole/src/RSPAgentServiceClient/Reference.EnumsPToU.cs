namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ParameterType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Boolean = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Int = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Long = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Currency = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Double = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        List = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        File = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Folder = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RSPCallBackOperation", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum RSPCallBackOperation : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Add = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Update = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delete = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddOrUpdate = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RatingValue", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum RatingValue : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Excellent = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Acceptable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Poor = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RecurrenceType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum RecurrenceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hourly = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Daily = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Weekly = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monthly = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Minutely = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 100,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ResultStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Approved = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rejected = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uploaded = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UploadFailed = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UploadIgnored = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Outdated = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hidden = 128,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultUploadStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ResultUploadStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successful = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveInternalStatus", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    public enum RetrieveInternalStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_Par_ApplyPMR = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_Par_Connect_Failed = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_Par_DownloadTask = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_Par_GetTaskList = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_Par_GetTaskList_Result = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_Par_ImportTask = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_Par_ImportTask_Failed = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_Par_ImportTask_Ignored = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_Par_ImportTask_Success = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_SAP_ApplyPMR = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_SAP_Connect_Failed = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_SAP_DownloadTask = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_SAP_GetTaskList = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_SAP_GetTaskList_Result = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_SAP_GetTaskList_Result_Fail = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_SAP_ImportTask = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_SAP_ImportTask_Failed = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_SAP_ImportTask_Ignored = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetrvTask_SAP_ImportTask_Success = 20,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SLDProxy.InstallationType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Service.Business.SLDProxy")]
    public enum SLDProxyInstallationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        none = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        B1OnPremise = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        B1OnDemand = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SLDVersion", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Services")]
    public enum SLDVersion : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_URL_VERSION = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LEGACY_VERSION = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FUTURE_VERSION = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HOSTNAME_ERROR = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CONNECTION_FAILURE = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TIMEOUT_ERROR = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CERTIFICATE_ERROR = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SpecialEventType", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    public enum SpecialEventType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestoreFailed = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BackupFailed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckDbConnection = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserConfirmation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FullBackupSucceed = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckDiskspace = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StateType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum StateType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Session = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Task = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Const = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enable = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disable = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hidden = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskCategory", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum TaskCategory : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SpecificHealthCheck = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DBMaintenance = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GenericHealthCheck = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        System = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Healing = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSPUpdate = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        B1Update = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentUploadRequest = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Certificate = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SimplePowerShell = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PowerShell = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SQLSimpleTask = 11,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskSourceType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum TaskSourceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BuiltIn = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Backend = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Import = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Partner = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customized = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TechType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum TechType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sql = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Batch = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mixed = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TestConnectionStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Service.Business.TaskManagement")]
    public enum TestConnectionStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Succeed = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CertificateRequired = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CertificateErrored = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadChannelStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum UploadChannelStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoChange = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Succeeded = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed1 = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserInterposalType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum UserInterposalType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Never = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuringApprove = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BeforeRunning = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mandatory = 3,
    }
}
