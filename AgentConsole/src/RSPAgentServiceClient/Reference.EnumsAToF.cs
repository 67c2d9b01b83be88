namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CurContentStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum CurContentStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InConsole = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ToBeDeleted = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ToBeUpdated = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rejected = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BackingUp = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BackedUp = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Compressing = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Compressed = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uploading = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uploaded = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 11,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CurUploadRequestStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum CurUploadRequestStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitingForApproval = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Approved = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rejected = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Executing = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Paused = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Suspended = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Finished = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CurContentType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum CurContentType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Database = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        File = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        B1Log = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseHANA = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActionResultStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ActionResultStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fail = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum BackupType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Full = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Differential = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delta = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Instance = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompanyStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum CompanyStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enabled = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InUse = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackendSystemType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum BackendSystemType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Product = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Test = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Develop = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Quality = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ApprovalType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ApprovalType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mannual = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Auto = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadAction", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum DownloadAction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SendNotification = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadandSendNotification = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadandUpdate = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoNothing = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PretestAndNotification = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PretestAndDownload = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FileCategory", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    public enum FileCategory : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Result = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSPSupportPackage = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSPPatchLevel = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        B1SupportPackage = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        B1PatchLevel = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Task = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Any = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompressionAlgType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum CompressionAlgType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NONE = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZIP = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GZ = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FileContentLocationType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum FileContentLocationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Service = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Database = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Console = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExecutionStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ExecutionStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartRunning = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseNotAvailable = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseNotAccessible = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseInvalid = 104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Succeeded = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancelled = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorruptionFound = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorruptionFixSucceeded = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ConnectionStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successful = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unavailable = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExclusiveMode", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ExclusiveMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        False = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        True = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Share = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExtensiveParameterType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum ExtensiveParameterType : int {
        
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
        RSP = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Database = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FilePath = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FolderPath = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserSpecifiedFilePath = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserSpecifiedFolderPath = 15,
    }
}
