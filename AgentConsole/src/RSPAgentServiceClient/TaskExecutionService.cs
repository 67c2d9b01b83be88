namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.ITaskExecutionService", CallbackContract=typeof(ITaskExecutionServiceCallback))]
    public interface ITaskExecutionService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/ExecuteTask", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/ExecuteTaskResponse")]
        void ExecuteTask(string taskGuid, TaskExecutionParameters taskExecutionParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/CancelTask", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/CancelTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/CancelTaskRSPFaultFault", Name="RSPFault")]
        bool CancelTask(string taskGuid);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ITaskExecutionServiceCallback {

        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/OnTaskNotification", IsOneWay=true)]
        void OnTaskNotification(string taskName, ExecutionStatus executionStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/OnTaskExecutionReport", IsOneWay=true)]
        void OnTaskExecutionReport(TaskReport report);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/OnStepNotification", IsOneWay=true)]
        void OnStepNotification(string stepName, StepNotificationEventType notificationType, System.Collections.Generic.Dictionary<string, string> properties);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/OnDatabaseNotification", IsOneWay=true)]
        void OnDatabaseNotification(string databaseName, int companyID, ExecutionStatus executionStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/OnMessageAlert", IsOneWay=true)]
        void OnMessageAlert(string message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/OnRemoteException", IsOneWay=true)]
        void OnRemoteException(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault fault);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/OnSqlNotification", IsOneWay=true)]
        void OnSqlNotification(string taskName, string content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/OnSpecialEvent", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/OnSpecialEventRespo" +
            "nse")]
        int OnSpecialEvent(SpecialEventType specialEventType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/OnExternalView", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ITaskExecutionService/OnExternalViewRespon" +
            "se")]
        int OnExternalView(string fileName);
    }
}
