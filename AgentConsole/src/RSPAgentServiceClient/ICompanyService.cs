namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.ICompanyService")]
    public interface ICompanyService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/CheckCompanyExistence", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/CheckCompanyExistenceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/CheckCompanyExistenceRSPFaultFault" +
            "", Name="RSPFault")]
        void CheckCompanyExistence(CompanyEntity company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllCompanies", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllCompaniesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllCompaniesRSPFaultFault" +
            "", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<CompanyEntity> GetAllCompanies();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllSelectedCompanies", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllSelectedCompaniesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllSelectedCompaniesRSPFaultFault" +
            "", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<CompanyEntity> GetAllSelectedCompanies();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetCompanyByID", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetCompanyByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetCompanyByIDRSPFaultFault" +
            "", Name="RSPFault")]
        CompanyEntity GetCompanyByID(int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshCompanies", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshCompaniesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshCompaniesRSPFaultFault" +
            "", Name="RSPFault")]
        void RefreshCompanies();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompany", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanyRSPFaultFault" +
            "", Name="RSPFault")]
        void SaveCompany(CompanyEntity companyEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanies", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompaniesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompaniesRSPFaultFault" +
            "", Name="RSPFault")]
        void SaveCompanies(System.Collections.ObjectModel.ObservableCollection<CompanyEntity> companies);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanyStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanyStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanyStatusRSPFaultFault" +
            "", Name="RSPFault")]
        bool SaveCompanyStatus(int companyId, CompanyStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectB1InstancesByB1Connection", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectB1InstancesByB1ConnectionResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectB1InstancesByB1ConnectionRSPFaul" +
            "tFault", Name="RSPFault")]
        B1ConnectionEntity DetectB1InstancesByB1Connection(DbServerType dbServerType, string address, string instanceName, bool useSecureConnection, string userName, string password, string tenant, string sslHostname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectExistB1Instances", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectExistB1InstancesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectExistB1InstancesRSPFaultFaul" +
            "t", Name="RSPFault")]
        B1ConnectionEntity DetectExistB1Instances(int connectionID, DbServerType dbServerType, string address, string instanceName, bool useSecureConnection, string userName, string password, string tenant, string sslHostname);

        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteB1Instances", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteB1InstancesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteB1InstancesRSPFaultFaul" +
            "t", Name="RSPFault")]
        bool DeleteB1Instances(int b1ConnectionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshAllB1Instances", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshAllB1InstancesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshAllB1InstancesRSPFaultFault" +
            "", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<B1ConnectionEntity> RefreshAllB1Instances();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/UpdateConnection", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/UpdateConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/UpdateConnectionRSPFaultFault" +
            "", Name="RSPFault")]
        void UpdateConnection(int connectionID, string address, string instanceName, bool trusted, string userName, string password, System.Collections.Generic.Dictionary<int, bool> monitorStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveConnection", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveConnectionRSPFaultFault" +
            "", Name="RSPFault")]
        void SaveConnection(B1ConnectionEntity connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllB1Connections", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllB1ConnectionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllB1ConnectionsRSPFaultFaul" +
            "t", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<B1ConnectionEntity> GetAllB1Connections();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SetCorruptionFlag", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SetCorruptionFlagResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SetCorruptionFlagRSPFaultFaul" +
            "t", Name="RSPFault")]
        bool SetCorruptionFlag(CompanyEntity company, CorruptionFlagEntity cfEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlag", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlagResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlagRSPFaultFaul" +
            "t", Name="RSPFault")]
        bool ResetCorruptionFlag(string healingTaskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlagForSpecialCompany", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlagForSpecialCompanyR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlagForSpecialCompany" +
            "RSPFaultFault", Name="RSPFault")]
        bool ResetCorruptionFlagForSpecialCompany(CompanyEntity company, string healingTaskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveTaskXCompany", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveTaskXCompanyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveTaskXCompanyRSPFaultFaul" +
            "t", Name="RSPFault")]
        bool SaveTaskXCompany(TaskXCompanyEntity relation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetTaskLevelX", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetTaskLevelXResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetTaskLevelXRSPFaultFault" +
            "", Name="RSPFault")]
        void ResetTaskLevelX(TaskEntity task);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetAgentLevelX", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetAgentLevelXResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetAgentLevelXRSPFaultFault" +
            "", Name="RSPFault")]
        void ResetAgentLevelX();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCompanyLevelX", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCompanyLevelXResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCompanyLevelXRSPFaultFault" +
            "", Name="RSPFault")]
        void ResetCompanyLevelX(CompanyEntity company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssigned", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedRSPFaultFault" +
            "", Name="RSPFault")]
        bool IsTaskAssigned(TaskEntity task);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToAgent", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToAgentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToAgentRSPFaultFa" +
            "ult", Name="RSPFault")]
        bool IsTaskAssignedToAgent(TaskEntity task);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToCompany", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToCompanyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToCompanyRSPFaultF" +
            "ault", Name="RSPFault")]
        bool IsTaskAssignedToCompany(TaskEntity task, CompanyEntity company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskValidForCompany", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskValidForCompanyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskValidForCompanyRSPFaultF" +
            "ault", Name="RSPFault")]
        bool IsTaskValidForCompany(TaskEntity task, CompanyEntity company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllTaskXCompanyList", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllTaskXCompanyListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllTaskXCompanyListRSPFaultF" +
            "ault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<TaskXCompanyEntity> GetAllTaskXCompanyList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteTaskXCompany", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteTaskXCompanyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteTaskXCompanyRSPFaultF" +
            "ault", Name="RSPFault")]
        bool DeleteTaskXCompany(TaskXCompanyEntity relation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ValidateBackupPath", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ValidateBackupPathResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ValidateBackupPathRSPFaultFau" +
            "lt", Name="RSPFault")]
        bool ValidateBackupPath(string backupPath, CompanyEntity company);
    }
}
