/*
 * Talks to the landscape server over HTTP. Public methods name a resource path, CreateRequest
 * turns it into an authenticated request, Send reads the response text and Get<T> deserializes it
 * into the requested type. Backup operations first fetch the instance's backup service link, then
 * POST to it and return the GUID it answers; GetStatus polls that link for the operation's state.
 * Only TestSLDConnection and GetB1InstanceInformation catch errors, storing the message for
 * GetLastError. The other calls let web and XML exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    /// <summary>
    /// Client of the landscape server (SLD). Resources are read and written as XML (namespace
    /// "RSP") over HTTP(S) with basic authentication, relative to the SLD address:
    /// <list type="bullet">
    /// <item>GET DatabaseInstances, Tenants, LicenseFiles, Customers, SystemInformation</item>
    /// <item>GET BackupServices?instance= (the HANA backup service of an instance)</item>
    /// <item>POST {backup service link}/Backup|InstanceBackup|Upload|Restore?... returns the
    /// operation GUID; GET {link}/Status?guid= (&amp;schema=) returns an RSPStatus</item>
    /// </list>
    /// </summary>
    public class SLDProxy : ISLDProxy
    {
        /// <summary>
        /// Parsed by GetStatus from the LastStatus text. None is also returned when there is no
        /// service, no status object, or a value that does not parse.
        /// </summary>
        public enum BackupServiceStatus
        {
            None,
            Working,
            Done,
            Failed
        }

        /// <summary>
        /// Data contracts write OnPremise as "B1OnPremise", while GetInstallationType compares
        /// against the enum's ToString name.
        /// </summary>
        [System.Runtime.Serialization.DataContract(Name = "SLDProxy.InstallationType")]
        public enum InstallationType
        {
            [System.Runtime.Serialization.EnumMember(Value = "B1OnPremise")] OnPremise,
            [System.Runtime.Serialization.EnumMember] B1OnDemand
        }

        private readonly string sldUrl;
        private readonly string user;
        private readonly string password;
        private readonly IWebProxy proxy;
        /// <summary>
        /// Set only by TestSLDConnection and GetB1InstanceInformation when they catch an error, and
        /// read through GetLastError.
        /// </summary>
        private string lastError = string.Empty;

        public SLDProxy(string sldUrl, string user, string password, IWebProxy proxy = null)
        {
            this.sldUrl = (sldUrl ?? string.Empty).TrimEnd('/') + "/";
            this.user = user;
            this.password = password;
            this.proxy = proxy;
        }

        public string GetLastError()
        {
            return lastError;
        }

        #region HTTP

        private HttpWebRequest CreateRequest(string url, string method)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? url : sldUrl + url);
            request.Method = method;
            request.Timeout = 60000;
            request.Accept = "application/xml";
            if (proxy != null) request.Proxy = proxy;
            if (!string.IsNullOrEmpty(user))
            {
                // The Basic header is written directly, so it goes out with the first request.
                // With no user name, no header is sent.
                string token = Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + token;
            }
            return request;
        }

        private string Send(string url, string method)
        {
            HttpWebRequest request = CreateRequest(url, method);
            // A POST here has no body, so the content length is set to 0 explicitly.
            if (method == "POST")
                request.ContentLength = 0;
            // GetResponse throws a WebException for non-success status codes, so callers see HTTP
            // errors as exceptions.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private T Get<T>(string url)
        {
            string xml = Send(url, "GET");
            // The root element is overridden with the name RootName derives and the RSP namespace,
            // so the target types need no XmlRoot of their own.
            XmlSerializer serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(RootName(typeof(T))) { Namespace = "RSP" });
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        private static string RootName(Type type)
        {
            // Lists are read under the name XmlSerializer gives them, e.g. List<DatabaseInstance>
            // maps to ArrayOfDatabaseInstance.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return "ArrayOf" + type.GetGenericArguments()[0].Name;
            return type.Name;
        }

        private static string Escape(string value)
        {
            // Null becomes an empty query value.
            return Uri.EscapeDataString(value ?? string.Empty);
        }

        #endregion

        #region Landscape

        public bool TestSLDConnection(string sldUri, string user, string password)
        {
            try
            {
                // Uses a separate client with the given address and credentials but this
                // instance's web proxy. Only the error message is recorded on this instance.
                new SLDProxy(sldUri, user, password, proxy).Get<List<SystemInformation>>("SystemInformation");
                return true;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
                LogManager.Logger.Warning("SLD connection test failed: {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The database instances the landscape server knows, as agent connections.
        /// </summary>
        public ERROR_INFO GetB1InstanceInformation(ref List<B1ConnectionEntity> B1Entity, string sldUrl, string user, string password)
        {
            try
            {
                SLDProxy client = new SLDProxy(sldUrl, user, password, proxy);
                foreach (DatabaseInstance instance in client.Get<List<DatabaseInstance>>("DatabaseInstances"))
                {
                    B1ConnectionEntity connection = new B1ConnectionEntity();
                    connection.Address = instance.Server;
                    connection.InstanceName = instance.InstanceName ?? string.Empty;
                    connection.Tenant = instance.Tenant ?? string.Empty;
                    // Only a type of "HANA", in any letter case, maps to HANA. Any other value,
                    // including null, becomes MSSQL.
                    connection.DbServerType = string.Equals(instance.Type, "HANA", StringComparison.OrdinalIgnoreCase) ? DbServerType.HANA : DbServerType.MSSQL;
                    connection.UserName = instance.UserName;
                    connection.Password = instance.Password;
                    connection.TLSEnabled = instance.TLSEnabled;
                    connection.SslHostName = instance.SslHostName;
                    connection.B1ShrPath = instance.B1ShrPath;
                    connection.B1ShrUser = instance.B1ShrUser;
                    connection.B1ShrPwd = instance.B1ShrPwd;
                    // Marks the connection as one that came from the landscape server.
                    connection.IsFromOP = true;
                    // Entries are appended as they are mapped, so connections added before an
                    // exception stay in the caller's list.
                    B1Entity.Add(connection);
                }
                return ERROR_INFO.ERROR_SUCCEED;
            }
            catch (WebException ex)
            {
                lastError = ex.Message;
                HttpWebResponse response = ex.Response as HttpWebResponse;
                // A 401 answer means the credentials were rejected. A timeout carries no response
                // and is recognized from the exception status instead.
                if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
                    return ERROR_INFO.LOGON_ERROR;
                if (ex.Status == WebExceptionStatus.Timeout)
                    return ERROR_INFO.SESSION_TIMEOUT;
                return ERROR_INFO.UNKNOWN_ERROR;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
                return ERROR_INFO.UNKNOWN_ERROR;
            }
        }

        /// <summary>
        /// A null deserialization result becomes an empty list. HTTP and XML errors propagate to
        /// the caller.
        /// </summary>
        public List<LicenseFile> GetLicenseFiles() { return Get<List<LicenseFile>>("LicenseFiles") ?? new List<LicenseFile>(); }
        public List<Customer> GetCustomers() { return Get<List<Customer>>("Customers") ?? new List<Customer>(); }
        public List<Tenants> GetTenants() { return Get<List<Tenants>>("Tenants") ?? new List<Tenants>(); }

        /// <summary>
        /// OnDemand when the landscape server reports InstallationType=B1OnDemand.
        /// </summary>
        public InstallationType GetInstallationType()
        {
            SystemInformation info = Get<List<SystemInformation>>("SystemInformation")
                .FirstOrDefault(i => i.Name == "InstallationType");
            // Compares case-sensitively with the text "B1OnDemand". A missing entry or any other
            // value gives OnPremise.
            return info != null && info.Value == InstallationType.B1OnDemand.ToString() ? InstallationType.B1OnDemand : InstallationType.OnPremise;
        }

        #endregion

        #region HANA backup service

        /// <summary>
        /// The link of the backup service of the instance; empty when there is none.
        /// </summary>
        public string GetBackupServiceLink(string instance)
        {
            // Only the first service returned for the instance is used.
            BackupService service = Get<List<BackupService>>("BackupServices?instance=" + Escape(instance)).FirstOrDefault();
            // The link gets one trailing slash so operation names can be appended directly.
            return service == null || string.IsNullOrEmpty(service.Link) ? string.Empty : service.Link.TrimEnd('/') + "/";
        }

        private Guid Start(string instance, string operation)
        {
            string link = GetBackupServiceLink(instance);
            // Guid.Empty stands both for "no backup service" and for an answer that is not a GUID.
            if (link.Length == 0)
                return Guid.Empty;
            string answer = Send(link + operation, "POST").Trim();
            Guid guid;
            return Guid.TryParse(answer, out guid) ? guid : Guid.Empty;
        }

        public Guid BackupDatabase(string instance, string schema, bool compress, KillOtherSessions killOtherSessions)
        {
            // Booleans format as True or False and the enum as its member name, e.g. schema SBO
            // with compression gives "Backup?schema=SBO&compress=True&killSessions=" followed by
            // that name.
            return Start(instance, string.Format("Backup?schema={0}&compress={1}&killSessions={2}", Escape(schema), compress, killOtherSessions));
        }

        public Guid BackupInstance(string instance, bool deleteBackups)
        {
            return Start(instance, string.Format("InstanceBackup?deleteBackups={0}", deleteBackups));
        }

        public Guid UploadBackup(string instance, string schema, string shareServer, string subFolder, string userName, string password, string filePath)
        {
            // Every value is escaped, so an & or = inside a password or path does not split the
            // query.
            return Start(instance, string.Format("Upload?schema={0}&server={1}&folder={2}&user={3}&password={4}&file={5}",
                Escape(schema), Escape(shareServer), Escape(subFolder), Escape(userName), Escape(password), Escape(filePath)));
        }

        public Guid RestoreBackup(string instance, string schema, string backupFolder, string backupName)
        {
            return Start(instance, string.Format("Restore?schema={0}&folder={1}&name={2}", Escape(schema), Escape(backupFolder), Escape(backupName)));
        }

        /// <summary>
        /// The status of an operation: Working while it runs, Done or Failed at its end (from the
        /// status' LastStatus).
        /// </summary>
        public BackupServiceStatus GetStatus(string instance, Guid operation, string schema, ref RSPStatus status)
        {
            // The link is looked up again on each poll, which costs one extra GET per call.
            string link = GetBackupServiceLink(instance);
            if (link.Length == 0)
                return BackupServiceStatus.None;
            // A null schema leaves the argument out, while an empty one sends "schema=" with no
            // value.
            string url = link + "Status?guid=" + operation + (schema == null ? string.Empty : "&schema=" + Escape(schema));
            status = Get<RSPStatus>(url);
            BackupServiceStatus result;
            // Parsing ignores case, and Enum.TryParse also accepts numeric text, e.g. "2" gives
            // Done. The status object reaches the caller through ref even when parsing fails.
            if (status == null || !Enum.TryParse(status.LastStatus, true, out result))
                return BackupServiceStatus.None;
            return result;
        }

        #endregion
    }
}
