namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IPackageDownloadService", CallbackContract=typeof(IPackageDownloadServiceCallback))]
    public interface IPackageDownloadService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllB1Packages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllB1PackagesRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllB1PackagesRSPFaultFa" +
            "ult", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<PackageEntity> GetAllB1Packages();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllRSPPackages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllRSPPackagesResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllRSPPackagesRSPFaultFau" +
            "lt", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<PackageEntity> GetAllRSPPackages();

        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllPreTestPackages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllPreTestPackagesRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllPreTestPackagesRSPFaul" +
            "tFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<PackageEntity> GetAllPreTestPackages();

        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/RefreshB1Packages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/RefreshB1Packages" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/RefreshB1PackagesRSPFaultFau" +
            "lt", Name="RSPFault")]
        void RefreshB1Packages();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingB1Packages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingB1Packages" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingB1PackagesRSPFault" +
            "Fault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<PackageEntity> GetProcessingB1Packages();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingRSPPackages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingRSPPackagesR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingRSPPackagesRSPFaul" +
            "tFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<PackageEntity> GetProcessingRSPPackages();

        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByID", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByIDRSPFaultFault", Name="RSPFault")]
        PackageEntity GetByID(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByVersion", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByVersionRSPFaultFault", Name="RSPFault")]
        PackageEntity GetByVersion(string versionNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetbyStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetbyStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetbyStatusRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<PackageEntity> GetbyStatus(PackageStatus status);

        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Start", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/StartResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/StartRSPFaultFault", Name="RSPFault")]
        bool Start(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Pause", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/PauseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/PauseRSPFaultFault", Name="RSPFault")]
        bool Pause(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Suspend", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/SuspendResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/SuspendRSPFaultFault", Name="RSPFault")]
        bool Suspend(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Reject", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/RejectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/RejectRSPFaultFault", Name="RSPFault")]
        bool Reject(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Resume", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/ResumeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/ResumeRSPFaultFault", Name="RSPFault")]
        bool Resume(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/ResumeAll", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/ResumeAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/ResumeAllRSPFaultFault", Name="RSPFault")]
        bool ResumeAll();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Install", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/InstallResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/InstallRSPFaultFault", Name="RSPFault")]
        bool Install(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/InvalidateAllLowerPackages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/InvalidateAllLowerPackage" +
            "sResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/InvalidateAllLowerPackagesRS" +
            "PFaultFault", Name="RSPFault")]
        bool InvalidateAllLowerPackages(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/UpdatePackageIgnoreTimeLimit", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/UpdatePackageIgnoreTimeLi" +
            "mitResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/UpdatePackageIgnoreTimeLimitR" +
            "SPFaultFault", Name="RSPFault")]
        bool UpdatePackageIgnoreTimeLimit(int packageID, bool ignoreTimeLimit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/PackageDownloadTimeLimitEnabled", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/PackageDownloadTimeLimitE" +
            "nabledResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/PackageDownloadTimeLimitEnabl" +
            "edRSPFaultFault", Name="RSPFault")]
        bool PackageDownloadTimeLimitEnabled(int packageID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IPackageDownloadServiceCallback {

        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/OnPackageChanged", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/OnPackageChangedResponse" +
            "")]
        void OnPackageChanged(PackageEntity packageEntity, RSPCallBackOperation operation);
    }
}
