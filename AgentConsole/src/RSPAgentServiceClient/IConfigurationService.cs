namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IConfigurationService")]
    public interface IConfigurationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetGeneralConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetGeneralConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetGeneralConfigRSPFaultFaul" +
            "t", Name="RSPFault")]
        GeneralConfig GetGeneralConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetGeneralConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetGeneralConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetGeneralConfigRSPFaultFault" +
            "", Name="RSPFault")]
        void SetGeneralConfig(GeneralConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ServerConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ServerConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ServerConfigRSPFaultFaul" +
            "t", Name="RSPFault")]
        B1ServerConfig GetB1ServerConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ServerConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ServerConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ServerConfigRSPFaultFaul" +
            "t", Name="RSPFault")]
        void SetB1ServerConfig(B1ServerConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseBackupConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseBackupConfigRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseBackupConfigRSPFau" +
            "ltFault", Name="RSPFault")]
        DatabaseBackupConfig GetDatabaseBackupConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseBackupConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseBackupConfigRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseBackupConfigRSPF" +
            "aultFault", Name="RSPFault")]
        void SetDatabaseBackupConfig(DatabaseBackupConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetApprovalConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetApprovalConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetApprovalConfigRSPFaultF" +
            "ault", Name="RSPFault")]
        ApprovalConfig GetApprovalConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetApprovalConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetApprovalConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetApprovalConfigRSPFault" +
            "Fault", Name="RSPFault")]
        void SetApprovalConfig(ApprovalConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLastRecordConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLastRecordConfigRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLastRecordConfigRSPFau" +
            "ltFault", Name="RSPFault")]
        LastRecordConfig GetLastRecordConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLastRecordConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLastRecordConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLastRecordConfigRSPFau" +
            "ltFault", Name="RSPFault")]
        void SetLastRecordConfig(LastRecordConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseConnectionConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseConnectionConfigR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDatabaseConnectionConfi" +
            "gRSPFaultFault", Name="RSPFault")]
        DbConnectionConfig GetDatabaseConnectionConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseConnectionConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseConnectionCo" +
            "nfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDatabaseConnectionCon" +
            "figRSPFaultFault", Name="RSPFault")]
        void SetDatabaseConnectionConfig(DbConnectionConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetCompaniesConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetCompaniesConfigResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetCompaniesConfigRSPFa" +
            "ultFault", Name="RSPFault")]
        B1CompanyConfig GetCompaniesConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetCompaniesConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetCompaniesConfigRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetCompaniesConfigRSPFa" +
            "ultFault", Name="RSPFault")]
        void SetCompaniesConfig(B1CompanyConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetChannelConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetChannelConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetChannelConfigRSPFaul" +
            "tFault", Name="RSPFault")]
        ChannelConfig GetChannelConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetChannelConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetChannelConfigRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetChannelConfigRSPFault" +
            "Fault", Name="RSPFault")]
        void SetChannelConfig(ChannelConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadConfigRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadConfigRSPFa" +
            "ultFault", Name="RSPFault")]
        DownloadConfig GetDownloadConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadFolderSize", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadFolderSizeRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetDownloadFolderSizeRSP" +
            "FaultFault", Name="RSPFault")]
        int GetDownloadFolderSize();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDownloadConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDownloadConfigRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetDownloadConfigRSPFa" +
            "ultFault", Name="RSPFault")]
        void SetDownloadConfig(DownloadConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetUploadConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetUploadConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetUploadConfigRSPFaul" +
            "tFault", Name="RSPFault")]
        UploadConfig GetUploadConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetUploadConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetUploadConfigRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetUploadConfigRSPFault" +
            "Fault", Name="RSPFault")]
        void SetUploadConfig(UploadConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLogonConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLogonConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetLogonConfigRSPFault" +
            "Fault", Name="RSPFault")]
        LogonConfig GetLogonConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLogonConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLogonConfigRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetLogonConfigRSPFault" +
            "Fault", Name="RSPFault")]
        void SetLogonConfig(LogonConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ConnectionConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ConnectionConfigR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetB1ConnectionConfi" +
            "gRSPFaultFault", Name="RSPFault")]
        B1ConnectionConfig GetB1ConnectionConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ConnectionConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ConnectionCo" +
            "nfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetB1ConnectionCon" +
            "figRSPFaultFault", Name="RSPFault")]
        void SetB1ConnectionConfig(B1ConnectionConfig b1ConnectionConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetSLDConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetSLDConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/GetSLDConfigRSPFaultF" +
            "ault", Name="RSPFault")]
        SLDConfig GetSLDConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetSLDConfig", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetSLDConfigResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IConfigurationService/SetSLDConfigRSPFault" +
            "Fault", Name="RSPFault")]
        void SetSLDConfig(SLDConfig config);
    }
}
