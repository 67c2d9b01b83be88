namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IGeneralSerivce")]
    public interface IGeneralSerivce {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/PingRSPService", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/PingRSPServiceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/PingRSPServiceRSPFaultFault", Name="RSPFault")]
        bool PingRSPService();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetFormatedB1Version", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetFormatedB1VersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetFormatedB1VersionRSPFaultFault", Name="RSPFault")]
        string GetFormatedB1Version(B1CommonDBEntity b1CommonDBEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetB1VersionNumber", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetB1VersionNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetB1VersionNumberRSPFaultFault", Name="RSPFault")]
        string GetB1VersionNumber(B1CommonDBEntity b1CommonDBEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelSystemNumber", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelSystemNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelSystemNumberRSPFaultFault", Name="RSPFault")]
        string GetAgentLevelSystemNumber();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelInstallationNumber", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelInstallationNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelInstallationNumberRSPFaultFault", Name="RSPFault")]
        string GetAgentLevelInstallationNumber();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/ReloadAgentLevelLicense", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/ReloadAgentLevelLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/ReloadAgentLevelLicenseRSPFaultFault", Name="RSPFault")]
        void ReloadAgentLevelLicense();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetCurrentConnectionStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetCurrentConnectionStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetCurrentConnectionStatusRSPFaultFault", Name="RSPFault")]
        ConnectionStatusMemoryEntity GetCurrentConnectionStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannel", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannelRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannelRSPFaultFault", Name="RSPFault")]
        bool TestConnectionPartnerChannel(string webDavAddress, string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannelWithCerti" +
            "ficate", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannelWithCertificateRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannelWithCertificateRS" +
            "PFaultFault", Name="RSPFault")]
        ConnectionResult TestConnectionPartnerChannelWithCertificate(string webDavAddress, string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannel", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannelRSPFaultFault", Name="RSPFault")]
        bool TestConnectionSAPChannel(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannelWithCertifica" +
            "te", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannelWithCertificateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannelWithCertificateRSPFa" +
            "ultFault", Name="RSPFault")]
        ConnectionResult TestConnectionSAPChannelWithCertificate(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionEmailChannel", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionEmailChannelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionEmailChannelRSPFaultFault", Name="RSPFault")]
        bool TestConnectionEmailChannel(string serverName, int port, string userName, string password, BELTARIA.Agent.Common.NetMail.SmtpSecurityLevel securityLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionDatabaseServer", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionDatabaseServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionDatabaseServerRSPFaultFau" +
            "lt", Name="RSPFault")]
        bool TestConnectionDatabaseServer(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionProxyServer", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionProxyServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionProxyServerRSPFaultFault" +
            "", Name="RSPFault")]
        bool TestConnectionProxyServer(bool enabled, string address, int port, string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSoftwareDownload", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSoftwareDownloadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSoftwareDownloadRSPFaul" +
            "tFault", Name="RSPFault")]
        bool TestConnectionSoftwareDownload(string suser, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSLDServer", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSLDServerResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSLDServerRSPFaultFault" +
            "", Name="RSPFault")]
        bool TestConnectionSLDServer(string serverUri, string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionNetworkFolder", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionNetworkFolderRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionNetworkFolderRSPFaultFault", Name="RSPFault")]
        bool TestConnectionNetworkFolder(string uncPath, string userName, string password);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IPackageDownloadService")]
    public interface IPackageDownloadService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllB1Packages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllB1PackagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllB1PackagesRSPFaultFault" +
            "", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<PackageEntity> GetAllB1Packages();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllRSPPackages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllRSPPackagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetAllRSPPackagesRSPFaultFa" +
            "ult", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<PackageEntity> GetAllRSPPackages();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/RefreshB1Packages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/RefreshB1PackagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/RefreshB1PackagesRSPFaultFault" +
            "", Name="RSPFault")]
        void RefreshB1Packages();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingB1Packages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingB1PackagesRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingB1PackagesRSPFaultF" +
            "ault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<PackageEntity> GetProcessingB1Packages();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingRSPPackages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingRSPPackagesRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetProcessingRSPPackagesRSPFaultFa" +
            "ult", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<PackageEntity> GetProcessingRSPPackages();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByID", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByIDRSPFaultFault", Name="RSPFault")]
        PackageEntity GetByID(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByVersion", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetByVersionRSPFaultFault" +
            "", Name="RSPFault")]
        PackageEntity GetByVersion(string versionNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetbyStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetbyStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/GetbyStatusRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<PackageEntity> GetbyStatus(PackageStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Start", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/StartResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/StartRSPFaultFault", Name="RSPFault")]
        bool Start(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Pause", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/PauseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/PauseRSPFaultFault", Name="RSPFault")]
        bool Pause(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Suspend", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/SuspendResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/SuspendRSPFaultFault", Name="RSPFault")]
        bool Suspend(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Reject", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/RejectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/RejectRSPFaultFault", Name="RSPFault")]
        bool Reject(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Resume", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/ResumeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/ResumeRSPFaultFault", Name="RSPFault")]
        bool Resume(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/ResumeAll", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/ResumeAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/ResumeAllRSPFaultFault" +
            "", Name="RSPFault")]
        bool ResumeAll();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/Install", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/InstallResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/InstallRSPFaultFault", Name="RSPFault")]
        bool Install(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/InvalidateAllLowerPackages", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/InvalidateAllLowerPackagesRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/InvalidateAllLowerPackagesRSPF" +
            "aultFault", Name="RSPFault")]
        bool InvalidateAllLowerPackages(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/UpdatePackageIgnoreTimeLimit", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/UpdatePackageIgnoreTimeL" +
            "imitResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/UpdatePackageIgnoreTimeLimitR" +
            "SPFaultFault", Name="RSPFault")]
        bool UpdatePackageIgnoreTimeLimit(int packageID, bool ignoreTimeLimit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/PackageDownloadTimeLimitEnab" +
            "led", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/PackageDownloadTimeLimitEnabledRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPackageDownloadService/PackageDownloadTimeLimitEnabled" +
            "RSPFaultFault", Name="RSPFault")]
        bool PackageDownloadTimeLimitEnabled(int packageID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IPowerShellService")]
    public interface IPowerShellService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPowerShellService/ExecuteScripts", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPowerShellService/ExecuteScriptsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPowerShellService/ExecuteScriptsRSPFaultFault" +
            "", Name="RSPFault")]
        string ExecuteScripts(string script, System.Collections.ObjectModel.ObservableCollection<PowerShellFileEntity> files, System.Collections.ObjectModel.ObservableCollection<ParameterEntity> parameters);
    }
}
