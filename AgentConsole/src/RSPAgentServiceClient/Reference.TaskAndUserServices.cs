namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IsUserLock", Namespace="http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    public enum IsUserLock : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="KillOtherSessions", Namespace="http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    public enum KillOtherSessions : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ingnore = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kill = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancel = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogonStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities.Xml")]
    public enum LogonStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackageCategory", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum PackageCategory : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        B1 = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSP = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        B1Pretest = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackagePartStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum PackagePartStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitforApprove = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Approved = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rejected = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Downloading = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Paused = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Suspended = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Downloaded = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid = 11,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackageStatus", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum PackageStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitforApprove = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Approved = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rejected = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Downloading = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Paused = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Suspended = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Downloaded = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitforUpgrade = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Upgrading = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Upgraded = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitForPretest = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pretested = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitForDownloadingPretestPackage = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitForDownloadingUpgradePackage = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadingPretestPackage = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadingUpgradePackage = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PerformingPretest = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitforApproveNotified = 19,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackageType", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public enum PackageType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MajorRelease = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SupportPackage = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatchLevel = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hotfix = 3,
    }
}
namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.ITaskService", CallbackContract=typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ITaskServiceCallback))]
    public interface ITaskService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ActivateTask", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/ActivateTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ActivateTaskRSPFaultFault", Name="RSPFault")]
        bool ActivateTask(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/InactivateTask", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/InactivateTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/InactivateTaskRSPFaultFault", Name="RSPFault")]
        bool InactivateTask(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ApproveTask", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/ApproveTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ApproveTaskRSPFaultFault", Name="RSPFault")]
        bool ApproveTask(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/RejectTask", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/RejectTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/RejectTaskRSPFaultFault", Name="RSPFault")]
        bool RejectTask(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskChannels", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskChannelsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskChannelsRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskChannelEntity> GetTaskChannels(int taskID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskChannels", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskChannelsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskChannelsRSPFaultFault", Name="RSPFault")]
        bool SaveTaskChannels(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskAllChannels", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskAllChannelsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskAllChannelsRSPFaultFault", Name="RSPFault")]
        bool SaveTaskAllChannels(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskParameters", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskParametersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskParametersRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterEntity> GetTaskParameters(string taskGUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskParameters", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskParametersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskParametersRSPFaultFault", Name="RSPFault")]
        bool SaveTaskParameters(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskSchedule", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskScheduleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskScheduleRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ScheduleEntity GetTaskSchedule(string taskGUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskSchedule", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskScheduleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskScheduleRSPFaultFault", Name="RSPFault")]
        bool SaveTaskSchedule(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskSchedules", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskSchedulesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/SaveTaskSchedulesRSPFaultFault", Name="RSPFault")]
        bool SaveTaskSchedules(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetCompanyListOfRunningTask", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetCompanyListOfRunningTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetCompanyListOfRunningTaskRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity> GetCompanyListOfRunningTask(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/IsTaskRunning", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/IsTaskRunningResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/IsTaskRunningRSPFaultFault", Name="RSPFault")]
        bool IsTaskRunning(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetRunningTasks", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetRunningTasksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetRunningTasksRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity> GetRunningTasks();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetAllTasks", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetAllTasksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetAllTasksRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity> GetAllTasks();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksByCategory", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksByCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksByCategoryRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity> GetTasksByCategory(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskCategory category);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksByStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksByStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksByStatusRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity> GetTasksByStatus(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksByPriority", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksByPriorityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksByPriorityRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity> GetTasksByPriority(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskPriority priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskByGuid", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskByGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTaskByGuidRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity GetTaskByGuid(string strGUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksCountByCategory", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksCountByCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksCountByCategoryRSPFaultFault", Name="RSPFault")]
        long GetTasksCountByCategory(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskCategory category);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksCountByStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksCountByStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksCountByStatusRSPFaultFault", Name="RSPFault")]
        long GetTasksCountByStatus(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksCountByPriority", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksCountByPriorityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/GetTasksCountByPriorityRSPFaultFault", Name="RSPFault")]
        long GetTasksCountByPriority(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskPriority priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/RefreshTasks", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/RefreshTasksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/RefreshTasksRSPFaultFault", Name="RSPFault")]
        bool RefreshTasks();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ParseTask", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/ParseTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ParseTaskRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity ParseTask(string taskFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ParseCustomizedSolutionPackage", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/ParseCustomizedSolutionPackageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ParseCustomizedSolutionPackageRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.CustomizedSolutionPackageInformation ParseCustomizedSolutionPackage(string fileNameOnService, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ImportTaskWithFullPath", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/ImportTaskWithFullPathResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ImportTaskWithFullPathRSPFaultFault", Name="RSPFault")]
        bool ImportTaskWithFullPath(string fullFileNameOnService, BELTARIA.Agent.Console.RSPAgentServiceClient.TaskSourceType type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ImportTask", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskService/ImportTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/ImportTaskRSPFaultFault", Name="RSPFault")]
        bool ImportTask(string taskXml, System.Collections.Generic.Dictionary<string, string> stylesheets, string filePath);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ITaskServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskService/OnTaskChanged", IsOneWay=true)]
        void OnTaskChanged(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity, BELTARIA.Agent.Console.RSPAgentServiceClient.RSPCallBackOperation operation);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IUserService")]
    public interface IUserService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/CheckUserPassword", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/CheckUserPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/CheckUserPasswordRSPFaultFault", Name="RSPFault")]
        bool CheckUserPassword(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/GetUserList", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/GetUserListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/GetUserListRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.UserEntity> GetUserList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/LogOn", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/LogOnResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/LogOnRSPFaultFault", Name="RSPFault")]
        bool LogOn(string userName, string password, BELTARIA.Agent.Console.RSPAgentServiceClient.ClientType clientType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/LogOff", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/LogOffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/LogOffRSPFaultFault", Name="RSPFault")]
        bool LogOff(string userName, BELTARIA.Agent.Console.RSPAgentServiceClient.ClientType clientType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/SaveUser", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/SaveUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/SaveUserRSPFaultFault", Name="RSPFault")]
        bool SaveUser(BELTARIA.Agent.Console.RSPAgentServiceClient.UserEntity user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/DeleteUser", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/DeleteUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/DeleteUserRSPFaultFault", Name="RSPFault")]
        bool DeleteUser(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/ChangePasswordAgainstDatabase", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/ChangePasswordAgainstDatabaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/ChangePasswordAgainstDatabaseRSPFaultFault", Name="RSPFault")]
        bool ChangePasswordAgainstDatabase(string userName, string dbUserName, string dbPassword, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/ChangePasswordAgainstRSP", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/ChangePasswordAgainstRSPResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/ChangePasswordAgainstRSPRSPFaultFault", Name="RSPFault")]
        bool ChangePasswordAgainstRSP(string userName, string password, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/ChangePasswordFirstLogin", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/ChangePasswordFirstLoginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/ChangePasswordFirstLoginRSPFaultFault", Name="RSPFault")]
        bool ChangePasswordFirstLogin(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/ClearLogonHistory", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/ClearLogonHistoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/ClearLogonHistoryRSPFaultFault", Name="RSPFault")]
        bool ClearLogonHistory();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/ExportLogonHistoryToCsv", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/ExportLogonHistoryToCsvResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/ExportLogonHistoryToCsvRSPFaultFault", Name="RSPFault")]
        System.Text.StringBuilder ExportLogonHistoryToCsv();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/GetLogonHistory", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/GetLogonHistoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/GetLogonHistoryRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.LogonHistory> GetLogonHistory();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/CheckPasswordPolicy", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/CheckPasswordPolicyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/CheckPasswordPolicyRSPFaultFault", Name="RSPFault")]
        bool CheckPasswordPolicy(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/GetCurrentUser", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/GetCurrentUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/GetCurrentUserRSPFaultFault", Name="RSPFault")]
        string GetCurrentUser();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/GetCurrentUserRole", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/GetCurrentUserRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/GetCurrentUserRoleRSPFaultFault", Name="RSPFault")]
        string GetCurrentUserRole();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/IsUserNew", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/IsUserNewResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/IsUserNewRSPFaultFault", Name="RSPFault")]
        bool IsUserNew();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/IsUserAccountLock", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/IsUserAccountLockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/IsUserAccountLockRSPFaultFault", Name="RSPFault")]
        string IsUserAccountLock();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IUserService/GetPasswordModifyDate", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IUserService/GetPasswordModifyDateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IUserService/GetPasswordModifyDateRSPFaultFault", Name="RSPFault")]
        System.DateTime GetPasswordModifyDate();
    }
}
