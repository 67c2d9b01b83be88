namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IResultService")]
    public interface IResultService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/ConfirmAllResults", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/ConfirmAllResultsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/ConfirmAllResultsRSPFaultFault", Name="RSPFault")]
        bool ConfirmAllResults(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus> resultStatusList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/ConfirmResultByID", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/ConfirmResultByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/ConfirmResultByIDRSPFaultFault", Name="RSPFault")]
        bool ConfirmResultByID(int resultID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/DeleteResult", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/DeleteResultResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/DeleteResultRSPFaultFault", Name="RSPFault")]
        void DeleteResult(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity resultEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetLastResultByStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetLastResultByStatusRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetLastResultByStatusRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity GetLastResultByStatus(int taskID, BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus status);

        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetLatestFixingRecord", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetLatestFixingRecordResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetLatestFixingRecordRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity GetLatestFixingRecord(int taskID, string companyDbName, int taskVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultByPath", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultByPathResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultByPathRSPFaultFault", Name="RSPFault")]
        System.Text.StringBuilder GetResultByPath(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultCountByStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultCountByStatusRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultCountByStatusRSPFaultFault", Name="RSPFault")]
        long GetResultCountByStatus(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultHtml", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultHtmlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultHtmlRSPFaultFault", Name="RSPFault")]
        string GetResultHtml(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultFileContent", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultFileContentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultFileContentRSPFaultFault", Name="RSPFault")]
        string GetResultFileContent(string filePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetMultipleResultsHtml", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetMultipleResultsHtml" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetMultipleResultsHtmlRSPFaultFault", Name="RSPFault")]
        string GetMultipleResultsHtml(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity> results);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultHtmlByApplicant", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultHtmlByApp" +
            "licantResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultHtmlByApplicantRSPFaultF" +
            "ault", Name="RSPFault")]
        string GetResultHtmlByApplicant(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity result, string applicant);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultByID", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultByIDRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity GetResultByID(int resultID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultsByTaskGuid", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultsByTaskGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultsByTaskGuidRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity> GetResultsByTaskGuid(string taskGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultsByStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultsByStatusRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetResultsByStatusRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity> GetResultsByStatus(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus> statusList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetPagedResultsByStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetPagedResultsByStat" +
            "usResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetPagedResultsByStatusRSPFaultFa" +
            "ult", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity> GetPagedResultsByStatus(int pageSize, int pageIndex, string sortColumn, bool ascending, System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus> statusList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/RejectResultByID", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/RejectResultByIDR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/RejectResultByIDRSPFaultFault", Name="RSPFault")]
        bool RejectResultByID(int ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/UploadResultByID", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/UploadResultByIDRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/UploadResultByIDRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.UploadResultReport UploadResultByID(System.Collections.ObjectModel.ObservableCollection<int> ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/UpdateResultStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/UpdateResultStatusRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/UpdateResultStatusRSPFaultFault", Name="RSPFault")]
        bool UpdateResultStatus(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity result, BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus newStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/UpdateResultStatusByID", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/UpdateResultStatusByIDRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/UpdateResultStatusByIDRSPFaultFau" +
            "lt", Name="RSPFault")]
        bool UpdateResultStatusByID(int resultID, BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus newStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetDatabaseAddress", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IResultService/GetDatabaseAddressRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IResultService/GetDatabaseAddressRSPFaultFault", Name="RSPFault")]
        string GetDatabaseAddress(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity resultEntity);
    }
}
