namespace BELTARIA.Agent.Console.BELTARIAAgentServiceClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CertificateServiceClient : System.ServiceModel.ClientBase<BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ICertificateService>, BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ICertificateService {
        
        public CertificateServiceClient() {
        }
        
        public CertificateServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CertificateServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CertificateServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CertificateServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void InstallCertificateFromId(string certId) {
            base.Channel.InstallCertificateFromId(certId);
        }

        public void InstallCertificateFromData(byte[] certData) {
            base.Channel.InstallCertificateFromData(certData);
        }
        
        public System.Security.Cryptography.X509Certificates.X509Certificate GetCertificate(string certId) {
            return base.Channel.GetCertificate(certId);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.BELTARIAAgentServiceClient.CertificateEntity> GetCertificates() {
            return base.Channel.GetCertificates();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class BackupRestoreServiceClient : System.ServiceModel.ClientBase<BELTARIA.Agent.Console.BELTARIAAgentServiceClient.IBackupRestoreService>, BELTARIA.Agent.Console.BELTARIAAgentServiceClient.IBackupRestoreService {
        
        public BackupRestoreServiceClient() {
        }
        
        public BackupRestoreServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BackupRestoreServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BackupRestoreServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BackupRestoreServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public long GetBackupHistoryCountByServerDatabaseDate(string server, string dbName, bool allDate, System.Collections.ObjectModel.ObservableCollection<string> dateList) {
            return base.Channel.GetBackupHistoryCountByServerDatabaseDate(server, dbName, allDate, dateList);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<string> GetAllServers() {
            return base.Channel.GetAllServers();
        }
        
        public System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.BELTARIAAgentServiceClient.BackupStatisticEntity> GetPagedBackupHistoriesByServerDatabaseDate(int pageSize, int pageIndex, string sortColumn, bool ascending, string server, string dbName, bool allDate, System.Collections.ObjectModel.ObservableCollection<string> dateList) {
            return base.Channel.GetPagedBackupHistoriesByServerDatabaseDate(pageSize, pageIndex, sortColumn, ascending, server, dbName, allDate, dateList);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<string> GetAllDbNames(string server) {
            return base.Channel.GetAllDbNames(server);
        }
        
        public bool UpdateCompanyDBBackupStrategy(BELTARIA.Agent.Console.BELTARIAAgentServiceClient.CompanyEntity dbBackupEntity) {
            return base.Channel.UpdateCompanyDBBackupStrategy(dbBackupEntity);
        }
        
        public bool UpdateCommonDBBackupStrategy(BELTARIA.Agent.Console.BELTARIAAgentServiceClient.B1CommonDBEntity dbBackupEntity) {
            return base.Channel.UpdateCommonDBBackupStrategy(dbBackupEntity);
        }
        
        public bool UpdateConnectionBackupStrategy(BELTARIA.Agent.Console.BELTARIAAgentServiceClient.B1ConnectionEntity dbBackupEntity) {
            return base.Channel.UpdateConnectionBackupStrategy(dbBackupEntity);
        }
        
        public bool RunCompanyBackupStrategy(BELTARIA.Agent.Console.BELTARIAAgentServiceClient.CompanyEntity dbBackupEntity) {
            return base.Channel.RunCompanyBackupStrategy(dbBackupEntity);
        }
        
        public bool RunB1CommonDBBackupStrategy(BELTARIA.Agent.Console.BELTARIAAgentServiceClient.B1CommonDBEntity dbBackupEntity) {
            return base.Channel.RunB1CommonDBBackupStrategy(dbBackupEntity);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PowerShellServiceClient : System.ServiceModel.ClientBase<BELTARIA.Agent.Console.BELTARIAAgentServiceClient.IPowerShellService>, BELTARIA.Agent.Console.BELTARIAAgentServiceClient.IPowerShellService {
        
        public PowerShellServiceClient() {
        }
        
        public PowerShellServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PowerShellServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PowerShellServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PowerShellServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string ExecuteScripts(string script, System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.BELTARIAAgentServiceClient.PowerShellFileEntity> files, System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.BELTARIAAgentServiceClient.ParameterEntity> parameters) {
            return base.Channel.ExecuteScripts(script, files, parameters);
        }
    }
}
