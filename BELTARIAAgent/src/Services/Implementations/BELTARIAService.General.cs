/*
 * Answers the general, content upload, package download, pretest, file and certificate contracts
 * of the agent's service. Most members hand the call straight to the agent controller, one of its
 * managers or a shared helper. The rest run a live check (WebDAV, backend, SMTP, proxy, SLD,
 * network folder or identity service) and turn its outcome into a bool, an enum value or a stored
 * status. The three parameterless Test methods near the end check the stored channel configuration
 * and record Successful or Failed as that channel's connection status. Some listing methods for
 * requests and packages also register the calling console for callbacks before they return their
 * data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Agent.Service.Business.B1;
using BELTARIA.Agent.Service.Business.Backend;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services.DataContracts;
using SeldeRex.Entities;
using SLDProxyClient = BELTARIA.Agent.Service.Business.SLDProxy.SLDProxy;

namespace BELTARIA.Agent.Services.Implementations
{
    public partial class BELTARIAService
    {
        #region IGeneralSerivce

        /// <summary>
        /// The agent's version number; a console compares it with its own.
        /// </summary>
        public long PingRSPService() { return Utility.VersionNumber; }

        /// <summary>
        /// The B1 version of the instance in display form (e.g. 10.00.190).
        /// </summary>
        public string GetFormatedB1Version(B1CommonDBEntity b1CommonDBEntity)
        {
            // Example: "1000190" (7 digits) splits into everything before the last five digits
            // ("10"), the next two ("00") and the last three ("190"), giving "10.00.190".
            string version = RSPBizUtilities.GetB1VersionNumber(b1CommonDBEntity);
            long number;
            // A null version fails TryParse, so Length is never read and null is returned.
            // Non-numeric values such as "9.2" and values shorter than five characters such as
            // "1234" have no such split and come back unchanged.
            if (!long.TryParse(version, out number) || version.Length < 5)
                return version;
            // The head may have any length: "123456789" gives "1234.56.789".
            return string.Format("{0}.{1}.{2}", version.Substring(0, version.Length - 5), version.Substring(version.Length - 5, 2), version.Substring(version.Length - 3));
        }

        /// <summary>
        /// Same lookup as GetFormatedB1Version, but the result is returned unformatted.
        /// </summary>
        public string GetB1VersionNumber(B1CommonDBEntity b1CommonDBEntity) { return RSPBizUtilities.GetB1VersionNumber(b1CommonDBEntity); }
        public string GetAgentLevelSystemNumber() { return Ctrl.GetAgentLevelSystemNumber(true); }
        public string GetAgentLevelInstallationNumber() { return Ctrl.GetAgentLevelInstallationNumber(true); }
        public void ReloadAgentLevelLicense() { Manager<LicenseManager>().ReloadAgentLevelLicense(); }
        public ConnectionStatusMemoryEntity GetCurrentConnectionStatus() { return Manager<ConnectionStatusManager>().ChannelStatus; }
        /// <summary>
        /// The three Update methods pass a status chosen by the console straight to the connection
        /// status manager.
        /// </summary>
        public void UpdatePartnerWebdavConnectionStatus(ConnectionStatus connectionStatus) { Manager<ConnectionStatusManager>().UpdatePartnerWebdavConnectionStatus(connectionStatus); }
        public void UpdateSmtpConnectionStatus(ConnectionStatus connectionStatus) { Manager<ConnectionStatusManager>().UpdateSmtpConnectionStatus(connectionStatus); }
        public void UpdateSapConnectionStatus(ConnectionStatus connectionStatus) { Manager<ConnectionStatusManager>().UpdateSapConnectionStatus(connectionStatus); }

        public bool TestConnectionPartnerChannel(string webDavAddress, string userName, string password, string certificateSerialNumber)
        {
            // The proxy is the agent-wide one from the controller, not one supplied by the
            // console.
            return WebDavUtility.TestWebDAVConnectionWithoutCheckFolder(webDavAddress, userName, password, certificateSerialNumber, Ctrl.GetProxy());
        }

        /// <summary>
        /// Succeed, or CertificateRequired with the server's certificate when an untrusted
        /// certificate stopped the connection, or Failed.
        /// </summary>
        public ConnectionResult TestConnectionPartnerChannelWithCertificate(string webDavAddress, string userName, string password, string certificateSerialNumber, AuthenticationType authType)
        {
            Exception failure;
            // The overload with an out parameter reports the exception behind a failure, so the
            // kind of failure can be told apart below.
            if (WebDavUtility.TestWebDAVConnectionWithoutCheckFolder(webDavAddress, userName, password, certificateSerialNumber, Ctrl.GetProxy(), out failure))
                return new ConnectionResult(TestConnectionStatus.Succeed, null);
            // Only a WebException whose status is TrustFailure counts as a certificate problem. In
            // that case the result carries the tested address, not a message.
            WebException web = failure as WebException;
            if (web != null && web.Status == WebExceptionStatus.TrustFailure)
                return new ConnectionResult(TestConnectionStatus.CertificateRequired, webDavAddress);
            // Any other failure carries the exception message, or null when the check failed
            // without an exception.
            return new ConnectionResult(TestConnectionStatus.Failed, failure == null ? null : failure.Message);
        }

        /// <summary>
        /// Checks the typed credentials against the backend. TestSAPConnectin instead pings with no
        /// credentials passed.
        /// </summary>
        public bool TestConnectionSAPChannel(string userName, string password) { return BackendService.GetInstance().Ping(userName, password); }

        public ConnectionResult TestConnectionSAPChannelWithCertificate(string userName, string password, AuthenticationType authType)
        {
            return BackendService.GetInstance().PingWithCertificate(userName, password, authType);
        }

        public bool SendTestEmail(IList<string> recipients, string from, string serverName, int port, string userName, string password, SmtpSecurityLevel securityLevel, string clientID, string clientSecret, SmtpAuthenticationType smtpAuthType)
        {
            // OAuth2 sends with the client ID and secret and never passes the password. Every
            // other auth type uses the user name and password and ignores the client values.
            return smtpAuthType == SmtpAuthenticationType.OAuth2
                ? SMTPService.SendTestEmailOAuth(recipients, from, serverName, port, userName, securityLevel, clientID, clientSecret)
                : SMTPService.SendTestEmailBasicAuth(recipients, from, serverName, port, userName, password, securityLevel);
        }

        public int TestConnectionDatabaseServer(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "")
        {
            // The controller's integer result is returned as is. Instance, tenant and SSL host
            // name default to empty strings when the caller omits them.
            return Ctrl.TestDbConnection(dbServerType, server, useTrustedConnection, userName, password, instance, tenant, sslHostName);
        }

        /// <summary>
        /// An HTTP request through the proxy to the vendor backend answers (any HTTP status).
        /// </summary>
        public bool TestConnectionProxyServer(bool enabled, bool useDefault, string address, int port, string userName, string password)
        {
            // When the proxy is disabled, the request goes out with Proxy set to null. useDefault
            // builds a proxy object that has only default credentials set. Otherwise the proxy
            // uses the given address and port.
            WebProxy proxy = !enabled ? null : useDefault ? new WebProxy { UseDefaultCredentials = true } : new WebProxy(address, port);
            // Explicit credentials are attached only to an address-and-port proxy, and only when
            // the user name is not empty.
            if (proxy != null && !useDefault && !string.IsNullOrEmpty(userName))
                proxy.Credentials = new NetworkCredential(userName, password);
            try
            {
                // The target is the backend service URL prefix taken from the stored SAP channel
                // configuration, so the test also depends on that setting.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Ctrl.ChannelConfig.SapChannel.GetURLprefix(SAPChannelConfig.BackendService.SHB_SERVICE));
                request.Proxy = proxy;
                // 30000 ms, so the test gives up after 30 seconds.
                request.Timeout = 30000;
                // The response is only disposed; its content and status are not read.
                using (request.GetResponse()) { }
                return true;
            }
            catch (WebException ex)
            {
                // An HTTP error status such as 401 or 404 arrives as a WebException that has a
                // Response. This counts as success because the request got through to a server. No
                // response at all (name resolution, connect or timeout) counts as failure.
                return ex.Response != null;
            }
            catch (Exception ex)
            {
                // Failures other than WebException, such as an invalid URI rejected by
                // WebRequest.Create, are logged as warnings and reported as false.
                LogManager.Logger.Warning("Proxy test failed: {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The backend accepts the S-user (with the technical user when given).
        /// </summary>
        public bool TestConnectionSoftwareDownload(string techUser, string techPass, string suser, string password)
        {
            // Example: techUser "T1" sends T1 with techPass, and suser and password are not sent.
            // A null or empty techUser sends suser with password.
            return BackendService.GetInstance().Ping(string.IsNullOrEmpty(techUser) ? suser : techUser, string.IsNullOrEmpty(techUser) ? password : techPass);
        }

        public bool TestConnectionSLDServer(string serverUri, string userName, string password, bool useProxy)
        {
            // The controller's proxy is used only when useProxy is set. The same address and
            // credentials go both to the client constructor and to the test call.
            return new SLDProxyClient(serverUri, userName, password, useProxy ? Ctrl.GetProxy() : null).TestSLDConnection(serverUri, userName, password);
        }

        public bool TestConnectionNetworkFolder(string uncPath, string userName, string password)
        {
            // The share is mapped with the given credentials first, so the write check below runs
            // under them.
            bool mapped = Ctrl.MapNetworkFolder(uncPath, userName, password);
            try
            {
                // A failed mapping short-circuits the write check and gives false.
                return mapped && new RSPServerFileSystemHelper().IsFolderWriteable(uncPath);
            }
            finally
            {
                // Unmapping runs in finally, so it happens on success, on failure, on an
                // exception, and also when mapping itself failed.
                Ctrl.UnMapNetworkFolder(uncPath);
            }
        }

        /// <summary>
        /// FUTURE_VERSION when the server answers the interface this agent uses, otherwise why not.
        /// </summary>
        public SLDVersion GetSLDVersion(string serverUrl)
        {
            Uri uri;
            // Only absolute URIs go on; "sld.host" or an empty string give INVALID_URL_VERSION
            // without any request.
            if (!Uri.TryCreate(serverUrl, UriKind.Absolute, out uri))
                return SLDVersion.INVALID_URL_VERSION;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(serverUrl.TrimEnd('/') + "/SystemInformation");
                request.Timeout = 30000;
                using (request.GetResponse()) { }
                // A successful answer, whatever its content, gives FUTURE_VERSION.
                return SLDVersion.FUTURE_VERSION;
            }
            catch (WebException ex)
            {
                // Each failure kind maps to its own result, so a bad host name, a timeout and a
                // certificate problem can be told apart from a general connection failure.
                switch (ex.Status)
                {
                    case WebExceptionStatus.NameResolutionFailure: return SLDVersion.HOSTNAME_ERROR;
                    case WebExceptionStatus.Timeout: return SLDVersion.TIMEOUT_ERROR;
                    case WebExceptionStatus.TrustFailure: return SLDVersion.CERTIFICATE_ERROR;
                    case WebExceptionStatus.ProtocolError:
                        // For HTTP errors the status code decides. 401 is treated like success,
                        // and any other code, e.g. 404, gives LEGACY_VERSION.
                        return ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized ? SLDVersion.FUTURE_VERSION : SLDVersion.LEGACY_VERSION;
                    default: return SLDVersion.CONNECTION_FAILURE;
                }
            }
        }

        public SLDProxyClient.InstallationType ReturnInstallationType() { return Manager<SLDManager>().GetInstallationType(); }

        /// <summary>
        /// Key of the system property that holds the consent; DeleteRSPOIDCRegistrationData removes
        /// the same key.
        /// </summary>
        public const string UserConsentProperty = "sys.oidc_user_consent";

        public void RegisterUserConsent(string userConsent)
        {
            DatabaseManagerFactory.Current.SetSystemProperty(UserConsentProperty, userConsent, false);
        }

        /// <summary>
        /// Registers the agent as a client at the identity service with the console user's token
        /// and stores the client credentials it returns (client_id).
        /// </summary>
        public bool RegisterRSPService(string accessTokenInConsole, string serverUrl, bool useProxy)
        {
            try
            {
                HttpClientHandler handler = new HttpClientHandler();
                // The controller's proxy is used only when requested; otherwise the handler keeps
                // its default settings.
                WebProxy proxy = useProxy ? Ctrl.GetProxy() : null;
                if (proxy != null) { handler.Proxy = proxy; handler.UseProxy = true; }
                // Disposing the client also disposes the handler, because this constructor makes
                // the client own it.
                using (HttpClient client = new HttpClient(handler))
                {
                    // The console's access token authorises the registration as a bearer token.
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessTokenInConsole);
                    // The body is {"client_name": machine name, "system_number": agent-level
                    // system number}, sent as UTF-8 JSON.
                    StringContent body = new StringContent(JsonSerializer.Serialize(new Dictionary<string, string>
                    {
                        { "client_name", Environment.MachineName },
                        { "system_number", Ctrl.GetAgentLevelSystemNumber(true) }
                    }), System.Text.Encoding.UTF8, "application/json");
                    // .Result blocks the service thread until the POST completes. Transport errors
                    // surface as an AggregateException and end in the catch below.
                    HttpResponseMessage response = client.PostAsync(serverUrl, body).Result;
                    // Any non-2xx status is logged with its code and gives false; nothing is
                    // stored.
                    if (!response.IsSuccessStatusCode)
                    {
                        LogManager.Logger.Error("OIDC registration refused: {0}", response.StatusCode);
                        return false;
                    }
                    // The answer must be JSON, because parse errors also end in the catch and give
                    // false.
                    using (JsonDocument answer = JsonDocument.Parse(response.Content.ReadAsStringAsync().Result))
                    {
                        JsonElement clientId;
                        // A successful answer without client_id gives false, with nothing logged
                        // or stored.
                        if (!answer.RootElement.TryGetProperty("client_id", out clientId))
                            return false;
                        using (EntityProvider<OidcCredentialEntity> provider = new EntityProvider<OidcCredentialEntity>())
                        {
                            OidcCredentialEntity credential = new OidcCredentialEntity();
                            // GetString throws for a client_id that is a number or an object, and
                            // the catch turns that into false.
                            credential.ClientId = clientId.GetString();
                            // Only the client ID is set on the new entity, and the method returns
                            // the result of the save.
                            return provider.Save(credential, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("OIDC registration failed", ex);
                return false;
            }
        }

        public bool DeleteRSPOIDCRegistrationData()
        {
            using (EntityProvider<OidcCredentialEntity> provider = new EntityProvider<OidcCredentialEntity>())
            {
                // Starts as true, so an empty credential table counts as success.
                bool result = true;
                foreach (OidcCredentialEntity credential in provider.GetEntities())
                    result &= provider.Delete(credential);
                // The consent property is removed whatever the delete results were.
                DatabaseManagerFactory.Current.DeleteSystemProperty(UserConsentProperty);
                return result;
            }
        }

        /// <summary>
        /// Sends a test mail with the configured SMTP settings; the result is kept as the SMTP
        /// connection status.
        /// </summary>
        public void TestSMTPServiceConnection()
        {
            EmailChannelConfig mail = Ctrl.ChannelConfig.EmailChannel;
            // Goes through the same path as a console test, including the choice between OAuth2
            // and basic auth.
            bool sent = SendTestEmail(mail.Recipients, mail.AgentEmail, mail.SmtpServer, mail.SmtpPort, mail.SmtpUserName, mail.SmtpPassword, mail.SecurityLevel, mail.ClientID, mail.ClientSecret, mail.SmtpAuthType);
            // Only Successful or Failed is recorded.
            Ctrl.UpdateSmtpConnectionStatus(sent ? ConnectionStatus.Successful : ConnectionStatus.Failed);
        }

        public void TestSAPConnectin()
        {
            // Pings with no credentials passed, and the outcome becomes the SAP connection status.
            bool ok = BackendService.GetInstance().Ping();
            Manager<ConnectionStatusManager>().UpdateSapConnectionStatus(ok ? ConnectionStatus.Successful : ConnectionStatus.Failed);
        }

        public void TestWebDAVConnection()
        {
            PartnerChannelConfig partner = Ctrl.ChannelConfig.PartnerChannel;
            // The stored partner channel settings go through the same check as a console test,
            // including the controller's proxy.
            bool ok = TestConnectionPartnerChannel(partner.WebDavAddress, partner.UserName, partner.Password, partner.CertificateSerialNumber);
            Manager<ConnectionStatusManager>().UpdatePartnerWebdavConnectionStatus(ok ? ConnectionStatus.Successful : ConnectionStatus.Failed);
        }

        #endregion

        #region IContentUploadService

        /// <summary>
        /// Resolved through the controller on every access, so no manager reference is kept in the
        /// service.
        /// </summary>
        private static CurRequestManager Requests
        {
            get { return Manager<CurRequestManager>(); }
        }

        public bool ApproveRequest(string requestGuid) { return Requests.ApproveRequest(requestGuid); }
        public bool DeleteRequest(CurUploadRequestEntity request) { return Requests.Delete(request); }

        public IList<CurUploadRequestEntity> GetAllRequests()
        {
            // Registers the caller with the upload callback helper before listing, so the console
            // receives that helper's callbacks afterwards.
            Subscribe<IContentUploadCallBackService>(Ctrl.UploadCallbackHelper);
            return Requests.GetAllRequests();
        }

        /// <summary>
        /// A new manager for the given common database is created on every call.
        /// </summary>
        public IList<string> GetAllPcNamesFromB1LogTable(B1CommonDBEntity commonDB) { return B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(commonDB).GetAllPcNames(); }

        public IList<B1LogItemMemoryEntity> GetB1LogItems(B1CommonDBEntity commonDB, string pcName, DateTime from, DateTime to)
        {
            IB1CommonDatabaseManager manager = B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(commonDB);
            // A null or empty PC name selects the log items of every PC in the range.
            return string.IsNullOrEmpty(pcName) ? manager.GetLogItems(from, to) : manager.GetLogItems(pcName, from, to);
        }

        public CurUploadRequestEntity GetRequestByID(int requestID) { return Requests.GetRequestByID(requestID); }
        public string GetRequestContentFolder(string requestGuid) { return Requests.GetCurRequestContentFolder(requestGuid); }
        public IList<CurUploadRequestEntity> GetInProcessRequests() { return Requests.GetInProcessRequests(); }
        public CurUploadRequestEntity GetRequestByGuid(string requestGuid) { return Requests.GetRequestByGuid(requestGuid); }
        public IList<CurUploadRequestEntity> GetRequestsByStatus(CurUploadRequestStatus status) { return Requests.GetRequestsByStatus(status); }
        /// <summary>
        /// Requests imported here are always marked with source type Import.
        /// </summary>
        public bool ImportCurRequest(CurUploadRequestEntity request) { return TaskImporter.Current.ImportTaskEntity(request, TaskSourceType.Import); }
        public bool TimeLimitIgnored(string requestGuid) { return Requests.IgnorTimeLimit(requestGuid); }
        public CurUploadRequestEntity ParseRequest(string taskFilePath, string requestFileName) { return TaskImporter.Current.ParseCurTaskFile(taskFilePath, requestFileName); }
        public bool PauseRequest(string requestGuid) { return Requests.PauseRequest(requestGuid); }
        public void RefreshRequests() { Ctrl.RefreshCurRequests(); }
        public bool RejectRequest(string requestGuid) { return Requests.RejectRequest(requestGuid); }
        public bool ResumeRequest(string requestGuid) { return Requests.ResumeRequest(requestGuid); }
        /// <summary>
        /// Calls the parameterless ResumeRequest overload instead of passing a single GUID.
        /// </summary>
        public bool ResumeAllRequest() { return Requests.ResumeRequest(); }
        public bool SaveRequest(CurUploadRequestEntity request) { return Requests.SaveRequest(request); }
        public bool StartRequest(string requestGuid) { return Requests.StartRequest(requestGuid); }
        public bool UpdateRequestStatus(string requestGuid, CurUploadRequestStatus status) { return Requests.UpdateRequestStatus(requestGuid, status); }

        #endregion

        #region IPackageDownloadService

        public IList<PackageEntity> GetAllB1Packages()
        {
            // Subscribes the caller to package callbacks before listing; GetAllRSPPackages
            // subscribes with the same helper.
            Subscribe<IPackageDownloadCallBackService>(Ctrl.PackageCallbackHelper);
            return Ctrl.GetAllB1Packages();
        }

        public IList<PackageEntity> GetAllRSPPackages()
        {
            Subscribe<IPackageDownloadCallBackService>(Ctrl.PackageCallbackHelper);
            return Ctrl.GetAllRSPPackages();
        }

        public IList<PackageEntity> GetAllPreTestPackages() { return Ctrl.GetAllPretestPackages(); }
        public void RefreshB1Packages() { Manager<B1PackageManager>().RefreshB1Packages(); }
        public IList<PackageEntity> GetProcessingB1Packages() { return Ctrl.GetPackagesInProcess(PackageCategory.B1); }
        public IList<PackageEntity> GetProcessingRSPPackages() { return Ctrl.GetPackagesInProcess(PackageCategory.RSP); }
        public PackageEntity GetByID(int packageID) { return Ctrl.GetPackageByID(packageID); }
        public PackageEntity GetByVersion(string versionNumber) { return Ctrl.GetPackageByVersion(versionNumber); }
        /// <summary>
        /// Loads all packages and filters them in memory by status.
        /// </summary>
        public IList<PackageEntity> GetbyStatus(PackageStatus status) { return Ctrl.GetAllPackages().Where(p => p.PackageStatus == status).ToList(); }
        public bool Start(int packageID) { return Ctrl.StartPackageDownload(packageID); }
        public bool Pause(int packageID) { return Ctrl.PausePackageDownload(packageID); }
        public bool Suspend(int packageID) { return Ctrl.SuspendPackageDownload(packageID); }
        public bool Reject(int packageID) { return Ctrl.RejectPackageDownload(packageID); }
        public bool Resume(int packageID) { return Ctrl.ResumePackageDownload(packageID); }
        public bool ResumeAll() { return Ctrl.ResumePackageDownload(); }

        /// <summary>
        /// Marks the downloaded package for installation; the upgrade monitor installs it.
        /// </summary>
        public bool Install(int packageID)
        {
            // Only an unknown ID gives false. Any existing package becomes WaitforUpgrade,
            // whatever its current status.
            if (Ctrl.GetPackageByID(packageID) == null) return false;
            Ctrl.UpdatePackageStatus(packageID, PackageStatus.WaitforUpgrade);
            return true;
        }

        /// <summary>
        /// Every package of the same category with a lower version becomes invalid.
        /// </summary>
        public bool InvalidateAllLowerPackages(int packageID)
        {
            PackageEntity package = Ctrl.GetPackageByID(packageID);
            if (package == null) return false;
            // Versions are compared ordinally as strings, character by character. In the same
            // category 1000190 is below 1000200 because at the fifth character '1' < '2'. The
            // package itself compares equal and is left alone, and other categories are ignored.
            foreach (PackageEntity lower in Ctrl.GetAllPackages().Where(p => p.PackageCategory == package.PackageCategory
                && string.CompareOrdinal(p.VersionNumber, package.VersionNumber) < 0))
                Ctrl.UpdatePackageStatus(lower.ID, PackageStatus.Invalid);
            // True even when no package was lower; the results of the individual status updates
            // are not checked.
            return true;
        }

        public bool UpdatePackageIgnoreTimeLimit(int packageID, bool ignoreTimeLimit) { return Ctrl.UpdatePackageIgnoreTimeLimit(packageID, ignoreTimeLimit); }
        public bool PackageDownloadTimeLimitEnabled(int packageID) { return Ctrl.PackageDownloadTimeLimitEnabled(packageID); }

        #endregion

        #region IPretestService

        /// <summary>
        /// The B1 package has a downloaded pretest package.
        /// </summary>
        public bool CanPretestForPackage(int packageId) { return RSPBizUtilities.GetPretestSupported(packageId); }

        /// <summary>
        /// As above, and one of the package's base versions is the company's version.
        /// </summary>
        public bool CanPretestForPair(int packageId, int companyId) { return RSPBizUtilities.GetPretestSupported(packageId, companyId); }

        public string[] DoPretest(int packageId, int companyId) { return Ctrl.DoPretest(packageId, companyId); }
        public int GetPretestPackage(int packageId) { return RSPBizUtilities.GetPretestPackage(packageId); }
        public int GetB1Package(int packageId) { return Ctrl.GetB1Package(packageId); }
        public TaskExecutionParameters GetExecutionParameters(int packageId) { return Ctrl.GetExecutionParameters(packageId); }

        #endregion

        #region IFileService

        private static IFileSystemHelper FileSystem(FileContentLocationType location)
        {
            // Service means the agent's own file system. Any other location uses the helper for
            // the configured database server type. A new helper is created on each call.
            if (location == FileContentLocationType.Service)
                return new RSPServerFileSystemHelper();
            return DatabaseServerFileSystemHelperFactory.DatabaseServerFileSystemHelper(Ctrl.DbConnectionConfig.Type);
        }

        public byte[] DownloadFile(string folderName, string fileName, long startPosition, ref int bufferSize)
        {
            // bufferSize is passed by reference, so the value the controller leaves in it reaches
            // the caller.
            return Ctrl.DownloadFile(folderName, fileName, startPosition, ref bufferSize);
        }

        /// <summary>
        /// Unlike the overload below, this one goes through the controller and takes no location.
        /// </summary>
        public bool FileExists(string fileName) { return Ctrl.FileExists(fileName); }
        public bool FileExists(FileContentLocationType fileLocationType, string fileName) { return FileSystem(fileLocationType).FileExists(fileName); }
        public bool FolderExists(FileContentLocationType fileLocationType, string folder) { return FileSystem(fileLocationType).FolderExists(folder); }
        /// <summary>
        /// Reads the agent machine's local path directly. -1 marks a missing file, so an empty file
        /// (0) can be told apart from it.
        /// </summary>
        public long GetFileSize(string fileName) { return File.Exists(fileName) ? new FileInfo(fileName).Length : -1; }
        public string[] GetFilesInFolder(FileContentLocationType fileLocationType, string folder) { return FileSystem(fileLocationType).GetFolderFiles(folder); }

        public string[] GetFilesInFolder(FileCategory category)
        {
            // Example: RSPSupportPackage and B1SupportPackage both map to the support package
            // folder, and any category not listed falls to the general files folder.
            string folder = category == FileCategory.Result ? Utility.ResultsFolder
                : category == FileCategory.Task ? Utility.TasksFolder
                : category == FileCategory.RSPSupportPackage || category == FileCategory.B1SupportPackage ? Utility.SupportPackageFolder
                : category == FileCategory.RSPPatchLevel || category == FileCategory.B1PatchLevel ? Utility.PatchPackageFolder
                : Utility.FilesFolder;
            // A missing folder yields an empty array instead of an exception; Directory.GetFiles
            // returns full paths.
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        public long GetFreeDiskSpace(FileContentLocationType fileLocationType, string driverName) { return FileSystem(fileLocationType).GetFreeDiskSpace(driverName); }
        public string GetPackageFileName(string versionNumber) { return Ctrl.GetPackageFileName(versionNumber); }
        public string GetPackageFileName(PackageEntity package) { return Ctrl.GetPackageFileName(package, 0); }
        public string[] GetSubFolders(FileContentLocationType fileLocationType, string folder) { return FileSystem(fileLocationType).GetSubFolders(folder); }
        public bool IsFolderWriteable(FileContentLocationType fileLocationType, string folder) { return FileSystem(fileLocationType).IsFolderWriteable(folder); }

        public bool UploadFile(FileCategory category, byte[] data, long startPosition, string fileName, ref string fileNameOnService, bool overwriteExistingFile)
        {
            // fileNameOnService is passed by reference, so the name the controller sets comes back
            // to the caller.
            return Ctrl.UploadFile(category, data, startPosition, fileName, ref fileNameOnService, overwriteExistingFile);
        }

        #endregion

        #region ICertificateService / ICertificateTransferService

        public void InstallCertificateFromId(string certId) { CertificateManager.Install(certId); }
        public void InstallCertificateFromData(byte[] certData) { CertificateManager.Install(certData); }
        public X509Certificate GetCertificate(string certId) { return CertificateManager.GetCertificate(certId); }
        public List<CertificateEntity> GetCertificates() { return CertificateManager.GetCertificates(); }
        public List<X509CertificateItem> GetPersonalCertificates() { return CertificateManager.GetPersonalCertificates(); }
        /// <summary>
        /// Answers only from the keys of the certificate manager's Certificates collection.
        /// </summary>
        public bool IsCertificateExist(string serialNumber) { return CertificateManager.Certificates.ContainsKey(serialNumber); }
        public B1CertificationInformation GetCertificationInformation(string certificateGuid) { return CompanyCertificate.GetB1CertificateInformation(certificateGuid); }
        public IList<B1ConnectionEntity> GetCompanyByLawsset(string targetLawsset, string systemNumber) { return CompanyCertificate.GetConnectionsByLawsset(targetLawsset, systemNumber); }
        public bool InstallCertificate(string certificateGuid, int companyId) { return CompanyCertificate.InstallCompanyCertificate(certificateGuid, companyId); }
        /// <summary>
        /// Same import path as other task files, marked with source type Import.
        /// </summary>
        public bool ImportCertificateTask(string fileNameOnServer) { return TaskImporter.Current.ImportTaskFile(fileNameOnServer, TaskSourceType.Import); }

        #endregion
    }
}
