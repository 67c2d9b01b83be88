/*
 * Keeps an in-memory tree of monitored database connections, each holding common databases and
 * their companies, and keeps that tree in step with live detection and with the persistence layer.
 * RefreshCompanies rebuilds the tree in one of two ways. Without SLD it loads the stored
 * connections and checks them against live detection. With SLD enabled it merges SLD-reported
 * connections with the stored ones and then appends the locally configured ones. Either way it
 * then merges RSP instances and reads common database versions. Lookups flatten the tree into
 * company lists, while the save, add and remove helpers change the tree under a lock on the
 * connection list and then write the same change through providers, mostly inside a transaction.
 * Thin wrappers read and reset task-to-company relations, and the last methods parse system status
 * report XML and probe whether the database server can write to a backup path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using System.Data;
using System.Data.Common;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Registered with the agent as a manager. Start loads the tree and starts a CompanyMonitor
    /// that is handed this instance, so the monitor and remote callers work on the same list and
    /// the same lock.
    /// </summary>
    class CompanyManager : CacheContainer, IManager
    {
        #region ATTRIBUTES

        /// <summary>
        /// Stored by Start so that Stop stops the company monitor only in Full mode, the only mode
        /// in which Start started it.
        /// </summary>
        private ManagerMode mode = ManagerMode.Full;
        /// <summary>
        /// Root of the in-memory tree: connections own B1Instances (common databases), and those
        /// own B1Commpanies. The same list object is the lock that guards changes to the tree.
        /// LoadAllB1ConnectionsFromDatabase replaces the reference with a new list, so code holding
        /// the earlier reference keeps seeing the earlier tree.
        /// </summary>
        private List<B1ConnectionEntity> b1InstanceConnectionList = new List<B1ConnectionEntity>();

        /// <summary>
        /// Snapshot of the tree as it was before the latest refresh, taken by RefreshCompanies with
        /// ExtendMemoryCloneUtility. The as cast leaves it null if the clone is not a list of
        /// connections.
        /// </summary>
        public List<B1ConnectionEntity> TempB1Connections = new List<B1ConnectionEntity>();
        private readonly CompanyMonitor companyMonitor;

        /// <summary>
        /// Returns whichever list object the field holds at the moment of the call, not a copy, so
        /// changes made later by a refresh are visible through it.
        /// </summary>
        public IList<B1ConnectionEntity> B1InstanceConnections
        {
            get { return b1InstanceConnectionList; }
        }

        public CompanyManager()
        {
            // The monitor receives this manager and so works on the same tree; Start and Stop
            // control when it runs.
            companyMonitor = new CompanyMonitor("Company Monitor", this);
        }
        /// <summary>
        /// select all companies.
        /// </summary>
        private List<CompanyEntity> Companies
        {
            get
            {
                // A new flat list is built on every read. Adding or removing items on the returned
                // list leaves the tree unchanged, but changing a company object in it changes the
                // tree's own entity.
                var tempCompany = new List<CompanyEntity>();
                // Flattening runs under the shared lock so a merge cannot add or remove entries
                // mid-walk. Example: two connections with common databases holding 3, then 1 and 2
                // companies produce a list of 6.
                lock (b1InstanceConnectionList)
                {
                    foreach (var conn in b1InstanceConnectionList)
                    {
                        foreach (var instance in conn.B1Instances)
                        {
                            tempCompany.AddRange(instance.B1Commpanies);
                        }
                    }
                }
                
                return tempCompany;
            }
        }


        #endregion


        #region Method
        /// <summary>
        /// Finds all companies.
        /// </summary>
        /// <returns></returns>
        private IList<CompanyEntity> FindAll()
        {
            LogManager.Logger.Info("Finding all companies...");
            // Returns the same freshly built flat list as the Companies property; the only extra
            // step is the log line above.
            return Companies;
        }

        public IList<CompanyEntity> FindSelectedCompanies()
        {
            LogManager.Logger.Info("Finding all selected companies...");
            List<CompanyEntity> retVal = new List<CompanyEntity>();

            // Filters on the Enabled flag alone, without consulting Status; an empty tree gives an
            // empty list, not null.
            foreach (CompanyEntity company in Companies)
            {
                if (company.Enabled)
                    retVal.Add(company);
            }
            return retVal;
        }

        /// <summary>
        /// Finds the company with the specified company id.
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        private CompanyEntity FindByCompanyId(int companyId)
        {
            LogManager.Logger.Info(string.Concat("Finding company, database = ", companyId));
            // Linear scan over a freshly flattened list. It returns the first company with that
            // ID, or null when none matches, which SaveStatus and SaveLastCcOkDate treat as
            // nothing to do.
            foreach (CompanyEntity company in Companies)
            {
                if (company.ID == companyId)
                    return company;
            }
            return null;
        }

        /// <summary>
        /// Saves the specified company.
        /// </summary>
        /// <param name="company"></param>
        public void Save(CompanyEntity company)
        {
            // The public save writes the company's children as well; the status and date setters
            // below call the two-argument form with false so only the company row is written.
            Save(company, true);
        }

        public void SaveStatus(int companyId, CompanyStatus status)
        {
            // An unknown ID is ignored: nothing is changed in memory and nothing is written.
            CompanyEntity company = FindByCompanyId(companyId);
            if (company != null)
            {
                // The tree's own entity is changed first and then passed to Save. Save finds that
                // same object by ID, skips the field copy and goes straight to persisting.
                company.Status = status;
                Save(company, false);
            }
        }

        public void SaveLastCcOkDate(int companyId, DateTime lastCcOkDate)
        {
            // Same pattern as SaveStatus: the date is set on the tree's entity, and only the
            // company row is written, without children.
            CompanyEntity company = FindByCompanyId(companyId);
            if (company != null)
            {
                company.LastCcOkDate = lastCcOkDate;
                Save(company, false);
            }
        }

        private void Save(CompanyEntity company, bool saveAllChildren)
        {
            // In special mode the call returns before any change, so neither the tree nor the
            // store is touched.
            if(AgentController.Current.InSpecialMode)
                return;

            LogManager.Logger.Info("Saving company, database name = " + company.DbName);
            // Matching here is by company ID, whereas SaveOrAddCompany matches by DbName inside
            // the parent common database.
            CompanyEntity updateCompany = FindByCompanyId(company.ID);
            if (updateCompany != null)
            {
                // When a different object with the same ID is passed, the listed fields are copied
                // onto the tree's entity so lookups see the new values. The tree keeps its
                // original object, and the passed object is the one persisted below.
                if (company != updateCompany)
                {
                    lock (Companies)
                    {
                        updateCompany.Name = company.Name;
                        updateCompany.Status = company.Status;
                        updateCompany.DbName = company.DbName;
                        updateCompany.Version = company.Version;
                        updateCompany.BackupPath = company.BackupPath;
                        updateCompany.SystemType = company.SystemType;

                        updateCompany.UseSpecificSystemID = company.UseSpecificSystemID;
                        updateCompany.SystemNumber = company.SystemNumber;
                        updateCompany.InstallationNumber = company.InstallationNumber;
                        updateCompany.HardwareKey = company.HardwareKey;
                        updateCompany.SystemIdentificationChanged = company.SystemIdentificationChanged;
                    }
                }
            }
            else
            {
                // A company not yet in the tree is attached to the common database whose ID equals
                // its B1CommonDBID. If no such common database is loaded, the company stays out of
                // the tree but is still persisted below.
                B1CommonDBEntity commonDb = FindB1CommonInMemoryByCompany(company);
                lock (b1InstanceConnectionList)
                {
                    if (commonDb != null)
                        commonDb.B1Commpanies.Add(company);
                }
            }

            // A changed system identification makes the company-level task relations stale, so
            // they are reset before the new identity is written.
            if (company.SystemIdentificationChanged)
            {
                AgentController.Current.ResetCompanyLevelX(company);
            }

            // The row and the optional children are written in one transaction. A PersistException
            // rolls both back, is logged with the database name and is rethrown; the in-memory
            // changes made above are not undone.
            using (PersistTransaction trans = new PersistTransaction())
            {
                try
                {
                    trans.StartTransaction();
                    using (CompanyProvider provider = new CompanyProvider(trans))
                    {
                        provider.Save(company, false);
                        if (saveAllChildren)
                            provider.SaveAllChildren(company);
                    }
                    trans.CommitTransaction();
                }
                catch (PersistException ex)
                {
                    trans.RollbackTransaction();
                    LogManager.Logger.Error("Save company failed, company: {0}", ex, company.DbName);
                    throw;
                }
            }
        }

        public bool SetCorruptionFlag(CompanyEntity company, CorruptionFlagEntity entity)
        {
            LogManager.Logger.Info("Setting corruption flag for company, database name = " + company.DbName);
            // Duplicates are detected by HealingTaskGUID. A second flag for the same healing task
            // leaves the collection unchanged, writes nothing and returns false.
            foreach (var item in company.CorruptionFlags)
            {
                if (item.HealingTaskGUID == entity.HealingTaskGUID)
                {
                    return false;
                }
            }
            // The flag is added to the passed company, and the company is then saved with children
            // as well as its row. SaveOrAddCompany returns early in special mode or when the
            // parent common database is not loaded, and this method still returns true in those
            // cases.
            company.CorruptionFlags.Add(entity);
            SaveOrAddCompany(company, true);
            return true;
        }

        public bool ResetCorruptionFlag(CompanyEntity company, string healingTaskGuid)
        {
            LogManager.Logger.Info("Clearing corruption flag for company, database name = " + company.DbName);
            CorruptionFlagEntity tobeRemoved = null;
            foreach (var item in company.CorruptionFlags)
            {
                if (healingTaskGuid == item.HealingTaskGUID)
                {
                    tobeRemoved = item;
                    // The loop stops right after Remove, so enumeration never continues over the
                    // collection it has just changed. Only the first flag with the GUID is
                    // removed.
                    company.CorruptionFlags.Remove(item);
                    break;
                }
            }

            // Only the flag's stored row is deleted; the company itself is not saved again. An
            // unknown GUID deletes nothing and returns false.
            if (tobeRemoved != null)
            {
                using (EntityProvider<CorruptionFlagEntity> provider = new EntityProvider<CorruptionFlagEntity>())
                {
                    provider.Delete(tobeRemoved);
                }
                return true;
            }
            return false;
        }

        #region ISubManager Members

        public bool Start(ManagerMode managerMode)
        {
            // The mode is stored before anything else so Stop can mirror this call even if loading
            // fails.
            mode = managerMode;
            if (mode == ManagerMode.Full)
            {
                // Load failures are logged, audited and sent as a system notification but are not
                // rethrown, so the method returns true on every path.
                try
                {
                    LogManager.Logger.Info("Syncronize company list from B1 common database");
                    LogManager.Logger.Info("Loading companies...");
                    RefreshCompanies();
                    LogManager.Logger.Info("Companies loaded");
                    AuditLogService.Instance.LogSystemOperation(AuditType.Information, "Service Start", "Loading companies successfully");
                }
                catch (Exception ex)
                {
                    AuditLogService.Instance.LogSystemOperation(AuditType.Error, "Service Start", "Failed to load companies");
                    LogManager.Logger.Error("Loading companies failed", ex);
                    NotificationService.Instance.NotifySysemException("Failed to load companies", ex);
                }

                LogManager.Logger.Info("Starting company monitor...");
                // The monitor starts after the first load attempt whether or not that attempt
                // succeeded.
                companyMonitor.Start();
            }
            AuditLogService.Instance.LogSystemOperation(AuditType.Information, "Service Start", "Task manager started");
            return true;
        }

        public bool Stop()
        {
            // Mirrors Start: outside Full mode the monitor was never started, so only the audit
            // entry is written.
            if (mode == ManagerMode.Full)
            {
                LogManager.Logger.Info("Stopping company monitor");
                companyMonitor.Stop();
            }
            AuditLogService.Instance.LogSystemOperation(AuditType.Information, "Service Stop", "Task manager stopped");
            return true;
        }

        /// <summary>
        /// Initialize and Dispose only log. Providers and transactions here are created per call
        /// inside using blocks.
        /// </summary>
        public bool Initialize()
        {
            LogManager.Logger.Info("Company manager initialized");

            return true;
        }

        public void Dispose()
        {
            LogManager.Logger.Info("Company manager disposed");
        }

        #endregion


        /// <summary>
        /// Refreshes Companies from Service Database
        /// </summary>
        public void RefreshCompanies()
        {
            try
            {
                // The snapshot is taken before either branch runs, because both branches replace
                // or rewrite b1InstanceConnectionList.
                TempB1Connections = ExtendMemoryCloneUtility.MemoryClone(b1InstanceConnectionList) as List<B1ConnectionEntity>;

                // With SLD enabled, the SLD-origin connections are merged first and the locally
                // configured connections are then appended to the same list. Otherwise the stored
                // local connections are loaded and reconciled against live detection.
                if (AgentController.Current.SLDConfig.SLDEnable)
                {
                    RefreshCompaniesFromSLD();
                    LoadAllB1ConnectionsFromLocalDB();
                }
                else
                {
                    //Get Connection from DB immediately, the result have been fixed with collecting the instance information, and then merge with latest connection information today.
                    LogManager.Logger.Info("Loading companies...");
                    // Loads only stored connections flagged neither C3 nor OP and replaces the
                    // in-memory list with them before detection reconciles it.
                    LoadAllB1ConnectionsFromDatabase();

                    LogManager.Logger.Info("Synchronizing companies with B1 SRGC table...");
                    RefreshB1InstanceAndCompanies();
                    // In the SLD branch this flag is set inside RefreshCompaniesFromSLD instead.
                    LastUpdateSuccess = true;
                    LogManager.Logger.Info("Companies loaded.");
                }




                // RSP instances and common database versions are refreshed in both branches, once
                // the tree holds its final set of connections.
                RefreshRSPInstances();

                LogManager.Logger.Info("Get All B1Common DB versions...");
                GetB1CommonsVersion();
                LogManager.Logger.Info("Get All B1Common DB versions end.");
            }
            catch (RemoteException)
            {
                // A RemoteException passes through unchanged. Any other failure marks the refresh
                // as unsuccessful and is rethrown as InternalError, so callers only ever see
                // RemoteException from this method.
                throw;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Refresh companies failed", ex);
                LastUpdateSuccess = false;
                throw new RemoteException(ErrorCode.InternalError);
            }
        }

        private void GetB1CommonsVersion()
        {
            // Versions are read while the lock is held, with one remote query per common database,
            // so other tree changes wait until every version has been fetched.
            lock (b1InstanceConnectionList)
            {
                foreach (B1ConnectionEntity connection in b1InstanceConnectionList)
                {
                    foreach (B1CommonDBEntity commonDB in connection.B1Instances)
                    {
                        //Offline don't need to get version
                        if (connection.ServerStatus == ServerStatus.Offline)
                        {
                            // Offline connections get an empty version string and are not queried.
                            commonDB.CurrentVersion = "";
                        }
                        else
                        {
                            // A failure for one common database is logged and the loop moves on,
                            // leaving that database's previous CurrentVersion in place.
                            try
                            {
                                commonDB.CurrentVersion = RSPBizUtilities.GetB1VersionNumber(commonDB);
                            }
                            catch (Exception ex)
                            {
                                LogManager.Logger.Error("Get Version failed.", ex);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Refreshes Companies from SLD
        /// </summary>
        public void RefreshCompaniesFromSLD()
        {
            try
            {
                LogManager.Logger.Info("Loading companies from SLD...");
                // The SLD query below fills this list through the ref argument and returns a
                // success flag. Both values matter later: an unread SLD together with an empty
                // list marks every connection offline instead of removing them.
                List<B1ConnectionEntity> detectedb1ConnectionInstances = new List<B1ConnectionEntity>();

                //Get connection information from SLD SAP database
                bool sldStatus = AgentController.Current.GetManager<SLDManager>().GetB1InstanceInformation(ref detectedb1ConnectionInstances);

                // For each SLD-reported connection, common databases are detected live and then
                // the companies of each one, so the merge compares complete trees.
                foreach (var item in detectedb1ConnectionInstances)
                {
                    item.B1Instances.AddRange(DetectB1Instances(item));
                    foreach (var instance in item.B1Instances)
                        instance.B1Commpanies.AddRange(DetectB1Company(item.DbServerType, instance, item));
                    // A connection without a share path skips only the path normalization; its
                    // detected common databases and companies are already attached.
                    if (string.IsNullOrEmpty(item.B1ShrPath))
                    {
                        continue;
                    }

                    string rawPath = item.B1ShrPath;
                    string unCPattern = @"^\\\\(?:[^\\]+\\)*[^\\]+$";

                    // A value already shaped as two backslashes followed by backslash-separated
                    // segments is kept. Otherwise every run of two or more backslashes collapses
                    // to one and a single backslash is prepended; for example \\\server\\share
                    // becomes \server\share and then \\server\share.
                    if (!Regex.IsMatch(rawPath, unCPattern))
                    {
                        string cleaned = Regex.Replace(rawPath, @"\\{2,}", @"\");

                        if (!cleaned.StartsWith(@"\\"))
                        {
                            cleaned = @"\" + cleaned;
                        }

                        item.B1ShrPath = cleaned;
                    }
                }

                //Get Company information (Maybe updated by AitEngine[PMA])
                LogManager.Logger.Info("Loading companies from RSP Server Database...");
                // Loads only the stored connections flagged C3 or OP and replaces the in-memory
                // list with them, so the merge compares SLD detection against what was saved for
                // SLD-origin connections.
                LoadAllB1ConnectionsFromDatabase(true);

                //Match & Save the Companies in RSP Server Database
                LogManager.Logger.Info("Synchronizing companies with B1 SRGC table...");
                // The merge adds, updates and removes connections, common databases and companies,
                // both in memory and in the store.
                RefreshB1InstanceAndCompaniesWithSLD(detectedb1ConnectionInstances, sldStatus);
                // Connection tests run only when SLD could be read.
                if (sldStatus)
                {
                    //Validate connections in monitoring DB and SLD
                    AgentController.Current.TestDBConnections(B1InstanceConnections);
                }
                LastUpdateSuccess = true;
                LogManager.Logger.Info("Companies loaded.");
            }
            catch (RemoteException ex)
            {
                // On either failure the in-memory list is emptied before rethrowing, so no
                // half-merged tree remains. Only the general exception path also sets
                // LastUpdateSuccess to false.
                LogManager.Logger.Error("Refresh companies failed", ex);
                b1InstanceConnectionList.Clear();
                throw;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Refresh companies failed", ex);
                b1InstanceConnectionList.Clear();
                LastUpdateSuccess = false;
                throw;
            }
        }

        public IList<CompanyEntity> GetCompanies()
        {
            try
            {
                // Both branches return the same freshly flattened list. The only difference is
                // that FindAll writes a log line, which is skipped while tasks are running.
                return HasRunningTask ? Companies : FindAll();
            }
            catch (RemoteException)
            {
                // Same contract as RefreshCompanies: RemoteException passes through and anything
                // else becomes InternalError.
                throw;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get all companies ", ex);
                throw new RemoteException(ErrorCode.InternalError);
            }
        }

        #region Detect Infomation

        /// <summary>
        /// Detection Instance
        /// </summary>
        private List<B1CommonDBEntity> DetectB1Instances(B1ConnectionEntity b1ConnectionEntity)
        {
            // The factory picks a manager suited to this connection, and that manager performs the
            // detection. Callers attach the returned list themselves.
            IB1InstanceManager b1InstanceManager = B1InstanceManagerFactory.CreateB1InstanceManager(b1ConnectionEntity);
            return b1InstanceManager.DetectB1Instance();
        }

        /// <summary>
        /// Get b1 instance from same ServerType
        /// </summary>
        /// <param name="b1ConnectionEntity"></param>
        /// <returns></returns>
        private List<RSPInfoEntity> DetectRSPInstances(B1ConnectionEntity b1ConnectionEntity)
        {
            // Same factory-chosen manager as DetectB1Instances, asked for RSP databases instead of
            // common databases.
            IB1InstanceManager b1InstanceManager = B1InstanceManagerFactory.CreateB1InstanceManager(b1ConnectionEntity);
            return b1InstanceManager.DetectRSPInstance();
        }

        /// <summary>
        /// Detection Company
        /// </summary>
        private List<CompanyEntity> DetectB1Company(B1CommonDBEntity commonEntity, B1ConnectionEntity b1ConnectionEntity)
        {
            // The manager refreshes its company list before it is read, so each call queries the
            // server instead of returning an earlier result.
            IB1CommonDatabaseManager commonDbManager = B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(commonEntity);
            commonDbManager.RefreshB1CompanyList(b1ConnectionEntity);
            return commonDbManager.GetB1CompanyList(b1ConnectionEntity);
        }

        private List<CompanyEntity> DetectB1Company(DbServerType dbServerType, B1CommonDBEntity commonEntity, B1ConnectionEntity b1ConnectionEntity)
        {
            // This overload lets the connection's server type drive the choice of manager instead
            // of the common database; DetectB1InstancesByB1Connection uses it.
            IB1CommonDatabaseManager commonDbManager = B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(dbServerType, commonEntity);
            commonDbManager.RefreshB1CompanyList(b1ConnectionEntity);
            return commonDbManager.GetB1CompanyList(b1ConnectionEntity);
        }
        #endregion

        #region Select Commpany According to Specific Information

        public CompanyEntity GetCompanyBySNIN(string systemNumber, string installationNumber)
        {
            CompanyEntity retVal = null;
            // The agent-level system number decides whether a match on the system number alone may
            // stop the search.
            string agentLevelSN = AgentController.Current.GetAgentLevelSystemNumber(false);
            bool spMatchAgentLevel = agentLevelSN == systemNumber;
            foreach (CompanyEntity company in Companies)
            {
                // A company matching both numbers wins at once. When systemNumber equals the
                // agent-level number, the first company without a specific system ID also wins at
                // once. Otherwise the last company whose system number alone matches is kept.
                // Example: searching 100/7 over A(100/5) then B(100/7) keeps A, then B stops the
                // scan; with only A present, A is returned.
                if ((company.SystemNumber == systemNumber && company.InstallationNumber == installationNumber)
                    || (spMatchAgentLevel && !company.UseSpecificSystemID))
                {
                    retVal = company;
                    break;
                }
                else if (company.SystemNumber == systemNumber)
                {
                    retVal = company;
                }
            }
            // The result is null only when no company matched either rule; that case is logged as
            // a warning.
            if (retVal != null)
                return retVal;

            LogManager.Logger.Warning("Cannot find the company, with system number and installation number");
            return null;
        }

        public CompanyEntity GetCompanyByID(int companyID)
        {
            // Same ID lookup as FindByCompanyId, but it logs a warning instead of an info line
            // when nothing matches.
            foreach (CompanyEntity company in Companies)
            {
                if (company.ID == companyID)
                {
                    return company;
                }
            }

            LogManager.Logger.Warning("Cannot find the company, ID=" + companyID);
            return null;
        }

        #endregion

        #region Save Operations

        public void SaveCompanies(IEnumerable<CompanyEntity> companies)
        {
            foreach (CompanyEntity item in companies)
            {
                // Each company is saved without children. A company is skipped silently when its
                // common database is not loaded or special mode is on.
                SaveOrAddCompany(item, false);
            }
        }

        public void SaveCommonDBs(IEnumerable<B1CommonDBEntity> b1CommonDbEntities)
        {
            foreach (B1CommonDBEntity item in b1CommonDbEntities)
            {
                // Each common database is saved with its children and is skipped when its parent
                // connection is not in the list.
                SaveOrAddB1CommonDB(item, true);
            }
        }

        public void SaveRSPDBs(IEnumerable<RSPInfoEntity> rspInfoEntities)
        {
            foreach (RSPInfoEntity item in rspInfoEntities)
            {
                // Each RSP instance is attached to the connection named by its B1ConnectionID and
                // written together with its children.
                SaveOrAddRSPInstance(item);
            }

        }

        /// <summary>
        ///  Update B1 Connection from GUI
        /// </summary>
        /// <param name="connectionId"></param>
        /// <param name="address"></param>
        /// <param name="instanceName"></param>
        /// <param name="trusted"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="monitorStatus"></param>
        public void SaveConnection(int connectionId, string address, string instanceName, bool trusted, string userName, string password, IDictionary<int, bool> monitorStatus)
        {
            B1ConnectionEntity b1Conn = null;
            // Lookup by ID over the live list. An unknown connection ID makes the whole call do
            // nothing, including the status changes.
            foreach (B1ConnectionEntity entity in B1InstanceConnections)
            {
                if (entity.ID == connectionId)
                {
                    b1Conn = entity;
                    break;
                }
            }

            if (b1Conn != null)
            {
                // monitorStatus maps a company ID to a flag: true sets Enabled and false sets
                // Disabled on the tree's entity, before the connection is saved with children.
                foreach (var item in monitorStatus)
                {
                    FindByCompanyId(item.Key).Status = item.Value ? CompanyStatus.Enabled : CompanyStatus.Disabled;
                }

                b1Conn.Address = address;
                b1Conn.InstanceName = instanceName;
                // The single boolean means a trusted Windows login for MSSQL and TLS for every
                // other server type. For example, true on a non-MSSQL connection sets TLSEnabled
                // and leaves Trusted unchanged.
                if (b1Conn.DbServerType == DbServerType.MSSQL)
                    b1Conn.Trusted = trusted;
                else
                    b1Conn.TLSEnabled = trusted;
                b1Conn.UserName = userName;
                b1Conn.Password = password;
                SaveOrAddB1Connection(b1Conn, true);
            }
        }

        public void CheckCompanyExistence(CompanyEntity company)
        {
            // A company exists when one with the same ID is currently in the tree; its DbName is
            // used only in the error.
            CompanyEntity comp = FindB1CompanyInMemory(company);
            if (comp == null)
            {
                LogManager.Logger.Error(string.Format("The company database {0} doesn't exists", company.DbName));
                throw new RemoteException(ErrorCode.CompanyNotExist, company.DbName);
            }
        }

        public void SaveConnections(IEnumerable<B1ConnectionEntity> connections)
        {
            foreach (B1ConnectionEntity item in connections)
            {
                SaveOrAddB1Connection(item, true);
            }
            // Versions are read again after all saves so that added or replaced common databases
            // get a CurrentVersion.
            GetB1CommonsVersion();
        }

        /// <summary>
        /// Update Connection From Client
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="saveAllChildren"></param>
        public void SaveConnection(B1ConnectionEntity connection, bool saveAllChildren)
        {
            SaveOrAddB1Connection(connection, saveAllChildren);
            // As in SaveConnections, versions are read again after the save so the stored tree
            // carries current version values.
            GetB1CommonsVersion();
        }

        public void AddB1Connection(B1ConnectionEntity connection)
        {
            // A null connection or one without an address is ignored without logging.
            if (connection == null || string.IsNullOrEmpty(connection.Address))
                return;

            if (IsB1ConnectionExist(connection))
            {
                LogManager.Logger.Info(string.Format("B1 Connection [{0}] exists", connection.GetFullAddress(true)));
            }
            else
            {
                LogManager.Logger.Info(string.Format("Add B1 Connection [{0}]", connection.GetFullAddress(true)));
                SaveOrAddB1Connection(connection, true);
            }
        }

        private void RemoveConnection(B1ConnectionEntity connection)
        {
            if (connection == null || string.IsNullOrEmpty(connection.Address))
                return;

            if (!IsB1ConnectionExist(connection))
                return;

            LogManager.Logger.Info(string.Format("Remove B1 Connection [{0}]", connection.GetFullAddress(true)));
            RemoveB1Connection(connection);
        }

        public void RemoveConnection(int connectionID)
        {
            // Lookup by ID; an unknown ID does nothing.
            B1ConnectionEntity connection = b1InstanceConnectionList.Find(temp => temp.ID == connectionID);
            if (connection != null)
                RemoveConnection(connection);
        }

        private bool IsB1ConnectionExist(B1ConnectionEntity connection)
        {
            return false;
        }

        public bool IsB1ConnectionExist(string address)
        {
            return false;
        }

        /// <summary>
        /// Collects distinct numeric versions across every common database of every connection,
        /// querying each one through a manager chosen by the factory.
        /// </summary>
        public System.Collections.Generic.List<double> GetAllMonitoredB1FullVersion()
        {
            System.Collections.Generic.List<double> doubleVersionList = new System.Collections.Generic.List<double>();
            foreach (B1ConnectionEntity b1Connection in b1InstanceConnectionList)
            {
                foreach (B1CommonDBEntity commonDB in b1Connection.B1Instances)
                {
                    IB1CommonDatabaseManager b1CommonDBManager = B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(commonDB);

                    string b1Version = b1CommonDBManager.GetB1Version();

                    //Padding leading 0 to patchNumber
                    string b1Patch = b1CommonDBManager.GetB1PatchNumber();

                    // Version and patch are joined, with the patch padded to two digits. For
                    // example, version "930" with patch "5" gives "930.05" and patch "12" gives
                    // "930.12", so patch digits line up in the fraction.
                    string b1FullVersion = string.Format("{0}.{1}", b1Version.Trim(), b1Patch.Trim().PadLeft(2, '0'));

                    double doubleVersion = Utility.ParseOrdinalDoubleString(b1FullVersion);
                    // Duplicates are dropped by value, so two common databases at the same version
                    // add one entry.
                    if (!doubleVersionList.Contains(doubleVersion))
                        doubleVersionList.Add(doubleVersion);
                }
            }
            return doubleVersionList;
        }

        public System.Collections.Generic.List<string> GetAllMonitoredDBVersion()
        {
            System.Collections.Generic.List<string> versionList = new System.Collections.Generic.List<string>();
            foreach (B1ConnectionEntity b1Connection in b1InstanceConnectionList)
            {
                foreach (B1CommonDBEntity commonDB in b1Connection.B1Instances)
                {
                    IB1CommonDatabaseManager b1CommonDBManager = B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(commonDB);
                }
            }
            return versionList;
        }


        /// <summary>
        /// Save Task-Company relation
        /// </summary>
        /// <param name="relation"></param>
        /// <returns></returns>
        public bool SaveTaskXCompany(TaskXCompanyEntity relation)
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    // Single quotes are doubled before the value goes into the quoted filter, for
                    // example A'B becomes A''B; a null system number is treated as empty.
                    string systemNumber = (relation.SystemNumber ?? string.Empty).Replace("'", "''");
                    TaskXCompanyEntity entity = provider.GetEntity(string.Format("WHERE \"TaskID\"={0} and \"SystemNumber\" = '{1}'", relation.TaskID, systemNumber));
                    // If a relation already exists for the same task and system number, its ID is
                    // copied onto the new one so the save writes over that row instead of adding
                    // another.
                    if (entity != null && entity.ID > 0)
                    {
                        relation.ID = entity.ID;
                    }
                    return provider.Save(relation, false);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is logged and reported as false.
                LogManager.Logger.Error("Failed to save Task-Company relation entity", ex);
            }
            return false;
        }

        public List<TaskXCompanyEntity> GetTaskXs(TaskEntity task)
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    // Returns null when the provider throws, which callers must tell apart from an
                    // empty list.
                    return provider.GetTaskXs(task.ID);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to get Task relation entities", ex);
            }
            return null;
        }

        /// <summary>
        /// Get Task relation entities By Assignment
        /// </summary>
        /// <param name="systemNumber">Assignment</param>
        /// <returns></returns>
        public IList<TaskXCompanyEntity> GetTaskXs(string systemNumber)
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    // Same behaviour keyed by system number: the provider's list, or null after
                    // logging a failure.
                    return provider.GetTaskXs(systemNumber);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to get Task relation entities by assignment", ex);
            }
            return null;
        }

        /// <summary>
        /// Get Task relation entities By Assignment
        /// </summary>
        /// <param name="task"></param>
        /// <param name="systemNumber">Assignment</param>
        /// <param name="includeGeneric"></param>
        /// <returns></returns>
        public TaskXCompanyEntity GetCompanyLevelTaskX(TaskEntity task, string systemNumber, bool includeGeneric)
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    // includeGeneric is passed to the provider unchanged; any failure gives null.
                    return provider.GetCompanyLevelTaskX(task, systemNumber, includeGeneric);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to get Task-Company relation entities", ex);
            }
            return null;
        }

        public TaskXCompanyEntity GetAgentLevelTaskX(TaskEntity task, bool includeGeneric)
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    // When no agent-level relation exists, falls back to a company-level relation
                    // keyed by the agent-level system number, using the same provider.
                    return provider.GetAgentLevelTaskX(task, includeGeneric) ?? 
                        provider.GetCompanyLevelTaskX(task, AgentController.Current.GetAgentLevelSystemNumber(true), includeGeneric);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to get Task-Company relation entities", ex);
            }
            return null;
        }

        /// <summary>
        /// This and the following reset methods each open their own provider, log and swallow any
        /// failure, and return nothing, so a failed reset shows only in the log.
        /// </summary>
        public void ResetAgentLevelX()
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    provider.ResetAgentLevelX();
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to reset Task-Company relation entity", ex);
            }

        }

        public void ResetCompanyLevelX(CompanyEntity company)
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    provider.ResetCompanyLevelX(company);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to reset Task-Company relation entity", ex);
            }

        }

        public void ResetTaskLevelX(TaskEntity task)
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    provider.ResetTaskLevelX(task);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to reset Task-Company relation entity", ex);
            }

        }

        public void ResetCompanyLevelTaskX(TaskEntity task, string sysNum)
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    provider.ResetCompanyLevelTaskX(task, sysNum);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to reset Task-Company relation entity", ex);
            }

        }

        public void ResetAgentLevelTaskX(TaskEntity task)
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    provider.ResetAgentLevelTaskX(task);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to reset agent level relation entity", ex);
            }

        }

        public IList<TaskXCompanyEntity> GetAllTaskXCompanyList()
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    return provider.GetEntities();
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to get all Task-Company relation entities", ex);
                // Unlike the getters above, a failure here yields an empty list instead of null.
                return new List<TaskXCompanyEntity>();
            }
        }



        /// <summary>
        /// Get Task relation entity
        /// </summary>
        /// <param name="task">Task</param>
        /// <returns></returns>
        public TaskXCompanyEntity GetTaskX(TaskEntity task)
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    // Filters on task ID only, while SaveTaskXCompany also filters on system
                    // number.
                    return provider.GetEntity(string.Format("WHERE \"TaskID\" = {0}", task.ID));
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to get Task-Company relation entity", ex);
                return null;
            }

        }

        /// <summary>
        /// Delete Task relation entity
        /// </summary>
        /// <param name="relation">Task-Company relation</param>
        /// <returns>Result</returns>
        public bool DeleteTaskXCompany(TaskXCompanyEntity relation)
        {
            try
            {
                using (TaskXCompanyProvider provider = new TaskXCompanyProvider())
                {
                    // Returns the provider's result, or false after logging when it throws.
                    return provider.Delete(relation);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to reset Task-Company relation entity", ex);
                return false;
            }

        }

        #endregion

        #region Private Method

        private bool HasRunningTask
        {
            // Running tasks are counted afresh on every read.
            get { return (AgentController.Current.GetRunningTaskEntities().Count > 0); }
        }

        /// <summary>
        /// Load the general common db.
        /// Load the company list
        /// </summary>
        private void RefreshB1InstanceAndCompanies()
        {
            lock (b1InstanceConnectionList)
            {
                // The loop runs over a copy so connections can be removed from the real list
                // inside it without breaking enumeration.
                List<B1ConnectionEntity> newList = new List<B1ConnectionEntity>();
                newList.AddRange(b1InstanceConnectionList);
                foreach (B1ConnectionEntity connection in newList)
                {
                    // Detection runs for every connection, including ones that are then skipped as
                    // offline.
                    List<B1CommonDBEntity> detectedInstances = DetectB1Instances(connection);

                    #region Check Data Availability
                    //Skip offline B1.
                    if (connection.ServerStatus == ServerStatus.Offline)
                    {
                        // Offline connections are left untouched: nothing is merged, deleted or
                        // saved for them.
                        continue;
                    }
                    //Don't delete B1 Connection when connection from  OP/C3
                    else if ((!connection.IsFromC3 || !connection.IsFromOP)
                        && (detectedInstances == null || detectedInstances.Count == 0))
                    {
                        LogManager.Logger.Warning(string.Format("No common DB found on [{0}] - Removing connection from monitoring",
                            connection.GetFullAddress(true)));
                        using (B1ConnectionProvider provider = new B1ConnectionProvider())
                        {
                            provider.Delete(connection);
                        }
                        b1InstanceConnectionList.Remove(connection);
                        continue;
                    }
                    else
                    {
                        // New common databases are added and saved; stored ones no longer detected
                        // are deleted from the store.
                        MergeB1Instaces(connection, connection.B1Instances, detectedInstances);
                    }
                    #endregion

                    // An index loop is used so a common database can be removed in place. After
                    // RemoveAt the index steps back; removing item 1 of 3 makes the former item 2
                    // the new item 1, which is checked next.
                    for (int i = 0; i < connection.B1Instances.Count; i++)
                    {
                        B1CommonDBEntity commonDB = connection.B1Instances[i];

                        List<CompanyEntity> detectedCommonDBCompanies = DetectB1Company(commonDB, connection);

                        // A common database with no detected companies is deleted from the store
                        // and from the connection's list.
                        if (detectedCommonDBCompanies.Count == 0)
                        {
                            using (B1CommonDBProvider provider = new B1CommonDBProvider())
                            {
                                LogManager.Logger.Warning(
                                    string.Format("No companies found on common {0}.{1} - Removing common DB from monitoring",
                                        connection.GetFullAddress(true), commonDB.CommonDBName));
                                provider.Delete(commonDB);
                            }
                            connection.B1Instances.RemoveAt(i);
                            i--;
                            continue;
                        }
                        MerageB1Companies(commonDB.B1Commpanies, DetectB1Company(commonDB, connection));
                    }

                    // Don't delete B1 Connection when connection from  OP/C3
                    if ((!connection.IsFromC3 || !connection.IsFromOP) && connection.B1Instances.Count == 0)
                    {
                        using (B1ConnectionProvider provider = new B1ConnectionProvider())
                        {
                            provider.Delete(connection);
                        }
                        b1InstanceConnectionList.Remove(connection);
                    }
                    else
                    {
                        // Connections that remain are written back with their children, so merged
                        // common databases and companies are stored.
                        using (B1ConnectionProvider provider = new B1ConnectionProvider())
                        {
                            provider.SaveAllChildren(connection);
                        }
                    }
                }
            }

            // Runs after the lock is released; it takes the lock itself to attach each company's
            // latest status report.
            LoadLastSystemStatusReports();
        }

        /// <summary>
        /// Load the general common db.
        /// Load the company list
        /// </summary>
        private void RefreshRSPInstances()
        {
            lock (b1InstanceConnectionList)
            {
                // Same copy-then-iterate pattern as RefreshB1InstanceAndCompanies, although no
                // connection is removed here.
                List<B1ConnectionEntity> newList = new List<B1ConnectionEntity>();
                newList.AddRange(b1InstanceConnectionList);
                foreach (B1ConnectionEntity connection in newList)
                {
                    //Skip c3 and op related connection.
                    if (!connection.IsFromC3 && !connection.IsFromOP)
                    {
                        // Offline connections and connections with no RSP database found keep
                        // their stored RSP instances unchanged; the empty case only logs a
                        // warning.
                        List<RSPInfoEntity> detectedInstances = DetectRSPInstances(connection);

                        #region Check Data Availability
                        //Skip for offline B1
                        if (connection.ServerStatus == ServerStatus.Offline)
                        {
                            continue;
                        }
                        //Remove unexisted RSP.
                        else if (detectedInstances == null || detectedInstances.Count == 0)
                        {
                            LogManager.Logger.Warning(string.Format("No RSP DB found on [{0}]",
                                connection.GetFullAddress(true)));
                            continue;
                        }
                        #endregion
                        // Merges the RSP list: new instances are saved and stored ones no longer
                        // detected are deleted.
                        MergeRSPInstaces(connection, connection.RSPInstances, detectedInstances);
                    }
                }
            }
        }

        /// <summary>
        /// Sync data between monitoring DB and SLD DB 
        /// </summary>
        /// <param name="target"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        private bool SyncSLDData(B1ConnectionEntity target, B1ConnectionEntity source)
        {
            // Every field is copied from source to target unconditionally, while modification
            // records whether any of them differed. For example, if only the password changed, the
            // method still returns true and the caller saves.
            bool modification = false;
            modification |= !(target.Trusted == source.Trusted);
            target.Trusted = source.Trusted;

            modification |= target.UserName != source.UserName;
            target.UserName = source.UserName;

            modification |= target.Password != source.Password;
            target.Password = source.Password;

            modification |= target.B1ShrPath != source.B1ShrPath;
            target.B1ShrPath = source.B1ShrPath;

            modification |= target.B1ShrUser != source.B1ShrUser;
            target.B1ShrUser = source.B1ShrUser;

            modification |= target.B1ShrPwd != source.B1ShrPwd;
            target.B1ShrPwd = source.B1ShrPwd;

            return modification;
        }

        /// <summary>
        /// Compare companies between detected in SRGC with database configured from GUI.
        /// </summary>
        private void RefreshB1InstanceAndCompaniesWithSLD(IEnumerable<B1ConnectionEntity> b1ConnectEntitis, bool sldStatus)
        {
            LogManager.Logger.Info("Merging connections from SLD...");
            // If SLD could not be read and reported nothing, every in-memory connection is marked
            // offline and none is removed. If SLD failed but still returned connections, the full
            // merge below runs.
            if (sldStatus == false && !b1ConnectEntitis.Any())
            {
                LogManager.Logger.Error("SLD connection is broken");
                lock (b1InstanceConnectionList)
                {
                    foreach (B1ConnectionEntity conn in b1InstanceConnectionList)
                    {
                        conn.ServerStatus = ServerStatus.Offline;
                    }
                }
            }
            else
            {
                lock (b1InstanceConnectionList)
                {
                    List<KeyValuePair<B1ConnectionEntity, B1ConnectionEntity>> connectionList = new List<KeyValuePair<B1ConnectionEntity, B1ConnectionEntity>>();

                    #region Merge
                    // Each in-memory connection is paired with every SLD connection that Equals
                    // it; each pair holds (in-memory, SLD).
                    foreach (B1ConnectionEntity di in b1InstanceConnectionList)
                    {
                        foreach (B1ConnectionEntity ct in b1ConnectEntitis)
                        {
                            if (di.Equals(ct))
                            {
                                connectionList.Add(new KeyValuePair<B1ConnectionEntity, B1ConnectionEntity>(di, ct));
                                // Only SLD-origin connections take credential and share settings
                                // from SLD, and the in-memory entity is saved only when
                                // SyncSLDData reports a difference.
                                if ((ct.IsFromC3 || ct.IsFromOP) && SyncSLDData(di, ct))
                                {
                                    using (B1ConnectionProvider provider = new B1ConnectionProvider())
                                    {
                                        provider.Save(di);
                                    }
                                }
                            }
                        }
                    }

                    foreach (KeyValuePair<B1ConnectionEntity, B1ConnectionEntity> pair in connectionList)
                    {
                        B1ConnectionEntity newOne = pair.Value;
                        B1ConnectionEntity oldOne = pair.Key;

                        #region B1Instance
                        foreach (B1CommonDBEntity newInstance in newOne.B1Instances)
                        {
                            // Detected common databases take the stored connection's ID.
                            // MergeB1Instaces matches on B1ConnectionID plus CommonDBName, so this
                            // lets it recognise existing ones, and new ones are attached to the
                            // stored connection when saved.
                            newInstance.B1ConnectionID = oldOne.ID;
                        }

                        // The SLD entity is used only for logging; the lists compared are the
                        // stored common databases and the detected ones.
                        MergeB1Instaces(newOne, oldOne.B1Instances, newOne.B1Instances);

                        List<KeyValuePair<B1CommonDBEntity, B1CommonDBEntity>> companyInstanceList = new List<KeyValuePair<B1CommonDBEntity, B1CommonDBEntity>>();
                        // Stored and detected common databases are paired by name for the company
                        // merge.
                        foreach (var newInstance in newOne.B1Instances)
                        {
                            foreach (var oldInstance in oldOne.B1Instances)
                            {
                                if (newInstance.CommonDBName == oldInstance.CommonDBName)
                                {
                                    companyInstanceList.Add(new KeyValuePair<B1CommonDBEntity, B1CommonDBEntity>(oldInstance, newInstance));
                                }
                            }
                        }
                        #endregion

                        #region Company
                        foreach (KeyValuePair<B1CommonDBEntity, B1CommonDBEntity> item in companyInstanceList)
                        {
                            List<CompanyEntity> oldCompanies = item.Key.B1Commpanies;
                            List<CompanyEntity> newCompanies = item.Value.B1Commpanies;

                            foreach (var itemCompany in newCompanies)
                            {
                                // Detected companies take the stored common database's ID so the
                                // merge can match them by B1CommonDBID and DbName and
                                // SaveOrAddCompany can find their parent. Every detected company
                                // is also marked enabled.
                                itemCompany.B1CommonDBID = item.Key.ID;
                                itemCompany.Enabled = true;
                            }

                            MerageB1Companies(oldCompanies, newCompanies);
                        }
                        #endregion
                    }
                    #endregion

                    // Remove
                    IList<B1ConnectionEntity> removeList = new List<B1ConnectionEntity>();
                    // In-memory connections with no equal SLD connection are collected first and
                    // removed afterwards, because RemoveB1Connection changes the list being
                    // scanned.
                    foreach (B1ConnectionEntity item in b1InstanceConnectionList)
                    {
                        var isFound = false;
                        foreach (B1ConnectionEntity entity in b1ConnectEntitis)
                        {
                            if (item.Equals(entity))
                            {
                                isFound = true;
                                break;
                            }
                        }
                        if (!isFound)
                        {
                            removeList.Add(item);
                        }
                    }
                    foreach (B1ConnectionEntity item in removeList)
                    {
                        // The backup schedule for the connection is dropped before the connection
                        // is removed from memory and from the store.
                        AgentController.Current.UnscheduleBackupStrategy(item);
                        RemoveB1Connection(item);
                    }

                    // Add
                    IList<B1ConnectionEntity> addList = new List<B1ConnectionEntity>();
                    // SLD connections with no equal in-memory connection are collected for adding,
                    // compared against the list after the removals above.
                    foreach (B1ConnectionEntity item in b1ConnectEntitis)
                    {
                        var isFound = false;
                        foreach (B1ConnectionEntity entity in b1InstanceConnectionList)
                        {
                            if (entity.Equals(item))
                            {
                                isFound = true;
                                break;
                            }
                        }
                        if (!isFound)
                        {
                            addList.Add(item);
                        }
                    }
                    foreach (B1ConnectionEntity item in addList)
                    {
                        // Every company of a newly added connection is enabled before the
                        // connection and its children are saved.
                        IList<CompanyEntity> companies = new List<CompanyEntity>();
                        foreach (var instance in item.B1Instances)
                        {
                            foreach (var company in instance.B1Commpanies)
                            {
                                companies.Add(company);
                            }
                        }

                        foreach (var company in companies)
                        {
                            company.Enabled = true;
                        }

                        SaveOrAddB1Connection(item, true);
                    }
                    // Called while the lock is still held. C# locks are re-entrant for the same
                    // thread, so the nested lock inside it succeeds.
                    LoadLastSystemStatusReports();
                }
                LogManager.Logger.Info("Merged connections.");
            }
        }

        /// <summary>
        /// Delete b1 instances from collected b1 connections
        /// </summary>
        /// <param name="b1ConnectionID"></param>
        /// <returns></returns>
        public bool DeleteB1Instances(int b1ConnectionID)
        {
            bool success;
            try
            {
                // The connection is found by ID and removed from memory. The backup schedule is
                // then rebuilt from the reduced list, and only after that is the stored row
                // deleted.
                B1ConnectionEntity beDeleted = b1InstanceConnectionList.Find(
                    delegate (B1ConnectionEntity b1Conn)
                    {
                        return b1Conn.ID == b1ConnectionID;
                    });
                lock (b1InstanceConnectionList)
                {
                    b1InstanceConnectionList.Remove(beDeleted);
                }

                BackupRestoreContainer container = new BackupRestoreContainer();
                // Everything is unscheduled and then scheduled again from the current state.
                container.UnscheduleAll();
                container.ScheduleAll();

                using (B1ConnectionProvider provider = new B1ConnectionProvider())
                {
                    success = provider.Delete(beDeleted);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to reset Task-Company relation entity", ex);
                // Any failure is logged and reported as false.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Detect B1 conmmondb/company by B1Connection that configured from GUI
        /// </summary>
        /// <param name="b1ConnectionEntity"></param>
        public B1ConnectionEntity DetectExistB1Instances(B1ConnectionEntity b1ConnectionEntity)
        {
            // The stored connection with the same ID supplies the IDs and statuses that are copied
            // onto the freshly detected entities below.
            B1ConnectionEntity toBeReturnedB1ConnectEntity = b1InstanceConnectionList.Find(
                   delegate (B1ConnectionEntity conn)
                   {
                       return conn.ID == b1ConnectionEntity.ID;
                   });

            // Detection runs before the checks below, which read DriverInstalled and ServerStatus
            // on the same object afterwards.
            List<B1CommonDBEntity> detectedIns = DetectB1Instances(b1ConnectionEntity);

            #region Data Check
            if (!b1ConnectionEntity.DriverInstalled)
            {
                throw new RemoteException(ErrorCode.TestConnectionFailedInstanceNotFound);
            }
            // For an offline server, the stored connection is marked offline and returned in place
            // of any detected data.
            if (b1ConnectionEntity.ServerStatus == ServerStatus.Offline)
            {
                toBeReturnedB1ConnectEntity.ServerStatus = ServerStatus.Offline;

                return toBeReturnedB1ConnectEntity;
            }

            // An empty detection result fails as company-not-found; a null result is not caught by
            // this check.
            if (detectedIns != null && detectedIns.Count == 0)
            {
                throw new RemoteException(ErrorCode.TestConnectionFailedCompanyNotFound);
            }
            #endregion

            /** Search exist instances and companies on detected instances;
            //*if detected, set the attribute ID of input
            //*/
            #region Detect Companies
            bool isCompanfFound = false;
            foreach (var instance in detectedIns)
            {
                List<CompanyEntity> companies = DetectB1Company(instance, b1ConnectionEntity);

                B1CommonDBEntity equivalentIns = toBeReturnedB1ConnectEntity.B1Instances.Find(
                    delegate (B1CommonDBEntity comm)
                    {
                        return comm.CommonDBName == instance.CommonDBName;
                    });


                // A detected common database that matches a stored one by name takes the stored ID
                // and is marked not new. Its companies take the stored ID and Status when DbName
                // matches, and all of them point at that ID. For example, a detected company whose
                // DbName matches a stored one with ID 12 and status Disabled ends up with ID 12
                // and Disabled.
                if (equivalentIns != null)
                {
                    instance.IsNew = false;
                    instance.ID = equivalentIns.ID;

                    foreach (CompanyEntity comp in companies)
                    {
                        CompanyEntity c = equivalentIns.B1Commpanies.Find(
                            delegate (CompanyEntity com)
                            {
                                return com.DbName == comp.DbName;
                            });
                        if (c != null)
                        {
                            comp.ID = c.ID;
                            comp.Status = c.Status;
                        }
                        comp.B1CommonDBID = instance.ID;
                    }
                }
                // Detected companies are attached whether or not they matched, so companies new to
                // the server stay in the result.
                instance.B1Commpanies.AddRange(companies);

                if (companies != null && companies.Count > 0)
                    isCompanfFound = true;
            }
            // The detected common databases are added to the input connection, and that connection
            // is what the method returns, not the stored one.
            b1ConnectionEntity.B1Instances.AddRange(detectedIns);

            // Success requires at least one company on at least one detected common database.
            if (!isCompanfFound)
            {
                throw new RemoteException(ErrorCode.TestConnectionFailedCompanyNotFound);
            }

            return b1ConnectionEntity;
            #endregion
        }


        public B1ConnectionEntity DetectB1InstancesByB1Connection(B1ConnectionEntity b1ConnectionEntity)
        {
            // Only connections not already in the list are detected; a connection already listed
            // fails with TestConnectionAlreadyExists.
            if (!IsConnectionExist(b1ConnectionEntity))
            {
                List<B1CommonDBEntity> detectedIns = DetectB1Instances(b1ConnectionEntity);

                #region Data Check
                if (!b1ConnectionEntity.DriverInstalled)
                {
                    throw new RemoteException(ErrorCode.TestConnectionFailedInstanceNotFound);
                }
                // Unlike DetectExistB1Instances, an offline server is an error here, and an empty
                // detection result reports that no common database was found.
                if (b1ConnectionEntity.ServerStatus == ServerStatus.Offline)
                {
                    throw new RemoteException(ErrorCode.OfflineHostAddingNotSupport);
                }
                else if (detectedIns.Count == 0)
                {
                    throw new RemoteException(ErrorCode.TestConnectionFailedCommonDbNotFound);
                }
                #endregion

                /** Search exist instances and companies on detected instances;
                //*if detected, set the attribute ID of input
                //*/
                #region Detect Companies
                b1ConnectionEntity.B1Instances.AddRange(detectedIns);
                bool isCompanyFound = false;
                foreach (var instance in b1ConnectionEntity.B1Instances)
                {
                    //interface "SAPbsrgcsp.ISPSRGCInfo2" operation "GetAllEntID" can't support instance which is not the default sql instance in some OP B1
                    List<CompanyEntity> companies = DetectB1Company(b1ConnectionEntity.DbServerType, instance, b1ConnectionEntity);
                    instance.B1Commpanies.AddRange(companies);

                    if (companies != null && companies.Count > 0)
                        isCompanyFound = true;
                }

                // As in DetectExistB1Instances, at least one company must be found across all
                // common databases.
                if (!isCompanyFound)
                {
                    throw new RemoteException(ErrorCode.TestConnectionFailedCompanyNotFound);
                }

                return b1ConnectionEntity;
                #endregion
            }
            else
                throw new RemoteException(ErrorCode.TestConnectionAlreadyExists);

        }


        /// <summary>
        /// Check whether the connection is in the collected connection list.
        /// </summary>
        /// <param name="b1ConnectionEntity"></param>
        /// <returns></returns>
        private bool IsConnectionExist(B1ConnectionEntity b1ConnectionEntity)
        {
            // Membership is tested with the == operator against each listed connection, whereas
            // the SLD merge compares with Equals.
            foreach (B1ConnectionEntity conn in B1InstanceConnections)
            {
                if (b1ConnectionEntity == conn)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Add new B1Instances and keep the same B1Instances. reset the ID of all B1Instances, and data related with CommonDB.
        /// </summary>
        private void MergeB1Instaces(B1ConnectionEntity connection,
            List<B1CommonDBEntity> oldInstances, List<B1CommonDBEntity> detectedInstances)
        {
            LogManager.Logger.Info("Merging b1 instances of [" + connection.GetFullAddress(true) + "]");

            // A missing or empty detection result leaves the stored list as it is, so an empty
            // detection deletes no common database.
            if (detectedInstances == null || detectedInstances.Count == 0)
            {
                LogManager.Logger.Info("Empty instance, ignore merging...");
                return;
            }

            #region Merge
            lock (b1InstanceConnectionList)
            {
                // A detected common database counts as existing when both B1ConnectionID and
                // CommonDBName match a stored one. Only new ones are saved, and saving also
                // appends them to the parent connection's list in memory.
                foreach (B1CommonDBEntity detectedInstance in detectedInstances)
                {
                    bool isNew = true;
                    foreach (B1CommonDBEntity oldInstance in oldInstances)
                    {
                        if (oldInstance.B1ConnectionID == detectedInstance.B1ConnectionID
                            && oldInstance.CommonDBName == detectedInstance.CommonDBName)
                        {
                            isNew = false;
                            break;
                        }
                    }

                    if (isNew)
                        SaveOrAddInstance(detectedInstance);
                }

                // Delete non-available instances
                foreach (B1CommonDBEntity oldInstance in oldInstances)
                {
                    bool isAvailable = false;
                    foreach (B1CommonDBEntity detectedInstance in detectedInstances)
                    {
                        if (detectedInstance.B1ConnectionID == oldInstance.B1ConnectionID
                            && detectedInstance.CommonDBName == oldInstance.CommonDBName)
                        {
                            isAvailable = true;
                            break;
                        }
                    }

                    if (!isAvailable)
                    {
                        LogManager.Logger.Warning(string.Format("Common DB {0} not found on connection ID={1} - Removing common DB from monitoring",
                                oldInstance.CommonDBName, oldInstance.B1ConnectionID));
                        // RemoveInstance deletes the stored row and its children; the in-memory
                        // list is not changed there.
                        RemoveInstance(oldInstance);
                    }

                }
            }
            #endregion
        }

        /// <summary>
        /// Add new B1Instances and keep the same B1Instances. reset the ID of all B1Instances, and data related with CommonDB.
        /// </summary>
        private void MergeRSPInstaces(B1ConnectionEntity connection,
            List<RSPInfoEntity> oldInstances, List<RSPInfoEntity> detectedInstances)
        {
            // Same rules as MergeB1Instaces, keyed on B1ConnectionID plus RSPDBName and saving or
            // removing through the RSP helpers.
            LogManager.Logger.Info("Merging rspinfo instances of [" + connection.GetFullAddress(true) + "]");

            if (detectedInstances == null || detectedInstances.Count == 0)
            {
                LogManager.Logger.Info("Empty instance, ignore merging...");
                return;
            }

            #region Merge
            lock (b1InstanceConnectionList)
            {
                foreach (RSPInfoEntity detectedInstance in detectedInstances)
                {
                    bool isNew = true;
                    foreach (RSPInfoEntity oldInstance in oldInstances)
                    {
                        if (oldInstance.B1ConnectionID == detectedInstance.B1ConnectionID
                            && oldInstance.RSPDBName == detectedInstance.RSPDBName)
                        {
                            isNew = false;
                            break;
                        }
                    }

                    if (isNew)
                        SaveOrAddRSPInstance(detectedInstance);
                }

                // Delete non-available instances
                foreach (RSPInfoEntity oldInstance in oldInstances)
                {
                    bool isAvailable = false;
                    foreach (RSPInfoEntity detectedInstance in detectedInstances)
                    {
                        if (detectedInstance.B1ConnectionID == oldInstance.B1ConnectionID
                            && detectedInstance.RSPDBName == oldInstance.RSPDBName)
                        {
                            isAvailable = true;
                            break;
                        }
                    }

                    if (!isAvailable)
                    {
                        LogManager.Logger.Warning(string.Format("RSPInfo DB {0} not found on connection ID={1} - Removing common DB from monitoring",
                                oldInstance.RSPDBName, oldInstance.B1ConnectionID));
                        RemoveRSPInstance(oldInstance);
                    }

                }
            }
            #endregion
        }

        /// <summary>
        /// Add new companies and delete non-existing companies
        /// </summary>
        private void MerageB1Companies(IList<CompanyEntity> oldCompanies, ICollection<CompanyEntity> detectedCompanies)
        {
            LogManager.Logger.Info("Merging companies...");

            // A null list skips the merge entirely. An empty list does run it, and so removes
            // every stored company that is not disabled.
            if (detectedCompanies == null)
            {
                LogManager.Logger.Info("Empty company list from SRGC, ignore merging...");
                return;
            }

            List<CompanyEntity> newCompanies = new List<CompanyEntity>();
            List<CompanyEntity> oldOnes = new List<CompanyEntity>();
            #region New Companies
            lock (b1InstanceConnectionList)
            {
                foreach (CompanyEntity oldCompany in oldCompanies)
                {
                    // Every stored company starts as invalid and a match below marks it valid
                    // again, so after the loop IsValid means "still detected".
                    oldCompany.IsValid = false;
                }

                foreach (CompanyEntity newCompany in detectedCompanies)
                {
                    bool isNew = true;
                    CompanyEntity item = newCompany;
                    foreach (CompanyEntity oldCompany in oldCompanies)
                    {
                        // The match key is B1CommonDBID plus DbName. A match updates Version and
                        // Name only when either differs, and then writes the row without children.
                        if (oldCompany.B1CommonDBID == item.B1CommonDBID
                            && oldCompany.DbName == item.DbName)
                        {
                            oldCompany.IsValid = true;
                            newCompany.IsValid = true;
                            isNew = false;
                            if (newCompany.Version != oldCompany.Version || newCompany.Name != oldCompany.Name)
                            {
                                oldCompany.Version = newCompany.Version;
                                oldCompany.Name = newCompany.Name;
                                SaveOrAddCompany(oldCompany, false);
                            }
                            break;
                        }
                    }

                    // Unmatched detected companies are saved with children and collected for the
                    // new-company notification.
                    if (isNew)
                    {
                        SaveOrAddCompany(newCompany, true);
                        newCompanies.Add(newCompany);
                    }
                }
                #endregion

                // Delete non-available companies
                for (int i = oldCompanies.Count - 1; i >= 0; i--)
                {
                    // The loop walks backwards because RemoveCompany can remove the entry from
                    // this same list; a forward walk would skip the element after each removal.
                    CompanyEntity oldCompany = oldCompanies[i];
                    // Disabled companies are kept even when no longer detected. Any other
                    // undetected company is removed from tree and store and reported as removed.
                    if (!oldCompany.IsValid && oldCompany.Status != CompanyStatus.Disabled)
                    {
                        LogManager.Logger.Warning(string.Format("Company DB {0} on common ID={1} not found - Removing company DB from monitoring",
                                oldCompany.DbName, oldCompany.B1CommonDBID));
                        RemoveCompany(oldCompany);
                        oldOnes.Add(oldCompany);
                    }
                }
            }

            LogManager.Logger.Info("Companies merged.");
            // Notifications are sent after the lock is released and may carry empty lists.
            NotificationService.Instance.NotifyNewCompanyFound(newCompanies);
            NotificationService.Instance.NotifyCompanyRemoved(oldOnes);
        }
        #endregion

        #region Save, Add, Remove individual entity

        private void SaveOrAddB1CommonDB(B1CommonDBEntity b1CommonDbEntity, bool saveAllChildren)
        {
            if(AgentController.Current.InSpecialMode)
                return;

            // The parent is the connection whose ID equals B1ConnectionID; without it nothing
            // happens. Inside the parent, a common database with the same name is replaced by the
            // passed object, otherwise the object is appended.
            B1ConnectionEntity connection = FindB1ConnectionInMemoryByB1Common(b1CommonDbEntity);
            if (connection == null)
                return;

            LogManager.Logger.Info("Adding or updating commonDB, name = " + b1CommonDbEntity.CommonDBName);
            B1CommonDBEntity updateCommpany = connection.B1Instances.Find(
                delegate (B1CommonDBEntity temp)
                {
                    return temp.CommonDBName == b1CommonDbEntity.CommonDBName;
                });

            if (updateCommpany != null)
            {
                if (b1CommonDbEntity != updateCommpany)
                {
                    lock (b1InstanceConnectionList)
                    {
                        connection.B1Instances.Remove(updateCommpany);
                        connection.B1Instances.Add(b1CommonDbEntity);
                    }
                }
            }
            else
            {
                lock (b1InstanceConnectionList)
                {
                    connection.B1Instances.Add(b1CommonDbEntity);
                }
            }

            // The row and, if asked, its children are written in one transaction; a
            // PersistException rolls back, is logged and is rethrown.
            using (PersistTransaction trans = new PersistTransaction())
            {
                try
                {
                    trans.StartTransaction();
                    using (B1CommonDBProvider provider = new B1CommonDBProvider(trans))
                    {
                        provider.Save(b1CommonDbEntity, false);
                        if (saveAllChildren)
                            provider.SaveAllChildren(b1CommonDbEntity);
                    }
                    trans.CommitTransaction();
                }
                catch (PersistException ex)
                {
                    trans.RollbackTransaction();
                    LogManager.Logger.Error("Save commonDB failed, company: {0}", ex, b1CommonDbEntity.CommonDBName);
                    throw;
                }
            }
        }


        private void SaveOrAddCompany(CompanyEntity companyEntity, bool saveAllChildren)
        {
            if(AgentController.Current.InSpecialMode)
                return;
            
            // The parent is found by B1CommonDBID. The method returns silently in special mode or
            // when the parent is not loaded, so nothing is stored in those cases.
            B1CommonDBEntity commonDb = FindB1CommonInMemoryByCompany(companyEntity);
            if (commonDb == null)
                return;

            LogManager.Logger.Info("Saving company, database name = " + companyEntity.DbName);
            // Matching is by DbName within the parent: a different object with the same name
            // replaces the listed one, and an unmatched company is appended.
            CompanyEntity updateCommpany = commonDb.B1Commpanies.Find(
                delegate (CompanyEntity temp)
                {
                    return temp.DbName == companyEntity.DbName;
                });

            if (updateCommpany != null)
            {
                if (companyEntity != updateCommpany)
                {
                    lock (b1InstanceConnectionList)
                    {
                        commonDb.B1Commpanies.Remove(updateCommpany);
                        commonDb.B1Commpanies.Add(companyEntity);
                    }
                }
            }
            else
            {
                lock (b1InstanceConnectionList)
                {
                    commonDb.B1Commpanies.Add(companyEntity);
                }
            }

            if (companyEntity.SystemIdentificationChanged)
            {
                AgentController.Current.ResetCompanyLevelX(companyEntity);
            }

            // Company-level relations are reset above when the identity changed, before the row
            // and optional children are written in one transaction.
            using (PersistTransaction trans = new PersistTransaction())
            {
                try
                {
                    trans.StartTransaction();
                    using (CompanyProvider provider = new CompanyProvider(trans))
                    {
                        provider.Save(companyEntity, false);
                        if (saveAllChildren)
                            provider.SaveAllChildren(companyEntity);
                    }
                    trans.CommitTransaction();
                }
                catch (PersistException ex)
                {
                    trans.RollbackTransaction();
                    LogManager.Logger.Error("Save company failed, company: {0}", ex, companyEntity.DbName);
                    throw;
                }
            }
        }

        /// <summary>
        /// With clearMem false, only the stored rows are deleted and the tree keeps the entry; the
        /// callers shown use the default.
        /// </summary>
        private void RemoveCompany(CompanyEntity companyEntity, bool clearMem = true)
        {
            if (companyEntity == null)
                return;
            B1CommonDBEntity commonDb = FindB1CommonInMemoryByCompany(companyEntity);
            if (commonDb == null)
                return;

            LogManager.Logger.Info("Removing company, database name = " + companyEntity.DbName);

            lock (b1InstanceConnectionList)
            {
                CompanyEntity updateCommpany = commonDb.B1Commpanies.Find(
                    delegate (CompanyEntity temp)
                    {
                        return temp.DbName == companyEntity.DbName;
                    });
                if (updateCommpany != null)
                {
                    if (clearMem)
                    {
                        commonDb.B1Commpanies.Remove(updateCommpany);
                    }

                    try
                    {
                        using (CompanyProvider provider = new CompanyProvider())
                        {
                            provider.Delete(updateCommpany);
                            provider.DeleteAllChildren(updateCommpany);
                        }
                    }
                    catch (PersistException ex)
                    {
                        LogManager.Logger.Error("Remove company failed, company: {0}", ex, companyEntity.DbName);
                        throw;
                    }
                }
                else
                {
                    // A company missing from its parent's list raises an error that propagates to
                    // the caller, such as MerageB1Companies.
                    throw new Exception("Trying to remove inexistent company.");
                }
            }
        }

        private void RemoveInstance(B1CommonDBEntity common)
        {
            if (common == null)
                return;

            B1ConnectionEntity connection = FindB1ConnectionInMemoryByB1Common(common);
            if (connection == null)
                return;

            LogManager.Logger.Info("Remove B1 Instance. [" + common.ID + ":" + common.CommonDBName + "]");

            lock (b1InstanceConnectionList)
            {
                // Matches by ID within the parent connection and deletes the stored row and its
                // children; the connection's in-memory list is not changed here.
                B1CommonDBEntity updateInstace = connection.B1Instances.Find(temp => temp.ID == common.ID);
                if (updateInstace != null)
                {
                    using (B1CommonDBProvider provider = new B1CommonDBProvider())
                    {
                        provider.Delete(updateInstace);
                        provider.DeleteAllChildren(updateInstace);
                    }
                }
            }
        }

        private void SaveOrAddInstance(B1CommonDBEntity common)
        {
            if(AgentController.Current.InSpecialMode)
                return;
            
            B1ConnectionEntity connection = FindB1ConnectionInMemoryByB1Common(common);
            if (connection == null)
                return;

            LogManager.Logger.Info("Saving b1 instance, database name = " + common.CommonDBName);
            lock (b1InstanceConnectionList)
            {
                // Replaces a listed common database with the same name or appends the new one,
                // under the shared lock.
                B1CommonDBEntity update = connection.B1Instances.Find(delegate (B1CommonDBEntity temp)
                        {
                            return temp.CommonDBName == common.CommonDBName;
                        });
                if (update != null)
                {
                    if (common != update)
                    {
                        connection.B1Instances.Remove(update);
                        connection.B1Instances.Add(common);
                    }
                }
                else
                {
                    connection.B1Instances.Add(common);
                }
            }

            // Unlike SaveOrAddB1CommonDB, children are written every time, in the same transaction
            // as the row.
            using (PersistTransaction trans = new PersistTransaction())
            {
                try
                {
                    trans.StartTransaction();
                    using (B1CommonDBProvider provider = new B1CommonDBProvider(trans))
                    {
                        provider.Save(common, false);
                        provider.SaveAllChildren(common);
                    }
                    trans.CommitTransaction();
                }
                catch (PersistException ex)
                {
                    trans.RollbackTransaction();
                    LogManager.Logger.Error("Save company failed, company: {0}", ex, common.CommonDBName);
                    throw;
                }
            }
        }

        private void RemoveRSPInstance(RSPInfoEntity rspInfo)
        {
            if (rspInfo == null)
                return;

            B1ConnectionEntity connection = FindB1ConnectionInMemoryByRSPInfo(rspInfo);
            if (connection == null)
                return;

            LogManager.Logger.Info("Remove RSP Instance. [" + rspInfo.ID + ":" + rspInfo.RSPDBName + "]");

            lock (b1InstanceConnectionList)
            {
                // RSP counterpart of RemoveInstance: matched by ID, only the stored row and its
                // children are deleted.
                RSPInfoEntity update = connection.RSPInstances.Find(temp => temp.ID == rspInfo.ID);
                if (update != null)
                {
                    using (RSPInfoProvider provider = new RSPInfoProvider())
                    {
                        provider.Delete(update);
                        provider.DeleteAllChildren(update);
                    }
                }
            }
        }

        private void SaveOrAddRSPInstance(RSPInfoEntity rspInfo)
        {
            if(AgentController.Current.InSpecialMode)
                return;
            
            B1ConnectionEntity connection = FindB1ConnectionInMemoryByRSPInfo(rspInfo);
            if (connection == null)
                return;

            LogManager.Logger.Info("Saving RSP instance, database name = " + rspInfo.RSPDBName);
            lock (b1InstanceConnectionList)
            {
                // RSP counterpart of SaveOrAddInstance: matched by RSPDBName, then written with
                // children in one transaction.
                RSPInfoEntity update = connection.RSPInstances.Find(delegate (RSPInfoEntity temp)
                {
                    return temp.RSPDBName == rspInfo.RSPDBName;
                });
                if (update != null)
                {
                    if (rspInfo != update)
                    {
                        connection.RSPInstances.Remove(update);
                        connection.RSPInstances.Add(rspInfo);
                    }
                }
                else
                {
                    connection.RSPInstances.Add(rspInfo);
                }
            }

            using (PersistTransaction trans = new PersistTransaction())
            {
                try
                {
                    trans.StartTransaction();
                    using (RSPInfoProvider provider = new RSPInfoProvider(trans))
                    {
                        provider.Save(rspInfo, false);
                        provider.SaveAllChildren(rspInfo);
                    }
                    trans.CommitTransaction();
                }
                catch (PersistException ex)
                {
                    trans.RollbackTransaction();
                    LogManager.Logger.Error("Save RSPInfo entry failed, RSPDB Name: {0}", ex, rspInfo.RSPDBName);
                    throw;
                }
            }
        }

        private void SaveOrAddB1Connection(B1ConnectionEntity connection, bool saveAllChildren)
        {
            if (connection == null)
                return;

            // The address is resolved before matching and saving, for new and known connections
            // alike.
            connection.Address = RSPBizUtilities.ResolveLocalInstance(connection.Address);
            lock (b1InstanceConnectionList)
            {
                B1ConnectionEntity update = b1InstanceConnectionList.Find(temp => temp.ID == connection.ID);
                if (update != null)
                {
                    // When a different object with the same ID replaces a listed one, stored
                    // children missing from the new object are deleted first. A common database
                    // missing by name is deleted with its children, and within a common database
                    // present in both, companies missing by DbName are deleted. Example: stored
                    // X{a,b} and Y against new X{a} deletes company b and all of Y.
                    if (connection != update)
                    {
                        //Remove the non-existing Foreign Entities
                        foreach (var instance in update.B1Instances)
                        {
                            B1CommonDBEntity newInstance = connection.B1Instances.Find(conn => conn.CommonDBName == instance.CommonDBName);
                            if (newInstance != null)
                            {
                                foreach (var company in instance.B1Commpanies)
                                {
                                    CompanyEntity newCompany = newInstance.B1Commpanies.Find(com => com.DbName == company.DbName);
                                    if (newCompany == null)
                                    {
                                        using (CompanyProvider provider = new CompanyProvider())
                                        {
                                            provider.Delete(company);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                using (B1CommonDBProvider provider = new B1CommonDBProvider())
                                {
                                    provider.Delete(instance);
                                    provider.DeleteAllChildren(instance);
                                }
                            }
                        }

                        // The list entry is swapped, then children and the connection row are
                        // written, each through its own provider. Passing the very object that is
                        // already listed writes nothing.
                        b1InstanceConnectionList.Remove(update);
                        b1InstanceConnectionList.Add(connection);

                        using (B1ConnectionProvider provider = new B1ConnectionProvider())
                        {
                            if (saveAllChildren)
                                provider.SaveAllChildren(connection);
                        }

                        using (B1ConnectionProvider provider = new B1ConnectionProvider())
                        {
                            provider.Save(connection);
                        }
                    }
                }
                else
                {
                    // A new connection is appended, then its row is written, followed by its
                    // children when requested.
                    b1InstanceConnectionList.Add(connection);

                    using (B1ConnectionProvider provider = new B1ConnectionProvider())
                    {
                        provider.Save(connection);
                        if (saveAllChildren)
                            provider.SaveAllChildren(connection);
                    }
                }
            }
        }

        private void RemoveB1Connection(B1ConnectionEntity connection, bool clearMem = true)
        {
            if (connection == null)
                return;

            lock (b1InstanceConnectionList)
            {
                // Matched by ID. The passed object is the one deleted from the store, after the
                // listed entry has been removed from memory when clearMem is set.
                B1ConnectionEntity update = b1InstanceConnectionList.Find(temp => temp.ID == connection.ID);
                if (update != null)
                {
                    if (clearMem)
                    {
                        b1InstanceConnectionList.Remove(update);
                    }
                    using (B1ConnectionProvider provider = new B1ConnectionProvider())
                    {
                        provider.Delete(connection);
                        provider.DeleteAllChildren(connection);
                    }
                }
            }
        }

        #endregion

        #region Find parent containter of particular entity

        /// <summary>
        /// Despite the parameter name, this compares against common database IDs; the public
        /// overload passes the company's B1CommonDBID. The walk takes no lock.
        /// </summary>
        private B1CommonDBEntity FindB1CommonInMemoryByCompany(int companyID)
        {
            foreach (B1ConnectionEntity conn in b1InstanceConnectionList)
            {
                foreach (var instance in conn.B1Instances)
                {
                    if (companyID == instance.ID)
                        return instance;
                }
            }
            return null;
        }

        public B1CommonDBEntity FindB1CommonInMemoryByCompany(CompanyEntity company)
        {
            return FindB1CommonInMemoryByCompany(company.B1CommonDBID);
        }

        /// <summary>
        /// This one does compare company IDs and returns the connection that owns the matching
        /// company.
        /// </summary>
        private B1ConnectionEntity FindB1ConnectionInMemoryByCompany(int companyId)
        {
            foreach (B1ConnectionEntity conn in b1InstanceConnectionList)
            {
                foreach (var instance in conn.B1Instances)
                {
                    foreach (var company in instance.B1Commpanies)
                    {
                        if (company.ID == companyId)
                            return conn;
                    }
                }
            }

            return null;
        }

        public B1ConnectionEntity FindB1ConnectionInMemoryByCompany(CompanyEntity company)
        {
            return FindB1ConnectionInMemoryByCompany(company.ID);
        }

        /// <summary>
        /// This and the int overload of FindB1ConnectionInMemoryByRSPInfo both look the connection
        /// up by its own ID.
        /// </summary>
        private B1ConnectionEntity FindB1ConnectionInMemoryByB1Common(int connectionID)
        {
            return b1InstanceConnectionList.Find(delegate (B1ConnectionEntity tempConn)
            {
                return tempConn.ID == connectionID;
            });
        }

        private B1ConnectionEntity FindB1ConnectionInMemoryByB1Common(B1CommonDBEntity commonDB)
        {
            return FindB1ConnectionInMemoryByB1Common(commonDB.B1ConnectionID);
        }

        /// <summary>
        /// Matches the common database by its own ID, whereas the private overload goes through the
        /// B1ConnectionID field.
        /// </summary>
        public B1ConnectionEntity FindB1ConnectionInMemoryByB1CommonDB(B1CommonDBEntity b1CommonDBEntity)
        {
            foreach (B1ConnectionEntity conn in b1InstanceConnectionList)
            {
                foreach (var instance in conn.B1Instances)
                {
                    if (instance.ID == b1CommonDBEntity.ID)
                        return conn;
                }
            }
            return null;
        }

        private B1ConnectionEntity FindB1ConnectionInMemoryByRSPInfo(int connectionID)
        {
            return b1InstanceConnectionList.Find(delegate (B1ConnectionEntity tempConn)
            {
                return tempConn.ID == connectionID;
            });
        }

        public B1ConnectionEntity FindB1ConnectionInMemoryByRSPInfo(RSPInfoEntity rspInfo)
        {
            return FindB1ConnectionInMemoryByRSPInfo(rspInfo.B1ConnectionID);
        }

        private CompanyEntity FindB1CompanyInMemory(CompanyEntity company)
        {
            LogManager.Logger.Info(string.Concat("Finding company, id = ", company.ID));
            foreach (CompanyEntity comp in Companies)
            {
                if (comp.ID == company.ID)
                    return comp;
            }
            return null;
        }

        #endregion

        #region Load from DB

        private void LoadAllB1ConnectionsFromDatabase(bool isSldConnection = false)
        {
            LogManager.Logger.Debug("Start to get all companies from monitored B1 connection.");

            List<B1ConnectionEntity> connectionList;
            // The list is built in a local variable and assigned to the field only after every
            // connection has loaded, so a PersistException leaves the previous tree in place.
            List<B1ConnectionEntity> tempB1InstanceConnectionList = new List<B1ConnectionEntity>();
            try
            {
                using (B1ConnectionProvider b1ConnectionProvider = new B1ConnectionProvider())
                {
                    connectionList = b1ConnectionProvider.GetEntities();

                    // With isSldConnection true, only connections flagged C3 or OP are kept; with
                    // false, only connections with neither flag are kept; the rest are skipped.
                    foreach (B1ConnectionEntity conn in connectionList)
                    {
                        //Skip mismatched lis.
                        if (!((isSldConnection && (conn.IsFromC3 || conn.IsFromOP)) 
                            || (!isSldConnection && !conn.IsFromC3 && !conn.IsFromOP)))
                            continue;
                        
                        // Common databases are loaded only when the connection's children loaded,
                        // and companies only when each common database's children loaded.
                        if (b1ConnectionProvider.LoadAllChildren(conn))
                        {
                            using (B1CommonDBProvider b1InstanceProvider = new B1CommonDBProvider())
                            {
                                foreach (B1CommonDBEntity ins in conn.B1Instances)
                                {
                                    if (b1InstanceProvider.LoadAllChildren(ins))
                                    {
                                        foreach (var comp in ins.B1Commpanies)
                                        {
                                            if (comp.CorruptionFlags != null)
                                            {
                                                foreach (var flag in comp.CorruptionFlags)
                                                {
                                                    // Each corruption flag takes the priority of the
                                                    // task with its healing GUID; a flag whose task is
                                                    // unknown keeps its stored priority.
                                                    TaskEntity task = AgentController.Current.GetTaskEntityByGUID(flag.HealingTaskGUID);
                                                    if (task != null)
                                                    {
                                                        flag.Priority = task.Priority;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // RSP instances are loaded only for local connections, not SLD-origin
                        // ones.
                        if (!isSldConnection)
                        {
                            b1ConnectionProvider.LoadRSPInstances(conn);
                        }

                        tempB1InstanceConnectionList.Add(conn);
                    }
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Error("load companies failed.", ex);
                throw;
            }

            lock (b1InstanceConnectionList)
            {
                // Replaces the reference rather than the contents, under the lock held on the
                // previous list object.
                b1InstanceConnectionList = tempB1InstanceConnectionList;
            }
        }

        /// <summary>
        /// Appends the locally configured connections to the list the SLD path has just built,
        /// loading only their RSP instances; their common databases and companies are not loaded
        /// here.
        /// </summary>
        private void LoadAllB1ConnectionsFromLocalDB()
        {
            LogManager.Logger.Debug("Start to get all companies from monitored B1 connection.");

            List<B1ConnectionEntity> connectionList;
            List<B1ConnectionEntity> tempB1InstanceConnectionList = new List<B1ConnectionEntity>();
            try
            {
                using (B1ConnectionProvider b1ConnectionProvider = new B1ConnectionProvider())
                {
                    connectionList = b1ConnectionProvider.GetEntities();

                    foreach (B1ConnectionEntity conn in connectionList)
                    {
                        //Skip mismatched lis.
                        if (conn.IsFromC3 || conn.IsFromOP)
                            continue;

                        b1ConnectionProvider.LoadRSPInstances(conn);

                        tempB1InstanceConnectionList.Add(conn);
                    }
                }
            }
            catch (PersistException ex)
            {
                LogManager.Logger.Error("load companies failed.", ex);
                throw;
            }

            lock (b1InstanceConnectionList)
            {
                // Appends rather than replaces, so the SLD-origin connections already in the list
                // stay.
                b1InstanceConnectionList.AddRange(tempB1InstanceConnectionList);
            }
        }

        private void LoadLastSystemStatusReports()
        {
            LogManager.Logger.Info("Loading last system status report for all companies");
            lock (b1InstanceConnectionList)
            {
                try
                {
                    using (ResultProvider resultProvider = new ResultProvider())
                    {
                        foreach (B1ConnectionEntity b1Connection in b1InstanceConnectionList)
                        {
                            foreach (B1CommonDBEntity b1Common in b1Connection.B1Instances)
                            {
                                foreach (CompanyEntity company in b1Common.B1Commpanies)
                                {
                                    // Each company gets its latest result for a fixed key, null
                                    // included, so a company without a report loses any earlier
                                    // one.
                                    ResultEntity result = resultProvider.GetLastestResultByCompany(company.ID, "0001290086");
                                    company.LastSystemStatusReport = result;

                                    if (result != null)
                                    {
                                        // Ratings are rebuilt only when a report exists; otherwise
                                        // the previous RatingEntities remain.
                                        company.RatingEntities = GetSSRTaskRatingEntity(result);
                                    }
                                }
                            }
                        }
                    }
                    LogManager.Logger.Info("Last system status reports loaded");
                }
                catch (PersistException ex)
                {
                    LogManager.Logger.Error("load last system reports failed.", ex);
                    throw;
                }
            }
        }

        public RatingValue GetCompanyRating(ResultEntity lastSystemStatusReport)
        {
            // "None" stays in place when the report has no Overview element, no Rating attribute,
            // or fails to parse.
            string rating = "None";
            try
            {
                XmlDocument systemDocument = new XmlDocument();
                systemDocument.LoadXml(lastSystemStatusReport.XmlContent);
                // The path finds an Overview under a Task element at any depth and takes the first
                // one.
                XmlNode overView = systemDocument.SelectSingleNode("//Task/Overview");
                if (overView != null && overView.Attributes != null && overView.Attributes["Rating"] != null)
                {
                    rating = overView.Attributes["Rating"].InnerText;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Cannot get rating from system status report", ex);
            }
            // Enum.Parse sits outside the try and is case-sensitive, so Rating text that names no
            // RatingValue member throws to the caller.
            return (RatingValue)Enum.Parse(typeof(RatingValue), rating);
        }

        #endregion


        //Add this functions to server manager get the ratingTaskEntities in SSR task result.
        public List<RatingEntity> GetSSRTaskRatingEntity(ResultEntity resultEntity)
        {
            try
            {
                using (StringReader sr = new StringReader(resultEntity.XmlContent))
                {
                    // The root Task element must contain Steps/Step elements carrying Name and
                    // Group attributes. Each step must hold a Result with Row/Column elements,
                    // where a Column may carry a Rating attribute, and RatingDescriptor/Column
                    // elements with P, A and E children that each hold D and S. Each rated column
                    // is paired with the descriptor column of the same Name. Example: step Disk in
                    // group Storage with column Free rated Poor yields Name Storage,
                    // GeneralDescription "Disk - Free", Title Poor.
                    var ratingData = from step in XDocument.Load(sr).Elements("Task").Elements("Steps").Elements("Step")
                                     let stepName = step.Attributes().FirstOrDefault(attri => attri.Name == "Name")
                                     let groupName = step.Attributes().FirstOrDefault(attri => attri.Name == "Group")
                                     let result = step.Element("Result")
                                     where result != null
                                     let allRatingColumns = result.Elements("Row").Elements("Column")
                                         .Where(eachColumn => eachColumn.Attributes().Any(eachAttribute => eachAttribute.Name == "Rating"))
                                     let ratingDescNodes = result.Elements("RatingDescriptor").Elements("Column")
                                     select from ratingItem in allRatingColumns
                                            from ratingDescItem in ratingDescNodes
                                            let ratingItemName = ratingItem.Attributes().FirstOrDefault(attri => attri.Name == "Name")
                                            let ratingDescItemName = ratingDescItem.Attributes().FirstOrDefault(attri => attri.Name == "Name")
                                            where ratingItemName.Value == ratingDescItemName.Value
                                            let rating = ratingItem.Attributes().FirstOrDefault(attri => attri.Name == "Rating")
                                            let poorDesc = ratingDescItem.Elements("P").Elements("D").FirstOrDefault()
                                            let poorSoultion = ratingDescItem.Elements("P").Elements("S").FirstOrDefault()
                                            let acceptableDesc = ratingDescItem.Elements("A").Elements("D").FirstOrDefault()
                                            let acceptableSoultion = ratingDescItem.Elements("A").Elements("S").FirstOrDefault()
                                            let excellentDesc = ratingDescItem.Elements("E").Elements("D").FirstOrDefault()
                                            let excellentSoultion = ratingDescItem.Elements("E").Elements("S").FirstOrDefault()
                                            select new RatingEntity
                                            {
                                                // A missing attribute or a missing D or S element
                                                // makes .Value throw while the query runs, and the
                                                // catch turns that into a null result.
                                                Name = groupName.Value,
                                                GeneralDescription = string.Format("{0} - {1}", stepName.Value, ratingItemName.Value),
                                                Title = rating.Value,
                                                Acceptable = new RatingDescriptionEntity { Description = acceptableDesc.Value, Solution = acceptableSoultion.Value },
                                                Excellent = new RatingDescriptionEntity { Description = excellentDesc.Value, Solution = excellentSoultion.Value },
                                                Poor = new RatingDescriptionEntity { Description = poorDesc.Value, Solution = poorSoultion.Value }
                                            };

                    // The per-step sequences are flattened, and the first entity is kept for each
                    // combination of Name, GeneralDescription and Title, so repeated descriptor
                    // columns with the same name collapse into one.
                    var distinctResult = from each in ratingData.SelectMany(it => it)
                                         group each by new { each.Name, each.GeneralDescription, each.Title }
                                         into itemResult select itemResult.First();

                    // ToList runs inside the try and the using, so errors from the deferred query
                    // are caught and the reader is still open while it runs.
                    return distinctResult.ToList();
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Read rating failed.", ex);
                // Null, not an empty list, signals a parse failure; LoadLastSystemStatusReports
                // stores it as is.
                return null;
            }
        }

        public bool ValidateBackupPath(string backupPath, CompanyEntity company)
        {
            bool hasAuthority = false;
            try
            {
                // A double quote, carriage return or line feed is rejected before any database
                // work, because the path ends up between double quotes in the shell commands the
                // script builds.
                if (backupPath != null && backupPath.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
                    return false;

                // Connects to the company's own database through the connection that owns the
                // company.
                using (DataAccesser accesser = DataAccesserFactory.CreateCompanyDataAccesser(AgentController.Current.GetB1ConnectionEntityByCompany(company), company.DbName))
                {
                    string showAdvancedOptionsOnSqlScript = "EXEC sp_configure 'show advanced options', 1\r\nRECONFIGURE";
                    string showAdvancedOptionsOffSqlScript = "EXEC sp_configure 'show advanced options', 0\r\nRECONFIGURE";
                    string showAdvancedOptionsSqlScript = "exec sp_configure 'show advanced options'";

                    string cmdShellOnSqlScript = "EXEC sp_configure 'xp_cmdshell', 1\r\nRECONFIGURE";
                    string cmdShellOffSqlScript = "EXEC sp_configure 'xp_cmdshell', 0\r\nRECONFIGURE";
                    string cmdShellSqlScript = "exec sp_configure 'xp_cmdshell'";

                    // Each option's current run_value is read first and the option is switched on
                    // only when it reads 0. The finally block switches off only what this method
                    // switched on; for example, if xp_cmdshell was already 1, it is left at 1.
                    int showAdvancedOptionsState = 0;
                    using (QueryDataResult showAdvancedBeforeResult = accesser.ExecuteQueryScript(showAdvancedOptionsSqlScript))
                    {
                        using (IDataReader reader = showAdvancedBeforeResult.Reader)
                        {
                            if (reader.Read())
                                showAdvancedOptionsState = Convert.ToInt32(reader["run_value"]);
                        }
                    }

                    // In SQL Server, xp_cmdshell is an advanced option, so show advanced options
                    // has to be on before sp_configure can change it.
                    if (showAdvancedOptionsState == 0)
                    {
                        accesser.ExecuteNonQueryScript(showAdvancedOptionsOnSqlScript);
                    }

                    int cmdShellState = 0;
                    using (QueryDataResult cmdShellStateBeforeResult = accesser.ExecuteQueryScript(cmdShellSqlScript))
                    {
                        using (IDataReader reader = cmdShellStateBeforeResult.Reader)
                        {
                            if (reader.Read())
                                cmdShellState = Convert.ToInt32(reader["run_value"]);
                        }
                    }

                    if (cmdShellState == 0)
                    {
                        accesser.ExecuteNonQueryScript(cmdShellOnSqlScript);
                    }

                    try
                    {
                        // The file name is the current time as a Windows file time plus .txt, so
                        // repeated probes use distinct names in the target folder.
                        string file = Path.Combine(backupPath, DateTime.Now.ToFileTime() + ".txt");

                        // The script appends a line to the file from the database server's shell,
                        // deletes the file when that worked and returns the exit code as its final
                        // result set. It therefore tests the server's access to the path, not this
                        // process's access.
                        string validateSqlScript = @"
DECLARE @result INT;
DECLARE @cmd VARCHAR(8000);
DECLARE @FilePath VARCHAR(8000);

SET @FilePath = CAST(@FileName AS VARCHAR(8000));

SET @cmd = 'echo 123>>""' + @FilePath + '""';
EXEC @result = master.sys.xp_cmdshell @cmd;

IF (@result = 0)
BEGIN
    SET @cmd = 'del ""' + @FilePath + '""';
    EXEC master.sys.xp_cmdshell @cmd;
END

SELECT @result AS Result;";

                        List<DbParameter> parameters = new List<DbParameter>();
                        DbServerType dbServerType = accesser.GetDbServerType();

                        DbParameter parameter = DataAccesserFactory.GetProviderFactory(dbServerType).CreateParameter();
                        if (parameter != null)
                        {
                            parameter.ParameterName = "@FileName";
                            parameter.Value = file;
                            // The path travels as a parameter typed AnsiString, which matches the
                            // VARCHAR cast inside the script.
                            parameter.DbType = DbType.AnsiString;
                            parameters.Add(parameter);
                        }

                        using (DataSetResult result = accesser.ExecuteScript(validateSqlScript, parameters))
                        {
                            // Reads the first cell of the last table, where the final SELECT lands
                            // even if earlier statements produce result sets; 0 means the write
                            // succeeded.
                            hasAuthority = (int)result.Dataset.Tables[result.Dataset.Tables.Count - 1].Rows[0][0] == 0;
                        }
                    }
                    finally
                    {
                        // Runs even when the probe throws, so options switched on above are
                        // switched off again before the connection closes.
                        if (cmdShellState == 0)
                        {
                            accesser.ExecuteNonQueryScript(cmdShellOffSqlScript);
                        }

                        if (showAdvancedOptionsState == 0)
                        {
                            accesser.ExecuteNonQueryScript(showAdvancedOptionsOffSqlScript);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed connection or a rejected option change, is
                // logged and reported as no authority.
                LogManager.Logger.Error("Failed to validate backup path", ex);
                hasAuthority = false;
            }
            return hasAuthority;
        }
    }

    #endregion
}
