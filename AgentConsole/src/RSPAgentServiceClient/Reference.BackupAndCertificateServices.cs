namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Service contract for the backup and restore.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IBackupRestoreService")]
    public interface IBackupRestoreService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetBackupHistoryCountByS" +
            "erverDatabaseDate", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetBackupHistoryCountByS" +
            "erverDatabaseDateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetBackupHistoryCountByS" +
            "erverDatabaseDateRSPFaultFault", Name="RSPFault")]
        long GetBackupHistoryCountByServerDatabaseDate(string server, string dbName, bool allDate, System.Collections.ObjectModel.ObservableCollection<string> dateList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetAllServers", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetAllServersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetAllServersRSPFaultFault" +
            "", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<string> GetAllServers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetPagedBackupHistoriesB" +
            "yServerDatabaseDate", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetPagedBackupHistoriesB" +
            "yServerDatabaseDateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetPagedBackupHistoriesB" +
            "yServerDatabaseDateRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BackupStatisticEntity> GetPagedBackupHistoriesByServerDatabaseDate(int pageSize, int pageIndex, string sortColumn, bool ascending, string server, string dbName, bool allDate, System.Collections.ObjectModel.ObservableCollection<string> dateList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetAllDbNames", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetAllDbNamesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetAllDbNamesRSPFaultFault" +
            "", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<string> GetAllDbNames(string server);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateCompanyDBBackup" +
            "Strategy", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateCompanyDBBackup" +
            "StrategyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateCompanyDBBackup" +
            "StrategyRSPFaultFault", Name="RSPFault")]
        bool UpdateCompanyDBBackupStrategy(BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity dbBackupEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateCommonDBBackupSt" +
            "rategy", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateCommonDBBackupSt" +
            "rategyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateCommonDBBackupSt" +
            "rategyRSPFaultFault", Name="RSPFault")]
        bool UpdateCommonDBBackupStrategy(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CommonDBEntity dbBackupEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateRSPDBBackupStrat" +
            "egy", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateRSPDBBackupStrat" +
            "egyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateRSPDBBackupStrat" +
            "egyRSPFaultFault", Name="RSPFault")]
        bool UpdateRSPDBBackupStrategy(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPInfoEntity dbBackupEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateInstanceBackupS" +
            "trategy", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateInstanceBackupS" +
            "trategyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateInstanceBackupS" +
            "trategyRSPFaultFault", Name="RSPFault")]
        bool UpdateInstanceBackupStrategy(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity dbBackupEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateConnectionBacku" +
            "pStrategy", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateConnectionBacku" +
            "pStrategyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/UpdateConnectionBacku" +
            "pStrategyRSPFaultFault", Name="RSPFault")]
        bool UpdateConnectionBackupStrategy(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity dbBackupEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunCompanyBackupStrat" +
            "egy", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunCompanyBackupStrat" +
            "egyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunCompanyBackupStrat" +
            "egyRSPFaultFault", Name="RSPFault")]
        bool RunCompanyBackupStrategy(BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity dbBackupEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunB1CommonDBBackupSt" +
            "rategy", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunB1CommonDBBackupSt" +
            "rategyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunB1CommonDBBackupSt" +
            "rategyRSPFaultFault", Name="RSPFault")]
        bool RunB1CommonDBBackupStrategy(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CommonDBEntity dbBackupEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunRSPDBBackupStrateg" +
            "y", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunRSPDBBackupStrateg" +
            "yResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunRSPDBBackupStrateg" +
            "yRSPFaultFault", Name="RSPFault")]
        bool RunRSPDBBackupStrategy(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPInfoEntity dbBackupEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunInstanceBackupStr" +
            "ategy", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunInstanceBackupStr" +
            "ategyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/RunInstanceBackupStr" +
            "ategyRSPFaultFault", Name="RSPFault")]
        bool RunInstanceBackupStrategy(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity dbBackupEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetRSPSLDInterfaceVers" +
            "ion", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetRSPSLDInterfaceVers" +
            "ionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/GetRSPSLDInterfaceVers" +
            "ionRSPFaultFault", Name="RSPFault")]
        int GetRSPSLDInterfaceVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/CheckHANABackupAvaila" +
            "bility", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/CheckHANABackupAvaila" +
            "bilityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IBackupRestoreService/CheckHANABackupAvaila" +
            "bilityRSPFaultFault", Name="RSPFault")]
        string CheckHANABackupAvailability(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity dbConnection);
    }
    
    /// <summary>
    /// Service contract for the certificates.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.ICertificateService")]
    public interface ICertificateService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/InstallCertificateFromId", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICertificateService/InstallCertificateFromIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/InstallCertificateFromIdRSP" +
            "FaultFault", Name="RSPFault")]
        void InstallCertificateFromId(string certId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/InstallCertificateFromData", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICertificateService/InstallCertificateFromDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/InstallCertificateFromDataR" +
            "SPFaultFault", Name="RSPFault")]
        void InstallCertificateFromData(byte[] certData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/GetCertificate", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICertificateService/GetCertificateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/GetCertificateRSPFaultF" +
            "ault", Name="RSPFault")]
        System.Security.Cryptography.X509Certificates.X509Certificate GetCertificate(string certId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/GetCertificates", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICertificateService/GetCertificatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/GetCertificatesRSPFaultF" +
            "ault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<CertificateEntity> GetCertificates();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/GetPersonalCertificates" +
            "", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICertificateService/GetPersonalCertificates" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/GetPersonalCertificates" +
            "RSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<X509CertificateItem> GetPersonalCertificates();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/IsCertificateExist", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICertificateService/IsCertificateExistResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICertificateService/IsCertificateExistRSP" +
            "FaultFault", Name="RSPFault")]
        bool IsCertificateExist(string serialNumber);
    }
    
    /// <summary>
    /// Service contract for the certificate transfer.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.ICertificateTransferService")]
    public interface ICertificateTransferService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/GetCertificationI" +
            "nformation", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/GetCertificationI" +
            "nformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/GetCertificationI" +
            "nformationRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.B1CertificationInformation GetCertificationInformation(string certificateGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/GetCompanyByLawss" +
            "et", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/GetCompanyByLawss" +
            "etResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/GetCompanyByLawss" +
            "etRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity> GetCompanyByLawsset(string targetLawsset, string systemNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/InstallCertific" +
            "ate", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/InstallCertific" +
            "ateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/InstallCertific" +
            "ateRSPFaultFault", Name="RSPFault")]
        bool InstallCertificate(string certificateGuid, int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/ImportCertifica" +
            "teTask", ReplyAction="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/ImportCertifica" +
            "teTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/ICertificateTransferService/ImportCertifica" +
            "teTaskRSPFaultFault", Name="RSPFault")]
        bool ImportCertificateTask(string fileNameOnServer);
    }
}
