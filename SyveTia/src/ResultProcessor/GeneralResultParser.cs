/*
 * Stores one XML task result in the reporting database, filling four linked tables in a fixed
 * order: customer master data, database server and database master data, task master data, and
 * finally the raw result row. Every stage reads the parsed document from ci.CurrentlyProcessedFile
 * and writes the entity it found or created back there, so later stages can use the earlier
 * stages' IDs. Each stage catches and logs its own exceptions and leaves its slot unset on
 * failure. The public Process method checks those slots between stages and returns false at the
 * first one that is missing. All stages share one database context, so a failed insert is detached
 * to keep the next SaveChanges from retrying it.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using WelriVel;
using System;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.IO;

namespace SyveTia.ResultProcessor
{
    internal class GeneralResultParser : ILockingResultParser
    {
        /// <summary>
        /// Parses the XML once only to obtain the customer key, then builds a fresh CustomerInfo
        /// and runs the full pipeline with it.
        /// </summary>
        public bool Process(string xmlResult)
        {
            XmlDocument fileDoc = new XmlDocument();
            XmlDocumentHelper.LoadXmlContent(fileDoc, xmlResult);
            return this.Process(xmlResult, new ResultProcessInfo.CustomerInfo(ResultProcessInfo.GetCustomerKey(fileDoc)));
        }

        /// <summary>
        /// Returns true only when every stage has filled its slot on ci.CurrentlyProcessedFile. Any
        /// exception that escapes the stages is logged with its message only, and the method
        /// returns false.
        /// </summary>
        public bool Process(string xmlResult, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                // Initialize signals a parse failure by leaving Document null rather than by
                // throwing, so that null is checked right away.
                this.Initialize(xmlResult, ci);
                if (ci.CurrentlyProcessedFile.Document == null) return false;
                using (var ctx = ReportingServiceController.Current.CreateReportingDBContext())
                {
                    // The stages must run in this order: the database and task stages read
                    // CustomerMasterData.ID, and the raw result stage reads the IDs of both the
                    // database and task records.
                    this.ExecCustomerMasterData(ctx, ci);
                    if (ci.CurrentlyProcessedFile.CustomerMasterData == null) return false;
                    this.ExecDatabaseMasterData(ctx, ci);
                    this.ExecTaskMasterData(ctx, ci);
                    // Both the database and task stages run before this combined check, so a
                    // failed database stage still lets the task record be saved.
                    if (ci.CurrentlyProcessedFile.TaskMasterData == null ||
                        ci.CurrentlyProcessedFile.CurrentDatabaseMasterData == null) return false;
                    // The context is disposed when the using block ends, including on the early
                    // false returns.
                    this.ExecTRawResult(ctx, ci);
                    if (ci.CurrentlyProcessedFile.RawResult == null) return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(String.Format("Failed to process general task result [{0}].", ex.Message));
                return false;
            }
        }

        #region Private Methods
        /// <summary>
        /// Turns an initialization exception into a null Document after logging it, so Process and
        /// every stage can use a plain null check instead of handling exceptions.
        /// </summary>
        private void Initialize(string xmlResult, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                ci.InitializeCurrentlyProcessedFile(xmlResult);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                ci.CurrentlyProcessedFile.Document = null;
            }
        }

        /// <summary>
        /// Finds the customer row keyed by the pair of system number and installation number, or
        /// inserts one built from the SpecialInfo elements.
        /// </summary>
        private void ExecCustomerMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                if (ci.CurrentlyProcessedFile.Document == null) return;
                LogManager.Logger.Debug("Processing customer master data ...");
                // A missing attribute or element leaves its key as an empty string, so the lookup
                // and any new row then use an empty value.
                string systemNumber = String.Empty;
                string installationNumber = String.Empty;

                XmlNode node = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@SystemNumber");
                if (node != null) systemNumber = node.InnerText;
                node = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/InstallationNumber");
                if (node != null) installationNumber = node.InnerText;
                var data = ctx.S_CustomerMasterData.FirstOrDefault(o => o.SystemNumber == systemNumber && o.InstallationNumber == installationNumber);
                if (data == null)
                {
                    // Try to create data, if possible.
                    try
                    {
                        string customerName = String.Empty;
                        string hardwareKey = String.Empty;
                        string b1Version = String.Empty;
                        string rspVersion = String.Empty;
                        // Starts at the current time so that a missing LastReportUpload element
                        // still gives a defined UpdateOn.
                        DateTime lastReportUploadDate = DateTime.Now;
                        node = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/CustomerName");
                        if (node != null) customerName = node.InnerText.Trim();
                        node = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/HardwareKey");
                        if (node != null) hardwareKey = node.InnerText.Trim();
                        node = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/LastReportUpload");
                        if (node != null)
                        {
                            // The "Start:" prefix is removed before parsing with the current
                            // culture. TryParseExact overwrites the out variable with its default
                            // value on failure, so the ternary puts the current time back in that
                            // case.
                            lastReportUploadDate =
                                DateTime.TryParseExact(
                                    node.InnerText.Replace("Start:", String.Empty).Trim(),
                                    "yyyy-MM-ddTHH:mm:ss",
                                    null,
                                    System.Globalization.DateTimeStyles.None,
                                    out lastReportUploadDate) ? lastReportUploadDate : DateTime.Now;                                
                        }
                        node = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/B1Version");
                        if (node != null) b1Version = node.InnerText.Trim();
                        node = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task");
                        if (node != null)
                        {
                            XmlAttribute attrib = node.Attributes["RSPVersion"];
                            if (attrib != null) rspVersion = attrib.Value.Trim();
                        }
                        // The new row takes UpdateOn from the reported upload time, not from the
                        // processing time.
                        data = new S_CustomerMasterData()
                            {
                                SystemNumber = systemNumber,
                                CustomerName = customerName,
                                InstallationNumber = installationNumber,
                                HardwareKey = hardwareKey,
                                UpdateOn = lastReportUploadDate,
                                UpdateBy = String.Empty,
                                B1Version = b1Version,
                                RSPVersion = rspVersion,
                                SDKVersion = String.Empty
                            };
                        ctx.AddToS_CustomerMasterData(data);
                        ctx.SaveChanges();
                    }
                    catch
                    {
                        // Detaching removes the pending insert from the shared context, so later
                        // SaveChanges calls in the other stages do not attempt it again.
                        // CustomerMasterData is then set to null, which makes Process stop.
                        LogManager.Logger.Info("Entry of given SystemNumber, InstallationNumber does not exist in S_CustomerMasterData and task result doesn't contain all necessary data to create new record. File is skipped.");
                        if (data != null)
                        {
                            ctx.Detach(data);
                            data = null;
                        }
                    }
                }
                ci.CurrentlyProcessedFile.CustomerMasterData = data;
                LogManager.Logger.Debug("Customer master data processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Customer master data processing failed.", ex);
            }
        }

        /// <summary>
        /// Resolves the server record by customer ID alone, taking the first match, then resolves
        /// the database record by that server's ID and the DBName element. Either record is created
        /// with "NA" placeholders when it is missing.
        /// </summary>
        private void ExecDatabaseMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                if (ci.CurrentlyProcessedFile.Document == null) return;
                LogManager.Logger.Debug("Processing database (server) master data ...");
                // If DBName is absent, the lookup and any new record use an empty database name.
                string currentDBName = String.Empty;
                XmlNode node = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/DBName");
                if (node != null) currentDBName = node.InnerText.Trim();

                // Database Server data 
                var dbS = ctx.S_DatabaseServerMasterData.FirstOrDefault(o => o.CustomerID == ci.CurrentlyProcessedFile.CustomerMasterData.ID);
                if (dbS == null)
                {
                    // Try to create data, if possible.
                    try
                    {
                        // The entity is added to the context before its properties are set; the
                        // values are written by SaveChanges, so setting them after AddTo still
                        // persists them.
                        dbS = new S_DatabaseServerMasterData();
                        ctx.AddToS_DatabaseServerMasterData(dbS);
                        dbS.CustomerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID;
                        dbS.DatabaseType = "NA";
                        // DBVersion is the only server field taken from the XML; all the others
                        // are fixed "NA" placeholders.
                        node = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/DBVersion");
                        if (node == null) dbS.Version = "NA";
                        else dbS.Version = node.InnerText.Trim();
                        dbS.Language = "NA";
                        dbS.MemoryAllocated = "NA";
                        dbS.Collation = "NA";
                        dbS.DefaultIndexFillFactor = "NA";
                        dbS.MinimumServerMemory = "NA";
                        dbS.MaximumServerMemory = "NA";
                        ctx.SaveChanges();
                    }
                    catch
                    {
                        if (dbS != null)
                        {
                            ctx.Detach(dbS);
                            dbS = null;
                        }
                    }
                }

                if (dbS == null)
                {
                    LogManager.Logger.Warning(String.Format("Entry [CustomerID={0}] does not exist in S_DatabaseServerMasterData and there is not enough data in XML to create new record.", ci.CurrentlyProcessedFile.CustomerMasterData.ID));
                }

                // Database Master data
                var dbM = ctx.S_DatabaseMasterData.FirstOrDefault(o => o.DatabaseServerID == dbS.ID && o.DatabaseName == currentDBName);
                if (dbM == null)
                {
                    // Try to create data, if possible.
                    try
                    {
                        dbM = new S_DatabaseMasterData();
                        ctx.AddToS_DatabaseMasterData(dbM);
                        dbM.DatabaseName = currentDBName;
                        dbM.Type = "NA";
                        dbM.DatabaseServerID = dbS.ID;
                        // Version and Collation are copied from the server record, so a newly
                        // created server gives the database a Collation of "NA".
                        dbM.Version = dbS.Version;
                        dbM.SystemType = "NA";
                        dbM.DataFileSize = "NA";
                        dbM.LogFileSize = "NA";
                        dbM.RecoveryModel = "NA";
                        dbM.Parametrization = "NA";
                        dbM.Collation = dbS.Collation;
                        dbM.BackupCount = "NA";
                        ctx.SaveChanges();
                    }
                    catch
                    {
                        // Same detach-on-failure rule as the customer stage: the shared context
                        // must not keep a pending insert that failed.
                        if (dbM != null)
                        {
                            ctx.Detach(dbM);
                            dbM = null;
                        }
                    }

                    if (dbM == null)
                    {
                        LogManager.Logger.Warning(String.Format("Entry [ID={0}, DatabaseName={1}] does not exist in S_DatabaseMasterData and there is not enough data in XML to create new record.", dbS.ID, currentDBName));
                    }
                }
                ci.CurrentlyProcessedFile.CurrentDatabaseMasterData = dbM;
                LogManager.Logger.Debug("Database (server) master data processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Database (server) master data processing failed.", ex);
            }
        }

        /// <summary>
        /// Upserts the task record keyed by customer ID, task GUID and version, and refreshes its
        /// descriptive fields on every run.
        /// </summary>
        private void ExecTaskMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_TaskMasterData data = null;
            try
            {
                if (ci.CurrentlyProcessedFile.Document == null) return;

                // These start as empty strings because they are passed by ref, which requires them
                // to be definitely assigned.
                string taskGuid = String.Empty;
                string version = String.Empty;
                string priority = String.Empty;
                string category = String.Empty;
                string taskName = String.Empty;

                XmlNode taskNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task");
                if (taskNode == null)
                {
                    LogManager.Logger.Error(String.Format("Task node is missing. [{0}]", ci.CurrentlyProcessedFile.Document.InnerXml));
                    return;
                }

                SSRResultParser.ReadAttribute(taskNode, "GUID", ref taskGuid);
                SSRResultParser.ReadAttribute(taskNode, "Name", ref taskName);
                SSRResultParser.ReadAttribute(taskNode, "Category", ref category);
                SSRResultParser.ReadAttribute(taskNode, "Priority", ref priority);
                SSRResultParser.ReadAttribute(taskNode, "Version", ref version);

                // A new GUID or version for the same customer creates a separate row, so each task
                // version has its own record.
                data = ctx.S_TaskMasterData.FirstOrDefault(o => o.CustomerID == ci.CurrentlyProcessedFile.CustomerMasterData.ID && o.TaskGUID == taskGuid && o.Version == version);
                if (data == null)
                {
                    data = new S_TaskMasterData()
                    {
                        CustomerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID,
                        TaskGUID = taskGuid,
                        Version = version
                    };
                    ctx.AddToS_TaskMasterData(data);
                }

                // These fields are overwritten even on an existing row, so the latest processed
                // file sets the name, category and priority.
                data.TaskName = taskName;
                data.Category = category;
                data.Priority = priority;
                // 9xxxxxxxxxxxxxxx identifies special task. S as Standard, P as Practical
                data.Provider = taskGuid.StartsWith("9") ? "P" : "S";

                ctx.SaveChanges();
                ci.CurrentlyProcessedFile.TaskMasterData = data;
                LogManager.Logger.Debug("Task master data processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Task master data processing failed.", ex);
                // Detaching on failure drops both a new unsaved row and any pending edits to an
                // existing row from the shared context.
                if (data != null) ctx.Detach(data);
            }
        }

        /// <summary>
        /// Keeps one raw result row per pair of database and task, so processing the same task for
        /// the same database again overwrites the earlier row.
        /// </summary>
        private void ExecTRawResult(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            T_RawResult data = null;
            try
            {
                if (ci.CurrentlyProcessedFile.Document == null) return;
                LogManager.Logger.Debug("Processing task raw result ...");
                string taskResult = String.Empty;
                XmlNode taskNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task");
                // The Result attribute becomes ResultStatus; its variable starts empty because it
                // is passed by ref.
                SSRResultParser.ReadAttribute(taskNode, "Result", ref taskResult);


                data = ctx.T_RawResult.FirstOrDefault(o => o.DatabaseID == ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID && o.TaskID == ci.CurrentlyProcessedFile.TaskMasterData.ID);
                if (data == null)
                {
                    data = new T_RawResult()
                        {
                            DatabaseID = ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID,
                            TaskID = ci.CurrentlyProcessedFile.TaskMasterData.ID
                        };
                    ctx.AddToT_RawResult(data);
                }

                // RSPVersion comes from the customer master row, which may be an existing row and
                // so need not match the RSPVersion attribute of this file.
                data.RSPVersion = ci.CurrentlyProcessedFile.CustomerMasterData.RSPVersion;
                data.ResultStatus = taskResult;
                // Timestamp records the processing time, unlike the customer UpdateOn, which comes
                // from the XML.
                data.Timestamp = DateTime.Now;
                // Stores the whole root element as XML, so the row keeps the complete task result
                // and not only the parsed fields.
                data.XmlData = ci.CurrentlyProcessedFile.Document.DocumentElement.OuterXml;
                // Keeps only the file name without directory or extension, for example
                // "results/task1.xml" becomes "task1".
                data.HtmlFilePath = Path.GetFileNameWithoutExtension(ci.CurrentlyProcessedFile.FilePath);
                
                ctx.SaveChanges();
                // RawResult is set only after a successful save, and Process uses it as the final
                // success signal.
                ci.CurrentlyProcessedFile.RawResult = data;
                LogManager.Logger.Debug("Task raw result processed successfully.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Task raw result processing failed.", ex);
                if (data != null) ctx.Detach(data);
            }
        }

        #endregion
    }
}
