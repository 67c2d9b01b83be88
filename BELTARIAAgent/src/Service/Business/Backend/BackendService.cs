/*
 * Wraps a single backend connection and turns agent-level calls (ping, upload, list, retrieve,
 * delete, patch-URL lookup) into requests on that connection. Each call reads the SAP channel
 * settings from AgentController.Current at the time it runs. Calls that catch a failure log it,
 * raise the static ConnectionBroken event through RecordConnectionStatus and return false. Callers
 * normally get the shared object through GetInstance, which builds it on first use. Listing runs
 * three postbox queries one after another and merges their entries into one BackendTaskNodeList
 * keyed by notification ID.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;

using BELTARIA.Agent.Service.Business.Backend.SupportHubProxy;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;

namespace BELTARIA.Agent.Service.Business.Backend
{
    /// <summary>
    /// Holds one BackendServiceConnection, built from the channel config, and forwards every
    /// backend request to it.
    /// </summary>
    public class BackendService
    {
        /// <summary>
        /// These static events are raised only by RecordConnectionStatus, with a null sender and
        /// null event args, so handlers must not rely on either.
        /// </summary>
        public static event EventHandler ConnectionBroken;
        public static event EventHandler ConnectionRestored;
        public static event EventHandler ConnectionUnavailable;

        /// <summary>
        /// Created lazily by GetInstance and then reused for every later call.
        /// </summary>
        private static BackendService instance = null;

        /// <summary>
        /// Assigned in both branches of the constructor; all request methods below go through it.
        /// </summary>
        private BackendServiceConnection conn = null;

        /// <summary>
        /// When the SAP channel is disabled, the connection gets empty user and password but keeps
        /// the configured auth type. SSL policy errors are not ignored in either branch.
        /// </summary>
        public BackendService()
        {
            ChannelConfig channelConfig = AgentController.Current.ChannelConfig;

            bool ignoreSslPolicyErrors = false;

            if (channelConfig.SapChannel.Enabled)
            {
                conn = new BackendServiceConnection(channelConfig.SapChannel.S_Number, channelConfig.SapChannel.Password,
                                                    channelConfig.SapChannel.AuthType, ignoreSslPolicyErrors);
            }
            else
            {
                conn = new BackendServiceConnection(String.Empty, String.Empty, channelConfig.SapChannel.AuthType,
                                                    ignoreSslPolicyErrors);
            }
        }

        /// <summary>
        /// Maps a status to its event and raises it only when there are subscribers. Any other
        /// status value raises nothing.
        /// </summary>
        public static void RecordConnectionStatus(ConnectionStatus status)
        {
            switch (status)
            {
                case ConnectionStatus.Successful:
                    if (ConnectionRestored != null)
                        ConnectionRestored(null, null);
                    break;

                case ConnectionStatus.Failed:
                    if (ConnectionBroken != null)
                        ConnectionBroken(null, null);
                    break;

                case ConnectionStatus.Unavailable:
                    if (ConnectionUnavailable != null)
                        ConnectionUnavailable(null, null);
                    break;
            }
        }

        /// <summary>
        /// Passes new credentials to the existing connection instead of building a new one, so
        /// objects prepared from conn.ClientCredentials later pick up whatever the connection now
        /// holds.
        /// </summary>
        public void UpdateConnectionCredentials(string user, string pw, AuthenticationType authType)
        {
            if (conn != null)
            {
                conn.UpdateConnectionCredentials(user, pw, authType);
            }
        }

        /// <summary>
        /// Resolves the agent-level system number with GetAgentLevelSystemNumber(true) and
        /// delegates to the three-argument overload.
        /// </summary>
        public bool Ping(string user, string password)
        {
            return Ping(AgentController.Current.GetAgentLevelSystemNumber(true), user, password);
        }

        /// <summary>
        /// Same as the overload above but with no credentials, so only the connection's own
        /// credentials are used.
        /// </summary>
        public bool Ping()
        {
            return Ping(AgentController.Current.GetAgentLevelSystemNumber(true), null, null);
        }
        /// <summary>
        /// Writes an audit entry before and after the request. It returns false without sending
        /// anything when the channel is disabled, and returns false with a Failed event when the
        /// request throws.
        /// </summary>
        public bool Ping(string systemNumber, string user = null, string pw = null)
        {
            AuditLogService.Instance.LogBackendOperation(AuditType.Information, "Ping", "ping backend");

            bool pingResult = false;

            ChannelConfig channelConfig = AgentController.Current.ChannelConfig;
            // Certificate authentication means the request is sent as coming through a proxy,
            // unless explicit credentials are given below.
            bool behindProxy = (channelConfig.SapChannel.AuthType == AuthenticationType.Certificate) ? true : false;

            // A disabled channel raises ConnectionUnavailable and returns before the second audit
            // entry is written.
            if (!channelConfig.SapChannel.Enabled)
            {
                RecordConnectionStatus(ConnectionStatus.Unavailable);
                return pingResult;
            }

            try
            {
                string certUrl = "";
                ClientCredentials credentials = null;
                // Explicit credentials are built only when both user and password are non-empty.
                // For example, a user with an empty password leaves credentials null and keeps the
                // proxy flag from the auth type.
                if (!String.IsNullOrEmpty(user) && !string.IsNullOrEmpty(pw))
                {
                    credentials = new ClientCredentials();
                    credentials.UserName.UserName = user;
                    credentials.UserName.Password = pw;
                    behindProxy = false;
                }
                // The certificate URL returned here is not used by this overload; only the boolean
                // result is reported.
                pingResult = conn.PingRequest(systemNumber,
                    "SHBRSPDWNTASK1AL",
                    "ping",
                    behindProxy,
                    out certUrl,
                    credentials);
            }
            catch (Exception ex)
            {
                // Any exception from the connection is turned into a false result plus a
                // ConnectionBroken event, and the closing audit entry is still written.
                LogManager.Logger.Error("Ping to backend failed.", ex);
                RecordConnectionStatus(ConnectionStatus.Failed);
                pingResult = false;
            }

            AuditLogService.Instance.LogBackendOperation(AuditType.Information, "Ping", "ping:" + pingResult.ToString());
            return pingResult;
        }

        /// <summary>
        /// Tests the connection for the given auth type and returns one of three outcomes:
        /// CertificateRequired with the URL the backend reports, Succeed, or Failed.
        /// </summary>
        public ConnectionResult PingWithCertificate(string user, string password, AuthenticationType authType)
        {
            AuditLogService.Instance.LogBackendOperation(AuditType.Information, "Ping", "ping backend");

            // Starts as true, so an empty user skips the request entirely and the method reports
            // Succeed.
            bool pingResult = true;
            bool behindProxy = true;

            try
            {
                string systemNumber = AgentController.Current.GetAgentLevelSystemNumber(true);
                string certificateUrl;
                ClientCredentials credentials = null;
                if (!String.IsNullOrEmpty(user))
                {
                    credentials = new ClientCredentials();
                    credentials.UserName.UserName = user;
                    // Password is sent only for Password auth. Other auth types send the user name
                    // alone and keep the proxy flag set.
                    credentials.UserName.Password = null;
                    if (authType == AuthenticationType.Password)
                    {
                        credentials.UserName.Password = password;
                        behindProxy = false;
                    }
                    pingResult = conn.PingRequest(systemNumber,
                        "SHBRSPDWNTASK1AL",
                        "ping",
                        behindProxy,
                        out certificateUrl,
                        credentials);

                    // A non-null URL takes priority over the ping result and returns early, so the
                    // closing audit entry is not written in this case.
                    if (certificateUrl != null)
                        return new ConnectionResult(TestConnectionStatus.CertificateRequired, certificateUrl);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Ping with certificate to backend failed.", ex);
                RecordConnectionStatus(ConnectionStatus.Failed);
                pingResult = false;
            }

            AuditLogService.Instance.LogBackendOperation(AuditType.Information, "Ping", "ping:" + pingResult.ToString());
            return new ConnectionResult(pingResult ? TestConnectionStatus.Succeed : TestConnectionStatus.Failed, null);
        }

        /// <summary>
        /// Uses the connection's current credentials. Compression defaults to NONE through the
        /// shorter RequestParamsPut constructor.
        /// </summary>
        public RequestParamsPut PrepareUploadSystemDataReq(string systemNumber, string payload)
        {
            return new RequestParamsPut(conn.ClientCredentials, systemNumber,
                                     "SHBRSPUPLOADBASI", "GET_SYSTEM_DATA", payload);
        }

        /// <summary>
        /// Same construction as the system-data request but with the running-task application ID
        /// and action.
        /// </summary>
        public RequestParamsPut PrepareUploadRunningTasksReq(string systemNumber, string payload)
        {
            return new RequestParamsPut(conn.ClientCredentials, systemNumber,
                                     "SHBRSPUPLOADRUNN", "RUN_TASK", payload);
        }

        /// <summary>
        /// The only prepare method that passes an explicit compression type through to the payload.
        /// </summary>
        public RequestParamsPut PrepareUploadTaskResultReq(string systemNumber, string payload, CompressionAlgType compressionType)
        {
            return new RequestParamsPut(conn.ClientCredentials, systemNumber,
                                     "SHBRSPUPLOADTSKR", "STRUCTURED", payload, compressionType);
        }

        /// <summary>
        /// Sends all prepared entries in one call, using the result-upload timeout from the SAP
        /// channel config. Exceptions become false plus a ConnectionBroken event.
        /// </summary>
        public bool Upload(string systemNumber, List<RequestParamsPut> reqEntries)
        {
            bool uploadResult;
            try
            {
                uploadResult = conn.PutMultiRequest(systemNumber, reqEntries, AgentController.Current.ChannelConfig.SapChannel.ResultUploadTimeout);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Uploading to backend failed.", ex);
                RecordConnectionStatus(ConnectionStatus.Failed);
                uploadResult = false;
            }
            return uploadResult;
        }

        /// <summary>
        /// No exception handling here, so connection errors propagate to the caller.
        /// </summary>
        public bool DeleteTaskFromBackend(BackendTaskNode task)
        {
            return conn.DeleteRequest(task);
        }

        /// <summary>
        /// No exception handling here either; the retrieved data comes back through the out
        /// parameter.
        /// </summary>
        public bool RetrieveTask(string sysNum, PostboxEntry entry, out SupportHubData postboxEntry)
        {
            return conn.GetEntryRequest(sysNum, entry, out postboxEntry);
        }

        /// <summary>
        /// Queries three application IDs in a fixed order and stops at the first one that returns
        /// false. For example, if the first query fails, the other two are never sent. The third
        /// query is the one flagged as CUR.
        /// </summary>
        public bool ListTasks(SystemNumberObject systemNumberObj, BackendTaskNodeList nodeList)
        {
            bool getResult = ListTasks("SHBRSPDWNTASK1AL", systemNumberObj, nodeList);
            if (getResult)
                getResult = ListTasks("SHBRSPDWNTASK1N", systemNumberObj, nodeList);
            if (getResult)
                getResult = ListTasks("SHBRSPCURFROMTEC", systemNumberObj, nodeList, true);

            return getResult;
        }

        /// <summary>
        /// Merges one application's postbox entries into nodeList. Exceptions are logged, raise
        /// ConnectionBroken and yield false.
        /// </summary>
        private bool ListTasks(string applicationID, SystemNumberObject systemNumberObj, BackendTaskNodeList nodeList,
            bool isCUR = false)
        {
            bool getResult;

            try
            {
                PostboxEntries entries;
                // The application action is sent empty for list queries.
                getResult = conn.ListRequest(systemNumberObj.SystemNumber, applicationID, "", out entries);

                // Entries are merged whenever the collection is non-empty, independent of the
                // boolean result of the list call.
                if (null != entries && entries.Count > 0)
                {
                    foreach (PostboxEntry entry in entries)
                    {
                        string taskNID = entry.NotificationID;
                        SystemNumberObject currSysNumObj = systemNumberObj;
                        //Check if the list entry is generic - if so then replace the system number.
                        if (entry.IsGeneric())
                        {
                            // A generic entry carrying the unassign flag is logged as an error,
                            // but it is still added under the wildcard system number.
                            if (entry.IsUnassignFlag())
                            {
                                LogManager.Logger.Error(
                                    String.Format(
                                        "Received (NID: {0}) an UNASSIGNMENT task GUID {1}, which is generic!",
                                        entry.NotificationID,
                                        entry.ObjectID));
                            }
                            // Generic entries are filed under the system number "*" with an empty
                            // second value instead of the queried system.
                            currSysNumObj = new SystemNumberObject("*", string.Empty);
                        }
                        // Entries are merged by notification ID, so repeated IDs across the three
                        // queries add system numbers to one node rather than creating duplicates.
                        // A new node is built from the entry's TaskGUID.
                        if (nodeList.MessageExists(taskNID))
                        {
                            nodeList[taskNID].AddSystemNumber(currSysNumObj, entry);
                        }
                        else
                        {
                            BackendTaskNode node = new BackendTaskNode(entry.TaskGUID);
                            node.AddSystemNumber(currSysNumObj, entry);
                            nodeList.AddTask(node);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Backend list task request for system number failed.", ex);
                RecordConnectionStatus(ConnectionStatus.Failed);
                getResult = false;
            }

            return getResult;
        }

        /// <summary>
        /// Builds credentials only for a non-blank user and returns whatever URL the connection
        /// writes to the out parameter; the boolean result is not consulted.
        /// </summary>
        public string GetPatchURL(string user, string pw, string key, PackageURLKeyType keyType)
        {
            bool getURLresult;
            string url = null;

            ClientCredentials credentials = null;
            if (!String.IsNullOrWhiteSpace(user))
            {
                credentials = new ClientCredentials();
                credentials.UserName.UserName = user;
                credentials.UserName.Password = pw;
            }
            getURLresult = conn.GetPatchURLRequest(credentials, keyType, key, out url);
            return url;
        }

        /// <summary>
        /// Constructs the shared instance on first call, so the channel config must already be
        /// available at that point.
        /// </summary>
        public static BackendService GetInstance()
        {
            if (instance == null)
                instance = new BackendService();

            return instance;
        }
        /// <summary>
        /// Supplies a method matching the RemoteCertificateValidationCallback signature.
        /// </summary>
        internal class AcceptAllCertificatePolicy
        {
            public AcceptAllCertificatePolicy()
            {
            }

            /// <summary>
            /// Accepts the server certificate only when SslPolicyErrors.None is reported. Any
            /// chain, name or availability error rejects it.
            /// </summary>
            public bool RemoteCertificateValidationCallback(object sender,
               X509Certificate certificate,
               X509Chain chain,
               SslPolicyErrors sslPolicyErrors)
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            }
        }

        #region AgentCE compatibility methods

        /// <summary>
        /// Reads the proxy host from the general config on every call, so changes to the config are
        /// seen immediately.
        /// </summary>
        public string GetProxyHost()
        {
            return AgentController.Current.GeneralConfig.Proxy.Host;
        }

        /// <summary>
        /// Reads the proxy port from the general config on every call.
        /// </summary>
        public int GetPorxyPort()
        {
            return AgentController.Current.GeneralConfig.Proxy.Port;
        }

        #endregion
    }

    /// <summary>
    /// A FaultException whose reason text can be mapped to a numeric error code.
    /// </summary>
    public class BackendFaultException : FaultException
    {
        public BackendFaultException()
        {
        }

        public BackendFaultException(FaultReason reason, FaultCode code)
            : base(reason, code)
        {
        }

        /// <summary>
        /// Compares the full reason text with known strings. "NO_SWDC_FASTKEY_EXIST" sets errorCode
        /// to 2032 and returns true; any other text leaves errorCode unchanged and returns false.
        /// </summary>
        public bool TryGetReasonErrorCode(ref int errorCode)
        {
            switch (Reason.ToString())
            {
                case "NO_SWDC_FASTKEY_EXIST":
                    errorCode = 2032;
                    return true;
                default:
                    return false;
            }
        }
    }
}
