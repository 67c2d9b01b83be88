using System.Collections.ObjectModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.ICompanyService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ICompanyService {
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/CheckCompanyExistence", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/CheckCompanyExistenceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/CheckCompanyExistenceRSPFaultFault" +
            "", Name="RSPFault")]
        void CheckCompanyExistence(BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllCompanies", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllCompaniesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllCompaniesRSPFaultFault" +
            "", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity> GetAllCompanies();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllSelectedCompanies", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllSelectedCompaniesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllSelectedCompaniesRSPFa" +
            "ultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity> GetAllSelectedCompanies();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetCompanyByID", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetCompanyByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetCompanyByIDRSPFaultFault" +
            "", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity GetCompanyByID(int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshCompanies", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshCompaniesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshCompaniesRSPFaultFault" +
            "", Name="RSPFault")]
        void RefreshCompanies();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompany", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanyRSPFaultFault" +
            "", Name="RSPFault")]
        void SaveCompany(BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity companyEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanies", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompaniesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompaniesRSPFaultFault" +
            "", Name="RSPFault")]
        void SaveCompanies(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity> companies);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanyStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanyStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveCompanyStatusRSPFaultFault" +
            "", Name="RSPFault")]
        bool SaveCompanyStatus(int companyId, BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectB1InstancesByB1Connection" +
            "", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectB1InstancesByB1ConnectionRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectB1InstancesByB1Connection" +
            "RSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity DetectB1InstancesByB1Connection(BELTARIA.Agent.Console.RSPAgentServiceClient.DbServerType dbServerType, string address, string instanceName, bool useTrustedConnection, string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectExistB1Instances", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectExistB1InstancesResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DetectExistB1InstancesRSPFaultF" +
            "ault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity DetectExistB1Instances(int connectionID, BELTARIA.Agent.Console.RSPAgentServiceClient.DbServerType dbServerType, string address, string instanceName, bool useTrustedConnection, string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteB1Instances", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteB1InstancesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteB1InstancesRSPFaultFault" +
            "", Name="RSPFault")]
        bool DeleteB1Instances(int b1ConnectionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshAllB1Instances", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshAllB1InstancesRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/RefreshAllB1InstancesRSPFaultFa" +
            "ult", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity> RefreshAllB1Instances();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/UpdateConnection", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/UpdateConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/UpdateConnectionRSPFaultFault" +
            "", Name="RSPFault")]
        void UpdateConnection(int connectionID, string address, string instanceName, bool trusted, string userName, string password, System.Collections.Generic.Dictionary<int, bool> monitorStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveConnection", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveConnectionRSPFaultFault" +
            "", Name="RSPFault")]
        void SaveConnection(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllB1Connections", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllB1ConnectionsResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllB1ConnectionsRSPFaultFa" +
            "ult", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity> GetAllB1Connections();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SetCorruptionFlag", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SetCorruptionFlagRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SetCorruptionFlagRSPFaultF" +
            "ault", Name="RSPFault")]
        bool SetCorruptionFlag(BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity company, BELTARIA.Agent.Console.RSPAgentServiceClient.CorruptionFlagEntity cfEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlag", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlagRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlagRSPFau" +
            "ltFault", Name="RSPFault")]
        bool ResetCorruptionFlag(string healingTaskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlagForSpecialCom" +
            "pany", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlagForSpecialCom" +
            "panyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCorruptionFlagForSpecialCom" +
            "panyRSPFaultFault", Name="RSPFault")]
        bool ResetCorruptionFlagForSpecialCompany(BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity company, string healingTaskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveTaskXCompany", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveTaskXCompanyResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/SaveTaskXCompanyRSPFaultFa" +
            "ult", Name="RSPFault")]
        bool SaveTaskXCompany(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskXCompanyEntity relation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetTaskLevelX", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetTaskLevelXResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetTaskLevelXRSPFaultFault" +
            "", Name="RSPFault")]
        void ResetTaskLevelX(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetAgentLevelX", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetAgentLevelXResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetAgentLevelXRSPFaultFaul" +
            "t", Name="RSPFault")]
        void ResetAgentLevelX();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCompanyLevelX", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCompanyLevelXResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/ResetCompanyLevelXRSPFaul" +
            "tFault", Name="RSPFault")]
        void ResetCompanyLevelX(BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssigned", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedRSPFaultFaul" +
            "t", Name="RSPFault")]
        bool IsTaskAssigned(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToAgent", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToAgentRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToAgentRSPFau" +
            "ltFault", Name="RSPFault")]
        bool IsTaskAssignedToAgent(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToCompany", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToCompan" +
            "yResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/IsTaskAssignedToCompan" +
            "yRSPFaultFault", Name="RSPFault")]
        bool IsTaskAssignedToCompany(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task, BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllTaskXCompanyList", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllTaskXCompanyListRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/GetAllTaskXCompanyListRSPFa" +
            "ultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskXCompanyEntity> GetAllTaskXCompanyList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteTaskXCompany", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteTaskXCompanyRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICompanyService/DeleteTaskXCompanyRSPFaultF" +
            "ault", Name="RSPFault")]
        bool DeleteTaskXCompany(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskXCompanyEntity relation);
    }
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IConfigurationService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IConfigurationService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetGeneralConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetGeneralConfigRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetGeneralConfigRSPFaultFa" +
            "ult", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.GeneralConfig GetGeneralConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetGeneralConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetGeneralConfigResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetGeneralConfigRSPFaul" +
            "tFault", Name="RSPFault")]
        void SetGeneralConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.GeneralConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ServerConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ServerConfigRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ServerConfigRSPFaultF" +
            "ault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.B1ServerConfig GetB1ServerConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ServerConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ServerConfigResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ServerConfigRSPFaul" +
            "tFault", Name="RSPFault")]
        void SetB1ServerConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ServerConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseBackupConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseBackupC" +
            "onfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseBackupC" +
            "onfigRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseBackupConfig GetDatabaseBackupConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseBackupConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseBackupC" +
            "onfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseBackupC" +
            "onfigRSPFaultFault", Name="RSPFault")]
        void SetDatabaseBackupConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseBackupConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetAccountConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetAccountConfigResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetAccountConfigRSPFaul" +
            "tFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.UserConfig GetAccountConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetAccountConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetAccountConfigRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetAccountConfigRSPFau" +
            "ltFault", Name="RSPFault")]
        void SetAccountConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.UserConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetApprovalConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetApprovalConfigRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetApprovalConfigRSP" +
            "FaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalConfig GetApprovalConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetApprovalConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetApprovalConfig" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetApprovalConfig" +
            "RSPFaultFault", Name="RSPFault")]
        void SetApprovalConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLastRecordConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLastRecordConf" +
            "igResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLastRecordConf" +
            "igRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.LastRecordConfig GetLastRecordConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLastRecordConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLastRecordCon" +
            "figResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLastRecordCon" +
            "figRSPFaultFault", Name="RSPFault")]
        void SetLastRecordConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.LastRecordConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseConnectionConfig" +
            "", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseConnectionConfig" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseConnectionConfig" +
            "RSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig GetDatabaseConnectionConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseConnectionConfig" +
            "", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseConnectionConfig" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseConnectionConfig" +
            "RSPFaultFault", Name="RSPFault")]
        void SetDatabaseConnectionConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetCompaniesConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetCompaniesConfigR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetCompaniesConfigR" +
            "SPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.B1CompanyConfig GetCompaniesConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetCompaniesConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetCompaniesConfigRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetCompaniesConfigR" +
            "SPFaultFault", Name="RSPFault")]
        void SetCompaniesConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CompanyConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetChannelConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetChannelConfigResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetChannelConfigRSPFaul" +
            "tFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelConfig GetChannelConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetChannelConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetChannelConfigRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetChannelConfigRSPFau" +
            "ltFault", Name="RSPFault")]
        void SetChannelConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadConfigRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadConfigRSP" +
            "FaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadConfig GetDownloadConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadFolderSize", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadFolde" +
            "rSizeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadFolde" +
            "rSizeRSPFaultFault", Name="RSPFault")]
        int GetDownloadFolderSize();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDownloadConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDownloadConfig" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDownloadConfig" +
            "RSPFaultFault", Name="RSPFault")]
        void SetDownloadConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetUploadConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetUploadConfigResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetUploadConfigRSPFaul" +
            "tFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.UploadConfig GetUploadConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetUploadConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetUploadConfigRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetUploadConfigRSPFau" +
            "ltFault", Name="RSPFault")]
        void SetUploadConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.UploadConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLogonConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLogonConfigRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLogonConfigRSP" +
            "FaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.LogonConfig GetLogonConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLogonConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLogonConfigR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLogonConfigRS" +
            "PFaultFault", Name="RSPFault")]
        void SetLogonConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.LogonConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ConnectionConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ConnectionConfig" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ConnectionConfig" +
            "RSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionConfig GetB1ConnectionConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ConnectionConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ConnectionConfig" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ConnectionConfig" +
            "RSPFaultFault", Name="RSPFault")]
        void SetB1ConnectionConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionConfig b1ConnectionConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetSLDConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetSLDConfigResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetSLDConfigRSPFaul" +
            "tFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.SLDConfig GetSLDConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetSLDConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetSLDConfigResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetSLDConfigRSPFaul" +
            "tFault", Name="RSPFault")]
        void SetSLDConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.SLDConfig config);
    }
}
