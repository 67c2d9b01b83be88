/*
 * Turns one recording task result XML into reporting database rows and attaches the recording
 * binary. Process resolves the customer, the database server and database, and the task master
 * rows in that order, creating missing ones from Task/SpecialInfo values, then inserts a
 * T_RawResult row. Each step stores its row on ci.CurrentlyProcessedFile, and Process stops with
 * false as soon as one is left null. When the result names a recording file, the raw result step
 * passes the name, chunk count, creation value and GUID through instance fields to the upload
 * step. That step downloads the chunks from WebDAV into the temp binary folder, extracts them with
 * a password derived from the creation value and GUID, and saves the extracted bytes onto the same
 * raw result row. All database work in one call shares a single context, so an entity a step fails
 * to save is detached to keep later SaveChanges calls from retrying it.
 */
#region using directives

using System;
using System.IO;
using System.Linq;
using System.Xml;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Security;
using BELTARIA.Agent.Common.WebDav;
using WelriVel;

#endregion
namespace SyveTia.ResultProcessor
{
    /// <summary>
    /// result parser for recording results
    /// </summary>
    internal class RecordingResultParser: ILockingResultParser
    {
        /// <summary>
        /// These four fields carry recording details from ExecTRawResult into
        /// RawResultBinaryUpload2DB, so one parser instance holds state between calls; they are
        /// cleared at the start of each raw result step.
        /// </summary>
        string recordingFileName = "";
        string created = "";
        string recordingGuid = "";
        int chunkCount = 0;
        /// <summary>
        /// Parses the XML here only to read the customer key for a new CustomerInfo, then hands the
        /// raw text to the overload below, which loads it again through Initialize.
        /// </summary>
        public bool Process(string xmlResult)
        {
            XmlDocument xmlDocument = new XmlDocument();
            XmlDocumentHelper.LoadXmlContent(xmlDocument, xmlResult);
            return Process(xmlResult, new ResultProcessInfo.CustomerInfo(ResultProcessInfo.GetCustomerKey(xmlDocument)));
        }

        /// <summary>
        /// process the result
        /// </summary>
        /// <param name="xmlResult">xml result</param>
        public bool Process(string xmlResult, ResultProcessInfo.CustomerInfo ci)
        {
            // The Exec steps catch their own exceptions and signal failure by leaving their ci
            // field null, so the checks after each step are what stop the chain; this catch
            // handles exceptions raised outside them, such as from creating the context or from
            // the recording upload.
            try
            {
                Initialize(xmlResult, ci);
                if (ci.CurrentlyProcessedFile.Document == null)
                { return false; }
                
                // One context serves every step, so rows saved earlier, such as the customer row,
                // stay tracked when later steps read their IDs and when the upload updates the raw
                // result.
                using (RSPSrvEntities rspSvrEntities = ReportingServiceController.Current.CreateReportingDBContext())
                {
                    ExecCustomerMasterData(rspSvrEntities, ci);
                    if (ci.CurrentlyProcessedFile.CustomerMasterData == null)
                    { return false; }

                    // The database and task steps both read CustomerMasterData.ID, so they must
                    // run after the customer check; their results are checked together because the
                    // raw result needs both IDs.
                    ExecDatabaseMasterData(rspSvrEntities, ci);
                    ExecTaskMasterData(rspSvrEntities, ci);
                    if (ci.CurrentlyProcessedFile.TaskMasterData == null ||
                        ci.CurrentlyProcessedFile.CurrentDatabaseMasterData == null)
                    { return false; }

                    // Process returns true once the raw result row is saved, even if the recording
                    // upload inside this step only logged a failure.
                    ExecTRawResult(rspSvrEntities, ci);
                    if (ci.CurrentlyProcessedFile.RawResult == null)
                    { return false; }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to process recording task result [{0}].", ex.Message));
                return false;
            }

            return true;
        }

        string CreateChunkName(string fileName,int index)
        {
            // Index 0 maps to the .zip name and higher indices to at least two-digit .zNN
            // suffixes: for "rec.dat", index 0 gives "rec.dat.zip", 1 gives "rec.dat.z01", 12
            // gives "rec.dat.z12" and 100 gives "rec.dat.z100".
            return string.Format("{0}.z{1}",fileName,index==0?"ip":index.ToString("D2"));
        }

        private static bool IsPlainFileName(string fileName)
        {
            // Rejects null or empty names, names with any character from
            // Path.GetInvalidFileNameChars (on Windows this includes both directory separators),
            // and the names "." and "..", so combining the name with the temp folder yields a
            // single entry directly inside that folder.
            return !string.IsNullOrEmpty(fileName) &&
                   fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 &&
                   fileName != "." && fileName != "..";
        }

        /// <summary>
        /// some initial steps for processing
        /// </summary>
        /// <param name="xmlResult">xml result</param>
        private void Initialize(string xmlResult, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                // If this throws, Document is set to null, Process returns false at its first
                // check and no database context is created.
                ci.InitializeCurrentlyProcessedFile(xmlResult);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                ci.CurrentlyProcessedFile.Document = null; //mark as invalid input
            }
        }
      
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// process customer master data
        /// </summary>  
        /// <param name="ctx">Reporting database connection</param>
        /// <param name="ci">customer information</param>
        private void ExecCustomerMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                { return; }

                LogManager.Logger.Debug("Processing customer master data ...");

                string systemNumber = string.Empty;
                string installationNumber = string.Empty;

                // read system number from xml
                XmlNode xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@SystemNumber");
                if (xmlNode != null)
                { systemNumber = xmlNode.InnerText; }

                // read installation number from xml
                xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/InstallationNumber");
                if (xmlNode != null)
                { installationNumber = xmlNode.InnerText; }

                // check if the system number and installation number already exist
                S_CustomerMasterData customerMasterData = ctx.S_CustomerMasterData.FirstOrDefault(
                    o => o.SystemNumber == systemNumber &&
                         o.InstallationNumber == installationNumber);
                // A missing system and installation pair is created from the result itself; an
                // existing row is used as stored, and none of its columns are updated from this
                // result.
                if (null == customerMasterData)
                {
                    try
                    {
                        //if SystemNumber, InstallationNumber not exist in DB,check if can create a new entry based on the result
                        string customerName = string.Empty;
                        string hardwareKey = string.Empty;
                        string b1version = string.Empty;
                        string rspVersion = string.Empty;
                        // UpdateOn keeps the current local time when LastReportUpload is absent or
                        // does not parse.
                        DateTime updateOn = DateTime.Now;
                        xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/CustomerName");
                        if (xmlNode != null)
                        { customerName = xmlNode.InnerText.Trim(); }

                        xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/HardwareKey");
                        if (xmlNode != null)
                        { hardwareKey = xmlNode.InnerText.Trim(); }

                        xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/LastReportUpload");
                        if (xmlNode != null)
                        {
                            // A "Start:" label is removed before parsing with the exact pattern
                            // yyyy-MM-ddTHH:mm:ss in the current culture; any other layout, such
                            // as one with fractional seconds or a zone offset, fails TryParseExact
                            // and the current time is used.
                            updateOn = DateTime.TryParseExact(xmlNode.InnerText.Replace("Start:",string.Empty).Trim(), "yyyy-MM-ddTHH:mm:ss", null, System.Globalization.DateTimeStyles.None, out updateOn) ? updateOn : DateTime.Now;
                        }

                        xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/B1Version");
                        if (xmlNode != null)
                        { b1version = xmlNode.InnerText.Trim(); }
                        

                        xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task");
                        if (xmlNode != null)
                        {
                            XmlAttribute rspVersionattribute = xmlNode.Attributes["RSPVersion"];
                            if (rspVersionattribute != null)
                            { rspVersion = rspVersionattribute.Value.Trim(); }
                        }

                        // Text values missing from the XML are stored as empty strings, and
                        // UpdateBy and SDKVersion are always stored empty here.
                        customerMasterData = new S_CustomerMasterData
                        {
                            SystemNumber = systemNumber,
                            CustomerName = customerName,
                            InstallationNumber = installationNumber,
                            HardwareKey = hardwareKey,
                            UpdateOn = updateOn,
                            UpdateBy = string.Empty, //this will added on autorun process
                            B1Version = b1version,
                            RSPVersion = rspVersion,//RSP version
                            SDKVersion = string.Empty //this will added on autorun process

                        };
                        // If SaveChanges throws, the catch below detaches the added entity; left
                        // attached, it would stay pending in the shared context and the next
                        // SaveChanges in this call would try to insert it again.
                        ctx.AddToS_CustomerMasterData(customerMasterData);
                        ctx.SaveChanges();
                    }
                    catch
                    {
                        // Any exception in this block ends with a null CustomerMasterData, which
                        // makes Process return false.
                        LogManager.Logger.Info("Entry of given SystemNumber, InstallationNumber does not exist in S_CustomerMasterData and task result doesn't contain all necessary data to create new record. File is skipped.");
                        if (customerMasterData != null)
                        {
                            ctx.Detach(customerMasterData);
                            customerMasterData = null;
                        }
                    }
                }
                ci.CurrentlyProcessedFile.CustomerMasterData = customerMasterData;
                LogManager.Logger.Debug("Customer master data processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Customer master data processing failed.", ex);
            }
        }

        /// <summary>
        /// process database master data
        /// </summary>
        /// <param name="ctx">Reporting database connection</param>
        /// <param name="ci">customer information</param>
        private void ExecDatabaseMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                { return; }

                LogManager.Logger.Debug("Processing database (server) master data ...");

                string currentDBName = string.Empty;
                XmlNode xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/DBName");
                if (xmlNode != null)
                { currentDBName = xmlNode.InnerText.Trim(); }

                // Only the first server row for the customer is used, so each customer is handled
                // as having one database server; Process calls this step only after
                // CustomerMasterData is set.
                S_DatabaseServerMasterData dbServer = ctx.S_DatabaseServerMasterData.
                    FirstOrDefault(o => o.CustomerID == ci.CurrentlyProcessedFile.CustomerMasterData.ID);

                if (null == dbServer)
                {
                    try
                    {
                        dbServer = new S_DatabaseServerMasterData();
                        // The entity is tracked before its properties are set; nothing is written
                        // until SaveChanges, but a failure at any point after this line must
                        // detach it, as the catch does.
                        ctx.AddToS_DatabaseServerMasterData(dbServer);

                        dbServer.CustomerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID;
                        dbServer.DatabaseType = "NA";
                        XmlNode xMLDataVersion = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/DBVersion");
                        // DBVersion is the only server value read from the XML; every other server
                        // column gets the placeholder "NA".
                        if (xMLDataVersion == null)
                        { dbServer.Version = "NA"; }
                        else
                        { dbServer.Version = xMLDataVersion.InnerText.Trim(); }

                        dbServer.Language = "NA";
                        dbServer.MemoryAllocated = "NA";
                        dbServer.Collation = "NA";
                        dbServer.DefaultIndexFillFactor = "NA";
                        dbServer.MinimumServerMemory = "NA";
                        dbServer.MaximumServerMemory = "NA";
                        ctx.SaveChanges();
                    }
                    catch
                    {
                        if (dbServer != null)
                        {
                            ctx.Detach(dbServer);
                            dbServer = null;
                        }
                    }
                }

                // If dbServer is still null here, the dbServer.ID access below throws and the outer
                // catch leaves CurrentDatabaseMasterData unset.
                if (null == dbServer)
                {
                    LogManager.Logger.Warning(string.Format("Entry [CustomerID={0}] does not exist in S_DatabaseServerMasterData and there is not enough data in XML to create new record.", ci.CurrentlyProcessedFile.CustomerMasterData.ID));
                }

                // Databases are matched by server ID and the trimmed DBName value, so an absent
                // DBName matches or creates a row with an empty name.
                S_DatabaseMasterData databaseMasterData = ctx.S_DatabaseMasterData.
                    FirstOrDefault(o =>
                                   o.DatabaseServerID == dbServer.ID &&
                                   o.DatabaseName == currentDBName);

                if (null == databaseMasterData)
                {
                    try
                    {
                        databaseMasterData = new S_DatabaseMasterData();
                        ctx.AddToS_DatabaseMasterData(databaseMasterData);
                        databaseMasterData.DatabaseName = currentDBName;
                        databaseMasterData.Type = "NA";
                        databaseMasterData.DatabaseServerID = dbServer.ID;
                        // Version and Collation are copied from the server row, so a newly created
                        // server gives the database its DBVersion value and Collation "NA".
                        databaseMasterData.Version = dbServer.Version;
                        databaseMasterData.SystemType = "NA";
                        databaseMasterData.DataFileSize = "NA";
                        databaseMasterData.LogFileSize = "NA";
                        databaseMasterData.RecoveryModel = "NA";
                        databaseMasterData.Parametrization = "NA";
                        databaseMasterData.Collation = dbServer.Collation;
                        databaseMasterData.BackupCount = "NA";
                        ctx.SaveChanges();
                    }
                    catch
                    {
                        if (databaseMasterData != null)
                        {
                            ctx.Detach(databaseMasterData);
                            databaseMasterData = null;
                        }
                    }

                    if (null == databaseMasterData)
                    {
                        LogManager.Logger.Warning(string.Format("Entry [ID={0}, DatabaseName={1}] does not exist in S_DatabaseMasterData and there is not enough data in XML to create new record.", dbServer.ID, currentDBName));
                    }
                }
                // A null value here, after a failed insert, makes Process return false.
                ci.CurrentlyProcessedFile.CurrentDatabaseMasterData = databaseMasterData;

                LogManager.Logger.Debug("Database (server) master data processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Database (server) master data processing failed.", ex);
            }
        }

        /// <summary>
        /// process task master data
        /// </summary>
        /// <param name="ctx">Reporting database connection</param>
        /// <param name="ci">customer information</param>
        private void ExecTaskMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_TaskMasterData taskMasterData = null;
            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                { return; }

                //read info from xml
                string taskGuid = string.Empty;
                string version = string.Empty;
                string priority = string.Empty;
                string category = string.Empty;
                string taskName = string.Empty;

                // Without a Task element the method returns before setting TaskMasterData, so
                // Process stops.
                XmlNode xmlTaskNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task");
                if (xmlTaskNode == null)
                {
                    LogManager.Logger.Error(string.Format("Task node is missing. [{0}]", ci.CurrentlyProcessedFile.Document.InnerXml));
                    return;
                }

                // Attibutes
                SSRResultParser.ReadAttribute(xmlTaskNode, "GUID", ref taskGuid);
                SSRResultParser.ReadAttribute(xmlTaskNode, "Name", ref taskName);
                SSRResultParser.ReadAttribute(xmlTaskNode, "Category", ref category);
                SSRResultParser.ReadAttribute(xmlTaskNode, "Priority", ref priority);
                SSRResultParser.ReadAttribute(xmlTaskNode, "Version", ref version);

                // check if the task and version already exist in DB
                taskMasterData = ctx.S_TaskMasterData.FirstOrDefault(o => o.CustomerID == ci.CurrentlyProcessedFile.CustomerMasterData.ID &&
                                                                          o.TaskGUID == taskGuid &&
                                                                          o.Version == version);

                // Rows are keyed by customer, task GUID and version; a new version of the same
                // task gets its own row, while an existing match keeps its ID and has only the
                // fields below refreshed.
                if (taskMasterData == null)
                {
                    taskMasterData = new S_TaskMasterData
                    {
                        CustomerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID,
                        TaskGUID = taskGuid,
                        Version = version
                    };
                    ctx.AddToS_TaskMasterData(taskMasterData);
                }

                // These fields are overwritten on every result, so the row carries the name,
                // category and priority of the latest result for that key.
                taskMasterData.TaskName = taskName;
                taskMasterData.Category = category;
                taskMasterData.Priority = priority;
                // Provider is "P" for GUIDs beginning with the character 9 and "S" otherwise,
                // including an empty GUID.
                taskMasterData.Provider = taskGuid.StartsWith("9") ? "P" : "S";
                ctx.SaveChanges();
                ci.CurrentlyProcessedFile.TaskMasterData = taskMasterData;
                LogManager.Logger.Debug("Task master data processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Task master data processing failed.", ex);
                // Detaching cancels a pending insert; for a row found by the query it stops
                // tracking it, so its changed values are not sent by later saves in this context.
                if (taskMasterData != null)
                { ctx.Detach(taskMasterData); }
            }
        }

        /// <summary>
        /// process T_RawResult data
        /// </summary>
        /// <param name="ctx">Reporting database connection</param>
        /// <param name="ci">customer information</param>
        private void ExecTRawResult(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            T_RawResult rawResult = null;
            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                { return; }

                LogManager.Logger.Debug("Processing task raw result ...");

                recordingFileName = "";
                created = "";
                recordingGuid = "";
                chunkCount = 0;

                string resultStatus = string.Empty;

                //read info from xml
                SSRResultParser.ReadAttribute(ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task"), "Result", ref resultStatus);
                XmlNode xmlNode;
                // SelectSingleNode returns the first Column with the given Name in document order
                // across all steps and rows, so only the first matching value is used when several
                // rows carry one.
                string xPath = "Task/Steps/Step/Result/Row/Column[@Name = '{0}']";

                xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(string.Format(xPath, "RecordingFile"));
                if (xmlNode != null)
                { recordingFileName = xmlNode.InnerText; }

                xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(string.Format(xPath, "NumberOfChunks"));
                // A non-numeric NumberOfChunks throws FormatException before the raw result
                // exists, so the catch below saves nothing and Process returns false; an absent
                // value leaves chunkCount at 0 and no chunks are downloaded.
                if (xmlNode != null)
                { chunkCount = int.Parse(xmlNode.InnerText); }

                xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(string.Format(xPath, "Created"));
                if (xmlNode != null)
                { created = xmlNode.InnerText; }

                xmlNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(string.Format(xPath, "Guid"));
                if (xmlNode != null)
                { recordingGuid = xmlNode.InnerText; }
 
                // Both master rows are dereferenced here; Process checks that they are non-null
                // before calling this step.
                rawResult = new T_RawResult
                {
                    DatabaseID = ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID,
                    TaskID = ci.CurrentlyProcessedFile.TaskMasterData.ID
                };
                ctx.AddToT_RawResult(rawResult);
                rawResult.RSPVersion = ci.CurrentlyProcessedFile.CustomerMasterData.RSPVersion;
                rawResult.ResultStatus = resultStatus;
                rawResult.Timestamp = DateTime.Now;
                // XmlData holds the root element's markup, which excludes any XML declaration.
                rawResult.XmlData = ci.CurrentlyProcessedFile.Document.DocumentElement.OuterXml;
                // Only the source file name without folder or extension is stored, e.g. a path
                // ending in "\res\task1.xml" gives "task1".
                rawResult.HtmlFilePath = Path.GetFileNameWithoutExtension(ci.CurrentlyProcessedFile.FilePath);
                ctx.SaveChanges();
                ci.CurrentlyProcessedFile.RawResult = rawResult;
                LogManager.Logger.Debug("Task raw result processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Task raw result processing failed.", ex);
                if (rawResult != null)
                {
                    ctx.Detach(rawResult);
                }
                return;
            }

            // The upload runs outside the try, so its failures cannot detach the raw result row
            // that is already saved; it runs only when a RecordingFile value was found, using the
            // fields set above.
            if (recordingFileName.Length > 0) RawResultBinaryUpload2DB(ctx, ci);
        }

        private void RawResultBinaryUpload2DB(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {

            // Each early return below only logs, leaving the saved raw result row without binary
            // data.
            if (null == ReportingServiceController.Current.WebDAVConfig ||
                null == ReportingServiceController.Current.WebDAVConfig.Root)
            {
                LogManager.Logger.Error("Webdav config missing.");
                return;
            }
            if (ci.CurrentlyProcessedFile.RawResult == null)
            { return; }

            if (!IsPlainFileName(recordingFileName))
            {
                LogManager.Logger.Error(string.Format("Recording file name [{0}] is not a valid file name.", recordingFileName));
                return;
            }

            if (!Directory.Exists(PathUtility.TempBinaryFolder))
            {
                Directory.CreateDirectory(PathUtility.TempBinaryFolder);
            }

            // The WebDAV folder name is the recording file name without its last four characters,
            // e.g. "scenario.rec" gives "scenario"; a name shorter than four characters makes
            // Substring throw, which reaches the catch in Process.
            string path = recordingFileName.Substring(0, recordingFileName.Length - 4);

            // Download from WebDav
            try
            {

                ReportingServiceController.Current.WebDavConnection.OpenFolder(ReportingServiceController.Current.WebDAVConfig.Root);

                IFolder recordedScenarios = ReportingServiceController.Current.WebDavConnection.OpenFolder(ReportingServiceController.Current.WebDAVConfig.RecordedScenariosFolder);
                IFolder currFolder = recordedScenarios.GetFolder(path);

                if (null != currFolder)
                {
                    // Missing chunks are logged and the loop continues with the next index.
                    for (int i = 0; i < chunkCount; i++)
                    {
                        string chunkFilename = CreateChunkName(recordingFileName, i);
                        if (currFolder.Exist(chunkFilename, false))
                        {
                            LogManager.Logger.Info(string.Format("Downloading file {0} from WebDav.", chunkFilename));
                            // Each chunk is written to the temp folder under its own chunk name,
                            // which the extraction and the cleanup below rely on.
                            FileOperationUtility.WriteBinary(currFolder.GetFile(chunkFilename), Path.Combine(PathUtility.TempBinaryFolder, chunkFilename));
                        }
                        else
                        {
                            LogManager.Logger.Error(string.Format("File {0} doesn't exist on WebDav.", chunkFilename));
                        }
                    }
                }
                // The remote folder is deleted after the loop whether or not every chunk was
                // found.
                currFolder.Delete();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Recording download failed: {0}", ex.Message));
                return;
            }

            ZipWrapper zipWrapper = new ZipWrapper();
            // This path equals the temp path of chunk 0, since CreateChunkName gives index 0 the
            // .zip suffix.
            string zipFile = string.Format("{0}.{1}", Path.Combine(PathUtility.TempBinaryFolder, recordingFileName), "zip");
            LogManager.Logger.Info(string.Format("Decompressing [{0}]..", zipFile));

            try
            {
                zipWrapper.Cancel = false;
                zipWrapper.Content = null;
                // The password is the MD5 string of the ASCII bytes of a base built from the
                // Created and Guid values read in ExecTRawResult, so both fields must come from
                // the same result as the chunks.
                zipWrapper.Password = MD5Cryptographer.GetMD5String(System.Text.Encoding.ASCII.GetBytes(RecordingConstants.GeneratePasswordBase(created, recordingGuid)));
                // The archive is extracted into the temp folder, where the upload below expects a
                // file named exactly recordingFileName.
                zipWrapper.ExtractFile(zipFile, PathUtility.TempBinaryFolder);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Decompressing [{0}] failed: {1}", zipFile, ex.Message));
                return;
            }

            // Chunk files are removed only after extraction succeeds; when extraction fails the
            // method returns above and they stay in the temp folder.
            for (int i = 0; i < chunkCount; i++)
            {
                File.Delete(Path.Combine(PathUtility.TempBinaryFolder, CreateChunkName(recordingFileName, i)));
            }

            LogManager.Logger.Info(string.Format("Uploading [{0}] to database..", recordingFileName));

            try
            {
                // Setting BinaryData on the tracked raw result makes this SaveChanges an update of
                // the row inserted in ExecTRawResult.
                ci.CurrentlyProcessedFile.RawResult.BinaryData = File.ReadAllBytes(Path.Combine(PathUtility.TempBinaryFolder, recordingFileName));
                ci.CurrentlyProcessedFile.RawResult.BinaryFileName = recordingFileName;
                ctx.SaveChanges();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Uploading [{0}] to database failed: {1}", recordingFileName, ex.Message));
                return;
            }

            // The extracted file is removed only after the database save succeeds.
            File.Delete(Path.Combine(PathUtility.TempBinaryFolder, recordingFileName));
        }
    }
}
