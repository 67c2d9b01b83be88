namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IContentUploadService", CallbackContract=typeof(IContentUploadServiceCallback))]
    public interface IContentUploadService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ApproveRequest", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ApproveRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ApproveRequestRSPFaultFault", Name="RSPFault")]
        bool ApproveRequest(string requestGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/DeleteRequest", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/DeleteRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/DeleteRequestRSPFaultFault", Name="RSPFault")]
        bool DeleteRequest(CurUploadRequestEntity request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetAllRequests", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetAllRequestsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetAllRequestsRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<CurUploadRequestEntity> GetAllRequests();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetAllPcNamesFromB1LogTable", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetAllPcNamesFromB1LogTableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetAllPcNamesFromB1LogTableRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<string> GetAllPcNamesFromB1LogTable(B1CommonDBEntity commonDB);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetB1LogItems", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetB1LogItemsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetB1LogItemsRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<B1LogItemMemoryEntity> GetB1LogItems(B1CommonDBEntity commonDB, string pcName, System.DateTime from, System.DateTime to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestByID", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestByIDRSPFaultFault", Name="RSPFault")]
        CurUploadRequestEntity GetRequestByID(int requestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestContentFolder", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestContentFolderRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestContentFolderRSPFaultF" +
            "ault", Name="RSPFault")]
        string GetRequestContentFolder(string requestGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetInProcessRequests", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetInProcessRequestsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetInProcessRequestsRSPFaultFaul" +
            "t", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<CurUploadRequestEntity> GetInProcessRequests();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestByGuid", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestByGuidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestByGuidRSPFaultFault" +
            "", Name="RSPFault")]
        CurUploadRequestEntity GetRequestByGuid(string requestGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestsByStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestsByStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/GetRequestsByStatusRSPFaultFaul" +
            "t", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<CurUploadRequestEntity> GetRequestsByStatus(CurUploadRequestStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ImportCurRequest", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ImportCurRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ImportCurRequestRSPFaultFault" +
            "", Name="RSPFault")]
        bool ImportCurRequest(CurUploadRequestEntity request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/TimeLimitIgnored", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/TimeLimitIgnoredResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/TimeLimitIgnoredRSPFaultFault" +
            "", Name="RSPFault")]
        bool TimeLimitIgnored(string requestGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ParseRequest", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ParseRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ParseRequestRSPFaultFault" +
            "", Name="RSPFault")]
        CurUploadRequestEntity ParseRequest(string taskFilePath, string requestFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/PauseRequest", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/PauseRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/PauseRequestRSPFaultFault" +
            "", Name="RSPFault")]
        bool PauseRequest(string requestGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/RefreshRequests", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/RefreshRequestsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/RefreshRequestsRSPFaultFault" +
            "", Name="RSPFault")]
        void RefreshRequests();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/RejectRequest", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/RejectRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/RejectRequestRSPFaultFault" +
            "", Name="RSPFault")]
        bool RejectRequest(string requestGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ResumeRequest", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ResumeRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ResumeRequestRSPFaultFault" +
            "", Name="RSPFault")]
        bool ResumeRequest(string requestGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ResumeAllRequest", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ResumeAllRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/ResumeAllRequestRSPFaultFaul" +
            "t", Name="RSPFault")]
        bool ResumeAllRequest();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/SaveRequest", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/SaveRequestResponse")]
        bool SaveRequest(CurUploadRequestEntity request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/StartRequest", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/StartRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/StartRequestRSPFaultFault" +
            "", Name="RSPFault")]
        bool StartRequest(string requestGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/UpdateRequestStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/UpdateRequestStatusRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/UpdateRequestStatusRSPFaultFa" +
            "ult", Name="RSPFault")]
        bool UpdateRequestStatus(string requestGuid, CurUploadRequestStatus status);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IContentUploadServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/OnUploadRequestChanged", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/OnUploadRequestChangedResponse")]
        void OnUploadRequestChanged(CurUploadRequestEntity uploadRequestEntity, RSPCallBackOperation operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/OnCurContentUploadChanged", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IContentUploadService/OnCurContentUploadChange" +
            "dResponse")]
        void OnCurContentUploadChanged(CurContentEntity curContentEntity, RSPCallBackOperation operation);
    }
}
