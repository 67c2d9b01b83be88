/*
 * Reads a status report result, an XML document rooted at a Task element, and writes its content
 * into reporting database tables through Entity Framework. Process loads the document via
 * Initialize, then calls ProcessOneTable for a fixed list of table types; each handler queries the
 * document with XPath and inserts or updates rows. Master-data handlers store their saved entities
 * on ci.CurrentlyProcessedFile, and later handlers use those IDs as foreign keys, so the call
 * order matters. Each handler logs and absorbs its own exceptions, detaching the entity it was
 * working on. Fixed-column steps use the ReadColumn helpers; other steps go through
 * AddNewGeneralCustomerData<T>, which maps columns to properties by reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using System.Threading.Tasks;
using SyveTia.ResultProcessor;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Data;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using WelriVel;



namespace SyveTia.ResultProcessor
{
    /// <summary>
    /// The class declares no fields. All state for one result lives on the CustomerInfo passed
    /// through every method, mainly ci.CurrentlyProcessedFile, which carries the parsed document
    /// and the master-data entities saved so far. Any caller that reuses a CustomerInfo therefore
    /// also reuses those entities.
    /// </summary>
    public class SSRResultParser : ILockingResultParser, IResultParser
    {
        #region result enums: ReadColumnResultEnum
        /// <summary>
        /// Outcome of the ReadColumn overloads. Every caller in this class ignores the returned
        /// value and relies on what the ref argument holds afterwards. When the column is missing
        /// the argument keeps the default the caller chose. When parsing fails, TryParse has
        /// already overwritten it.
        /// </summary>
        public enum ReadColumnResultEnum
        {
            /// <summary>
            /// Not returned by any ReadColumn overload shown here.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// Also returned when the row node itself is null, not only for a blank column name.
            /// </summary>
            InvalidColumnName = 1,
            ColumnNotFound = 2,
            /// <summary>
            /// Returned after TryParse or TryParseExact has failed. By then the ref value has been
            /// reset to 0 for numbers or DateTime.MinValue for dates, not left at the caller's
            /// default.
            /// </summary>
            ParseError = 3,
            OK = 4
        }
        #endregion // result enums: ReadColumnResultEnum

        #region Process(String xmlResult)
        /// <summary>
        /// The XmlDocument built here is used only to read the customer key for a new CustomerInfo.
        /// The raw string, not this document, is handed to the other overload, which prepares the
        /// document on ci itself.
        /// </summary>
        public Boolean Process(string xmlResult)
        {
            XmlDocument doc = new XmlDocument();
            XmlDocumentHelper.LoadXmlContent(doc, xmlResult);

            return Process(xmlResult, new ResultProcessInfo.CustomerInfo(ResultProcessInfo.GetCustomerKey(doc)));
        }
        #endregion // Process(String xmlResult)

        #region Process(String xmlResult, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Returns false when the document could not be prepared or when an exception escapes
        /// outside the handlers. Otherwise it returns true, even when individual handlers logged
        /// failures. It also returns true early when the current database or customer master data
        /// is missing after the master-data block.
        /// </summary>
        public Boolean Process(string xmlResult, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                // Initialize swallows its own exceptions and signals failure only by leaving
                // Document null. The null check that follows is therefore the only way an
                // initialization failure turns into a false result.
                this.Initialize(xmlResult, ci);

                //SSR results are not returned in XML format!
                //(NON-compressed data exceeds the 16 MB limitation, so the best way was to generate the zip file last.
                //The xml file is generated first.)
                //However, this construct is still required to ensure future compatibilty!
                if ((ci.CurrentlyProcessedFile.Document == null))
                    return false;

                // One context is created per result and disposed when the block ends; every
                // handler shares it. A SaveChanges call in a later handler therefore also writes
                // any change still pending from an earlier one. This is why the handlers detach
                // their entity when they fail.
                using (RSPSrvEntities ctx = ReportingServiceController.Current.CreateReportingDBContext())
                {
                    // ObjectContext.CommandTimeout is in seconds, so each database command may run
                    // for up to three minutes before it fails.
                    ctx.CommandTimeout = 180;

                    // master data:
                    ProcessOneTable(ctx, typeof(S_CustomerMasterData), ci);
                    // The order below is required. The customer row comes first because the
                    // server, task, disk, hardware and software handlers filter on
                    // CustomerMasterData.ID. The server row must precede the database rows, which
                    // use DatabaseServerMasterData.ID. The task row must precede the raw result,
                    // which reads TaskMasterData.ID.
                    ProcessOneTable(ctx, typeof(S_DatabaseServerMasterData), ci);
                    ProcessOneTable(ctx, typeof(S_TaskMasterData), ci);
                    ProcessOneTable(ctx, typeof(S_DatabaseMasterData), ci);

                    // statistics status data:
                    ProcessOneTable(ctx, typeof(S_SystemOverviewStatus), ci);
                    // new: raw result
                    ProcessOneTable(ctx, typeof(T_RawResult), ci);

                    // however, we still haven't processed this step yet
                    // it can be used for ci.CurrentlyProcessedFile.DatabaseMasterDatas
                    if ((ci.CurrentlyProcessedFile.CurrentDatabaseMasterData == null) || (ci.CurrentlyProcessedFile.CustomerMasterData == null))
                        return true;

                    // The data-step handlers from here on read CurrentDatabaseMasterData.ID or
                    // CustomerMasterData.ID without a null check. The early return above is what
                    // guarantees both are set when they run.
                    ProcessOneTable(ctx, typeof(S_Networking), ci);
                    ProcessOneTable(ctx, typeof(S_HardwareInformation), ci);
                    ProcessOneTable(ctx, typeof(S_RSPStatus), ci);
                    ProcessOneTable(ctx, typeof(S_DiskSpace), ci);
                    ProcessOneTable(ctx, typeof(S_SoftwareUpdates), ci);
                    ProcessOneTable(ctx, typeof(S_ContentUpload), ci);
                    ProcessOneTable(ctx, typeof(S_Addon), ci);
                    ProcessOneTable(ctx, typeof(S_B1BizSettings), ci);
                    ProcessOneTable(ctx, typeof(S_B1Inventory), ci);
                    ProcessOneTable(ctx, typeof(S_B1UpdateHistory), ci);
                    ProcessOneTable(ctx, typeof(S_DocumentStatistics), ci);
                    ProcessOneTable(ctx, typeof(S_LastRunOfDataArchive), ci);
                    ProcessOneTable(ctx, typeof(S_LastRunOfIVI), ci);
                    ProcessOneTable(ctx, typeof(S_NumberOfFMS), ci);
                    ProcessOneTable(ctx, typeof(S_UDFStatistics), ci);
                    // This runs last because each fixing result row stores
                    // ci.CurrentlyProcessedFile.RawResult.ID, which ExecTRawResult sets.
                    ProcessOneTable(ctx, typeof(S_FixingResult), ci);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, without the stack. Handler failures never
                // reach this catch, because each handler has its own. This catch handles failures
                // of the context itself or of the dispatch.
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error(String.Format("Failed to process system status report task result [{0}].", ex.Message));
                return false;
            }
        }
        #endregion // Process(String xmlResult, ResultProcessInfo.CustomerInfo ci)

        #region Initialize(String xmlResult, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Wraps ci.InitializeCurrentlyProcessedFile so that a failure is logged and marked on the
        /// CustomerInfo instead of thrown to Process.
        /// </summary>
        private void Initialize(String xmlResult, ResultProcessInfo.CustomerInfo ci)
        {
            try
            {
                ci.InitializeCurrentlyProcessedFile(xmlResult);
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error(ex);
                ci.CurrentlyProcessedFile.Document = null; // -> this will cause to rollback of process of the result and it will get retried again..
                return;
            }
        }
        #endregion // Initialize(String xmlResult, ResultProcessInfo.CustomerInfo ci)

        #region ProcessOneTable
        /// <summary>
        /// Dispatches on the type's Name string. The Type objects serve only as keys and are never
        /// instantiated here. A name without a case throws InvalidOperationException, which Process
        /// catches and reports as a false result.
        /// </summary>
        private void ProcessOneTable(RSPSrvEntities ctx, Type tableType, ResultProcessInfo.CustomerInfo ci)
        {
            switch (tableType.Name)
            {
                case "S_CustomerMasterData": this.ExecCustomerMasterData(ctx, ci); break;
                case "S_DatabaseServerMasterData": this.ExecDatabaseServerMasterData(ctx, ci); break;
                case "S_TaskMasterData": this.ExecTaskMasterData(ctx, ci); break;
                case "S_DatabaseMasterData": this.ExecDatabaseMasterData(ctx, ci); break;
                case "S_SystemOverviewStatus": this.ExecOverviewData(ctx, ci); break;
                // Accepted as a no-op so that the name does not fall through to the exception in
                // the default branch.
                case "S_RSPTaskStatus": break;

                //new
                case "T_RawResult": this.ExecTRawResult(ctx, ci); break;

                #region the data step
                // Generic steps pass the exact Step Name attribute to look up in the document. A
                // step whose text differs from these literals finds no rows and is skipped without
                // any change.
                case "S_Networking": this.AddNewGeneralCustomerData<S_Networking>(ctx, ci, "Networking"); break;
                case "S_HardwareInformation": this.AddHardwareInformation(ctx, ci); break;
                case "S_RSPStatus": this.AddNewGeneralCustomerData<S_RSPStatus>(ctx, ci, "Overall Status"); break;
                case "S_DiskSpace": this.AddDiskSpace(ctx, ci); break;
                case "S_SoftwareUpdates": this.AddSoftwareUpdates(ctx, ci); break;
                case "S_ContentUpload": this.AddNewGeneralCustomerData<S_ContentUpload>(ctx, ci, "Content Upload Overview"); break;
                case "S_Addon": this.AddAddons(ctx, ci); break;
                // Seven report steps feed one table. Each call reloads the single S_B1BizSettings
                // row for the current customer or database. The first call creates and saves it,
                // and the later calls find it again and write their own columns onto it. The seven
                // steps merge into one row, and a column name repeated across steps keeps the
                // value from the later step.
                case "S_B1BizSettings":
                    this.AddNewGeneralCustomerData<S_B1BizSettings>(ctx, ci, "Business Settings");
                    this.AddNewGeneralCustomerData<S_B1BizSettings>(ctx, ci, "Industry Solution");
                    this.AddNewGeneralCustomerData<S_B1BizSettings>(ctx, ci, "Statistics - Customization");
                    this.AddNewGeneralCustomerData<S_B1BizSettings>(ctx, ci, "Statistics - Users");
                    this.AddNewGeneralCustomerData<S_B1BizSettings>(ctx, ci, "Statistics - Master data");
                    this.AddNewGeneralCustomerData<S_B1BizSettings>(ctx, ci, "Statistics - UDO Usage");
                    this.AddNewGeneralCustomerData<S_B1BizSettings>(ctx, ci, "XL Reporter usage");
                    break;
                case "S_B1Inventory": this.AddNewGeneralCustomerData<S_B1Inventory>(ctx, ci, "Statistics - Inventory"); break;
                case "S_B1UpdateHistory": this.AddUpdateHistory(ctx, ci); break;
                case "S_DocumentStatistics": this.AddNewGeneralCustomerData<S_DocumentStatistics>(ctx, ci, "Statistics - Documents"); break;
                case "S_LastRunOfDataArchive": this.AddNewGeneralCustomerData<S_LastRunOfDataArchive>(ctx, ci, "Statistics - Last Run Of Data Archiving"); break;
                case "S_LastRunOfIVI": this.AddNewGeneralCustomerData<S_LastRunOfIVI>(ctx, ci, "Statistics - Last Run Of IVI"); break;
                case "S_NumberOfFMS": this.AddNumberOfFMS(ctx, ci); break;
                case "S_UDFStatistics": this.AddUDFStatistics(ctx, ci); break;
                #endregion // the data step

                case "S_FixingResult": this.ExecFixingResult(ctx, ci); break;

                // Also reached for any new table type added to Process without a matching case
                // here.
                default: throw new InvalidOperationException(String.Format("Processing of table '{0}' is not supported.", tableType.Name));
            }
        }
        #endregion // ProcessOneTable

        #region ExecCustomerMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Inserts or updates one S_CustomerMasterData row, keyed by the report's system number and
        /// installation number. It stores the saved row on
        /// ci.CurrentlyProcessedFile.CustomerMasterData, which nearly every later handler needs.
        /// </summary>
        private void ExecCustomerMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_CustomerMasterData entity = null;

            try
            {
                // Each handler repeats this guard although Process already checks Document. Each
                // handler can therefore be called on its own without failing on a null document.
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing customer master data ...");
                // These defaults are stored as they stand when the matching node is absent: empty
                // strings and zero counts.
                String SystemNumber = String.Empty;
                String InstallationNumber = String.Empty;
                String HardwareKey = String.Empty;
                String B1Version = String.Empty;
                String RSPVersion = String.Empty;
                String SDKVersion = String.Empty;
                String B1PatchLevel = String.Empty;
                int CountryID = 0;
                int SSRCount = 0;
                int TaskCount = 0;

                // DateTime.Now is the fallback when GenerateTime or EndTime is missing. LastTaskDT
                // is never read from the document, so it always ends up as the processing time.
                DateTime BeginningOfWork = DateTime.Now;
                DateTime LastTaskDT = DateTime.Now;
                DateTime EndOfWork = DateTime.Now;

                // The paths have no leading slash and are evaluated from the document node, so
                // they only match when the root element is Task. SystemNumber and
                // InstallationNumber are not trimmed, and they are later used as the lookup key as
                // stored.
                XmlNode xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@SystemNumber");
                if (xNode != null) SystemNumber = xNode.InnerText;

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/InstallationNumber");
                if (xNode != null) InstallationNumber = xNode.InnerText;

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/HardwareKey");
                if (xNode != null) HardwareKey = xNode.InnerText;

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/B1Version");
                if (xNode != null) B1Version = xNode.InnerText;

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@RSPVersion");
                if (xNode != null) RSPVersion = xNode.InnerText.Trim();

                // SelectSingleNode returns the first match in document order, so only the first
                // row of the server software step supplies the SDK version.
                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/Steps/Step[@Name='SAP JalbeVio Software Information - Server']/Result/Row/Column[@Name = 'SDK Version']");
                if (xNode != null) SDKVersion = xNode.InnerText.Trim();

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/Steps/Step[@Name='SAP JalbeVio Software Information - Server']/Result/Row/Column[@Name = 'B1 Release Version']");
                // The "PL" search is case-sensitive: "9.3 pl10" has no match and stores an empty
                // patch level. Text ending in "PL" also yields an empty string, because Take(2)
                // gets nothing after it.
                if (xNode != null)
                {
                    // Takes up to two characters after the first "PL". For "9.3 PL10" the result
                    // is "10", and for "9.3 PL5" it is "5".
                    B1PatchLevel = xNode.InnerText.Trim().Contains("PL") ? new String(xNode.InnerText.Trim().Substring(xNode.InnerText.Trim().IndexOf("PL") + 2).Take(2).ToArray()) : String.Empty;
                }

                // TaskCount is the number of rows in the tasks overview step, for example 12 rows
                // give 12. When the step is absent it stays 0.
                XmlNodeList xNodes = ci.CurrentlyProcessedFile.Document.SelectNodes("Task/Steps/Step[@Name='Tasks Overview']/Result/Row");
                if (xNodes != null)
                {
                    TaskCount = xNodes.Count;
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/GenerateTime");
                if (xNode != null)
                {
                    // The format depends on whether the text contains a "T". With one, the date
                    // and time are joined by a literal T; otherwise they are separated by a space.
                    // Any other shape, such as fractional seconds or an offset, makes ParseExact
                    // throw. The outer catch then abandons the whole customer step.
                    BeginningOfWork = DateTime.ParseExact(xNode.InnerText.Trim(), (xNode.InnerText.IndexOf("T") != -1) ? "yyyy-MM-ddTHH:mm:ss" : "yyyy-MM-dd HH:mm:ss", new CultureInfo("en-US", false).DateTimeFormat);
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/EndTime");
                if (xNode != null)
                {
                    EndOfWork = DateTime.ParseExact(xNode.InnerText.Trim(), (xNode.InnerText.IndexOf("T") != -1) ? "yyyy-MM-ddTHH:mm:ss" : "yyyy-MM-dd HH:mm:ss", new CultureInfo("en-US", false).DateTimeFormat);
                }


                // The Localization column's trimmed text is matched against D_Country.CountryCode.
                // An unmatched code quietly leaves CountryID at 0. The catch and its warning only
                // run when the query itself throws.
                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/Steps/Step[@Name='Business Settings']/Result/Row/Column[@Name = 'Localization']");
                if (xNode != null)
                {
                    try
                    {
                        //get current country ID from D_Country Table:
                        D_Country country = ctx.D_Country.FirstOrDefault(o => o.CountryCode == xNode.InnerText.Trim());
                        if (country != null)
                        {
                            CountryID = country.ID;
                        }
                    }
                    catch
                    {
                        BELTARIA.Agent.Common.Logging.LogManager.Logger.Warning("Country Code: [" + xNode.InnerText.Trim() + "] not found");
                    }
                }

                // The lookup key is the pair of numbers. When both nodes are missing, every such
                // report updates the one row whose two numbers are empty.
                entity = ctx.S_CustomerMasterData.FirstOrDefault(o => o.SystemNumber == SystemNumber && o.InstallationNumber == InstallationNumber);

                if (entity == null)
                {
                    // The company name is set only when the row is created. Later reports never
                    // change the stored customer name.
                    String CustomerName = String.Empty;

                    xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/Steps/Step[@Name='Business Settings']/Result/Row/Column[@Name = 'Company Name']");
                    if (xNode != null)
                    {
                        CustomerName = xNode.InnerText;
                    }

                    entity = new S_CustomerMasterData()
                    {
                        SystemNumber = SystemNumber,
                        InstallationNumber = InstallationNumber,
                        CustomerName = CustomerName
                    };
                    ctx.AddToS_CustomerMasterData(entity);
                }
                else
                {
                    // SSRCount counts reports seen after the first. A stored 4 becomes 5, a stored
                    // null becomes 1, and a newly created row is saved with 0.
                    if (entity.SSRCount != null)
                    {
                        SSRCount = (int)entity.SSRCount;
                    }
                    SSRCount++;
                }

                // Every field below is overwritten on each report. UpdateOn takes the report's end
                // time rather than the processing time, and LastSSRDT takes the report's generate
                // time.
                entity.CountryID = CountryID;
                entity.HardwareKey = HardwareKey;
                entity.UpdateOn = EndOfWork;
                entity.UpdateBy = "";
                entity.B1Version = B1Version;
                entity.RSPVersion = RSPVersion;
                entity.SDKVersion = SDKVersion;
                entity.B1PatchLevel = B1PatchLevel;
                entity.SSRCount = SSRCount;
                entity.LastSSRDT = BeginningOfWork;
                entity.TaskCount = TaskCount;
                entity.LastTaskDT = LastTaskDT;

                // The row must be saved before it is placed on ci, because later handlers use its
                // ID as a foreign key in their queries and new rows.
                ctx.SaveChanges();

                //since ctx was disposed, decided to reuse entity for relationship connection only:
                ci.CurrentlyProcessedFile.CustomerMasterData = entity;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Customer master data processed successfully.");
            }
            catch (Exception ex)
            {
                // When this step fails, ci keeps whatever CustomerMasterData it had before. If
                // none was set, the next handlers fail on the null reference inside their own
                // catch blocks.
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Customer master data processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                    ctx.Detach(entity);
            }
        }
        #endregion // ExecCustomerMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region ExecDatabaseServerMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Keeps one S_DatabaseServerMasterData row per customer, because the lookup uses
        /// CustomerID only. All eight values come from the first row of the Database Server step,
        /// untrimmed, with empty strings for missing columns.
        /// </summary>
        private void ExecDatabaseServerMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_DatabaseServerMasterData entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing database server master data ...");
                String strDBType = String.Empty;
                String strDBVersion = String.Empty;
                String strDBLanguage = String.Empty;
                String strMemoryAllocated = String.Empty;
                String strCollation = String.Empty;
                String strDefaultIndexFillFactor = String.Empty;
                String strMinimumServerMemory = String.Empty;
                String strMaximumServerMemory = String.Empty;
                // {0} receives the column's Name attribute, so each String.Format below picks one
                // column of the first matching row.
                String xpath = "Task/Steps/Step[@Name='Database Server']/Result/Row/Column[@Name = '{0}']";

                XmlNode xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(String.Format(xpath, "DB Type"));
                if (xNode != null)
                {
                    strDBType = xNode.InnerText;
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(String.Format(xpath, "DB Version"));
                if (xNode != null)
                {
                    strDBVersion = xNode.InnerText;
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(String.Format(xpath, "DB Language"));
                if (xNode != null)
                {
                    strDBLanguage = xNode.InnerText;
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(String.Format(xpath, "Memory Allocated"));
                if (xNode != null)
                {
                    strMemoryAllocated = xNode.InnerText;
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(String.Format(xpath, "Collation"));
                if (xNode != null)
                {
                    strCollation = xNode.InnerText;
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(String.Format(xpath, "Default Index Fill Factor"));
                if (xNode != null)
                {
                    strDefaultIndexFillFactor = xNode.InnerText;
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(String.Format(xpath, "Minimum Server Memory (MB)"));
                if (xNode != null)
                {
                    strMinimumServerMemory = xNode.InnerText;
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode(String.Format(xpath, "Maximum Server Memory (MB)"));
                if (xNode != null)
                {
                    strMaximumServerMemory = xNode.InnerText;
                }

                // Needs CustomerMasterData on ci. Without it, this line throws, and the catch
                // below logs the failure.
                entity = ctx.S_DatabaseServerMasterData.FirstOrDefault(o => o.CustomerID == ci.CurrentlyProcessedFile.CustomerMasterData.ID);

                if (entity == null)
                {
                    entity = new S_DatabaseServerMasterData()
                    {
                        CustomerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID
                    };
                    ctx.AddToS_DatabaseServerMasterData(entity);
                }

                entity.DatabaseType = strDBType;
                entity.Version = strDBVersion;
                entity.Language = strDBLanguage;
                entity.MemoryAllocated = strMemoryAllocated;
                entity.Collation = strCollation;
                entity.DefaultIndexFillFactor = strDefaultIndexFillFactor;
                entity.MinimumServerMemory = strMinimumServerMemory;
                entity.MaximumServerMemory = strMaximumServerMemory;

                // Saved before being stored on ci so that ExecDatabaseMasterData, ExecOverviewData
                // and ExecTRawResult can filter on its ID.
                ctx.SaveChanges();

                //since ctx was disposed, decided to reuse entity for relationship connection only:
                ci.CurrentlyProcessedFile.DatabaseServerMasterData = entity;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Database server master data processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Database server master data processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                    ctx.Detach(entity);
            }
        }
        #endregion // ExecDatabaseServerMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region ExecDatabaseMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Inserts or updates one S_DatabaseMasterData row per row of the Database Settings step,
        /// keyed by server ID and database name. The row whose name equals SpecialInfo/DBName
        /// becomes CurrentDatabaseMasterData, and every processed row is collected in
        /// DatabaseMasterDatas.
        /// </summary>
        private void ExecDatabaseMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_DatabaseMasterData entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing database master data ...");
                // The name of the database the report ran against. It is trimmed, and ReadColumn
                // trims DB Name as well, so the equality test below compares trimmed texts.
                String strCurrentDBName = String.Empty;

                XmlNode xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/DBName");
                if (xNode != null)
                {
                    strCurrentDBName = xNode.InnerText.Trim();
                }

                // The list is emptied before the loop so that it holds only the databases of this
                // document, even when the same CustomerInfo was filled before.
                XmlNodeList xNodeList = ci.CurrentlyProcessedFile.Document.SelectNodes("Task/Steps/Step[@Name='Database Settings']/Result/Row");
                if (xNodeList != null)
                {
                    ci.CurrentlyProcessedFile.DatabaseMasterDatas.Clear();
                }

                foreach (XmlNode xn in xNodeList)
                {
                    #region Some string variables
                    String strDBName = String.Empty;
                    String strDBType = String.Empty;
                    String strSystemType = String.Empty;
                    String strRecoveryModel = String.Empty;
                    String strCollation = String.Empty;
                    String strAutoShrink = String.Empty;
                    String strParametrization = String.Empty;
                    String strCompatibilityLevel = String.Empty;
                    String strTriggers = String.Empty;
                    String strDataFilePath = String.Empty;
                    String strDataFileSize = String.Empty;
                    String strLogFilePath = String.Empty;
                    String strLogFileSize = String.Empty;
                    String strDataAutoGrowth = String.Empty;
                    String strLogAutoGrowth = String.Empty;
                    #endregion

                    // ReadColumn trims each value. Missing columns leave the empty default, which
                    // is then stored.
                    ReadColumn(xn, "DB Name", ref strDBName);
                    ReadColumn(xn, "DB Type", ref strDBType);
                    ReadColumn(xn, "System Type", ref strSystemType);
                    ReadColumn(xn, "Recovery Model", ref strRecoveryModel);
                    ReadColumn(xn, "Collation", ref strCollation);
                    ReadColumn(xn, "Auto Shrink", ref strAutoShrink);
                    ReadColumn(xn, "Parametrization", ref strParametrization);
                    ReadColumn(xn, "Compatibility Level", ref strCompatibilityLevel);
                    // The brackets sit inside the quoted XPath literal built by ReadColumn, so
                    // they are matched as plain characters of the column name.
                    ReadColumn(xn, "Trigger[s]", ref strTriggers);
                    ReadColumn(xn, "Data File", ref strDataFilePath);
                    ReadColumn(xn, "Data File Size", ref strDataFileSize);
                    ReadColumn(xn, "Log File", ref strLogFilePath);
                    ReadColumn(xn, "Log File Size", ref strLogFileSize);
                    ReadColumn(xn, "Data Auto Growth", ref strDataAutoGrowth);
                    ReadColumn(xn, "Log Auto Growth", ref strLogAutoGrowth);

                    // A database is identified by its server and its name, so the same name on
                    // another server gets a separate row.
                    entity = ctx.S_DatabaseMasterData.FirstOrDefault(o => o.DatabaseServerID == ci.CurrentlyProcessedFile.DatabaseServerMasterData.ID
                                                                            && o.DatabaseName == strDBName);

                    if (entity == null)
                    {
                        entity = new S_DatabaseMasterData()
                        {
                            DatabaseServerID = ci.CurrentlyProcessedFile.DatabaseServerMasterData.ID,
                            DatabaseName = strDBName
                        };
                        ctx.AddToS_DatabaseMasterData(entity);
                    }

                    entity.Type = strDBType;
                    // The version comes from the customer row's B1Version, not from the database
                    // row, so all databases of one report share it.
                    entity.Version = ci.CurrentlyProcessedFile.CustomerMasterData.B1Version;
                    entity.SystemType = strSystemType;
                    entity.DataFileSize = strDataFileSize;
                    entity.LogFileSize = strLogFileSize;
                    entity.LogFilePath = strLogFilePath;
                    entity.DatabaseFullPath = strDataFilePath;
                    entity.RecoveryModel = strRecoveryModel;
                    entity.Parametrization = strParametrization;
                    entity.Collation = strCollation;
                    entity.CompatibilityLevel = strCompatibilityLevel;
                    entity.AutoShrink = strAutoShrink;
                    entity.Triggers = strTriggers;
                    entity.DataAutoGrowth = strDataAutoGrowth;
                    entity.LogAutoGrowth = strLogAutoGrowth;
                    // Counts the backup-statistic rows for this database whose Result carries
                    // Status='Successful' and stores the count as text. For example, three such
                    // rows store "3", and no rows store "0".
                    entity.BackupCount = ci.CurrentlyProcessedFile.Document.SelectNodes(String.Format("Task/Steps/Step[@Name='Database Backup Statistic']/Result[@Status='Successful']/Row[Column[@Name='DB Name']='{0}']", strDBName)).Count.ToString();



                    // Saved inside the loop so that each entity has its ID before it is stored as
                    // CurrentDatabaseMasterData or added to the list.
                    ctx.SaveChanges();

                    //there can be more db entries in the file!
                    if (strDBName == strCurrentDBName)
                        ci.CurrentlyProcessedFile.CurrentDatabaseMasterData = entity;
                    // and its safer to use List here, since the result list contains ALL levels
                    // but later using of CurrentDatabaseName might be dangerous for multidb installations ...
                    ci.CurrentlyProcessedFile.DatabaseMasterDatas.Add(entity);
                }

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Database master data processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Database master data processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                    ctx.Detach(entity);
            }
        }
        #endregion // ExecDatabaseMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region ExecTaskMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Inserts or updates the S_TaskMasterData row for the task that produced this report,
        /// keyed by customer, GUID and version. A new version of the same GUID therefore gets its
        /// own row.
        /// </summary>
        private void ExecTaskMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_TaskMasterData entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing task master data ...");
                String TaskGuid = String.Empty;
                String Version = String.Empty;
                String Priority = String.Empty;
                String TaskName = String.Empty;
                String Category = String.Empty;
                String strXmlData = String.Empty;

                // All five values are attributes of the root Task element, trimmed; a missing
                // attribute stores an empty string.
                XmlNode xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@GUID");
                if (xNode != null)
                {
                    TaskGuid = xNode.InnerText.Trim();
                }
                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@Name");
                if (xNode != null)
                {
                    TaskName = xNode.InnerText.Trim();
                }
                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@Category");
                if (xNode != null)
                {
                    Category = xNode.InnerText.Trim();
                }
                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@Priority");
                if (xNode != null)
                {
                    Priority = xNode.InnerText.Trim();
                }
                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@Version");
                if (xNode != null)
                {
                    Version = xNode.InnerText.Trim();
                }

                entity = ctx.S_TaskMasterData.FirstOrDefault(o => o.CustomerID == ci.CurrentlyProcessedFile.CustomerMasterData.ID
                                                                        && o.TaskGUID == TaskGuid
                                                                        && o.Version == Version);
                if (entity == null)
                {
                    entity = new S_TaskMasterData()
                    {
                        CustomerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID,
                        TaskGUID = TaskGuid,
                        Version = Version,
                    };
                    ctx.AddToS_TaskMasterData(entity);
                }

                entity.TaskName = TaskName;
                entity.Category = Category;
                entity.Priority = Priority;
                // Provider is decided by the GUID's first character alone. For example, "9AB…"
                // gives "P", while any other first character, or an empty GUID, gives "S".
                entity.Provider = TaskGuid.StartsWith("9") ? "P" : "S";

                ctx.SaveChanges();
                // ExecTRawResult reads this entity's ID as the raw result's TaskID.
                ci.CurrentlyProcessedFile.TaskMasterData = entity;
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Task master data processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Task master data processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                    ctx.Detach(entity);
            }
        }
        #endregion // ExecTaskMasterData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region ExecFixingResult(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// For each row of the corrections step, this updates or creates the named task and then
        /// records that task's health and fixing state for the current database. It reads
        /// CustomerMasterData, CurrentDatabaseMasterData and RawResult from ci, so it must run
        /// after ExecTRawResult.
        /// </summary>
        private void ExecFixingResult(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_TaskMasterData taskEntity = null;
            S_FixingResult entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing fixing result ...");

                // Each row names a task by GUID, Name, Priority and Status. A document without
                // this step yields an empty list, and nothing is written.
                XmlNodeList xNodeList = ci.CurrentlyProcessedFile.Document.SelectNodes("Task/Steps/Step[@Name='Corrections Indicated By Remote Support Platform']/Result/Row");
                foreach (XmlNode xn in xNodeList)
                {
                    String guid = String.Empty;
                    String taskName = String.Empty;
                    String taskPriority = String.Empty;

                    String taskStatus = String.Empty;

                    ReadColumn(xn, "GUID", ref guid);
                    ReadColumn(xn, "Name", ref taskName);
                    ReadColumn(xn, "Priority", ref taskPriority);
                    ReadColumn(xn, "Status", ref taskStatus);

                    #region Update task name and priority
                    // Unlike ExecTaskMasterData, this lookup ignores Version, so it matches
                    // whichever row for this GUID the database returns first.
                    taskEntity = ctx.S_TaskMasterData.FirstOrDefault(t => t.CustomerID == ci.CurrentlyProcessedFile.CustomerMasterData.ID
                                                                        && t.TaskGUID == guid);

                    if (taskEntity == null)
                    {
                        // Tasks known only from this step get "NA" for category and version,
                        // because the row carries neither.
                        taskEntity = new S_TaskMasterData()
                        {
                            TaskGUID = guid,
                            CustomerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID,
                            Category = "NA",
                            Version = "NA"
                        };
                        ctx.AddToS_TaskMasterData(taskEntity);
                    }

                    taskEntity.TaskName = taskName;
                    taskEntity.Priority = taskPriority;
                    taskEntity.Provider = guid.StartsWith("9") ? "P" : "S";

                    ctx.SaveChanges();
                    #endregion

                    #region Parse fixing result
                    // The task row above is saved even when the status is empty. Only the
                    // fixing-result part is skipped for an empty status.
                    taskStatus = taskStatus.Trim();

                    if (!String.IsNullOrEmpty(taskStatus))
                    {
                        String strHealthCheckResult = String.Empty;
                        String strIssueFoundBeforeFixing = String.Empty;
                        String strFixingResult = String.Empty;

                        // Status mapping: Succeeded gives Healthy and No; CorruptionFound gives
                        // Corrupted and Yes; CorruptionFixSucceeded gives Healthy, Yes and a
                        // fixing success. Any other non-empty text gives Failed, with an empty
                        // issue flag and an empty fixing result.
                        switch (taskStatus)
                        {
                            case "Succeeded":
                                strHealthCheckResult = "Healthy";
                                strIssueFoundBeforeFixing = "No";
                                break;
                            case "CorruptionFound":
                                strHealthCheckResult = "Corrupted";
                                strIssueFoundBeforeFixing = "Yes";
                                break;
                            case "CorruptionFixSucceeded":
                                strHealthCheckResult = "Healthy";
                                strIssueFoundBeforeFixing = "Yes";
                                strFixingResult = "Suceed";
                                break;
                            default:
                                strHealthCheckResult = "Failed";
                                break;
                        }

                        // There is one fixing result per database and task. Repeated reports
                        // update the same row instead of adding history.
                        entity = ctx.S_FixingResult.FirstOrDefault(fr => fr.DatabaseID == ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID
                                                                    && fr.TaskID == taskEntity.ID);

                        if (entity == null)
                        {
                            entity = new S_FixingResult()
                                {
                                    DatabaseID = ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID,
                                    TaskID = taskEntity.ID
                                };
                            ctx.AddToS_FixingResult(entity);
                        }
                        else
                        {
                            // A stored success ("Suceed" from this parser, "Succeed" from the
                            // healing parser) is kept only while the database is still reported
                            // as healthy. Every other case overwrites FixingResult with this
                            // report's value, which may be empty.
                            if (strHealthCheckResult == "Healthy" && IsStoredFixSuccess(entity.FixingResult))
                            {
                                strFixingResult = entity.FixingResult;
                            }
                        }

                        // Example: a stored "Suceed" followed by a Succeeded status keeps "Suceed"
                        // and sets Healthy and No. A later CorruptionFound sets Corrupted and Yes
                        // and clears FixingResult to an empty string.
                        entity.HealthCheckResult = strHealthCheckResult;
                        entity.IssueFoundBeforeFixing = strIssueFoundBeforeFixing;
                        entity.FixingResult = strFixingResult;
                        // Links the fixing state to the raw result row of this report. If
                        // RawResult was not set, this line throws and the catch ends the step.
                        entity.ResultID = ci.CurrentlyProcessedFile.RawResult.ID;

                        ctx.SaveChanges();
                    }
                    #endregion

                }

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Fixing result processed successfully.");
            }
            catch (Exception ex)
            {
                // Both variables keep their values across loop iterations, so the entity detached
                // here comes from the most recent row that reached its assignment. The rows after
                // the failing one are not processed.
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Fixing result processing failed.", ex);
                // detach, since it might be invalid...

                if (entity != null) ctx.Detach(entity);
                else if (taskEntity != null) ctx.Detach(taskEntity);
            }
        }
        #endregion // ExecFixingResult(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region AddUDFStatistics(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Inserts or updates one S_UDFStatistics row per table ID of the current database and
        /// stores the two counts as text.
        /// </summary>
        private void AddUDFStatistics(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_UDFStatistics entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing UDF statistics ...");

                XmlNodeList xNodeList = ci.CurrentlyProcessedFile.Document.SelectNodes("Task/Steps/Step[@Name='Customization-Number of UDFs per table']/Result/Row");
                foreach (XmlNode xn in xNodeList)
                {
                    String strTableID = String.Empty;
                    // A missing column stores "-1". A column that is present but not an integer
                    // stores "0", because TryParse resets the value on failure. For example, "12"
                    // stores "12" and "abc" stores "0".
                    int udfCount = -1;
                    int udfTotalSize = -1;

                    ReadColumn(xn, "TableID", ref strTableID);
                    ReadColumn(xn, "UDFs per table", ref udfCount);
                    ReadColumn(xn, "Total UDFs size per table", ref udfTotalSize);

                    // The key is database plus table ID, so a table missing from a later report
                    // keeps its older row.
                    entity = ctx.S_UDFStatistics.FirstOrDefault(udfs => udfs.DatabaseID == ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID
                                                                            && udfs.TableID == strTableID);

                    if (entity == null)
                    {
                        entity = new S_UDFStatistics()
                        {
                            DatabaseID = ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID,
                            TableID = strTableID
                        };
                        ctx.AddToS_UDFStatistics(entity);
                    }

                    entity.Timestamp = DateTime.Now;
                    entity.UDFCount = udfCount.ToString();
                    entity.UDFTotalSize = udfTotalSize.ToString();

                    ctx.SaveChanges();
                }

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("UDF statistics processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("UDF statistics processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                {
                    ctx.Detach(entity);
                }
            }
        }
        #endregion // AddUDFStatistics(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region AddNumberOfFMS(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Inserts or updates one S_NumberOfFMS row per form ID of the current database. The count
        /// is stored as text with the same -1 and 0 fallbacks as the UDF counts.
        /// </summary>
        private void AddNumberOfFMS(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_NumberOfFMS entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing Formatted searches ...");

                XmlNodeList xNodeList = ci.CurrentlyProcessedFile.Document.SelectNodes("Task/Steps/Step[@Name='Customization-Number of Formated Searches']/Result/Row");
                foreach (XmlNode xn in xNodeList)
                {
                    String formID = String.Empty;
                    int numberOfFormID = -1;

                    ReadColumn(xn, "Form ID", ref formID);
                    // The "Number of Form ID" text must be a plain integer. Otherwise the stored
                    // count is "0".
                    ReadColumn(xn, "Number of Form ID", ref numberOfFormID);
                    entity = ctx.S_NumberOfFMS.FirstOrDefault(nofms => nofms.DatabaseID == ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID
                                                                            && nofms.FormID == formID);

                    if (entity == null)
                    {
                        entity = new S_NumberOfFMS()
                        {
                            DatabaseID = ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID,
                            FormID = formID
                        };
                        ctx.AddToS_NumberOfFMS(entity);
                    }

                    entity.Count = numberOfFormID.ToString();

                    ctx.SaveChanges();
                }

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Formatted searches processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Formatted searches processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                {
                    ctx.Detach(entity);
                }
            }
        }
        #endregion // AddNumberOfFMS(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region AddAddons(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Replaces all add-on rows of the current database with those in this report: it deletes
        /// and saves first, then inserts each row.
        /// </summary>
        private void AddAddons(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_Addon entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing the add-on step ...");

                // The deletion is committed before any insert. If an insert fails afterwards, the
                // table keeps only the rows inserted up to that point.
                ctx.S_Addon.Where(a => a.DatabaseID == ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID).ToList().ForEach(a => ctx.S_Addon.DeleteObject(a));
                ctx.SaveChanges();


                XmlNodeList xNodeList = ci.CurrentlyProcessedFile.Document.SelectNodes("Task/Steps/Step[@Name='Installed Add-Ons']/Result/Row");
                foreach (XmlNode xn in xNodeList)
                {
                    String strAddonsName = String.Empty;
                    String strProviderName = String.Empty;
                    String strAddonsVersion = String.Empty;

                    ReadColumn(xn, "Add-On Name", ref strAddonsName);
                    ReadColumn(xn, "Provider Name", ref strProviderName);
                    ReadColumn(xn, "Add-On Version", ref strAddonsVersion);

                    // Each add-on is inserted without a lookup, so duplicate rows in the report
                    // become duplicate database rows. The provider name is stored in Namespace.
                    entity = new S_Addon()
                    {
                        DatabaseID = ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID,
                        AddonName = strAddonsName,
                        Timestamp = DateTime.Now,
                        Namespace = strProviderName,
                        AddonVersion = strAddonsVersion
                    };
                    ctx.AddToS_Addon(entity);

                    ctx.SaveChanges();
                }

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Add-on step processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Add-on step processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                {
                    ctx.Detach(entity);
                }
            }
        }
        #endregion // AddAddons(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region AddUpdateHistory(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Replaces the upgrade history of the current database. Existing rows are deleted and
        /// saved, then each Upgrade History row is inserted.
        /// </summary>
        private void AddUpdateHistory(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_B1UpdateHistory entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing update history ...");

                // As with add-ons, the deletion is saved before the inserts begin.
                ctx.S_B1UpdateHistory.Where(uh => uh.DatabaseID == ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID).ToList().ForEach(uh => ctx.S_B1UpdateHistory.DeleteObject(uh));
                ctx.SaveChanges();

                XmlNodeList xNodeList = ci.CurrentlyProcessedFile.Document.SelectNodes("Task/Steps/Step[@Name='Upgrade History']/Result/Row");
                foreach (XmlNode xn in xNodeList)
                {
                    String strBuild = String.Empty;
                    String strType = String.Empty;
                    String strPatchLevel = String.Empty;
                    String strAlgorithm = String.Empty;
                    String strDate = String.Empty;

                    ReadColumn(xn, "Build", ref strBuild);
                    ReadColumn(xn, "Type", ref strType);
                    ReadColumn(xn, "Patch Level", ref strPatchLevel);
                    ReadColumn(xn, "Algorithm", ref strAlgorithm);
                    ReadColumn(xn, "Date", ref strDate);

                    // DateTime.Parse uses the thread's current culture. A missing Date column
                    // leaves an empty string, which makes Parse throw, and the catch ends the loop
                    // with only the earlier rows inserted.
                    entity = new S_B1UpdateHistory()
                    {
                        DatabaseID = ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID,
                        Build = strBuild,
                        Type = strType,
                        UpdateDate = DateTime.Parse(strDate),
                        PatchLevel = strPatchLevel,
                        Algorithm = strAlgorithm
                    };
                    ctx.AddToS_B1UpdateHistory(entity);

                    ctx.SaveChanges();
                }

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Update history processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Update history processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                {
                    ctx.Detach(entity);
                }
            }
        }
        #endregion // AddUpdateHistory(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region AddSoftwareUpdates(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Replaces the software update list of the current customer, not of a database. Existing
        /// rows are deleted and saved, then each Software Update Overview row is inserted.
        /// </summary>
        private void AddSoftwareUpdates(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_SoftwareUpdates entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing Software updates ...");

                // The ID is read once and reused by the delete query and by every new row, so both
                // operations use the same customer.
                int customerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID;

                ctx.S_SoftwareUpdates.Where(su => su.CustomerID == customerID).ToList().ForEach(su => ctx.S_SoftwareUpdates.DeleteObject(su));
                ctx.SaveChanges();

                XmlNodeList xNodeList = ci.CurrentlyProcessedFile.Document.SelectNodes("Task/Steps/Step[@Name='Software Update Overview']/Result/Row");
                foreach (XmlNode xn in xNodeList)
                {
                    String strPackageName = String.Empty;
                    String strVersion = String.Empty;
                    String strPackageType = String.Empty;
                    String strStatus = String.Empty;
                    DateTime downloadDate = DateTime.Now;
                    String strNote = String.Empty;

                    ReadColumn(xn, "Software", ref strPackageName);
                    ReadColumn(xn, "Version", ref strVersion);
                    ReadColumn(xn, "Package Type", ref strPackageType);
                    ReadColumn(xn, "Status", ref strStatus);
                    // The date must match the T-separated format exactly in the en-US culture. A
                    // missing column keeps DateTime.Now. Text that is present but does not match
                    // stores DateTime.MinValue.
                    ReadColumn(xn, "Date", ref downloadDate, "yyyy-MM-ddTHH:mm:ss");
                    ReadColumn(xn, "Notes", ref strNote);

                    entity = new S_SoftwareUpdates()
                    {
                        CustomerID = customerID,
                        Timestamp = DateTime.Now,
                        SoftwareName = strPackageName,
                        Version = strVersion,
                        PackageType = strPackageType,
                        Status = strStatus,
                        DownloadDate = downloadDate,
                        Note = strNote
                    };
                    ctx.AddToS_SoftwareUpdates(entity);

                    ctx.SaveChanges();
                }

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Software updates processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Software updates processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                {
                    ctx.Detach(entity);
                }
            }
        }
        #endregion // AddSoftwareUpdates(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region AddDiskSpace(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Inserts or updates one S_DiskSpace row per machine and drive for the current customer.
        /// The sizes are stored as trimmed text, exactly as reported.
        /// </summary>
        private void AddDiskSpace(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_DiskSpace entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing Disk space ...");

                XmlNodeList xNodeList = ci.CurrentlyProcessedFile.Document.SelectNodes("Task/Steps/Step[@Name='Disk Space']/Result/Row");
                foreach (XmlNode xn in xNodeList)
                {
                    string machineName = String.Empty;
                    string driveName = String.Empty;
                    string totalSize = String.Empty;
                    string usedSpace = String.Empty;
                    string freeSpace = String.Empty;
                    string freeSpacePercentage = String.Empty;

                    ReadColumn(xn, "Machine Name", ref machineName);
                    ReadColumn(xn, "Drive Name", ref driveName);
                    ReadColumn(xn, "Total Size [GB]", ref totalSize);
                    ReadColumn(xn, "Used Space [GB]", ref usedSpace);
                    ReadColumn(xn, "Free Space [GB]", ref freeSpace);
                    ReadColumn(xn, "Free Space [%]", ref freeSpacePercentage);

                    // Drives absent from a later report are neither deleted nor updated, so their
                    // rows keep their last values and timestamp.
                    entity = ctx.S_DiskSpace.FirstOrDefault(ds => ds.CustomerID == ci.CurrentlyProcessedFile.CustomerMasterData.ID
                                                                            && ds.MachineName == machineName
                                                                            && ds.Drive == driveName);
                    if (entity == null)
                    {
                        entity = new S_DiskSpace()
                        {
                            CustomerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID,
                            MachineName = machineName,
                            Drive = driveName
                        };
                        ctx.AddToS_DiskSpace(entity);
                    }

                    entity.Timestamp = DateTime.Now;
                    entity.TotalSize = totalSize;
                    entity.UsedSpace = usedSpace;
                    entity.FreeSpace = freeSpace;
                    entity.FreeSpacePercentage = freeSpacePercentage;

                    ctx.SaveChanges();
                }

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Disk space processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Disk space processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                {
                    ctx.Detach(entity);
                }
            }
        }
        #endregion // AddDiskSpace(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region ExecOverviewData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Stores the overall rating and four group ratings from Task/Overview into one
        /// S_SystemOverviewStatus row per database. It runs before Process's early return, so it
        /// can run without a current database entity.
        /// </summary>
        private void ExecOverviewData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_SystemOverviewStatus entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing overview data ...");
                String strOverall = String.Empty;
                String strSAPJalbeVioSoftware = String.Empty;
                String strDatabaseInformation = String.Empty;
                String strHardwareAndOSInformation = String.Empty;
                String strRemoteSupportPlattform = String.Empty;

                // Ratings are attributes, trimmed. A group missing from the overview stores an
                // empty string.
                XmlNode xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/Overview/@Rating");
                if (xNode != null)
                {
                    strOverall = xNode.InnerText.Trim();
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/Overview/Group[@Name='SAP JalbeVio Software']/@Rating");
                if (xNode != null)
                {
                    strSAPJalbeVioSoftware = xNode.InnerText.Trim();
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/Overview/Group[@Name='Database Information']/@Rating");
                if (xNode != null)
                {
                    strDatabaseInformation = xNode.InnerText.Trim();
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/Overview/Group[@Name='Hardware And OS Information']/@Rating");
                if (xNode != null)
                {
                    strHardwareAndOSInformation = xNode.InnerText.Trim();
                }

                xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/Overview/Group[@Name='Remote Support Platform']/@Rating");
                if (xNode != null)
                {
                    strRemoteSupportPlattform = xNode.InnerText.Trim();
                }

                // Without a current database entity, the database is looked up by server ID and
                // the report's DBName. If no row is found, the method returns without writing
                // anything. A missing DatabaseServerMasterData makes the lookup throw, which the
                // catch logs.
                int currentDBID = -1;

                if (ci.CurrentlyProcessedFile.CurrentDatabaseMasterData == null)
                {
                    string currentDBName = String.Empty;
                    xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/DBName");
                    if (xNode != null)
                    {
                        currentDBName = xNode.InnerText.Trim();
                    }

                    S_DatabaseMasterData dbMasterData = ctx.S_DatabaseMasterData.FirstOrDefault(dmd => dmd.DatabaseServerID == ci.CurrentlyProcessedFile.DatabaseServerMasterData.ID && dmd.DatabaseName == currentDBName);
                    if (dbMasterData == null)
                    {
                        return;
                    }
                    else
                    {
                        currentDBID = dbMasterData.ID;
                    }
                }
                else
                {
                    currentDBID = ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID;
                }


                // Keyed by database only, so each report replaces the previous ratings for that
                // database.
                entity = ctx.S_SystemOverviewStatus.FirstOrDefault(o => o.DatabaseID == currentDBID);
                if (entity == null)
                {
                    entity = new S_SystemOverviewStatus()
                    {
                        DatabaseID = currentDBID
                    };
                    ctx.AddToS_SystemOverviewStatus(entity);
                }

                entity.Timestamp = DateTime.Now;
                entity.Overall = strOverall;
                entity.HardwareAndOSInformation = strHardwareAndOSInformation;
                entity.SAPJalbeVioSoftware = strSAPJalbeVioSoftware;
                entity.DatabaseInformation = strDatabaseInformation;
                entity.RemoteSupportPlatform = strRemoteSupportPlattform;

                ctx.SaveChanges();

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Overview data processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Overview data processing failed.", ex);
                if (entity != null)
                    ctx.Detach(entity);
            }
        }
        #endregion // ExecOverviewData(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region ExecTRawResult(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Stores the whole report document as one T_RawResult row per database and task. It sets
        /// ci.CurrentlyProcessedFile.RawResult, which ExecFixingResult needs later.
        /// </summary>
        private void ExecTRawResult(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            T_RawResult entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing task raw result ...");
                String strFullName = String.Empty;
                String strCategory = String.Empty;
                String strResult = String.Empty;
                String strRate = String.Empty;

                // The root Task element's Result attribute becomes ResultStatus. It is empty when
                // the attribute is missing.
                XmlNode xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/@Result");
                if (xNode != null)
                {
                    strResult = xNode.InnerText.Trim();
                }

                int currentDBID = -1;

                // Uses the same fallback lookup by server ID and DBName as ExecOverviewData, and
                // returns without writing when it finds nothing.
                if (ci.CurrentlyProcessedFile.CurrentDatabaseMasterData == null)
                {
                    string currentDBName = String.Empty;
                    xNode = ci.CurrentlyProcessedFile.Document.SelectSingleNode("Task/SpecialInfo/DBName");
                    if (xNode != null)
                    {
                        currentDBName = xNode.InnerText.Trim();
                    }

                    S_DatabaseMasterData dbMasterData = ctx.S_DatabaseMasterData.FirstOrDefault(dmd => dmd.DatabaseServerID == ci.CurrentlyProcessedFile.DatabaseServerMasterData.ID && dmd.DatabaseName == currentDBName);
                    if (dbMasterData == null)
                    {
                        return;
                    }
                    else
                    {
                        currentDBID = dbMasterData.ID;
                    }
                }
                else
                {
                    currentDBID = ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID;
                }

                // Needs TaskMasterData on ci. A new entity starts empty, and both key fields are
                // filled below, which for an existing row rewrites the same values.
                entity = ctx.T_RawResult.FirstOrDefault(o => o.DatabaseID == currentDBID && o.TaskID == ci.CurrentlyProcessedFile.TaskMasterData.ID);
                if (entity == null)
                {
                    entity = new T_RawResult();
                    ctx.AddToT_RawResult(entity);
                }

                entity.DatabaseID = currentDBID;
                entity.TaskID = ci.CurrentlyProcessedFile.TaskMasterData.ID;
                // "NA" marks a result processed without customer master data.
                entity.RSPVersion = (ci.CurrentlyProcessedFile.CustomerMasterData == null ? "NA" : ci.CurrentlyProcessedFile.CustomerMasterData.RSPVersion);
                entity.ResultStatus = strResult;
                entity.Timestamp = DateTime.Now;
                // The document's root element markup is passed through
                // XmlDocumentHelper.ConvertBack before it is stored, so XmlData holds that
                // helper's output, not the XmlDocument itself.
                entity.XmlData = XmlDocumentHelper.ConvertBack(ci.CurrentlyProcessedFile.Document.DocumentElement.OuterXml);

                // Only the file name without its extension is kept, for example "result_01.xml"
                // gives "result_01". Directories are dropped.
                entity.HtmlFilePath = Path.GetFileNameWithoutExtension(ci.CurrentlyProcessedFile.FilePath);

                ctx.SaveChanges();

                //since ctx was disposed, decided to reuse entity for relationship connection only:
                ci.CurrentlyProcessedFile.RawResult = entity;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Task raw result processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Task raw result processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                    ctx.Detach(entity);
            }
        }
        #endregion // ExecTRawResult(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        #region AddHardwareInformation(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        /// <summary>
        /// Inserts or updates one S_HardwareInformation row per machine of the current customer. It
        /// joins each hardware row with the Operating System row that has the same machine name.
        /// </summary>
        private void AddHardwareInformation(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)
        {
            S_HardwareInformation entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Processing hardware information ...");

                XmlNodeList xNodeList = ci.CurrentlyProcessedFile.Document.SelectNodes("Task/Steps/Step[@Name='Hardware']/Result/Row");
                foreach (XmlNode xn in xNodeList)
                {
                    String strMachineName = String.Empty;
                    String strServerClient = String.Empty;
                    String strHardwareType = String.Empty;
                    String strCPUType = String.Empty;
                    string strOperationSystem = String.Empty;
                    string strOSVersion = String.Empty;
                    // CPU count and memory store "-1" when the column is missing and "0" when it
                    // is not an integer. Example: "Memory [MB]" = "16384" stores "16384".
                    int numberCPUs = -1;
                    int memory = -1;

                    ReadColumn(xn, "Machine Name", ref strMachineName);
                    ReadColumn(xn, "Server/Client", ref strServerClient);
                    ReadColumn(xn, "Hardware", ref strHardwareType);
                    ReadColumn(xn, "CPU Type", ref strCPUType);
                    ReadColumn(xn, "Number of CPUs", ref numberCPUs);
                    ReadColumn(xn, "Memory [MB]", ref memory);

                    // Picks the first OS row whose Machine Name column equals this machine name.
                    // If there is none, both OS fields stay empty.
                    XmlNode xNodetmp = ci.CurrentlyProcessedFile.Document.SelectSingleNode(String.Format("Task/Steps/Step[@Name='Operating System']/Result/Row[Column[@Name='Machine Name']='{0}']", strMachineName));
                    if (xNodetmp != null)
                    {
                        ReadColumn(xNodetmp, "Operating System", ref strOperationSystem);
                        ReadColumn(xNodetmp, "OS Version", ref strOSVersion);
                    }

                    // The key is customer plus machine name, so the same machine name reported
                    // twice updates one row, and the later row wins.
                    entity = ctx.S_HardwareInformation.FirstOrDefault(it => it.CustomerID == ci.CurrentlyProcessedFile.CustomerMasterData.ID
                                                                            && it.MachineName == strMachineName);

                    if (entity == null)
                    {
                        entity = new S_HardwareInformation()
                        {
                            CustomerID = ci.CurrentlyProcessedFile.CustomerMasterData.ID,
                            MachineName = strMachineName
                        };
                        ctx.AddToS_HardwareInformation(entity);
                    }

                    entity.UpdateDate = DateTime.Now;
                    entity.CPUType = strCPUType;
                    entity.HardwareType = strHardwareType;
                    entity.IsB1Server = strServerClient;
                    // Numbers are stored as text. IsB1Server receives the Server/Client text
                    // unchanged rather than a boolean.
                    entity.Memory = memory.ToString();
                    entity.NumberOfCPUs = numberCPUs.ToString();
                    entity.OperationSystem = strOperationSystem;
                    entity.OSVersion = strOSVersion;

                    ctx.SaveChanges();
                }

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug("Hardware information processed successfully.");
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Hardware information processing failed.", ex);
                // detach, since it might be invalid...
                if (entity != null)
                {
                    ctx.Detach(entity);
                }
            }
        }
        #endregion // AddHardwareInformation(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci)

        /// <summary>
        /// A stored fixing result that counts as a success: "Suceed" from this parser, "Succeed" from the healing parser.
        /// </summary>
        internal static bool IsStoredFixSuccess(string fixingResult)
        {
            // The string == operator compares ordinally and case-sensitively, so "succeed",
            // "SUCCEED" or null all return false.
            return fixingResult == "Succeed" || fixingResult == "Suceed";
        }

        #region ReadColumn methods
        /// <summary>
        /// Reads the trimmed text of the row's first direct child Column element whose Name
        /// attribute equals columnName. The ref value is written only on OK, so a missing column
        /// keeps the caller's default.
        /// </summary>
        public static ReadColumnResultEnum ReadColumn(XmlNode node, string columnName, ref string value)
        {
            if (node == null || String.IsNullOrWhiteSpace(columnName))
                return ReadColumnResultEnum.InvalidColumnName;

            // The path is relative and has no descendant axis, so it matches only Column children
            // of this row, not deeper ones.
            XmlNode xNode = node.SelectSingleNode(String.Format("Column[@Name='{0}']", columnName));
            if (xNode == null)
                return ReadColumnResultEnum.ColumnNotFound;

            value = xNode.InnerText.Trim();

            return ReadColumnResultEnum.OK;
        }

        /// <summary>
        /// Same lookup as the string overload. Int32.TryParse with the current culture accepts a
        /// sign and surrounding whitespace but no group separators. "1024" gives 1024; "1,024"
        /// returns ParseError and leaves value at 0.
        /// </summary>
        public static ReadColumnResultEnum ReadColumn(XmlNode node, string columnName, ref int value)
        {
            if (node == null || String.IsNullOrWhiteSpace(columnName))
                return ReadColumnResultEnum.InvalidColumnName;

            XmlNode xNode = node.SelectSingleNode(String.Format("Column[@Name='{0}']", columnName));
            if (xNode == null)
                return ReadColumnResultEnum.ColumnNotFound;

            if (!Int32.TryParse(xNode.InnerText.Trim(), out value))
                return ReadColumnResultEnum.ParseError;

            return ReadColumnResultEnum.OK;
        }

        /// <summary>
        /// Same as the int overload but within Int16 range. "40000" overflows, returns ParseError
        /// and leaves value at 0.
        /// </summary>
        public static ReadColumnResultEnum ReadColumn(XmlNode node, string columnName, ref short value)
        {
            if (node == null || String.IsNullOrWhiteSpace(columnName))
                return ReadColumnResultEnum.InvalidColumnName;

            XmlNode xNode = node.SelectSingleNode(String.Format("Column[@Name='{0}']", columnName));
            if (xNode == null)
                return ReadColumnResultEnum.ColumnNotFound;

            if (!Int16.TryParse(xNode.InnerText.Trim(), out value))
                return ReadColumnResultEnum.ParseError;

            return ReadColumnResultEnum.OK;
        }

        /// <summary>
        /// The value must match dateFormat exactly in the en-US culture, though AllowInnerWhite
        /// permits extra spaces inside it. On a mismatch value becomes DateTime.MinValue; on a
        /// missing column it is left unchanged.
        /// </summary>
        public static ReadColumnResultEnum ReadColumn(XmlNode node, string columnName, ref DateTime value, string dateFormat)
        {
            if (node == null || String.IsNullOrWhiteSpace(columnName))
                return ReadColumnResultEnum.InvalidColumnName;

            XmlNode xNode = node.SelectSingleNode(String.Format("Column[@Name='{0}']", columnName));
            if (xNode == null)
                return ReadColumnResultEnum.ColumnNotFound;

            if (!DateTime.TryParseExact(xNode.InnerText.Trim(), dateFormat, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.AllowInnerWhite, out value))
                return ReadColumnResultEnum.ParseError;

            return ReadColumnResultEnum.OK;
        }

        /// <summary>
        /// Returns true and writes the trimmed attribute text only when the node has an attribute
        /// with exactly this name. Otherwise value stays unchanged and it returns false.
        /// </summary>
        public static bool ReadAttribute(XmlNode node, string attributeName, ref string value)
        {
            if (node == null || String.IsNullOrWhiteSpace(attributeName))
                return false;

            // Matches on the attribute's Name, which includes any prefix, so "x:Name" does not
            // match "Name".
            XmlNode xNode = node.Attributes.Cast<XmlNode>().FirstOrDefault(a => a.Name == attributeName);
            if (xNode == null)
                return false;

            value = xNode.InnerText.Trim();

            return true;
        }
        #endregion // ReadColumn methods

        /// <summary>
        /// Finds the D_DocumentType row with this exact name, or creates and saves one, so the
        /// caller gets an ID usable as DocumentID. The save also writes any other change pending on
        /// the shared context.
        /// </summary>
        private int GetDocumentIDFromDocumentName(RSPSrvEntities ctx, String documentType)
        {
            D_DocumentType entity = null;

            try
            {
                entity = ctx.D_DocumentType.FirstOrDefault(o => o.DocumentType == documentType);

                if (entity == null)
                {
                    entity = new D_DocumentType();
                    entity.DocumentType = documentType;
                    ctx.AddToD_DocumentType(entity);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Error retrieving document ID by its type.", ex);
                if (entity != null) ctx.Detach(entity);
            }

            return entity.ID;
        }

        #region AddNewGeneralCustomerData<T>(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci, string stepName) where T : EntityObject, new()
        /// <summary>
        /// This function evaluate data results in two ways:
        /// Using XPath and Static Property towards the step name.
        /// Using XPath to retrieving all column name and value whithout predefining which one the system should retrieve.
        /// The result will be retriebes and parsed and saved in pre-defined AddTo.. entity.
        /// </summary>
        /// <typeparam name="T">The result will be retriebes and parsed and saved in pre-defined entity.</typeparam>
        /// <param name="ctx">Reporting Server's entity of the Connection</param>
        /// <param name="ci">ci cointain current processing file's information as well.</param>
        /// <param name="stepName">The name of the step to display.</param>
        private void AddNewGeneralCustomerData<T>(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci, string stepName) where T : EntityObject, new()
        {
            // Declared as Object because it holds either the T instance from the single-row path
            // or an S_DocumentStatistics from the per-document path. Property values are set
            // through reflection in both cases.
            Object entity = null;

            try
            {
                if (ci.CurrentlyProcessedFile.Document == null)
                    return;

                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug(String.Format("Processing step [{0}]", stepName));

                // A step with no rows returns before any query, so the existing database values
                // for this table are kept unchanged.
                XmlNodeList xNodeList = ci.CurrentlyProcessedFile.Document.SelectNodes(String.Format("Task/Steps/Step[@Name='{0}']/Result/Row", stepName));
                if ((xNodeList == null) || (xNodeList.Count == 0))
                    return;

                // Used for reflection only: the property list, the entity set name, the AddTo
                // method name and the type-specific column renames.
                Type tableType = new T().GetType();

                // Includes every public property of the entity. Only those whose lowercased name
                // matches a column key, or one of the fixed names handled below, receive a value.
                PropertyInfo[] propertyInfos = tableType.GetProperties();
                int documentID = 0;
                bool isDocumentStatistics = (tableType == typeof(S_DocumentStatistics));
                List<S_DocumentStatistics> documentStatistics = null;

                // The context property is expected to have the same name as the entity type, and
                // that name is used as the entity set in the Entity SQL query below.
                PropertyInfo ctxInfo = ctx.GetType().GetProperty(tableType.Name);
                ctxInfo.GetValue(ctx, null);

                string query;
                // Tables with a CustomerID property are filtered by customer, all others by
                // DatabaseID. For example, customer 42 and S_Networking give "SELECT VALUE E FROM
                // S_Networking AS E WHERE E.CustomerID = 42".
                if (propertyInfos.Any(p => p.Name == "CustomerID") == true)
                {
                    query = String.Format(@"SELECT VALUE E FROM {0} AS E WHERE E.CustomerID = {1}", ctxInfo.Name, ci.CurrentlyProcessedFile.CustomerMasterData.ID);
                }
                else
                {
                    query = String.Format(@"SELECT VALUE E FROM {0} AS E WHERE E.DatabaseID = {1}", ctxInfo.Name, ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID);
                }

                // Document statistics hold one row per document type, so all existing rows are
                // loaded up front and each XML row picks its entity by DocumentID. The other
                // tables hold one row per customer or database.
                if (isDocumentStatistics)
                {
                    var oq = new ObjectQuery<S_DocumentStatistics>(query, ctx);

                    // Only EntityCommandExecutionException is retried, three attempts in all. Two
                    // failures log warnings with 2 and then 1 retries left. A third failure is
                    // rethrown to the outer catch. Any other exception goes straight to the outer
                    // catch.
                    int retryLeft = 3; // retry 3 times
                    while (retryLeft > 0)
                    {
                        try
                        {
                            documentStatistics = oq.ToList();
                            break;
                        }
                        catch (EntityCommandExecutionException ex)
                        {
                            retryLeft--;
                            if (retryLeft == 0) throw;

                            LogManager.Logger.Warning(String.Format("Acquiring document statistics failed ... retries left: {0}.", retryLeft), ex);
                        }
                    }
                }
                else
                {
                    // For single-row tables the first existing row is reused, or a new T is
                    // created. It is registered through the context's generated AddTo method found
                    // by name, for example AddToS_Networking. Every XML row then writes into this
                    // one entity, so for each column the last row's value remains.
                    entity = new ObjectQuery<T>(query, ctx).FirstOrDefault();
                    if (entity == null)
                    {
                        entity = new T();
                        String tableName = String.Format("AddTo{0}", tableType.Name);

                        ctx.GetType().GetMethod(tableName).Invoke(ctx, new Object[] { entity });
                    }
                }

                //
                // now retrieve each row
                //
                foreach (XmlNode xNodeRow in xNodeList)
                {
                    // Each row becomes a dictionary from a normalized, lowercased column name to
                    // its untrimmed text.
                    XmlNodeList xNodeAttributes = xNodeRow.SelectNodes("Column");

                    Dictionary<string, object> dictColAttribPfxValue = new Dictionary<string, object>();

                    foreach (XmlNode xNodeAttribute in xNodeAttributes)
                    {
                        string strColAttribValue = xNodeAttribute.InnerText;
                        // Column names are normalized: "/" becomes "Or", "%" becomes "Percentage",
                        // then every character other than ASCII letters and digits is removed. For
                        // example, "Free Space [%]" gives "FreeSpacePercentage" and "Memory [MB]"
                        // gives "MemoryMB".
                        string strColAttribName = System.Text.RegularExpressions.Regex.Replace(xNodeAttribute.Attributes["Name"].InnerText.Replace("/", "Or")
                                                                                                                                            .Replace("%", "Percentage")
                                                                                                                                            , "[^a-zA-Z0-9]", "");
                        string strPrefix = strColAttribName.ToLower();

                        // Renames normalized names that differ from the entity's property name.
                        // Some renames apply only to one table type. For example, "Items Set G/L
                        // Accounts by Item" normalizes to "itemssetgorlaccountsbyitem", which
                        // becomes "ItemsSetGLAccountsByItem" for S_B1Inventory only.
                        switch (strPrefix)
                        {
                            case "calculatepercentagegp":
                                {
                                    if (tableType == typeof(S_B1BizSettings)) strColAttribName = "CalculateGP";
                                    break;
                                }
                            case "correctionstobeperformed":
                                {
                                    strColAttribName = "CorrectionToBePerformed";
                                    break;
                                }
                            // Only for S_SoftwareUpdates is the date parsed here and stored as a
                            // DateTime under "downloaddate". The continue skips the generic string
                            // entry for this column.
                            case "date":
                                {
                                    if (tableType == typeof(S_SoftwareUpdates))
                                    {
                                        strColAttribName = "DownloadDate";
                                        DateTime date = DateUtility.ParseExact(strColAttribValue, "yyyy-MM-ddTHH:mm:ss");
                                        dictColAttribPfxValue.Add(strColAttribName.ToLower(), date);
                                        continue;
                                    }
                                    break;
                                }
                            // Resolves or creates the document type so that the DocumentID branch
                            // below can use it. documentID is not reset between rows, so a row
                            // without this column keeps the previous row's ID.
                            case "documentname":
                                {
                                    documentID = GetDocumentIDFromDocumentName(ctx, strColAttribValue);
                                    break;
                                }
                            case "enabledfordays":
                                {
                                    if (tableType == typeof(S_LastRunOfIVI)) strColAttribName = "EnabledFor";
                                    break;
                                }
                            case "healthchecksindicatingadbissue":
                                {
                                    strColAttribName = "HealthChecksIndicatingIssue";
                                    break;
                                }
                            case "itemssetgorlaccountsbyitem":
                                {
                                    if (tableType == typeof(S_B1Inventory)) strColAttribName = "ItemsSetGLAccountsByItem";
                                    break;
                                }
                            case "itemssetgorlaccountsbyitemgroup":
                                {
                                    if (tableType == typeof(S_B1Inventory)) strColAttribName = "ItemsSetGLAccountsByItemGroup";
                                    break;
                                }
                            case "itemssetgorlaccountsbywarehouse":
                                {
                                    if (tableType == typeof(S_B1Inventory)) strColAttribName = "ItemsSetGLAccountsByWarehouse";
                                    break;
                                }
                            case "memorymb":
                                {
                                    strColAttribName = "Memory";
                                    break;
                                }
                            case "mobileisonoroff":
                                {
                                    if (tableType == typeof(S_B1BizSettings)) strColAttribName = "MobileIsOnNorOFF";
                                    break;
                                }
                            case "name":
                                {
                                    if (tableType == typeof(S_ContentUpload)) strColAttribName = "RequestName";
                                    break;
                                }
                            case "notes":
                                {
                                    if (tableType == typeof(S_ContentUpload)) strColAttribName = "Note";
                                    break;
                                }
                            case "numberofnicinstalledincludingvirtual":
                                {
                                    strColAttribName = "NumberOfNICInstalled";
                                    break;
                                }
                            case "providername":
                                {
                                    if (tableType == typeof(S_Addon)) strColAttribName = "Namespace";
                                    break;
                                }
                            case "serverorclient":
                                {
                                    strColAttribName = "IsB1Server";
                                    break;
                                }
                            case "sizekb":
                                {
                                    if (tableType == typeof(S_DocumentStatistics)) strColAttribName = "UDFsSize";
                                    break;
                                }
                            case "software":
                                {
                                    if (tableType == typeof(S_SoftwareUpdates)) strColAttribName = "SoftwareName";
                                    break;
                                }
                            case "totaludfssizepertable":
                                {
                                    if (tableType == typeof(S_UDFStatistics)) strColAttribName = "UDFTotalSize";
                                    break;
                                }
                            case "udfspertable":
                                {
                                    if (tableType == typeof(S_UDFStatistics)) strColAttribName = "UDFCount";
                                    break;
                                }
                            case "uploadresultstosap":
                                {
                                    strColAttribName = "UploadResultToSAP";
                                    break;
                                }
                            case "vpnbroadband":
                                {
                                    strColAttribName = "VPNOrBroadband";
                                    break;
                                }
                        }

                        try
                        {
                            // Two columns that normalize to the same key make Add throw. The
                            // warning is logged and the first value is kept. For example, "Size
                            // (KB)" and "Size KB" both give "sizekb".
                            dictColAttribPfxValue.Add(strColAttribName.ToLower(), strColAttribValue);
                        }
                        catch (Exception ex)
                        {
                            LogManager.Logger.Warning("Problem adding new property with its value to list.", ex);
                        }
                    }



                    //since there are columns, which value cannot be assigned to the entity directly, because of diferent name, we use 'value' of the dictionary as parameter name
                    Dictionary<string, object> dictNamePfxValue = new Dictionary<string, object>(dictColAttribPfxValue);

                    // Each XML row selects its document statistics entity by the documentID just
                    // resolved, or creates and registers a new one.
                    if (isDocumentStatistics)
                    {
                        entity = documentStatistics.FirstOrDefault(ds => ds.DocumentID == documentID);

                        if (entity == null)
                        {
                            entity = new T();
                            String tableName = String.Format("AddTo{0}", tableType.Name);

                            ctx.GetType().GetMethod(tableName).Invoke(ctx, new Object[] { entity });
                        }
                    }

                    // Fixed names are handled first and removed from the leftover dictionary. All
                    // other properties are matched to a column key and parsed to the property's
                    // type.
                    foreach (PropertyInfo property in propertyInfos)
                    {
                        #region cleanup key/value pairs in dictionary to apply some of the data
                        //we do not have e.g. colID && table() element for this table, but we use the db ID counterparts to build a composite key
                        if (property.Name == "ID")
                        {
                            // The ID is never taken from the XML. Removing its key keeps a column
                            // named ID from being reported as unmapped.
                            dictNamePfxValue.Remove(property.Name.ToLower());

                            //hack - see the other AddonID entry!
                            if (tableType == typeof(S_Addon)) dictNamePfxValue.Remove("AddonID".ToLower());

                            continue;
                        }

                        // DatabaseID and CustomerID always come from ci, overriding any column
                        // with that name, so the row stays linked to the entities saved earlier.
                        if (property.Name == "DatabaseID")
                        {
                            property.GetSetMethod().Invoke(entity, new object[] { ci.CurrentlyProcessedFile.CurrentDatabaseMasterData.ID });
                            dictNamePfxValue.Remove(property.Name.ToLower());

                            continue;
                        }

                        if (property.Name == "CustomerID")
                        {
                            //this is a bit diffenet - in the entities, we can actualy use this function in C#. But no in T-SQL
                            //therefore, we use this first to avoid conflict...

                            property.GetSetMethod().Invoke(entity, new object[] { ci.CurrentlyProcessedFile.CustomerMasterData.ID });
                            dictNamePfxValue.Remove(property.Name.ToLower());

                            continue;
                        }

                        // Timestamp and UpdateDate get the local processing time for every row.
                        if (property.Name == "Timestamp")
                        {
                            property.SetValue(entity, DateTime.Now, null);
                            dictNamePfxValue.Remove(property.Name.ToLower());

                            continue;
                        }

                        if (property.Name == "UpdateDate")
                        {
                            property.SetValue(entity, DateTime.Now, null);
                            dictNamePfxValue.Remove(property.Name.ToLower());

                            continue;
                        }

                        // Also removes "documentname", whose value was already turned into
                        // documentID, so it is not reported as unmapped.
                        if (property.Name == "DocumentID")
                        {
                            property.SetValue(entity, documentID, null);
                            dictNamePfxValue.Remove(property.Name.ToLower());
                            dictNamePfxValue.Remove("documentname");
                            continue;
                        }

                        // For S_B1BizSettings the company version comes from the customer row's
                        // B1Version, not from the step's columns.
                        if ((property.Name == "CompanyVersion") && (tableType == typeof(S_B1BizSettings)))
                        {
                            property.SetValue(entity, ci.CurrentlyProcessedFile.CustomerMasterData.B1Version, null);
                            dictNamePfxValue.Remove(property.Name.ToLower());
                            continue;
                        }

                        string columnKey = String.Empty;
                        // Keys are compared with the lowercased property name, so the match
                        // ignores case: the property FreeSpacePercentage matches the key
                        // "freespacepercentage".
                        columnKey = dictColAttribPfxValue.Keys.FirstOrDefault(o => o.Equals(property.Name.ToLower()));
                        if (!String.IsNullOrEmpty(columnKey))
                        {
                            dictNamePfxValue.Remove(property.Name.ToLower());
                        }
                        #endregion

                        if (!String.IsNullOrEmpty(columnKey))
                        {
                            bool isNullable = true;

                            // Nullable properties are unwrapped, so int? is parsed with
                            // Int32.Parse and can still accept null.
                            Type valueType = Nullable.GetUnderlyingType(property.PropertyType);
                            if (valueType == null)
                            {
                                isNullable = false;
                                valueType = property.PropertyType;
                            }

                            // Types without a static Parse(string), such as string, return null
                            // here, and the raw text is assigned unchanged.
                            MethodInfo info = valueType.GetMethod("Parse", new Type[] { typeof(string) });
                            // The value may be the DateTime stored by the date case. ToString and
                            // the later DateTime.Parse both use the current culture, so the value
                            // round-trips.
                            string strValue = (dictColAttribPfxValue[columnKey] == null ? String.Empty : dictColAttribPfxValue[columnKey].ToString());

                            // Blank text cannot be parsed, so it is replaced. Nullable targets get
                            // null. Non-nullable DateTime gets the current time, and Int32 or
                            // Int16 get -1. Any other type is left untouched, and the loop moves
                            // on to the next property.
                            if (info != null && String.IsNullOrWhiteSpace(strValue))
                            {
                                #region Null or empty value processing
                                if (isNullable)
                                {
                                    strValue = null;
                                    info = null;
                                }
                                else
                                {
                                    bool bSkip = false;
                                    // if it's not a ValueType where we can insert .MinValue we need to find out is if the HTML is proper. Setting the default values to invalid values can cause that some valid statistics
                                    // could be found lost. This only happens if the HTML is valid.
                                    if (valueType == typeof(DateTime))
                                    {
                                        // Formatted with the current culture so that the
                                        // DateTime.Parse call below reads it back.
                                        strValue = DateTime.Now.ToString();
                                    }
                                    else if (valueType == typeof(Int32) || valueType == typeof(Int16))
                                    {
                                        strValue = "-1";
                                    }
                                    else
                                    {
                                        bSkip = true;
                                    }

                                    if (bSkip)
                                    {
                                        LogManager.Logger.Warning(String.Format("Empty value is not valid for property {0}.{1}. Skipping this record.", property.ReflectedType, property.Name));
                                        continue;
                                    }
                                    LogManager.Logger.Warning(String.Format("Empty value is not valid for property {0}.{1}. Inserting value '{2}'.", property.ReflectedType, property.Name, strValue));
                                }
                                #endregion
                            }

                            try
                            {
                                // Parse is static, so the target passed to Invoke is ignored.
                                // Examples: "12" into int? gives 12, "" into int? gives null, ""
                                // into int gives -1.
                                property.SetValue(entity, info == null ? strValue : info.Invoke(property, new object[] { strValue }), null);
                            }
                            catch (Exception ex)
                            {
                                // invalid values of the document statistics line counts are ignorable.
                                bool logvalueexception = true;
                                // Warnings are suppressed for the line-count properties of
                                // document statistics. Afterwards, a non-nullable value type
                                // rethrows and ends the whole step through the outer catch, while
                                // a nullable or reference property is set to null.
                                if (property.ReflectedType == typeof(S_DocumentStatistics))
                                {
                                    switch (property.Name.ToLower())
                                    {
                                        case "minlines":
                                        case "maxlines":
                                        case "avglines": logvalueexception = false; break;
                                    }
                                }
                                if (logvalueexception)
                                {
                                    LogManager.Logger.Warning(String.Format("Value '{2}' is not valid for property {0}.{1}.", property.ReflectedType, property.Name, strValue), ex);
                                }
                                if (property.PropertyType.IsValueType && !isNullable) throw; // hmm ... replacement of an invalid value with default one might not work ...
                                property.SetValue(entity, null, null); // hmm ... this line is a fallback -- so if anything fails we get Null
                            }
                        }
                    }

                    // iterate and list all leftover entries: those were not assigned by us...
                    try
                    {
                        // Whatever remains in the dictionary matched no property and was not
                        // removed above. Each remaining key is logged once per row, and logging
                        // errors are swallowed.
                        dictNamePfxValue.Keys.ToList().ForEach(upfx => LogManager.Logger.Warning(String.Format("Type {0} does not contain definition for property {1}.", entity.GetType(), upfx)));
                    }
                    catch { }

                    //save immediately, to avoid conflict between rows(e.g. countryID in customer-master-data table applies before.
                    ctx.SaveChanges();
                }

                // Each row has already been saved inside the loop, so this save normally finds
                // nothing pending.
                ctx.SaveChanges();
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Debug(String.Format("Step [{0}] processed successfully", stepName));
            }
            catch (Exception ex)
            {
                // For single-row tables the detached entity is the shared one that every row
                // updated. For document statistics it is the entity of the row that failed.
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error(String.Format("Step [{0}] processing failed. DB Table type [{1}].", stepName, new T().GetType().ToString()), ex);
                // detach, since it might be invalid...
                if (entity != null)
                    ctx.Detach(entity);
            }
        }
        #endregion   // AddNewGeneralCustomerData<T>(RSPSrvEntities ctx, ResultProcessInfo.CustomerInfo ci, string stepName) where T : EntityObject, new()
    }
}
