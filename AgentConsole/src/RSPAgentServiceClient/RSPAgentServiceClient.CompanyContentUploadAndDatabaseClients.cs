namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System.ServiceModel;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CompanyServiceClient : System.ServiceModel.ClientBase<ICompanyService>, ICompanyService {
        
        public CompanyServiceClient() {
        }
        
        public CompanyServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CompanyServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CompanyServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CompanyServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void CheckCompanyExistence(CompanyEntity company) {
            base.Channel.CheckCompanyExistence(company);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<CompanyEntity> GetAllCompanies() {
            return base.Channel.GetAllCompanies();
        }
        
        public System.Collections.ObjectModel.ObservableCollection<CompanyEntity> GetAllSelectedCompanies() {
            return base.Channel.GetAllSelectedCompanies();
        }
        
        public CompanyEntity GetCompanyByID(int companyID) {
            return base.Channel.GetCompanyByID(companyID);
        }
        
        public void RefreshCompanies() {
            base.Channel.RefreshCompanies();
        }
        
        public void SaveCompany(CompanyEntity companyEntity) {
            base.Channel.SaveCompany(companyEntity);
        }
        
        public void SaveCompanies(System.Collections.ObjectModel.ObservableCollection<CompanyEntity> companies) {
            base.Channel.SaveCompanies(companies);
        }
        
        public bool SaveCompanyStatus(int companyId, CompanyStatus status) {
            return base.Channel.SaveCompanyStatus(companyId, status);
        }
        
        public B1ConnectionEntity DetectB1InstancesByB1Connection(DbServerType dbServerType, string address, string instanceName, bool useSecureConnection, string userName, string password, string tenant, string sslHostname) {
            return base.Channel.DetectB1InstancesByB1Connection(dbServerType, address, instanceName, useSecureConnection, userName, password, tenant, sslHostname);
        }
        
        public B1ConnectionEntity DetectExistB1Instances(int connectionID, DbServerType dbServerType, string address, string instanceName, bool useSecureConnection, string userName, string password, string tenant, string sslHostname) {
            return base.Channel.DetectExistB1Instances(connectionID, dbServerType, address, instanceName, useSecureConnection, userName, password, tenant, sslHostname);
        }
        
        public bool DeleteB1Instances(int b1ConnectionID) {
            return base.Channel.DeleteB1Instances(b1ConnectionID);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<B1ConnectionEntity> RefreshAllB1Instances() {
            return base.Channel.RefreshAllB1Instances();
        }
        
        public void UpdateConnection(int connectionID, string address, string instanceName, bool trusted, string userName, string password, System.Collections.Generic.Dictionary<int, bool> monitorStatus) {
            base.Channel.UpdateConnection(connectionID, address, instanceName, trusted, userName, password, monitorStatus);
        }
        
        public void SaveConnection(B1ConnectionEntity connection) {
            base.Channel.SaveConnection(connection);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<B1ConnectionEntity> GetAllB1Connections() {
            return base.Channel.GetAllB1Connections();
        }

        public bool SetCorruptionFlag(CompanyEntity company, CorruptionFlagEntity cfEntity) {
            return base.Channel.SetCorruptionFlag(company, cfEntity);
        }

        public bool ResetCorruptionFlag(string healingTaskGuid) {
            return base.Channel.ResetCorruptionFlag(healingTaskGuid);
        }

        public bool ResetCorruptionFlagForSpecialCompany(CompanyEntity company, string healingTaskGuid) {
            return base.Channel.ResetCorruptionFlagForSpecialCompany(company, healingTaskGuid);
        }

        public bool SaveTaskXCompany(TaskXCompanyEntity relation) {
            return base.Channel.SaveTaskXCompany(relation);
        }

        public void ResetTaskLevelX(TaskEntity task) {
            base.Channel.ResetTaskLevelX(task);
        }

        public void ResetAgentLevelX() {
            base.Channel.ResetAgentLevelX();
        }

        public void ResetCompanyLevelX(CompanyEntity company)
        {
            base.Channel.ResetCompanyLevelX(company);
        }

        public bool IsTaskAssigned(TaskEntity task)
        {
            return base.Channel.IsTaskAssigned(task);
        }

        public bool IsTaskAssignedToAgent(TaskEntity task)
        {
            return base.Channel.IsTaskAssignedToAgent(task);
        }

        public bool IsTaskAssignedToCompany(TaskEntity task, CompanyEntity company) {
            return base.Channel.IsTaskAssignedToCompany(task, company);
        }

        public bool IsTaskValidForCompany(TaskEntity task, CompanyEntity company) {
            return base.Channel.IsTaskValidForCompany(task, company);
        }

        public ObservableCollection<TaskXCompanyEntity> GetAllTaskXCompanyList()
        {
            return base.Channel.GetAllTaskXCompanyList();
        }

        public bool DeleteTaskXCompany(TaskXCompanyEntity relation)
        {
            return base.Channel.DeleteTaskXCompany(relation);
        }

        public bool ValidateBackupPath(string backupPath, CompanyEntity company)
        {
            return base.Channel.ValidateBackupPath(backupPath, company);
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ContentUploadServiceClient : System.ServiceModel.DuplexClientBase<IContentUploadService>, IContentUploadService {
        
        public ContentUploadServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public ContentUploadServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public ContentUploadServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public ContentUploadServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public ContentUploadServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public bool ApproveRequest(string requestGuid) {
            return base.Channel.ApproveRequest(requestGuid);
        }
        
        public bool DeleteRequest(CurUploadRequestEntity request) {
            return base.Channel.DeleteRequest(request);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<CurUploadRequestEntity> GetAllRequests() {
            return base.Channel.GetAllRequests();
        }
        
        public System.Collections.ObjectModel.ObservableCollection<string> GetAllPcNamesFromB1LogTable(B1CommonDBEntity commonDB) {
            return base.Channel.GetAllPcNamesFromB1LogTable(commonDB);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<B1LogItemMemoryEntity> GetB1LogItems(B1CommonDBEntity commonDB, string pcName, System.DateTime from, System.DateTime to) {
            return base.Channel.GetB1LogItems(commonDB, pcName, from, to);
        }
        
        public CurUploadRequestEntity GetRequestByID(int requestID) {
            return base.Channel.GetRequestByID(requestID);
        }
        
        public string GetRequestContentFolder(string requestGuid) {
            return base.Channel.GetRequestContentFolder(requestGuid);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<CurUploadRequestEntity> GetInProcessRequests() {
            return base.Channel.GetInProcessRequests();
        }
        
        public CurUploadRequestEntity GetRequestByGuid(string requestGuid) {
            return base.Channel.GetRequestByGuid(requestGuid);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<CurUploadRequestEntity> GetRequestsByStatus(CurUploadRequestStatus status) {
            return base.Channel.GetRequestsByStatus(status);
        }
        
        public bool ImportCurRequest(CurUploadRequestEntity request) {
            return base.Channel.ImportCurRequest(request);
        }
        
        public bool TimeLimitIgnored(string requestGuid) {
            return base.Channel.TimeLimitIgnored(requestGuid);
        }

        public CurUploadRequestEntity ParseRequest(string taskFilePath, string requestFileName) {
            return base.Channel.ParseRequest(taskFilePath, requestFileName);
        }
        
        public bool PauseRequest(string requestGuid) {
            return base.Channel.PauseRequest(requestGuid);
        }
        
        public void RefreshRequests() {
            base.Channel.RefreshRequests();
        }
        
        public bool RejectRequest(string requestGuid) {
            return base.Channel.RejectRequest(requestGuid);
        }
        
        public bool ResumeRequest(string requestGuid) {
            return base.Channel.ResumeRequest(requestGuid);
        }

        public bool ResumeAllRequest() {
            return base.Channel.ResumeAllRequest();
        }
        
        public bool SaveRequest(CurUploadRequestEntity request) {
            return base.Channel.SaveRequest(request);
        }
        
        public bool StartRequest(string requestGuid) {
            return base.Channel.StartRequest(requestGuid);
        }
        
        public bool UpdateRequestStatus(string requestGuid, CurUploadRequestStatus status) {
            return base.Channel.UpdateRequestStatus(requestGuid, status);
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DatabaseServiceClient : System.ServiceModel.ClientBase<IDatabaseService>, IDatabaseService {
        
        public DatabaseServiceClient() {
        }
        
        public DatabaseServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DatabaseServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DatabaseServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DatabaseServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Collections.ObjectModel.ObservableCollection<DatabaseMemoryEntity> GetAllDatabases() {
            return base.Channel.GetAllDatabases();
        }
        
        public System.Collections.ObjectModel.ObservableCollection<DatabaseMemoryEntity> GetDatabasesByB1Connection(B1ConnectionEntity connection) {
            return base.Channel.GetDatabasesByB1Connection(connection);
        }
        
        public DatabaseRecoveryMode GetDatabaseRecoveryMode(CompanyEntity company) {
            return base.Channel.GetDatabaseRecoveryMode(company);
        }

        public string GetDatabaseServerType(B1ConnectionEntity connection) {
            return base.Channel.GetDatabaseServerType(connection);
        }

        public System.Collections.ObjectModel.ObservableCollection<DbSessionMemoryEntity> GetDatabaseConnections(CompanyEntity company) {
            return base.Channel.GetDatabaseConnections(company);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<DbSessionMemoryEntity> GetDBConnections(DbContentDetails dbContentDetails) {
            return base.Channel.GetDBConnections(dbContentDetails);
        }
        
        public bool PingDatabaseServer() {
            return base.Channel.PingDatabaseServer();
        }
        
        public bool SaveDBCredential(string username, string password) {
            return base.Channel.SaveDBCredential(username, password);
        }
        
        public void DeleteDBCredential() {
            base.Channel.DeleteDBCredential();
        }
        
        public bool RSPDatabaseExists(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName) {
            return base.Channel.RSPDatabaseExists(dbServerType, server, useTrustedConnection, userName, password, instance, tenant, sslHostName);
        }
        
        public bool SetDatabaseRecoveryMode(CompanyEntity company, DatabaseRecoveryMode recoveryMode) {
            return base.Channel.SetDatabaseRecoveryMode(company, recoveryMode);
        }
        
        public int TestConnection(DbServerType dbServerType, string server, bool useSecureConnection, string userName, string password, string instance, string tenant, string sslHostName) {
            return base.Channel.TestConnection(dbServerType, server, useSecureConnection, userName, password, instance, tenant, sslHostName);
        }
        
        public bool TestConnectionAndCommonDBConnection(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName) {
            return base.Channel.TestConnectionAndCommonDBConnection(dbServerType, server, useTrustedConnection, userName, password, instance, tenant, sslHostName);
        }
        
        public bool ValidateSystemAdmin(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName) {
            return base.Channel.ValidateSystemAdmin(dbServerType, server, useTrustedConnection, userName, password, instance, tenant, sslHostName);
        }

        public bool TestSLDAndSLDCommonDBConnection(string sldUrl, string user, string password, bool useProxy)
        {
            return base.Channel.TestSLDAndSLDCommonDBConnection(sldUrl, user, password, useProxy);
        }

        public string GetSystemProperty(string name)
        {
            return base.Channel.GetSystemProperty(name);
        }

        public bool SetSystemProperty(string name, string value, bool forceInsert)
        {
            return base.Channel.SetSystemProperty(name, value, forceInsert);
        }

        public bool DeleteSystemProperty(string name)
        {
            return base.Channel.DeleteSystemProperty(name);
        }

        public bool TestExistingConnectionFutureSLD(string sldUrl, bool useProxy)
        {
            return base.Channel.TestExistingConnectionFutureSLD(sldUrl, useProxy);
        }
    }
}
