using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Services.DataContracts_Generic;

namespace BELTARIA.Agent.Service.Services.Implementations
{
    /// <summary>
    /// The agent's public REST service (webHttp, JSON): content upload requests for web clients,
    /// and the files of the agent's web folder. Failures are answered as errors (HTTP 500) naming
    /// their RSPFault_Generic code.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class BELTARIAService_Generic : IContentUploadService_Generic, IWebServer
    {
        /// <summary>
        /// Looked up from the controller on each use, not cached.
        /// </summary>
        private static CurRequestManager Requests
        {
            get { return AgentController.Current.GetManager<CurRequestManager>(); }
        }

        private static InvalidOperationException Fault(int code, string message)
        {
            // Mono's System.ServiceModel.Web lacks WebFaultException (a method naming it fails to load) and answers a
            // FaultException with an empty HTTP 200: the failure goes out as an error (HTTP 500) naming the RSPFault_Generic code.
            return new InvalidOperationException(code + ": " + message);
        }

        private static CurUploadRequestEntity Request(string guid, string key)
        {
            CurUploadRequestEntity request = Requests.GetRequestByGuid(guid);
            if (request == null)
                throw Fault(RSPErrorCode_Generic.CUR_INVALID_XML, "Unknown request " + guid);
            // A null key skips the key check; a given key must equal the one stored with the
            // request.
            if (key != null && !string.Equals(request.EncryptionKey, key))
                throw Fault(RSPErrorCode_Generic.CUR_KEY_NOTMATCH, "The key does not match the request");
            return request;
        }

        /// <summary>
        /// The request sent in the stream, decrypted with the key.
        /// </summary>
        private static CurUploadRequestEntity Parse(Stream stream, string key)
        {
            string content;
            using (StreamReader reader = new StreamReader(stream))
                content = reader.ReadToEnd();
            // Faults raised inside pass on unchanged; any other failure becomes CUR_INVALID_XML
            // with its message.
            try
            {
                // Only encrypted content is decrypted; plain text is parsed as it came.
                if (TaskValidator.Current.IsTaskEncrypted(content))
                    content = TaskValidator.Current.DecryptContentUploadXML(content, true, key);
                CurUploadRequestEntity request = TaskImporter.Current.ParseCurTaskXml(content);
                if (request == null)
                    throw Fault(RSPErrorCode_Generic.CUR_INVALID_XML, "No content upload request");
                // The key the request was sent with is stored, so later calls through Request must
                // give the same key.
                request.EncryptionKey = key;
                return request;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Invalid content upload request", ex);
                throw Fault(RSPErrorCode_Generic.CUR_INVALID_XML, ex.Message);
            }
        }

        private static DatabaseItem ToItem(CompanyEntity company, bool isDefault)
        {
            B1ConnectionEntity connection = AgentController.Current.GetB1ConnectionEntityByCompany(company);
            return new DatabaseItem
            {
                ID = company.ID,
                Name = company.DbName,
                Address = connection == null ? string.Empty : connection.GetFullAddress(true),
                TenantName = connection == null ? string.Empty : connection.Tenant,
                CustomerName = company.Name,
                ServiceUnitName = string.Empty,
                IsDefault = isDefault,
                Version = company.CurrentVersion
            };
        }

        private static ContentUploadItem ToItem(CurUploadRequestEntity request)
        {
            // Negative sizes count as zero. Progress uses integer division, so 300 of 1200 bytes
            // gives "25" and 999 of 1000 gives "99"; a total of zero gives "0".
            long size = request.Contents.Sum(c => Math.Max(0, c.Size));
            long uploaded = request.Contents.Sum(c => Math.Max(0, c.UploadedSize));
            // Only the first chosen database name is shown; a name that matches no company leaves
            // Database null.
            string databaseName = request.DatabaseUploadInformation == null ? null : request.DatabaseUploadInformation.DatabaseNameList.FirstOrDefault();
            CompanyEntity company = databaseName == null ? null : AgentController.Current.GetCompanies().FirstOrDefault(c => c.DbName == databaseName);
            return new ContentUploadItem
            {
                GUID = request.Task.Guid,
                Name = request.Task.Name,
                IncidentNo = request.Information.IncidentNumber,
                IncidentURL = request.Information.IncidentUrl,
                Status = request.Status.ToString(),
                Progress = size > 0 ? (uploaded * 100 / size).ToString() : "0",
                Size = size.ToString(),
                Database = company == null ? null : ToItem(company, true)
            };
        }

        public DatabaseItem[] VerifyEncryptionKeyWithGuid(string guid, string key)
        {
            // Called only to check the guid and key; a failure throws the fault before any company
            // is listed.
            Request(guid, key);
            return AgentController.Current.GetCompanies().Select(c => ToItem(c, false)).ToArray();
        }

        public ContentUploadItem ImportUploadItem(Stream stream, string key)
        {
            CurUploadRequestEntity request = Parse(stream, key);
            // A request whose GUID is already known is refused before import.
            if (Requests.GetRequestByGuid(request.Task.Guid) != null)
                throw Fault(RSPErrorCode_Generic.CUR_IMPORT_EXISTED, "The request is already imported");
            if (!TaskImporter.Current.ImportTaskEntity(request, TaskSourceType.Import))
                throw Fault(RSPErrorCode_Generic.CUR_IMPORT_FAILED, "The request could not be imported");
            // Read back after the import so the item shows the stored state; the parsed request
            // stands in if none is stored.
            return ToItem(Requests.GetRequestByGuid(request.Task.Guid) ?? request);
        }

        public ContentUploadItem[] GetAllUploadItems()
        {
            return Requests.GetAllRequests().Select(ToItem).ToArray();
        }

        public void StartUpload(string guid)
        {
            if (!Requests.StartRequest(guid))
                throw Fault(RSPErrorCode_Generic.CUR_START_FAILED, "The upload could not be started");
        }

        public void PauseUpload(string guid)
        {
            if (!Requests.PauseRequest(guid))
                throw Fault(RSPErrorCode_Generic.CUR_PAUSE_FAILED, "The upload could not be paused");
        }

        public void RejectUpload(string guid)
        {
            Requests.RejectRequest(guid);
        }

        /// <summary>
        /// The databases the request sent in the stream may upload from.
        /// </summary>
        public DatabaseItem[] GetAvailableDatabaseItem(Stream stream, string key)
        {
            CurUploadRequestEntity request = Parse(stream, key);
            string systemNumber = request.Information.SystemNumber;
            // An empty system number, or a company not bound to a specific system ID, lets the
            // company through.
            return AgentController.Current.GetCompanies()
                .Where(c => string.IsNullOrEmpty(systemNumber) || !c.UseSpecificSystemID || c.SystemNumber == systemNumber)
                .Select(c => ToItem(c, false)).ToArray();
        }

        /// <summary>
        /// Chooses the database the request uploads.
        /// </summary>
        public void SetDatabaseItem(string guid, string key, DatabaseItem databases)
        {
            CurUploadRequestEntity request = Request(guid, key);
            // The list is replaced, so the request then holds exactly one database name.
            request.DatabaseUploadInformation.DatabaseNameList.Clear();
            request.DatabaseUploadInformation.DatabaseNameList.Add(databases.Name);
            Requests.SaveRequest(request);
        }

        #region IWebServer

        /// <summary>
        /// Files of the agent's web folder (Files/Web); a path leaving it is refused.
        /// </summary>
        private static Stream GetFile(params string[] path)
        {
            // Both paths are made full so ".." segments are resolved before the prefix check.
            string root = Path.GetFullPath(Path.Combine(Utility.FilesFolder, "Web"));
            string file = Path.GetFullPath(Path.Combine(new[] { root }.Concat(path).ToArray()));
            // The folder check ignores case. A missing file and a path outside the folder both
            // answer 404.
            if (!file.StartsWith(root, StringComparison.OrdinalIgnoreCase) || !File.Exists(file))
            {
                // Set on the response, as Mono's System.ServiceModel.Web lacks WebFaultException.
                WebOperationContext.Current.OutgoingResponse.SetStatusAsNotFound();
                return null;
            }
            if (WebOperationContext.Current != null)
                WebOperationContext.Current.OutgoingResponse.ContentType = MimeMapping.GetMimeMapping(file);
            return File.OpenRead(file);
        }

        /// <summary>
        /// One operation per path depth, up to four segments.
        /// </summary>
        public Stream GetFile0(string path0) { return GetFile(path0); }
        public Stream GetFile1(string path0, string path1) { return GetFile(path0, path1); }
        public Stream GetFile2(string path0, string path1, string path2) { return GetFile(path0, path1, path2); }
        public Stream GetFile3(string path0, string path1, string path2, string path3) { return GetFile(path0, path1, path2, path3); }

        #endregion
    }
}
