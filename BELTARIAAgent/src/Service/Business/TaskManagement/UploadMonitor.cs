/*
 * Runs a worker loop that peeks the next content from the upload manager's container, waits while
 * the upload window is closed, and uploads it. Each upload first prepares a local file: a database
 * backup through a data accesser that StopDatabaseBackup can cancel from another thread, a log
 * export, and an optional zip. It then PUTs the file piece by piece into the request's WebDAV
 * folder and records the last finished chunk on the content, so a later pass skips parts already
 * sent. Contents leave the container on completion or on failure, and a failure raises
 * UploadFailed.
 */
using System;
using System.Data.Common;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Linq;
using System.Text;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Uploads the contents queued in the upload manager's container, one at a time, to the
    /// WebDAV folder of their request: a database is backed up first, a B1 log is read from the
    /// common database, the file is compressed when the upload configuration says so, and is then
    /// sent in chunks of ChunkSize MB ("&lt;file&gt;.part&lt;n&gt;"), so an interrupted upload resumes
    /// after the last finished chunk. Progress, completion and failure are raised as events.
    /// </summary>
    class UploadMonitor : BELTARIA.Agent.Common.Utilities.Threading.Thread
    {
        /// <summary>
        /// Pause between polls when nothing is queued or the window is closed.
        /// </summary>
        private const int IdleMilliseconds = 5000;

        private readonly UploadManager manager;
        /// <summary>
        /// Guards runningBackup, which the worker sets during a backup and StopDatabaseBackup reads
        /// from another thread.
        /// </summary>
        private readonly object backupLock = new object();
        private DataAccesser runningBackup;

        public event EventHandler<ContentUploadCompleteEventArgs> UploadFinished;
        public event EventHandler<ContentUploadErrorEventArgs> UploadFailed;
        public event EventHandler<ContentChangeEventArgs> UploadProgrssChanged;

        public UploadMonitor(UploadManager manager, string name)
            : base(name, true)
        {
            this.manager = manager;
        }

        public void Initialize()
        {
            // Working folder for backups, log exports and zips; an existing folder is left as it
            // is.
            Directory.CreateDirectory(Utility.UploadFolder);
        }

        public override void Run()
        {
            while (Enabled)
            {
                CurContentEntity content = null;
                try
                {
                    // The loop relies on the content staying in the container: it is removed only
                    // after completion or in the handler below, so a content whose upload returns
                    // early is picked up again on a later pass.
                    content = manager.ContentContainer.Peek();
                    if (content == null || !UploadEnable(content))
                    {
                        Sleep(IdleMilliseconds);
                        continue;
                    }
                    Upload(content);
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Upload monitor failed", ex);
                    if (content != null)
                    {
                        manager.ContentContainer.RemoveContent(content);
                        // Any failing step, such as a missing request, a failed backup or an HTTP
                        // error, drops the content and reports a server-internal error code to
                        // subscribers.
                        Raise(UploadFailed, new ContentUploadErrorEventArgs(content, ex, ErrorCodes.CUR_Request_Status_ServerInternal_Error));
                    }
                }
            }
        }

        /// <summary>
        /// False while the upload time window is set and closed, unless the request ignores it.
        /// </summary>
        public bool UploadEnable(CurContentEntity content)
        {
            UploadConfig config = AgentController.Current.UploadConfig;
            // No time limit configured: uploads may run at any hour.
            if (!config.UploadTimeLimitEnable)
                return true;
            CurUploadRequestEntity request = AgentController.Current.GetCurRequestByID(content.RequestID);
            if (request != null && request.IgnoreTimeLimit)
                return true;
            TimeSpan now = DateTime.Now.TimeOfDay;
            TimeSpan start = config.UploadStartTime.TimeOfDay;
            TimeSpan end = config.UploadEndTime.TimeOfDay;
            // Both ends are inclusive, and a start later than the end spans midnight, e.g. 22:00
            // to 06:00 admits 23:30 and 05:00 but not 12:00.
            return start <= end ? now >= start && now <= end : now >= start || now <= end;
        }

        /// <summary>
        /// Cancels a database backup that runs for a content being paused.
        /// </summary>
        public void StopDatabaseBackup()
        {
            lock (backupLock)
            {
                // Does nothing when no backup is running.
                if (runningBackup != null)
                    runningBackup.Cancel();
            }
        }

        /// <summary>
        /// Sends the request's information document (&lt;guid&gt;.info.xml) to its WebDAV folder.
        /// </summary>
        public bool UploadCurInformationDocument(CurUploadRequestEntity request)
        {
            try
            {
                // A null text is sent as an empty document.
                byte[] document = Encoding.UTF8.GetBytes(request.InformationText ?? string.Empty);
                // The whole document goes out in one PUT, named after the task's guid.
                Put(request, request.Task.Guid + ".info.xml", document, document.Length);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Uploading the information document of request " + request.Task.Guid + " failed", ex);
                return false;
            }
        }

        private void Upload(CurContentEntity content)
        {
            CurUploadRequestEntity request = AgentController.Current.GetCurRequestByID(content.RequestID);
            if (request == null)
                throw new InvalidOperationException("No request " + content.RequestID + " for content " + content.ID);

            string file = Prepare(content);
            UploadConfig config = AgentController.Current.UploadConfig;
            // ChunkSize is in megabytes with a floor of 1, e.g. 5 gives 5,242,880 bytes, and 0 or
            // a negative value gives 1 MB.
            long chunkSize = Math.Max(1, config.ChunkSize) * 1024 * 1024;
            long size = new FileInfo(file).Length;
            content.Size = size;
            // Ceiling division: a 12 MB file with 5 MB chunks gives (12+5-1)/5 = 3 chunks. An
            // empty file gives 0 chunks, so no part is sent and the content completes at once.
            content.ChunkCount = (int)((size + chunkSize - 1) / chunkSize);
            content.Status = CurContentStatus.Uploading;
            Raise(UploadProgrssChanged, new ContentChangeEventArgs(content));

            string remoteName = Path.GetFileName(file);
            using (FileStream stream = File.OpenRead(file))
            {
                // One chunk-sized buffer is reused for every part, and only the bytes actually
                // read are sent, so the last part may be shorter.
                byte[] buffer = new byte[chunkSize];
                // LastFinishedChunkIndex counts finished parts, so with 2 finished the loop starts
                // at index 2 and sends part3; a negative value starts at 0.
                for (int index = Math.Max(content.LastFinishedChunkIndex, 0); index < content.ChunkCount; index++)
                {
                    // Returns without removing or reporting the content when the thread is
                    // disabled or the content has been taken out of the container.
                    if (!Enabled || !manager.ContentContainer.Contains(content))
                        return;
                    // Seeking puts a resumed upload at its part's own offset rather than at the
                    // file start.
                    stream.Seek(index * chunkSize, SeekOrigin.Begin);
                    int read = stream.Read(buffer, 0, buffer.Length);
                    Put(request, string.Format("{0}.part{1}", remoteName, index + 1), buffer, read);
                    content.LastFinishedChunkIndex = index + 1;
                    // Capped at the file size because the last part can be short, e.g. a 12 MB
                    // file shows 12 MB after part 3, not 15.
                    content.UploadedSize = Math.Min(size, (index + 1) * chunkSize);
                    Raise(UploadProgrssChanged, new ContentChangeEventArgs(content));
                }
            }

            content.Status = CurContentStatus.Uploaded;
            // Removed before UploadFinished is raised, so handlers already see the container
            // without it.
            manager.ContentContainer.RemoveContent(content);
            Raise(UploadFinished, new ContentUploadCompleteEventArgs(content));
        }

        /// <summary>
        /// The local file to upload: a database backup, a B1 log or the content's file, zipped when
        /// compression is on. The content's file name is set to it, so a resumed upload reuses it.
        /// </summary>
        private string Prepare(CurContentEntity content)
        {
            // Reuses a prepared file that still exists once the content has been backed up,
            // compressed or started uploading, so a resumed upload skips a new backup and zip.
            if (!string.IsNullOrEmpty(content.FileName) && File.Exists(content.FileName)
                && (content.Status == CurContentStatus.Compressed || content.Status == CurContentStatus.Uploading || content.Status == CurContentStatus.BackedUp))
                return content.FileName;

            string file = content.FileName;
            if (content.Type == CurContentType.Database || content.Type == CurContentType.DatabaseHANA)
                file = BackupDatabase(content);
            else if (content.Type == CurContentType.B1Log)
                file = ReadB1Log(content);

            // Files that already end in .zip are not wrapped in a second archive.
            if (AgentController.Current.UploadConfig.CompressionEnable && !file.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
            {
                content.Status = CurContentStatus.Compressing;
                Raise(UploadProgrssChanged, new ContentChangeEventArgs(content));
                string zip = file + ".zip";
                // A leftover archive is deleted first, because opening an existing file in Create
                // mode fails.
                if (File.Exists(zip))
                    File.Delete(zip);
                using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                {
                    archive.CreateEntryFromFile(file, Path.GetFileName(file), System.IO.Compression.CompressionLevel.Optimal);
                }
                file = zip;
                content.Status = CurContentStatus.Compressed;
            }
            // Stored on the content so the reuse check at the top finds it on a later pass.
            content.FileName = file;
            Raise(UploadProgrssChanged, new ContentChangeEventArgs(content));
            return file;
        }

        private string BackupDatabase(CurContentEntity content)
        {
            DbContentDetails details = content.ContentDetails as DbContentDetails;
            if (details == null)
                throw new InvalidOperationException("Content " + content.ID + " has no database details");
            content.Status = CurContentStatus.BackingUp;
            Raise(UploadProgrssChanged, new ContentChangeEventArgs(content));

            DbConnectionConfig connection = details.DbConnectionConfig;
            DatabaseManager databaseManager = DatabaseManagerFactory.CurrentByType(connection.Type);
            // The name joins the database name with a fourteen-digit local timestamp, e.g. DEMO
            // becomes DEMO_<yyyyMMddHHmmss>.bak in the upload folder.
            string backupName = Path.Combine(Utility.UploadFolder, details.DatabaseName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak");
            DbConnectionStringBuilder builder = DataAccesserFactory.DatabaseHelper(connection.Type)
                .GetConnectionString(connection.Server, details.DatabaseName, false, connection.UserName, connection.Password);
            using (DataAccesser dao = DataAccesserFactory.CreateDataAccesser(builder, connection.Type))
            {
                // Published under the lock so StopDatabaseBackup can cancel this accesser while
                // the backup runs; the finally block clears it before the accesser is disposed.
                lock (backupLock) runningBackup = dao;
                try
                {
                    // backupName is passed by ref, so the database manager may replace the path;
                    // the value it leaves is the file that is uploaded.
                    if (!databaseManager.BackupDatabase(dao, details.DatabaseName, ref backupName, connection.UserName, connection.Password, details))
                        throw new InvalidOperationException("Backup of " + details.DatabaseName + " failed");
                }
                finally
                {
                    lock (backupLock) runningBackup = null;
                }
            }
            content.Status = CurContentStatus.BackedUp;
            return backupName;
        }

        private string ReadB1Log(CurContentEntity content)
        {
            B1LogContentDetails details = content.ContentDetails as B1LogContentDetails;
            if (details == null)
                throw new InvalidOperationException("Content " + content.ID + " has no B1 log details");
            // The local file name combines the log's PC name and log ID.
            string file = Path.Combine(Utility.UploadFolder, string.Format("{0}_{1}.log", details.PcName, details.LogID));
            using (MemoryStream log = B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(details).GetLogData(details.LogID))
            {
                // A null stream from GetLogData produces an empty file instead of an error.
                File.WriteAllBytes(file, log == null ? new byte[0] : log.ToArray());
            }
            return file;
        }

        /// <summary>
        /// PUT of one file into the request's WebDAV folder (created with MKCOL when missing).
        /// </summary>
        private static void Put(CurUploadRequestEntity request, string name, byte[] data, int length)
        {
            // Joins the base URI and the directory with exactly one slash, with slashes trimmed
            // from both ends of the directory.
            string folder = (request.Information.WebDavUri ?? string.Empty).TrimEnd('/') + "/" + (request.Information.WebDavDirectory ?? string.Empty).Trim('/');
            // MKCOL is sent before every PUT; Send tolerates the answer that the folder already
            // exists.
            Send(folder.TrimEnd('/') + "/", "MKCOL", request, null, 0, true);
            // The name is percent-escaped, so spaces or # in it stay part of the path.
            Send(folder.TrimEnd('/') + "/" + Uri.EscapeDataString(name), "PUT", request, data, length, false);
        }

        private static void Send(string url, string method, CurUploadRequestEntity request, byte[] data, int length, bool ignoreConflict)
        {
            HttpWebRequest http = (HttpWebRequest)WebRequest.Create(url);
            http.Method = method;
            // Ten minutes per request, given in milliseconds.
            http.Timeout = 10 * 60 * 1000;
            WebProxy proxy = AgentController.Current.GetProxy();
            // The agent's proxy replaces the request's default only when one is configured.
            if (proxy != null) http.Proxy = proxy;
            if (!string.IsNullOrEmpty(request.Information.WebDavUserName))
                http.Credentials = new NetworkCredential(request.Information.WebDavUserName, request.Information.WebDavPassword);
            // MKCOL has no body and sends length 0; a PUT sends only the first length bytes of the
            // buffer.
            http.ContentLength = data == null ? 0 : length;
            if (data != null)
            {
                using (Stream body = http.GetRequestStream())
                    body.Write(data, 0, length);
            }
            try
            {
                // GetResponse throws WebException on error statuses; a successful response is
                // disposed unread.
                using (http.GetResponse()) { }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                // MKCOL on an existing folder answers 405 (or 301 for a folder URL).
                if (ignoreConflict && response != null && (response.StatusCode == HttpStatusCode.MethodNotAllowed || response.StatusCode == HttpStatusCode.MovedPermanently))
                    return;
                // Every other failure, including all PUT errors, propagates to Run, which removes
                // the content.
                throw;
            }
        }

        /// <summary>
        /// Raising is skipped when there are no subscribers.
        /// </summary>
        private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null)
                handler(this, args);
        }
    }
}
