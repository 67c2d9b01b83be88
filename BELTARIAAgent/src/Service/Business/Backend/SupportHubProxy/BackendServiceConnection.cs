/*
 * Wraps one set of backend user credentials and an authentication mode, and turns each backend
 * operation (ping, list, get, put, remove, patch URL lookup) into a request object sent through a
 * matching method class, passing along this connection, the debug flag and the authentication
 * type. Each send yields a success flag plus the raw response body. The list, get and patch URL
 * calls parse that body as XML into postbox entries, SupportHubData items or a download URL. The
 * shared ClientCredentials object is the state the calls read: in certificate mode, list, get and
 * remove set its password to null before sending, and UpdateConnectionCredentials rewrites it in
 * place. Client certificates are looked up first through a local file, then in the personal
 * certificate store by user name.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.Utilities;
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Net.Http;
using System.IO;
using System.Linq;
using System.Xml;

namespace BELTARIA.Agent.Service.Business.Backend.SupportHubProxy
{
    public class BackendServiceConnection
    {
        /// <summary>
        /// Evaluated on every read: each access reruns the local-file and certificate-store lookup
        /// for the current user name, and yields null if neither finds a match.
        /// </summary>
        public X509Certificate2 ClientCertificate { get { return GetCertificate(SUser); } }
        public bool IsDebug { get { return isDebug; } }
        /// <summary>
        /// Null when no credentials are set; otherwise the trimmed user name stored by a
        /// constructor or UpdateConnectionCredentials.
        /// </summary>
        public string SUser { get { return ClientCredentials == null ? null : ClientCredentials.UserName.UserName; } }
        public ClientCredentials ClientCredentials;
        public AuthenticationType AuthType;

        private bool isDebug = false;

        /// <summary>
        /// Reads LocalCertificate.txt from the configuration folder, which must hold exactly two
        /// non-blank lines: the certificate file path and its password. Returns null when the file
        /// is missing or empty, has another line count, names a missing certificate file, or the
        /// certificate fails to load. A certificate whose simple subject name differs from the
        /// trimmed suser is still returned; the mismatch is only logged.
        /// </summary>
        private static X509Certificate2 GetCertificateFromLocalFile(string suser)
        {
            LogManager.Logger.Debug("Checking if local certificate information is available");

            string miscFile = Utility.ConfigurationFolder + "LocalCertificate.txt";
            if (!File.Exists(miscFile)) { return null; }
            LogManager.Logger.Debug("Local certificate info file found: {0}", miscFile);
            LogManager.Logger.Info("Local certificate info file found.");
            StringBuilder sb = Utilities.RSPBizUtilities.ReadTextFile(miscFile);
            if (sb == null || sb.ToString() == "") { return null; }
            // RemoveEmptyEntries drops blank lines, so a trailing newline still leaves two lines,
            // while path, password and one more text line give three and are rejected.
            string[] lines = sb.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length != 2)
            {
                LogManager.Logger.Info("Local certificate info file has wrong format: expecting two lines");
                return null;
            }

            if (!File.Exists(lines[0])) { LogManager.Logger.Info("The certificate file {0} not found.", lines[0]); return null; }

            X509Certificate2 cert = null;
            try
            {
                // Load errors are logged and leave cert null instead of propagating.
                cert = new X509Certificate2(lines[0], lines[1]);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Could not load certificate file.", e);
            }

            if (cert != null)
            {
                string suserLC = cert.GetNameInfo(X509NameType.SimpleName, false).Trim();
                if (suserLC != suser.Trim())
                {
                    LogManager.Logger.Debug("The certificate file is issued to user {0}, but user {1} is expected.", suserLC, suser);
                    LogManager.Logger.Warning("Certificate issuer and user details are not relevant.");
                }
            }

            return cert;
        }

        /// <summary>
        /// A certificate found through the local file wins. Otherwise the personal store is
        /// scanned, and the first item whose trimmed IssuedTo exactly equals the trimmed user name
        /// (case-sensitive) is fetched again by its serial number. Returns null when nothing
        /// matches.
        /// </summary>
        public X509Certificate2 GetCertificate(string suser)
        {
            // search local folder for public certificate in P.12 format first
            var localCert = GetCertificateFromLocalFile(suser);
            if (localCert != null) { return localCert; }

            suser = suser.Trim();

            X509Certificate2 cert = null;
            List<SeldeRex.Entities.X509CertificateItem> listCertsExported =
                CertificateManager.GetPersonalCertificates();

            foreach (SeldeRex.Entities.X509CertificateItem certInfo in listCertsExported)
            {
                string suserLC = certInfo.IssuedTo.Trim();
                if (suserLC == suser.Trim())
                {
                    cert = Common.Utilities.CertificateUtility.GetCertificateBySerialNumber(certInfo.SerialNumber);
                    break;
                }
            }

            return cert;
        }

        /// <summary>
        /// The user name is trimmed, but the password is stored exactly as given.
        /// </summary>
        public BackendServiceConnection(string S_User, string pw, AuthenticationType authType)
        {
            ClientCredentials = new ClientCredentials();
            ClientCredentials.UserName.UserName = S_User.Trim();
            ClientCredentials.UserName.Password = pw;
            AuthType = authType;
        }

        public BackendServiceConnection(string SUser, string pw, AuthenticationType authType, bool debug) : this(SUser, pw, authType)
        {
            isDebug = debug;
        }

        /// <summary>
        /// Rewrites the existing ClientCredentials object instead of replacing it, so this also
        /// restores a password that a certificate-mode call had cleared.
        /// </summary>
        public void UpdateConnectionCredentials(string S_User, string pw, AuthenticationType authType)
        {
            ClientCredentials.UserName.UserName = S_User.Trim();
            ClientCredentials.UserName.Password = pw;
            AuthType = authType;

        }

        /// <summary>
        /// Sends one remove request per supported system number, each with that number's postbox
        /// entry. Only the outcome of the last send is returned, so earlier failures are logged but
        /// not reported. With no supported system numbers it returns false.
        /// </summary>
        public bool DeleteRequest(BackendTaskNode task)
        {
            string bodyResp;
            bool res = false;

            // credentials refers to the same object as the field, so clearing the password here
            // clears it for every later call on this connection until UpdateConnectionCredentials
            // sets it again.
            ClientCredentials credentials = ClientCredentials;
            if (AuthType == AuthenticationType.Certificate)
            {
                // certificate is in message security --> no need to use HTTPS credentials
                credentials.UserName.Password = null;
            }

            foreach (SystemNumberObject systemNumber in task.SupportedSystemNumbers)
            {
                BackendServiceRemoveMethod bsRM = new BackendServiceRemoveMethod(this);
                PostboxEntry entry = task.GetPostboxEntry(systemNumber);
                res = bsRM.SendRequest(new RequestParamsRemove(credentials, systemNumber.SystemNumber, entry), out bodyResp, isDebug, AuthType);
                if (res)
                {
                    LogManager.Logger.Info($"System number : Task GUID {task.GUID} postbox message ID {entry.NotificationID} - \"{task.Name}\" was removed from backend");
                }
                else
                {
                    LogManager.Logger.Error($"System number : Failed to remove task GUID {task.GUID} postbox message ID {entry.NotificationID} - \"{task.Name}\" from backend");
                }
            }
            return res;
        }

        /// <summary>
        /// Pings with the given creds, which may be null, instead of the connection's own
        /// credentials. It picks Certificate or Password mode from pingWithCertificate and ignores
        /// AuthType. Certificate data sent by the server is added to the store either way, but its
        /// ID is handed back only when the server reports a certificate as required.
        /// </summary>
        public bool PingRequest(string systemNumber, string appID, string appAction, bool pingWithCertificate, out string requiredCertificateID, ClientCredentials creds = null)
        {
            string bodyResp;

            BackendServicePingMethod bsPM = new BackendServicePingMethod(this, pingWithCertificate);
            bool res = bsPM.SendRequest(new RequestParamsPing(creds, systemNumber, appID, appAction), out bodyResp, isDebug,
                    pingWithCertificate ? AuthenticationType.Certificate : AuthenticationType.Password);

            requiredCertificateID = null;

            if (bsPM.serverCertInfo.certData != null)
            {
                byte[] certificateData = bsPM.serverCertInfo.certData;
                bsPM.serverCertInfo.certData = null;

                // Check whether certificate is already in the store, because ListAdd would overwrite it with completely different serial number
                requiredCertificateID = CertificateManager.Add(new X509Certificate(certificateData), bsPM.Url);
            }

            // Make sure we only save certificate info from servers requiring it - if no certificate is required, we ignore this info, despite it might be served (and we will store it in the cert store)
            if (!bsPM.serverCertInfo.certificateRequired)
            {
                requiredCertificateID = null;
            }

            return res;
        }

        /// <summary>
        /// On success, entries holds every entry that Fill could parse. Fill's result is not
        /// checked, so a response with unparsable entries still returns true with fewer entries. On
        /// failure, entries is null.
        /// </summary>
        public bool ListRequest(string systemNumber, string appID, string appAction, out PostboxEntries entries)
        {
            string bodyResp;

            ClientCredentials credentials = ClientCredentials;
            if (AuthType == AuthenticationType.Certificate)
            {
                // certificate is in message security --> no need to use HTTPS credentials
                credentials.UserName.Password = null;
            }

            BackendServiceListMethod bsLM = new BackendServiceListMethod(this);
            bool res = bsLM.SendRequest(new RequestParamsList(credentials, systemNumber, appID, appAction), out bodyResp, isDebug, AuthType);

            entries = null;
            if (res)
            {
                entries = new PostboxEntries();
                entries.Fill(bodyResp);
            }

            return res;
        }

        /// <summary>
        /// Checks the backend cache by notification ID first. A cached item returns true at once
        /// without any request, and postboxEntry stays null when that item has no data package. A
        /// fresh answer is built from the first SAPSupportHubAnswer element, cached under the
        /// entry, and handed out only if it has a data package. Any exception, XML errors included,
        /// is logged and yields false.
        /// </summary>
        public bool GetEntryRequest(string sysNum, PostboxEntry entry, out SupportHubData postboxEntry)
        {
            string bodyResp;
            bool res = false;
            postboxEntry = null;
            try
            {
                SupportHubData cachedItem = AgentController.Current.GetManager<BackendCacheManager>().GetCacheItem(entry.NotificationID);
                if (cachedItem != null)
                {
                    LogManager.Logger.Info($"Message {entry.NotificationID} (task {entry.TaskGUID}) in cache.");
                    if (cachedItem.DataPckg != null) { postboxEntry = cachedItem; }
                    return true;
                }

                ClientCredentials credentials = ClientCredentials;
                if (AuthType == AuthenticationType.Certificate)
                {
                    // certificate is in message security --> no need to use HTTPS credentials
                    credentials.UserName.Password = null;
                }

                BackendServiceGetMethod bsGM = new BackendServiceGetMethod(this);

                res = bsGM.SendRequest(new RequestParamsGet(credentials, sysNum, entry), out bodyResp, isDebug, AuthType);
                if (res)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(bodyResp);
                    XmlNode responseNode = doc.SelectSingleNode(".//SAPSupportHubAnswer");
                    cachedItem = new SupportHubData(responseNode);
                    if (cachedItem.DataPckg != null) { postboxEntry = cachedItem; }
                    AgentController.Current.GetManager<BackendCacheManager>().AddCacheItem(entry, cachedItem);
                }
            }
            catch (Exception ex)
            {
                res = false;
                LogManager.Logger.Error("Get entry request failed: ", ex);
            }

            return res;
        }

        /// <summary>
        /// Fetches all given entries in one request and caches the n-th SAPSupportHubAnswer node
        /// under entries[n], so the pairing is purely by position. Every answer is cached, but only
        /// those with a data package go into postboxEntries. An exception, such as more answers
        /// than entries, is logged and returns false; items added before it stay in the list.
        /// </summary>
        public bool GetEntriesRequest(string sysNum, PostboxEntries entries, ref List<SupportHubData> postboxEntries)
        {
            postboxEntries.Clear();
            string bodyResp;
            bool res = false;

            try
            {
                ClientCredentials credentials = ClientCredentials;
                if (AuthType == AuthenticationType.Certificate)
                {
                    // certificate is in message security --> no need to use HTTPS credentials
                    credentials.UserName.Password = null;
                }

                BackendServiceGetMethod bsGM = new BackendServiceGetMethod(this);

                res = bsGM.SendRequest(new RequestParamsGet(credentials, sysNum, entries), out bodyResp, isDebug, AuthType);
                if (res)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(bodyResp);
                    XmlNodeList responseNodes = doc.SelectNodes(".//SAPSupportHubAnswer");
                    int idx = 0;
                    foreach (XmlNode node in responseNodes)
                    {
                        SupportHubData cachedItem = new SupportHubData(node);
                        AgentController.Current.GetManager<BackendCacheManager>().AddCacheItem(entries[idx], cachedItem);
                        if (cachedItem.DataPckg != null) { postboxEntries.Add(cachedItem); }
                        idx++;
                    }
                }
            }
            catch (Exception ex)
            {
                res = false;
                LogManager.Logger.Error("Get entries request failed: ", ex);
            }

            return res;
        }


        /// <summary>
        /// Passes ClientCredentials unchanged, so in certificate mode the password may already be
        /// null from an earlier list, get or remove call.
        /// </summary>
        public bool PutRequest(string sysNum, string appID, string appAction, string payload, int OpTimeout)
        {
            string bodyResp;
            RequestParamsPut pms =
                new RequestParamsPut(ClientCredentials, sysNum, appID, appAction, payload);

            BackendServicePutMethod bsPM = new BackendServicePutMethod(this);
            bsPM.OperationTimeout = OpTimeout;
            return bsPM.SendRequest(pms, out bodyResp, isDebug, AuthType);
        }

        /// <summary>
        /// Bundles several put requests for one system number into a single send, with the same
        /// timeout handling as PutRequest.
        /// </summary>
        public bool PutMultiRequest(string sysNum, List<RequestParamsPut> putRequests, int OpTimeout)
        {
            string bodyResp = "";
            RequestParamsMultiPut pms = new RequestParamsMultiPut(ClientCredentials, sysNum, putRequests);

            BackendServicePutMethod bsPM = new BackendServicePutMethod(this);
            bsPM.OperationTimeout = OpTimeout;
            return bsPM.SendRequest(pms, out bodyResp, isDebug, AuthType);
        }


        /// <summary>
        /// Uses a method object chosen by keyType and the separate patch download credentials. On
        /// success, the text of the DOWNLOAD_URL element is Base64-decoded and read as UTF-8 to
        /// give url. A missing element throws instead of returning false, and the exception is not
        /// caught here.
        /// </summary>
        public bool GetPatchURLRequest(ClientCredentials patchDownloadUserCred, PackageURLKeyType keyType, string urlkey, out string url)
        {
            string bodyResp;
            BackendServiceGetURLMethodInt bsGPUM = BackendServiceGetURLMethodFactory.CreateBackendServiceGetURLMethod(this, keyType);
            bool res = bsGPUM.SendRequest(new GetURLRequestParams(patchDownloadUserCred, urlkey, keyType), out bodyResp, isDebug, AuthType);

            url = null;
            if (res)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(bodyResp);
                XmlNode urlNode = doc.SelectSingleNode(".//DOWNLOAD_URL");
                if (urlNode == null) { throw new Exception("Failed to parse response from backend Get Patch URL webservice. Missing DOWNLOAD_URL"); }
                url = Encoding.UTF8.GetString(Convert.FromBase64String(urlNode.InnerText));
            }
            return res;
        }
    }
}
