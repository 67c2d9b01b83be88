using BELTARIA.Agent.Common;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using WelriVel;
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace SyveTia.ResultProcessor
{
    /// <summary>
    /// Turns one healing task result XML into reporting rows: customer, database server, database
    /// and task master data, then the raw result, the fixing outcome for the "Healing" category and
    /// step-level issues. Each stage reads what the stage before it stored on
    /// CurrentlyProcessedFile.
    /// </summary>
    public class HealingResultParser : ILockingResultParser
    {
        #region IResultParser implementation

        /// <summary>
        /// Entry point when only the XML is known. The document is loaded once here just to read
        /// the customer key, and Initialize loads it again from the same string.
        /// </summary>
        public bool Process(string xmlResult)
        {
            // First find out CustomerKey as it is a partition key
            var xmlDoc = new XmlDocument();
            XmlDocumentHelper.LoadXmlContent(xmlDoc, xmlResult);
            // The customer key is read before any other processing because it is the partition key
            // that the CustomerInfo is built from.
            return Process(xmlResult, new ResultProcessInfo.CustomerInfo(ResultProcessInfo.GetCustomerKey(xmlDoc)));
        }

        #endregion IResultParser implementation

        /// <summary>
        /// Returns true once every stage has been attempted, even if a later stage only logged a
        /// failure. It returns false only when the document, the customer, the database, the task
        /// master data or the raw result could not be established, or when an exception escapes.
        /// </summary>
        public bool Process(string xmlResult, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                this.Initialize(xmlResult, ci);
                // Initialize clears the document on any load failure, so a null here means the XML
                // was unusable and nothing has touched the database yet.
                if (ci.CurrentlyProcessedFile.Document == null)
                {
                    return false;
                }

                // A single context is shared by all stages. Rows saved by earlier stages stay
                // committed when a later stage fails, because each stage calls SaveChanges on its
                // own.
                using (RSPSrvEntities ctx = ReportingServiceController.Current.CreateReportingDBContext())
                {
                    this.ExecCustomerMasterData(ctx, ci);
                    // Every later stage reads CustomerMasterData.ID, so processing stops here
                    // rather than failing with a null dereference further down.
                    if (ci.CurrentlyProcessedFile.CustomerMasterData == null)
                    {
                        return false;
                    }

                    this.ExecDatabaseMasterData(ctx, ci);
                    // Raw result, fixing result and step-level rows are all keyed by the database
                    // ID, so a missing database entry ends processing.
                    if (ci.CurrentlyProcessedFile.CurrentDatabaseMasterData == null)
                    {
                        return false;
                    }

                    this.ExecTaskMasterData(ctx, ci);
                    // The task master data supplies TaskID and TaskGUID to every later stage, and
                    // Category decides whether the fixing result is written.
                    if (ci.CurrentlyProcessedFile.TaskMasterData == null)
                    {
                        return false;
                    }

                    // Must run before the fixing and health check stages, because both read
                    // RawResult.ID. If this stage fails, RawResult stays unset and processing
                    // ends, so the file is kept as a failed result.
                    this.ExecTRawResult(ctx, ci);
                    if (ci.CurrentlyProcessedFile.RawResult == null)
                    {
                        return false;
                    }
                    // This is a case-sensitive, exact comparison with the Category attribute read
                    // from the XML.
                    if (ci.CurrentlyProcessedFile.TaskMasterData.Category == "Healing")
                    {
                        this.ExecFixingResult(ctx, ci);
                    }

                    this.ExecHealthCheckResult(ctx, ci);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Only the message is logged here; the stages log their own failures with full
                // details.
                LogManager.Logger.Error($"Failed to process healing task result [{ex.Message}].");
                return false;
            }
        }

        /// <summary>
        /// Any exception is swallowed, and the failure is signalled only by a null Document, which
        /// the caller checks.
        /// </summary>
        private void Initialize(string xmlResult, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                // Create XmlDocument from the result and set current file info for the further processing.
                ci.InitializeCurrentlyProcessedFile(xmlResult);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);

                // Init attempt has unsuccessful result => clear document if somehow initialized
                ci.CurrentlyProcessedFile.Document = null;
            }
        }

        /// <summary>
        /// Processes customer master data part of task result
        /// </summary>
        /// <remarks>
        /// Customer master data contains company (option) collected at installation
        /// and each customer instance has own entry.
        /// </remarks>
        private void ExecCustomerMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            // Every failure ends with CustomerMasterData left unset or null, and the caller then
            // stops processing.
            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                {
                    return;
                }

                LogManager.Logger.Debug("Processing customer master data ...");

                // Each missing XML node falls back to an empty string. Because of that, results
                // without SystemNumber or InstallationNumber all match the same customer row, the
                // one whose values are empty.
                var systemNumber = string.Empty;
                var installationNumber = string.Empty;
                var dbName = string.Empty;

                // dbName is read here but not used by this method.
                var ndSpecialInfoDBName = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/DBName");
                if (ndSpecialInfoDBName != null)
                {
                    dbName = ndSpecialInfoDBName.InnerText.Trim();
                }

                var ndSystemNumber = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@SystemNumber");
                if (ndSystemNumber != null)
                {
                    systemNumber = ndSystemNumber.InnerText;
                }

                var ndInstallationNumber = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/InstallationNumber");
                if (ndInstallationNumber != null)
                {
                    installationNumber = ndInstallationNumber.InnerText;
                }

                // try to get existing entry of master data for given (unique) combination of SystemNumber and InstallationNumber
                var customerMasterData = ctx.S_CustomerMasterData.FirstOrDefault(
                                        o => o.SystemNumber == systemNumber &&
                                        o.InstallationNumber == installationNumber);
                // The extra fields are read only when a new row is created. An existing customer
                // row is never updated from later results.
                if (customerMasterData == null)
                {
                    // New customer entry found. Create new master data entry.
                    try
                    {
                        // Read other properties
                        var customerName = string.Empty;
                        var hardwareKey = string.Empty;
                        var b1Version = string.Empty;
                        var reportVersion = string.Empty;
                        // Falls back to the server's local time when LastReportUpload is absent.
                        var timestamp = System.DateTime.Now;

                        var ndCustomerName = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/CustomerName");
                        if (ndCustomerName != null)
                        {
                            customerName = ndCustomerName.InnerText.Trim();
                        }

                        var ndHardwareKey = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/HardwareKey");
                        if (ndHardwareKey != null)
                        {
                            hardwareKey = ndHardwareKey.InnerText.Trim();
                        }

                        var ndLastReportUpload = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/LastReportUpload");
                        if (ndLastReportUpload != null)
                        {
                            // Example: "Start: 2020-01-31T13:45:00" becomes "2020-01-31T13:45:00"
                            // and is parsed exactly. Any other layout (e.g. "Start: None") falls
                            // back to the current time.
                            timestamp = System.DateTime.TryParseExact(ndLastReportUpload.InnerText.Replace("Start:", string.Empty).Trim(), "yyyy-MM-ddTHH:mm:ss", null, System.Globalization.DateTimeStyles.None, out timestamp) ? timestamp : System.DateTime.Now;
                        }

                        var ndB1Version = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/B1Version");
                        if (ndB1Version != null)
                        {
                            b1Version = ndB1Version.InnerText.Trim();
                        }

                        var ndTask = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task");
                        if (ndTask != null)
                        {
                            XmlAttribute attrVersion = ndTask.Attributes["RSPVersion"];
                            if (attrVersion != null)
                            {
                                reportVersion = attrVersion.Value.Trim();
                            }
                        }

                        customerMasterData = new S_CustomerMasterData
                        {
                            SystemNumber = systemNumber,
                            CustomerName = customerName,
                            InstallationNumber = installationNumber,
                            HardwareKey = hardwareKey,
                            UpdateOn = timestamp,
                            UpdateBy = string.Empty,
                            B1Version = b1Version,
                            RSPVersion = reportVersion,
                            SDKVersion = string.Empty
                        };
                        ctx.AddToS_CustomerMasterData(customerMasterData);
                        // Saved straight away, because the later stages query by the generated
                        // customer ID.
                        ctx.SaveChanges();
                    }
                    catch
                    {
                        // in case of failure just return and details will be logged well
                        LogManager.Logger.Info("Entry of given SystemNumber, InstallationNumber does not exist in S_CustomerMasterData and task result doesn't contain all necessary data to create new record. File is skipped.");
                        // Detaching keeps a failed insert from being saved again by the next
                        // SaveChanges on the shared context.
                        if (customerMasterData != null)
                        {
                            // If something wrong and new entry was already created but not saved into DB => remove entry from context
                            ctx.Detach(customerMasterData);
                            customerMasterData = null;
                        }
                    }
                }

                // Set even when customerMasterData is null, so the caller sees the failure and stops.
                ci.CurrentlyProcessedFile.CustomerMasterData = customerMasterData;

                LogManager.Logger.Debug("Customer master data processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Customer master data processing failed.", ex);
            }
        }

        /// <summary>
        /// Processes database master data part of task result
        /// </summary>
        private void ExecDatabaseMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                {
                    return;
                }

                LogManager.Logger.Debug("Processing (server) database master data ...");

                // Missing DBName gives an empty name, which is then stored and matched like any
                // other name.
                var currentDBName = string.Empty;
                var ndCurrentDBName = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/DBName");
                if (ndCurrentDBName != null)
                {
                    currentDBName = ndCurrentDBName.InnerText.Trim();
                }

                // try to get existing database server entry for given CustomerID
                var dbServer = ctx.S_DatabaseServerMasterData.FirstOrDefault(o => o.CustomerID == ci.CurrentlyProcessedFile.CustomerMasterData.ID);
                if (dbServer == null)
                {
                    // New database server entry found. Create new master data entry.
                    try
                    {
                        dbServer = new S_DatabaseServerMasterData();
                        // The entity is added before its fields are filled. If filling fails, the
                        // catch detaches it so the half-filled row is not saved later.
                        ctx.AddToS_DatabaseServerMasterData(dbServer);

                        dbServer.CustomerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID;
                        // "NA" is a placeholder for server details that the healing XML does not
                        // carry. Only Version comes from the XML, and it stays unset when
                        // DBVersion is missing.
                        dbServer.DatabaseType = "NA";
                        var ndCurrentDBVersion = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/DBVersion");
                        if (ndCurrentDBVersion != null)
                        {
                            dbServer.Version = ndCurrentDBVersion.InnerText.Trim();
                        }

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
                        // in case of failure just return and details will be logged well
                        if (dbServer != null)
                        {
                            // If something wrong and new entry was already created but not saved into DB => remove entry from context
                            ctx.Detach(dbServer);
                            dbServer = null;
                        }
                    }
                }

                // database server DB entry has not been found and been unable to create new one => exit
                if (dbServer == null)
                {
                    LogManager.Logger.Warning($"Entry [CustomerID={ci.CurrentlyProcessedFile.CustomerMasterData.ID}] does not exist in S_DatabaseServerMasterData and there are not enough data in XML to create new record.");
                }
                else
                {
                    // try to get existing database entry for DBName
                    var dbMasterData = ctx.S_DatabaseMasterData.FirstOrDefault(o => o.DatabaseServerID == dbServer.ID && o.DatabaseName == currentDBName);
                    if (dbMasterData == null)
                    {
                        // New database entry found. Create new master data entry.
                        try
                        {
                            dbMasterData = new S_DatabaseMasterData();
                            ctx.AddToS_DatabaseMasterData(dbMasterData);

                            dbMasterData.DatabaseName = currentDBName;
                            dbMasterData.Type = "NA";
                            dbMasterData.DatabaseServerID = dbServer.ID;
                            dbMasterData.Version = "NA";
                            dbMasterData.SystemType = "NA";
                            dbMasterData.DataFileSize = "NA";
                            dbMasterData.LogFileSize = "NA";
                            dbMasterData.RecoveryModel = "NA";
                            dbMasterData.Parametrization = "NA";
                            // Copies the server collation, which is "NA" for servers created here.
                            dbMasterData.Collation = dbServer.Collation;
                            dbMasterData.BackupCount = "NA";
                            ctx.SaveChanges();
                        }
                        catch
                        {
                            // in case of failure just return and details will be logged well
                            if (dbMasterData != null)
                            {
                                // If something wrong and new entry was already created but not saved into DB => remove entry from context
                                ctx.Detach(dbMasterData);
                                dbMasterData = null;
                            }
                        }
                    }

                    // database server DB entry has not been found and been unable to create new one => exit
                    if (dbMasterData == null)
                    {
                        LogManager.Logger.Warning($"Entry [ID={dbServer.ID}, DatabaseName={currentDBName}] does not exist in S_DatabaseMasterData and there is not enough data in XML to create new record.");
                    }

                    // Save current database entry for the further task result processing
                    ci.CurrentlyProcessedFile.CurrentDatabaseMasterData = dbMasterData;
                }

                LogManager.Logger.Debug("Database (server) master data processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Database (server) master data processing failed.", ex);
            }
        }

        /// <summary>
        /// Processes task master data part of task result
        /// </summary>
        /// <remarks>
        /// Task master data is list of all available tasks (options) in SSR, contains only basic data
        /// like taskguid, clientguid etc.
        /// </remarks>
        private void ExecTaskMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            // Declared outside the try so the catch can detach an entity that was added but not
            // saved.
            S_TaskMasterData taskMasterData = null;
            try
            {
                // XML data are not valid and document has not been initialized
                if (ci.CurrentlyProcessedFile.Document == null)
                {
                    return;
                }

                LogManager.Logger.Debug("Processing task master data ...");

                var taskGUID = string.Empty;
                var version = string.Empty;
                var priority = string.Empty;
                var category = string.Empty;
                var taskName = string.Empty;

                var ndTask = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task");
                // Any attribute missing from the Task element is left as an empty string.
                SSRResultParser.ReadAttribute(ndTask, "GUID", ref taskGUID);
                SSRResultParser.ReadAttribute(ndTask, "Name", ref taskName);
                SSRResultParser.ReadAttribute(ndTask, "Category", ref category);
                SSRResultParser.ReadAttribute(ndTask, "Priority", ref priority);
                SSRResultParser.ReadAttribute(ndTask, "Version", ref version);

                // try to get existing task-master entry for given (unique) combination of
                // CustomerID, TaskGUID and version
                taskMasterData = ctx.S_TaskMasterData.FirstOrDefault(
                                        o => o.CustomerID == ci.CurrentlyProcessedFile.CustomerMasterData.ID &&
                                        o.TaskGUID == taskGUID &&
                                        o.Version == version);
                if (taskMasterData == null)
                {
                    // New task entry found. Create new master data entry.
                    taskMasterData = new S_TaskMasterData
                    {
                        CustomerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID,
                        TaskGUID = taskGUID,
                        Version = version
                    };
                    ctx.AddToS_TaskMasterData(taskMasterData);
                }

                // Update other properties
                taskMasterData.TaskName = taskName;
                taskMasterData.Category = category;
                taskMasterData.Priority = priority;
                // Provider is derived only from the first character of the GUID: "9..." gives "P",
                // anything else, including an empty GUID, gives "S".
                taskMasterData.Provider = taskGUID.StartsWith("9") ? "P" : "S";

                ctx.SaveChanges();

                // Save current task entry for the further task result processing
                ci.CurrentlyProcessedFile.TaskMasterData = taskMasterData;

                LogManager.Logger.Debug("Task master data processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Task master data processing failed.", ex);

                // If something wrong and new entry was already created but not saved into DB => remove entry from context
                if (taskMasterData != null)
                {
                    ctx.Detach(taskMasterData);
                }
            }
        }

        /// <summary>
        /// Keeps one S_FixingResult row per database and task, summarising the outcome of the
        /// latest upload.
        /// </summary>
        private void ExecFixingResult(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_FixingResult fixingResultEntry = null;
            try
            {
                // XML data are not valid and document has not been initialized
                if (ci.CurrentlyProcessedFile.Document == null)
                {
                    return;
                }

                LogManager.Logger.Debug("Processing fixing result ...");

                var result = string.Empty;
                XmlNode ndResult = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@Result");
                if (ndResult != null)
                {
                    result = ndResult.InnerText.Trim();
                }

                // A result with no Result attribute leaves any existing fixing row untouched.
                if (string.IsNullOrEmpty(result))
                {
                    return;
                }
                var healthCheck = string.Empty;
                var issueFoundBeforeFixing = string.Empty;
                var fixingResult = string.Empty;

                // Maps the task result onto the three columns. For example,
                // "CorruptionFixSucceeded" gives Healthy / Yes / Succeed, and an unknown value
                // gives Failed with both other columns empty.
                if (result == "Succeeded")
                {
                    healthCheck = "Healthy";
                    issueFoundBeforeFixing = "No";
                }
                else if (result == "CorruptionFound")
                {
                    healthCheck = "Corrupted";
                    issueFoundBeforeFixing = "Yes";
                }
                else if (result == "CorruptionFixSucceeded")
                {
                    healthCheck = "Healthy";
                    issueFoundBeforeFixing = "Yes";
                    fixingResult = "Succeed";
                }
                else
                {
                    healthCheck = "Failed";
                }

                // try to get existing fixing result entry for given (unique) combination of DatabaseID,
                // TaskMasterData.ID (== TaskID)
                fixingResultEntry = ctx.S_FixingResult.FirstOrDefault(
                                        o => o.DatabaseID == ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID &&
                                        o.TaskID == ci.CurrentlyProcessedFile.TaskMasterData.ID);
                // Keyed like T_RawResult, so for a given pair ResultID always points at the same
                // raw result row.
                if (fixingResultEntry == null)
                {
                    // New fixing result found. Create new master data entry.
                    fixingResultEntry = new S_FixingResult
                    {
                        DatabaseID = ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID,
                        TaskID = ci.CurrentlyProcessedFile.TaskMasterData.ID
                    };
                    ctx.AddToS_FixingResult(fixingResultEntry);
                }
                else
                {
                    // A later "Succeeded" run after a successful fix keeps "Succeed" (or the
                    // system status report's "Suceed") instead of clearing it. Any non-healthy
                    // result resets it to empty.
                    if(healthCheck == "Healthy" && SSRResultParser.IsStoredFixSuccess(fixingResultEntry.FixingResult))
                    {
                        fixingResult = fixingResultEntry.FixingResult;
                    }
                }

                // Update other properties
                fixingResultEntry.HealthCheckResult = healthCheck;
                fixingResultEntry.IssueFoundBeforeFixing = issueFoundBeforeFixing;
                fixingResultEntry.FixingResult = fixingResult;
                // Throws if ExecTRawResult failed, because RawResult is then null. The catch below
                // handles it.
                fixingResultEntry.ResultID = ci.CurrentlyProcessedFile.RawResult.ID;

                ctx.SaveChanges();

                LogManager.Logger.Debug("Fixing result processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Fixing result processing failed.", ex);

                // If something wrong and new entry was already created but not saved into DB => remove entry from context
                if (fixingResultEntry != null)
                {
                    ctx.Detach(fixingResultEntry);
                }
            }
        }

        /// <summary>
        /// Writes one step-level row per result row that has both Note and Result. Each row is
        /// linked to an issue looked up, or created, per task GUID and note.
        /// </summary>
        private void ExecHealthCheckResult(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            WelriVel.D_IssueList issueList = null;
            WelriVel.S_HealthCheckOnStepLevel healthCheckOnStepLevel = null;
            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                {
                    return;
                }

                LogManager.Logger.Debug("Processing Health check ...");

                // Deletes step-level rows whose ResultID no longer matches any raw result. These
                // deletions are only committed by the first SaveChanges in the loop, so with no
                // qualifying row they stay pending on the context.
                ctx.S_HealthCheckOnStepLevel.Where(x => !ctx.T_RawResult.Select(y => y.ID).Contains(x.ResultID)).ToList().ForEach(hcosl => ctx.S_HealthCheckOnStepLevel.DeleteObject(hcosl));
                var currentResultID = ci.CurrentlyProcessedFile.RawResult.ID;
                ctx.S_HealthCheckOnStepLevel.Where(x => x.ResultID == currentResultID).ToList().ForEach(hcosl => ctx.S_HealthCheckOnStepLevel.DeleteObject(hcosl));

                foreach (XmlNode item in ci.CurrentlyProcessedFile.Document.SelectNodes("Task/Steps/Step/Result/Row"))
                {
                    string note = string.Empty;
                    string result = string.Empty;
                    if (SSRResultParser.ReadColumn(item, "Note", ref note) == SSRResultParser.ReadColumnResultEnum.OK &&
                        SSRResultParser.ReadColumn(item, "Result", ref result) == SSRResultParser.ReadColumnResultEnum.OK)
                    {
                        var isNoteEmpty = String.IsNullOrWhiteSpace(note);
                        // With an empty note, any issue of this task matches, so the first issue
                        // found is reused instead of an empty-note issue being created.
                        issueList = ctx.D_IssueList.FirstOrDefault(
                                                                il => il.TaskID == ci.CurrentlyProcessedFile.TaskMasterData.TaskGUID &&
                                                                (isNoteEmpty || il.NoteNumber == note)
                                                                );
                        if (issueList == null)
                        {
                            string issueText = string.Empty;
                            // The issue text is optional. If it is absent, the issue is created
                            // with an empty ShortText.
                            SSRResultParser.ReadColumn(item, "Issue", ref issueText);

                            issueList = new WelriVel.D_IssueList
                            {
                                TaskID = ci.CurrentlyProcessedFile.TaskMasterData.TaskGUID,
                                NoteNumber = note,
                                ShortText = issueText
                            };
                            ctx.AddToD_IssueList(issueList);
                            // Saved before use so that IssueID is populated for the step-level row
                            // below.
                            ctx.SaveChanges();
                        }

                        healthCheckOnStepLevel = new WelriVel.S_HealthCheckOnStepLevel
                        {
                            ResultID = ci.CurrentlyProcessedFile.RawResult.ID,
                            StepName = item.ParentNode.ParentNode.Attributes["Name"].InnerText.Trim(),
                            StepResult = result,
                            IssueID = issueList.IssueID
                        };
                        ctx.AddToS_HealthCheckOnStepLevel(healthCheckOnStepLevel);
                        // Saved row by row, so rows processed before a failure stay committed. The
                        // raw result row is updated in place, so earlier step rows for the same
                        // ResultID are removed above before new ones are added.
                        ctx.SaveChanges();
                    }
                }

                LogManager.Logger.Debug("Health check processed successfully.");


            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Health check processing failed.", ex);

                // If something wrong and new entry was already created but not saved into DB => remove entry from context
                if (healthCheckOnStepLevel != null)
                {
                    ctx.Detach(healthCheckOnStepLevel);
                } else if(issueList != null)
                {
                    ctx.Detach(issueList);
                }
            }
        }

        /// <summary>
        /// Processes raw result data part of task result
        /// </summary>
        private void ExecTRawResult(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            // Declared outside the try so the catch can detach an entity that was added but not
            // saved.
            T_RawResult rawResult = null;
            try
            {
                // XML data are not valid and document has not been initialized
                if (ci.CurrentlyProcessedFile.Document == null)
                {
                    return;
                }

                LogManager.Logger.Debug("Processing task raw result ...");

                var taskResult = string.Empty;
                var ndTaskResult = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@Result");
                if (ndTaskResult != null)
                {
                    taskResult = ndTaskResult.InnerText.Trim();
                }

                #region T_RawResult

                // One raw result row per database and task; each new upload overwrites it.
                rawResult = ctx.T_RawResult.FirstOrDefault(
                                        o => o.DatabaseID == ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID &&
                                        o.TaskID == ci.CurrentlyProcessedFile.TaskMasterData.ID);
                if (rawResult == null)
                {
                    // New raw result entry found. Create new entry.
                    rawResult = new T_RawResult
                    {
                        DatabaseID = ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID,
                        TaskID = ci.CurrentlyProcessedFile.TaskMasterData.ID
                    };
                    ctx.AddToT_RawResult(rawResult);
                }

                // Takes the RSPVersion stored on the customer row, which is never updated after
                // the row is created, rather than the value in this XML.
                rawResult.RSPVersion = ci.CurrentlyProcessedFile.CustomerMasterData.RSPVersion;
                rawResult.ResultStatus = taskResult;
                rawResult.Timestamp = System.DateTime.Now;
                rawResult.XmlData = ci.CurrentlyProcessedFile.Document.DocumentElement.OuterXml;
                // Only the file name without folder or extension is stored in HtmlFilePath.
                rawResult.HtmlFilePath = Path.GetFileNameWithoutExtension(ci.CurrentlyProcessedFile.FilePath);

                ctx.SaveChanges();

                #endregion

                // Left unset on failure. Process then ends before the fixing and step-level
                // stages.
                ci.CurrentlyProcessedFile.RawResult = rawResult;

                LogManager.Logger.Debug("Task raw result processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Task raw result processing failed.", ex);

                // If something is wrong and new entry was already created but not saved into DB => remove entry from context
                if (rawResult != null)
                {
                    ctx.Detach(rawResult);
                }
            }
        }
    }
}
