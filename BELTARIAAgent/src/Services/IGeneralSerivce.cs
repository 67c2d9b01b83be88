/*
 * Declares the general WCF contract: a ping, B1 version and agent-level license queries, and
 * connection status reads and updates. It covers channel, mail, database, proxy, download, SLD and
 * network folder connection tests, plus the OIDC registration and connection checks. Each
 * operation declares RSPFault as its typed fault, and the contract declares no callback.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Service.Business.SLDProxy;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services.Faults;
using System.Collections.Generic;
using System.ServiceModel;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// Provide WebService methods with RSP service
    /// Use the 「ServiceContract」 attribute to indicate that any class that implement this interface
    /// </summary>
    [ServiceContract(Namespace = SchemaNamespace.Uri)]
    public interface IGeneralSerivce
    {
        #region Generall method

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        long PingRSPService();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string GetFormatedB1Version(B1CommonDBEntity b1CommonDBEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string GetB1VersionNumber(B1CommonDBEntity b1CommonDBEntity);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string GetAgentLevelSystemNumber();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string GetAgentLevelInstallationNumber();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void ReloadAgentLevelLicense();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        ConnectionStatusMemoryEntity GetCurrentConnectionStatus();

        /// <summary>
        /// The three Update...ConnectionStatus operations each set one channel's status from a
        /// ConnectionStatus value and return nothing.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void UpdatePartnerWebdavConnectionStatus(ConnectionStatus connectionStatus);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void UpdateSmtpConnectionStatus(ConnectionStatus connectionStatus);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void UpdateSapConnectionStatus(ConnectionStatus connectionStatus);

        /// <summary>
        /// Each channel test comes in two forms: this bool version, and a WithCertificate version
        /// that also takes an AuthenticationType and returns a ConnectionResult.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool TestConnectionPartnerChannel(string webDavAddress, string userName, string password, string certificateSerialNumber);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        ConnectionResult TestConnectionPartnerChannelWithCertificate(string webDavAddress, string userName, string password, string certificateSerialNumber, AuthenticationType authType);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool TestConnectionSAPChannel(string userName, string password);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        ConnectionResult TestConnectionSAPChannelWithCertificate(string userName, string password, AuthenticationType authType);

        /// <summary>
        /// The recipient list and every mail setting travel as parameters of this one call, from
        /// server and port to the client id, the secret and the SmtpAuthenticationType.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool SendTestEmail(IList<string> recipients, string from, string serverName, int port, string userName, string password, SmtpSecurityLevel securityLevel, string clientID, string clientSecret, SmtpAuthenticationType smtpAuthType);

        /// <summary>
        /// The empty-string defaults on instance, tenant and sslHostName exist only in C#. WCF
        /// metadata carries no default values, so a generated proxy has to pass all eight
        /// arguments.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        int TestConnectionDatabaseServer(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "");

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool TestConnectionProxyServer(bool enabled, bool useDefault, string address, int port, string userName, string password);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool TestConnectionSoftwareDownload(string techUser, string techPass, string suser, string password);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool TestConnectionSLDServer(string serverUri, string userName, string password, bool useProxy);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool TestConnectionNetworkFolder(string uncPath, string userName, string password);

        /// <summary>
        /// GetSLDVersion takes only the server URL, without the credentials or proxy flag that
        /// TestConnectionSLDServer takes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        SLDVersion GetSLDVersion(string serverUrl);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        SLDProxy.InstallationType ReturnInstallationType();
        #endregion

        #region OIDC
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void RegisterUserConsent(string userConsent);

        /// <summary>
        /// Takes an access token string plus a server URL and a proxy flag, and reports success as
        /// a bool; DeleteRSPOIDCRegistrationData is the operation that removes registration data.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool RegisterRSPService(string accessTokenInConsole, string serverUrl, bool useProxy);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool DeleteRSPOIDCRegistrationData();

        /// <summary>
        /// These three tests return void, so no outcome comes back as a value, unlike the Test
        /// operations above that return a bool or a ConnectionResult.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void TestSMTPServiceConnection();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void TestSAPConnectin();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void TestWebDAVConnection();
        #endregion
    }
}
