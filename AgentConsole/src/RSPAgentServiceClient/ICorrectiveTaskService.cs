namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.ICorrectiveTaskService")]
    public interface ICorrectiveTaskService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICorrectiveTaskService/IsHealingTaskFPExecuted", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICorrectiveTaskService/IsHealingTaskFPExecutedRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICorrectiveTaskService/IsHealingTaskFPExecutedRSPFaultF" +
            "ault", Name="RSPFault")]
        bool IsHealingTaskFPExecuted(string healingTaskGuid, string companyDbName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICorrectiveTaskService/IsTaskRepetitiveEnabled", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICorrectiveTaskService/IsTaskRepetitiveEnabledResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICorrectiveTaskService/IsTaskRepetitiveEnabledRSPFault" +
            "Fault", Name="RSPFault")]
        bool IsTaskRepetitiveEnabled(string healingTaskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICorrectiveTaskService/GetHealingFixingHistory", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICorrectiveTaskService/GetHealingFixingHistoryRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICorrectiveTaskService/GetHealingFixingHistoryRSPFaultFa" +
            "ult", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<ResultEntity> GetHealingFixingHistory(int taskID, string companyDbName, int taskVersion);
    }
}
