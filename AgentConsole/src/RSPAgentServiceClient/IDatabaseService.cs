namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IDatabaseService")]
    public interface IDatabaseService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetAllDatabases", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetAllDatabasesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetAllDatabasesRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<DatabaseMemoryEntity> GetAllDatabases();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabasesByB1Connection", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabasesByB1ConnectionRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabasesByB1ConnectionRSPFaultFau" +
            "lt", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<DatabaseMemoryEntity> GetDatabasesByB1Connection(B1ConnectionEntity connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabaseRecoveryMode", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabaseRecoveryModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabaseRecoveryModeRSPFaultFau" +
            "lt", Name="RSPFault")]
        DatabaseRecoveryMode GetDatabaseRecoveryMode(CompanyEntity company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabaseServerType", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabaseServerTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabaseServerTypeRSPFaultFaul" +
            "t", Name="RSPFault")]
        string GetDatabaseServerType(B1ConnectionEntity connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabaseConnections", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabaseConnectionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDatabaseConnectionsRSPFaultFa" +
            "ult", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<DbSessionMemoryEntity> GetDatabaseConnections(CompanyEntity company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDBConnections", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDBConnectionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetDBConnectionsRSPFaultFault" +
            "", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<DbSessionMemoryEntity> GetDBConnections(DbContentDetails dbContentDetails);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/PingDatabaseServer", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/PingDatabaseServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/PingDatabaseServerRSPFaultFault" +
            "", Name="RSPFault")]
        bool PingDatabaseServer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/SaveDBCredential", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/SaveDBCredentialResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/SaveDBCredentialRSPFaultFault" +
            "", Name="RSPFault")]
        bool SaveDBCredential(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/DeleteDBCredential", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/DeleteDBCredentialResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/DeleteDBCredentialRSPFaultFault" +
            "", Name="RSPFault")]
        void DeleteDBCredential();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/RSPDatabaseExists", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/RSPDatabaseExistsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/RSPDatabaseExistsRSPFaultFault" +
            "", Name="RSPFault")]
        bool RSPDatabaseExists(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/SetDatabaseRecoveryMode", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/SetDatabaseRecoveryMod" +
            "eResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/SetDatabaseRecoveryModeRSPFaultFa" +
            "ult", Name="RSPFault")]
        bool SetDatabaseRecoveryMode(CompanyEntity company, DatabaseRecoveryMode recoveryMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestConnection", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestConnectionRSPFaultFault" +
            "", Name="RSPFault")]
        int TestConnection(DbServerType dbServerType, string server, bool useSecureConnection, string userName, string password, string instance, string tenant, string sslHostName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestConnectionAndCommonDBConnection", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestConnectionAndCommonDBCo" +
            "nnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestConnectionAndCommonDBConnectio" +
            "nRSPFaultFault", Name="RSPFault")]
        bool TestConnectionAndCommonDBConnection(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/ValidateSystemAdmin", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/ValidateSystemAdminResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/ValidateSystemAdminRSPFaultFault" +
            "", Name="RSPFault")]
        bool ValidateSystemAdmin(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestSLDAndSLDCommonDBConnection", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestSLDAndSLDCommonDBConne" +
            "ctionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestSLDAndSLDCommonDBConnectionRSPF" +
            "aultFault", Name="RSPFault")]
        bool TestSLDAndSLDCommonDBConnection(string sldUrl, string user, string password, bool useProxy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetSystemProperty", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetSystemPropertyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/GetSystemPropertyRSPFaultFault" +
            "", Name="RSPFault")]
        string GetSystemProperty(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/SetSystemProperty", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/SetSystemPropertyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/SetSystemPropertyRSPFaultFault" +
            "", Name="RSPFault")]
        bool SetSystemProperty(string name, string value, bool forceInsert);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/DeleteSystemProperty", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/DeleteSystemPropertyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/DeleteSystemPropertyRSPFaultFaul" +
            "t", Name="RSPFault")]
        bool DeleteSystemProperty(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestExistingConnectionFutureSLD", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestExistingConnectio" +
            "nFutureSLDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IDatabaseService/TestExistingConnectionFutureSLDRSPFa" +
            "ultFault", Name="RSPFault")]
        bool TestExistingConnectionFutureSLD(string sldUrl, bool useProxy);
    }
}
