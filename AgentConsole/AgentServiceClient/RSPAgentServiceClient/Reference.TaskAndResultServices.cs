namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.sap.com/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.ITaskService", CallbackContract=typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ITaskServiceCallback))]
    public interface ITaskService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ActivateTask", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/ActivateTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ActivateTaskRSPFaultFault", Name="RSPFault")]
        bool ActivateTask(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/InactivateTask", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/InactivateTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/InactivateTaskRSPFaultFault", Name="RSPFault")]
        bool InactivateTask(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ApproveTask", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/ApproveTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ApproveTaskRSPFaultFault", Name="RSPFault")]
        bool ApproveTask(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/RejectTask", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/RejectTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/RejectTaskRSPFaultFault", Name="RSPFault")]
        bool RejectTask(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskChannels", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskChannelsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskChannelsRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskChannelEntity> GetTaskChannels(int taskID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskChannels", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskChannelsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskChannelsRSPFaultFault", Name="RSPFault")]
        bool SaveTaskChannels(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskAllChannels", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskAllChannelsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskAllChannelsRSPFaultFault", Name="RSPFault")]
        bool SaveTaskAllChannels(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskParameters", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskParametersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskParametersRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterEntity> GetTaskParameters(string taskGUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskParameters", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskParametersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskParametersRSPFaultFault", Name="RSPFault")]
        bool SaveTaskParameters(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskSchedule", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskScheduleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskScheduleRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ScheduleEntity GetTaskSchedule(string taskGUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskSchedule", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskScheduleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskScheduleRSPFaultFault", Name="RSPFault")]
        bool SaveTaskSchedule(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskSchedules", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskSchedulesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/SaveTaskSchedulesRSPFaultFault", Name="RSPFault")]
        bool SaveTaskSchedules(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetCompanyListOfRunningTask", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetCompanyListOfRunningTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetCompanyListOfRunningTaskRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity> GetCompanyListOfRunningTask(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/IsTaskRunning", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/IsTaskRunningResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/IsTaskRunningRSPFaultFault", Name="RSPFault")]
        bool IsTaskRunning(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetRunningTasks", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetRunningTasksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetRunningTasksRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity> GetRunningTasks();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetAllTasks", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetAllTasksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetAllTasksRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity> GetAllTasks();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksByCategory", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksByCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksByCategoryRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity> GetTasksByCategory(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskCategory category);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksByStatus", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksByStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksByStatusRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity> GetTasksByStatus(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksByPriority", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksByPriorityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksByPriorityRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity> GetTasksByPriority(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskPriority priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskByGuid", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskByGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTaskByGuidRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity GetTaskByGuid(string strGUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksCountByCategory", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksCountByCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksCountByCategoryRSPFaultFault", Name="RSPFault")]
        long GetTasksCountByCategory(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskCategory category);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksCountByStatus", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksCountByStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksCountByStatusRSPFaultFault", Name="RSPFault")]
        long GetTasksCountByStatus(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksCountByPriority", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksCountByPriorityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/GetTasksCountByPriorityRSPFaultFault", Name="RSPFault")]
        long GetTasksCountByPriority(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskPriority priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/RefreshTasks", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/RefreshTasksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/RefreshTasksRSPFaultFault", Name="RSPFault")]
        bool RefreshTasks();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ParseTask", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/ParseTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ParseTaskRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity ParseTask(string taskFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ParseCustomizedSolutionPackage", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/ParseCustomizedSolutionPackageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ParseCustomizedSolutionPackageRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.CustomizedSolutionPackageInformation ParseCustomizedSolutionPackage(string fileNameOnService);

        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ImportTaskWithFullPath", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/ImportTaskWithFullPathResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ImportTaskWithFullPathRSPFaultFault", Name="RSPFault")]
        bool ImportTaskWithFullPath(string fullFileNameOnService, BELTARIA.Agent.Console.RSPAgentServiceClient.TaskSourceType type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ImportTask", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/ImportTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskService/ImportTaskRSPFaultFault", Name="RSPFault")]
        bool ImportTask(string taskXml, System.Collections.Generic.Dictionary<string, string> stylesheets);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ITaskServiceCallback {
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskService/OnTaskChanged", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskService/OnTaskChangedResponse")]
        void OnTaskChanged(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity, BELTARIA.Agent.Console.RSPAgentServiceClient.RSPCallBackOperation operation);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.sap.com/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.ITaskExecutionService", CallbackContract=typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ITaskExecutionServiceCallback))]
    public interface ITaskExecutionService {
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/ExecuteTask", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/ExecuteTaskResponse")]
        void ExecuteTask(string taskGuid, BELTARIA.Agent.Console.RSPAgentServiceClient.TaskExecutionParameters taskExecutionParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/CancelTask", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/CancelTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/CancelTaskRSPFaultFault", Name="RSPFault")]
        bool CancelTask(string taskGuid);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ITaskExecutionServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnTaskNotification", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnTaskNotificationResponse")]
        void OnTaskNotification(string taskName, BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionStatus executionStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnTaskExecutionReport", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnTaskExecutionReportResponse")]
        void OnTaskExecutionReport(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskReport report);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnStepNotification", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnStepNotificationResponse")]
        void OnStepNotification(string stepName, BELTARIA.Agent.Console.RSPAgentServiceClient.StepNotificationEventType notificationType, System.Collections.Generic.Dictionary<string, string> properties);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnDatabaseNotification", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnDatabaseNotificationResponse")]
        void OnDatabaseNotification(string databaseName, int companyID, BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionStatus executionStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnMessageAlert", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnMessageAlertResponse")]
        void OnMessageAlert(string message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnRemoteException", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnRemoteExceptionResponse")]
        void OnRemoteException(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault fault);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnSqlNotification", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnSqlNotificationResponse")]
        void OnSqlNotification(string taskName, string content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnSpecialEvent", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnSpecialEventResponse")]
        int OnSpecialEvent(BELTARIA.Agent.Console.RSPAgentServiceClient.SpecialEventType specialEventType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnExternalView", ReplyAction="http://service.sap.com/smb/sbo/rsp/ITaskExecutionService/OnExternalViewResponse")]
        int OnExternalView(string fileName);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.sap.com/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IResultService")]
    public interface IResultService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/ConfirmAllResults", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/ConfirmAllResultsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/ConfirmAllResultsRSPFaultFault", Name="RSPFault")]
        bool ConfirmAllResults(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus> resultStatusList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/ConfirmResultByID", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/ConfirmResultByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/ConfirmResultByIDRSPFaultFault", Name="RSPFault")]
        bool ConfirmResultByID(int resultID);

        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/DeleteResult", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/DeleteResultResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/DeleteResultRSPFaultFault", Name="RSPFault")]
        void DeleteResult(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity resultEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetLastResultByStatus", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetLastResultByStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetLastResultByStatusRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity GetLastResultByStatus(int taskID, BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetLatestFixingRecord", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetLatestFixingRecordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetLatestFixingRecordRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity GetLatestFixingRecord(int taskID, string companyDbName, int taskVersion);

        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultByPath", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultByPathResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultByPathRSPFaultFault", Name="RSPFault")]
        System.Text.StringBuilder GetResultByPath(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultCountByStatus", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultCountByStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultCountByStatusRSPFaultFault", Name="RSPFault")]
        long GetResultCountByStatus(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultHtml", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultHtmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultHtmlRSPFaultFault", Name="RSPFault")]
        string GetResultHtml(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultFileContent", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultFileContentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultFileContentRSPFaultFault", Name="RSPFault")]
        string GetResultFileContent(string filePath);

        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetMultipleResultsHtml", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetMultipleResultsHtmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetMultipleResultsHtmlRSPFaultFault", Name="RSPFault")]
        string GetMultipleResultsHtml(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity> results);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultHtmlByApplicant", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultHtmlByApplicantResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultHtmlByApplicantRSPFaultFault", Name="RSPFault")]
        string GetResultHtmlByApplicant(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity result, string applicant);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultByID", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultByIDRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity GetResultByID(int resultID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultsByTaskGuid", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultsByTaskGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultsByTaskGuidRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity> GetResultsByTaskGuid(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultsByStatus", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultsByStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetResultsByStatusRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity> GetResultsByStatus(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus> statusList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetPagedResultsByStatus", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetPagedResultsByStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetPagedResultsByStatusRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity> GetPagedResultsByStatus(int pageSize, int pageIndex, string sortColumn, bool ascending, System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus> statusList);

        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/RejectResultByID", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/RejectResultByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/RejectResultByIDRSPFaultFault", Name="RSPFault")]
        bool RejectResultByID(int ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/UploadResultByID", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/UploadResultByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/UploadResultByIDRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.UploadResultReport UploadResultByID(System.Collections.ObjectModel.ObservableCollection<int> ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/UpdateResultStatus", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/UpdateResultStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/UpdateResultStatusRSPFaultFault", Name="RSPFault")]
        bool UpdateResultStatus(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity result, BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus newStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/UpdateResultStatusByID", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/UpdateResultStatusByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/UpdateResultStatusByIDRSPFaultFault", Name="RSPFault")]
        bool UpdateResultStatusByID(int resultID, BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus newStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetDatabaseAddress", ReplyAction="http://service.sap.com/smb/sbo/rsp/IResultService/GetDatabaseAddressResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.sap.com/smb/sbo/rsp/IResultService/GetDatabaseAddressRSPFaultFault", Name="RSPFault")]
        string GetDatabaseAddress(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity resultEntity);
    }
}
