namespace BELTARIA.Agent.Console.RSPAgentServiceClient
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GeneralSerivceClient : System.ServiceModel.ClientBase<IGeneralSerivce>, IGeneralSerivce
    {
        
        public GeneralSerivceClient()
        {
        }
        
        public GeneralSerivceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public GeneralSerivceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public GeneralSerivceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public GeneralSerivceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public long PingRSPService()
        {
            return base.Channel.PingRSPService();
        }
        
        public string GetFormatedB1Version(B1CommonDBEntity b1CommonDBEntity)
        {
            return base.Channel.GetFormatedB1Version(b1CommonDBEntity);
        }

        public string GetB1VersionNumber(B1CommonDBEntity b1CommonDBEntity)
        {
            return base.Channel.GetB1VersionNumber(b1CommonDBEntity);
        }

        public string GetAgentLevelSystemNumber()
        {
            return base.Channel.GetAgentLevelSystemNumber();
        }

        public string GetAgentLevelInstallationNumber()
        {
            return base.Channel.GetAgentLevelInstallationNumber();
        }
        
        public void ReloadAgentLevelLicense()
        {
            base.Channel.ReloadAgentLevelLicense();
        }
        
        public ConnectionStatusMemoryEntity GetCurrentConnectionStatus()
        {
            return base.Channel.GetCurrentConnectionStatus();
        }
        
        public void UpdatePartnerWebdavConnectionStatus(ConnectionStatus connectionStatus)
        {
            base.Channel.UpdatePartnerWebdavConnectionStatus(connectionStatus);
        }
        
        public void UpdateSmtpConnectionStatus(ConnectionStatus connectionStatus)
        {
            base.Channel.UpdateSmtpConnectionStatus(connectionStatus);
        }
        
        public void UpdateSapConnectionStatus(ConnectionStatus connectionStatus)
        {
            base.Channel.UpdateSapConnectionStatus(connectionStatus);
        }
        
        public bool TestConnectionPartnerChannel(string webDavAddress, string userName, string password, string certificateSerialNumber)
        {
            return base.Channel.TestConnectionPartnerChannel(webDavAddress, userName, password, certificateSerialNumber);
        }
        
        public ConnectionResult TestConnectionPartnerChannelWithCertificate(string webDavAddress, string userName, string password, string certificateSerialNumber, AuthenticationType authType)
        {
            return base.Channel.TestConnectionPartnerChannelWithCertificate(webDavAddress, userName, password, certificateSerialNumber, authType);
        }
        
        public bool TestConnectionSAPChannel(string userName, string password)
        {
            return base.Channel.TestConnectionSAPChannel(userName, password);
        }
        
        public ConnectionResult TestConnectionSAPChannelWithCertificate(string userName, string password, AuthenticationType authType)
        {
            return base.Channel.TestConnectionSAPChannelWithCertificate(userName, password, authType);
        }
        
        public bool SendTestEmail(System.Collections.ObjectModel.ObservableCollection<string> recipients, string from, string serverName, int port, string userName, string password, BELTARIA.Agent.Common.NetMail.SmtpSecurityLevel securityLevel, string clientID, string clientSecret, BELTARIA.Agent.Common.NetMail.SmtpAuthenticationType smtpAuthType)
        {
            return base.Channel.SendTestEmail(recipients, from, serverName, port, userName, password, securityLevel, clientID, clientSecret, smtpAuthType);
        }
        
        public int TestConnectionDatabaseServer(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName)
        {
            return base.Channel.TestConnectionDatabaseServer(dbServerType, server, useTrustedConnection, userName, password, instance, tenant, sslHostName);
        }
        
        public bool TestConnectionProxyServer(bool enabled, bool useDefault, string address, int port, string userName, string password)
        {
            return base.Channel.TestConnectionProxyServer(enabled, useDefault, address, port, userName, password);
        }
        
        public bool TestConnectionSoftwareDownload(string techUser, string techPass, string suser, string password)
        {
            return base.Channel.TestConnectionSoftwareDownload(techUser, techPass, suser, password);
        }
        
        public bool TestConnectionSLDServer(string serverUri, string userName, string password, bool useProxy)
        {
            return base.Channel.TestConnectionSLDServer(serverUri, userName, password, useProxy);
        }
        
        public bool TestConnectionNetworkFolder(string uncPath, string userName, string password)
        {
            return base.Channel.TestConnectionNetworkFolder(uncPath, userName, password);
        }
        
        public SLDVersion GetSLDVersion(string serverUrl)
        {
            return base.Channel.GetSLDVersion(serverUrl);
        }
        
        public SLDProxyInstallationType ReturnInstallationType()
        {
            return base.Channel.ReturnInstallationType();
        }
        
        public void RegisterUserConsent(string userConsent)
        {
            base.Channel.RegisterUserConsent(userConsent);
        }
        
        public bool RegisterRSPService(string accessTokenInConsole, string serverUrl, bool useProxy)
        {
            return base.Channel.RegisterRSPService(accessTokenInConsole, serverUrl, useProxy);
        }
        
        public bool DeleteRSPOIDCRegistrationData()
        {
            return base.Channel.DeleteRSPOIDCRegistrationData();
        }

        public void TestSMTPServiceConnection()
        {
            base.Channel.TestSMTPServiceConnection();
        }
        
        public void TestSAPConnectin()
        {
            base.Channel.TestSAPConnectin();
        }
    
        public void TestWebDAVConnection()
        {
            base.Channel.TestWebDAVConnection();
        }
    }
}
