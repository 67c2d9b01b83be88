/*
 * Reads the version, patch level, feature pack, company list, log entries and disk-space figures
 * of one common database and hands them to the agent as strings, lists, streams or entities. Each
 * query method resolves the connection for its common DB through AgentController, opens a
 * DataAccesser in a using block, reads rows through an IDataReader and disposes them all before
 * returning. Derived classes supply the server-specific SQL and procedure name through abstract
 * properties, while this base class keeps the parsing, caching and error mapping. Version and
 * patch number are shared across instances through caches keyed by common DB ID. Most methods
 * rethrow a broken connection as a RemoteException with a locale code; several log other failures
 * and return an empty, default or partial result.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LocaleEnums = BELTARIA.Agent.Services.LocaleEnums;
using BELTARIA.Agent.Services;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Business.B1;
using BELTARIA.Agent.Service.Business.TaskManagement;
using System.Data.Common;

namespace BELTARIA.Agent.Service.Business.Data
{
    /// <summary>
    /// Abstract base for server-specific common-database managers. Its public methods build their
    /// SQL either from the abstract query properties that derived classes fill in or from fixed
    /// queries against SINF, SRGC and SLOGR.
    /// </summary>
    internal abstract class B1CommonDatabaseManager : IB1CommonDatabaseManager
    {
        /// <summary>
        /// Registers both caches once per process before any instance uses them; every derived
        /// manager shares these caches keyed by common DB ID.
        /// </summary>
        static B1CommonDatabaseManager()
        {
            AgentController.Current.GetManager<CacheManager>().RegisterCache<B1VersionCache>(10);
            AgentController.Current.GetManager<CacheManager>().RegisterCache<PatchNumCache>(10);
        }

        /// <summary>
        /// Instances built this way serve the common-database queries; b1LogContentDetails stays
        /// null, so GetLogData cannot be used on them.
        /// </summary>
        public B1CommonDatabaseManager(B1CommonDBEntity entity)
        {
            b1CommonDB = entity;
        }

        /// <summary>
        /// Instances built this way serve only GetLogData; b1CommonDB stays null, so the
        /// common-database methods cannot be used on them.
        /// </summary>
        public B1CommonDatabaseManager(B1LogContentDetails b1LogContentDetails)
        {
            this.b1LogContentDetails = b1LogContentDetails;
        }

        /// <summary>
        /// Per-instance copy of the version, set only after GetB1Version reads the database itself.
        /// A value served from the shared cache is not copied here, so later calls on that instance
        /// keep going through the offline check and the cache lookup.
        /// </summary>
        protected string b1Version;
        protected readonly B1CommonDBEntity b1CommonDB;
        protected readonly B1LogContentDetails b1LogContentDetails;
        #region implementation of IB1CommonDatabaseManager

        /// <summary>
        /// The lookup order is this instance's field, then the connection's offline status, then
        /// the shared B1VersionCache, then the SINF table, and the first source that answers ends
        /// the call. Example: a fresh instance whose common DB ID is already cached returns the
        /// cached string without opening a connection.
        /// </summary>
        public string GetB1Version()
        {
            LogManager.Logger.Debug("Get SAP JalbeVio Service verison, cached B1 version = " + b1Version);
            // Query Common DB for B1 Version if caching is not available
            if (string.IsNullOrEmpty(b1Version))
            {
                try
                {
                    LogManager.Logger.Debug("Query COMMON DB to get B1 version");
                    // The connection entity is looked up again on every call, and its ServerStatus
                    // is checked before any cache or database access.
                    B1ConnectionEntity b1ConnectionEntity = AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB);

                    // An offline server returns an empty string without touching the cache or the
                    // database.
                    if (b1ConnectionEntity.ServerStatus == ServerStatus.Offline)
                    {
                        
                        return "";
                    }

                    object cachedValue;
                    // The cache is consulted only after the offline check, so an offline server
                    // gives an empty string even when a version is cached. The as cast turns a
                    // cached entry that is not a string into null.
                    if (AgentController.Current.GetManager<CacheManager>().GetCachedItem<B1VersionCache>(b1CommonDB.ID, out cachedValue))
                    {
                        return cachedValue as string;
                    }

                    using (DataAccesser accesser = DataAccesserFactory.CreateCommonDataAccesser(b1ConnectionEntity, b1CommonDB))
                    {
                        // This local hides the field of the same name. It starts empty, so a SINF
                        // table with no rows yields an empty version that is still stored in the
                        // field and cached.
                        string b1Version = string.Empty;
                        using (QueryDataResult result = accesser.ExecuteQueryScript(@"SELECT ""Version"" FROM ""SINF"""))
                        {
                            using (System.Data.IDataReader reader = result.Reader)
                            {
                                // Only the first row of SINF is read.
                                if (reader.Read())
                                    b1Version = reader["Version"].ToString();
                            }
                        }
                        // Setting the field makes later calls on this instance return at once,
                        // skipping the offline check, the cache and the database.
                        this.b1Version = b1Version;
                        LogManager.Logger.Debug("B1 Version = [" + b1Version + "]");
                        // All comapnies share the same b1 version
                        AgentController.Current.GetManager<CacheManager>().SaveItem<B1VersionCache>(b1CommonDB.ID, b1Version);
                        return b1Version;
                    }
                }
                catch (InvalidConnectionException ieEx)
                {
                    LogManager.Logger.Error(
                        "DB connection for [" + ieEx.DbName + "] is broken", ieEx);
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Get B1 version failed", ex);
                }
            }
            else
            {
                return b1Version;
            }
            // Reached only after a logged failure; this method never throws, it reports failure as
            // an empty string.
            return "";
        }

        /// <summary>
        /// Server-specific check query run before PatchLevel is read. An empty string skips the
        /// check. Otherwise the query's first row must carry an iCount column, which is compared as
        /// text against "0".
        /// </summary>
        public abstract string getQueryCheckPL { get; }

        /// <summary>
        /// Returns the patch level as at least two digits. It starts from the default "00", which
        /// is also what an offline server or a non-upgraded table gets. Unlike GetB1Version, no
        /// failure is swallowed: broken connections and all other errors become a RemoteException.
        /// Results are cached in PatchNumCache by common DB ID but are not kept on the instance.
        /// </summary>
        public string GetB1PatchNumber()
        {
            string patchNum = "00";
            LogManager.Logger.Debug("Get SAP JalbeVio Service Patch Level");
            try
            {
                B1ConnectionEntity b1ConnectionEntity = AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB);

                if (b1ConnectionEntity.ServerStatus == ServerStatus.Offline)
                {
                    return patchNum;
                }

                object cachedValue;
                // As with the version, the cache is read only after the offline check, so an
                // offline server gets "00" even when a patch number is cached.
                if (AgentController.Current.GetManager<CacheManager>().GetCachedItem<PatchNumCache>(b1CommonDB.ID, out cachedValue))
                {
                    return cachedValue as string;
                }

                using (DataAccesser accesser = DataAccesserFactory.CreateCommonDataAccesser(b1ConnectionEntity, b1CommonDB))
                {
                    //check if the table has been upgraded
                    if (getQueryCheckPL.Length > 0)
                    {
                        // The pattern match is false when the result is not a QueryDataResult. In
                        // that case the check is skipped and the PatchLevel query still runs.
                        if (accesser.ExecuteQueryScript(getQueryCheckPL) is QueryDataResult result)
                        {
                            using (result)
                            {
                                using (System.Data.IDataReader reader = result.Reader)
                                {
                                    if (reader.Read())
                                    {
                                        // A count of "0" means the check query found no upgraded
                                        // table, so the default "00" is returned and, unlike the
                                        // normal path, nothing is cached.
                                        bool isUpgradedTable = (reader["iCount"].ToString() != "0");
                                        if (!isUpgradedTable)
                                            return patchNum;
                                    }
                                }
                            }
                        }
                    }



                    // When SINF has no row or the result is not a QueryDataResult, the default
                    // "00" is logged, cached and returned.
                    if (accesser.ExecuteQueryScript(@"SELECT ""PatchLevel"" FROM ""SINF""") is QueryDataResult dataResult)
                    {
                        using (dataResult)
                        {
                            using (System.Data.IDataReader reader = dataResult.Reader)
                            {
                                if (reader.Read())
                                {
                                    int patchLevel = int.Parse(reader["PatchLevel"].ToString());
                                    // The format pads to at least two digits, so patch level 3
                                    // becomes "03" and 12 stays "12". A non-numeric or null
                                    // PatchLevel makes int.Parse throw and surfaces as the
                                    // CannotGetB1PatchLevelFromDb error.
                                    patchNum = string.Format("{0:#00}", patchLevel);
                                }
                            }
                        }
                    }

                    LogManager.Logger.Debug("B1 PatchLevel = [" + patchNum + "]");
                    AgentController.Current.GetManager<CacheManager>().SaveItem<PatchNumCache>(b1CommonDB.ID, patchNum);
                    return patchNum;
                }
            }
            catch (InvalidConnectionException ieEx)
            {
                LogManager.Logger.Error(
                    "DB connection for [" + ieEx.DbName + "] is broken", ieEx);
                // The name of the broken database goes along as the exception's argument, next to
                // the DbConnectionBroken code.
                throw new RemoteException((int)LocaleEnums.SdLocale.DbConnectionBroken, (ieEx.DbName));
            }
            catch (Exception ex)
            {
                // The inner exception is only logged; the RemoteException carries just the locale
                // code.
                LogManager.Logger.Warning("Get B1 PatchLevel failed from upgrade history", ex);
                throw new RemoteException((int)LocaleEnums.SdLocale.CannotGetB1PatchLevelFromDb);
            }
        }

        /// <summary>
        /// Returns true whenever the FP query ran, with featurePack set to the first row's FP text,
        /// or left empty when SINF has no row. It returns false for an offline server or after a
        /// DataAccessException. Nothing is cached, so every call queries the database. Broken
        /// connections and other errors are rethrown as RemoteException.
        /// </summary>
        private bool GetB1FeaturePack(out string featurePack)
        {
            // Assigned before the try so every return path leaves the out parameter set, and a
            // false result always comes with an empty string.
            featurePack = "";
            try
            {
                B1ConnectionEntity b1ConnectionEntity = AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB);

                if (b1ConnectionEntity.ServerStatus == ServerStatus.Offline)
                {
                    return false;
                }

                using (DataAccesser accesser = DataAccesserFactory.CreateCommonDataAccesser(b1ConnectionEntity, b1CommonDB))
                {

                    if (accesser.ExecuteQueryScript(@"SELECT ""FP"" FROM ""SINF""") is QueryDataResult dataResult)
                    {
                        using (dataResult)
                        {
                            using (System.Data.IDataReader reader = dataResult.Reader)
                            {
                                if (reader.Read())
                                {
                                    // A DBNull FP value becomes an empty string through ToString,
                                    // and the method still returns true.
                                    featurePack = reader["FP"].ToString();
                                }
                            }
                        }
                    }

                    LogManager.Logger.Debug("B1 FeaturePack = [" + featurePack + "]");
                    return true;
                }
            }
            catch (InvalidConnectionException ieEx)
            {
                LogManager.Logger.Error(
                    "DB connection for [" + ieEx.DbName + "] is broken", ieEx);
                throw new RemoteException((int)LocaleEnums.SdLocale.DbConnectionBroken, (ieEx.DbName));
            }
            catch (DataAccessException dataAccessEx)
            {
                //if column does not exist (10.0 PL03 or lower)
                LogManager.Logger.Info("This should mean SBOCOMMON is 10.0 PL03 or lower so no FP column exists", dataAccessEx);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Get B1 FeaturePack failed", ex);
                // Errors other than data-access and connection failures reuse the patch-level
                // error code.
                throw new RemoteException((int)LocaleEnums.SdLocale.CannotGetB1PatchLevelFromDb);
            }

            // Reached only after a DataAccessException, which GetB1PatchLevel treats as the cue to
            // fall back to the patch number.
            return false;
        }
        /// <summary>
        /// Both result forms begin with a space. Example: with no FP column and PatchLevel 7 the
        /// result is " PL07". GetB1PatchNumber can still throw a RemoteException, and that
        /// exception passes through this method unchanged.
        /// </summary>
        public string GetB1PatchLevel()
        {
            string featurePack;
            // Feature pack wins over patch level: a readable FP gives " FP" plus its value, even
            // when that value is empty, and only an offline server or a missing FP column gives "
            // PL" plus the two-digit patch number.
            if (this.GetB1FeaturePack(out featurePack))
            {
                return " FP" + featurePack;
            }

            return " PL" + this.GetB1PatchNumber();
        }

        /// <summary>
        /// Returns the raw PatchLevel text with no padding and no caching, and checks no offline
        /// status. companyDB is used only by the fallback query, which runs against that company
        /// database instead of the common one. A SINF table with no row gives an empty string.
        /// </summary>
        public string GetB1PatchLevel(string companyDB)
        {
            string patchLevel = string.Empty;
            LogManager.Logger.Debug("Get SAP JalbeVio Service Patch Level");
            try
            {
                using (DataAccesser accesser = DataAccesserFactory.CreateCommonDataAccesser(AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB), b1CommonDB))
                {
                    using (DataResult dataResult = accesser.ExecuteQueryScript(@"SELECT ""PatchLevel"" FROM ""SINF"""))
                    {
                        // When the result is not a QueryDataResult, patchLevel stays empty and is
                        // returned without trying the fallback.
                        if (dataResult is QueryDataResult result)
                        {
                            using (System.Data.IDataReader reader = result.Reader)
                            {
                                if (reader.Read())
                                    patchLevel = reader["PatchLevel"].ToString();
                            }
                        }
                    }

                    LogManager.Logger.Debug("B1 PatchLevel = [" + patchLevel + "]");
                    return patchLevel;
                }
            }
            catch (InvalidConnectionException ieEx)
            {
                LogManager.Logger.Error(
                    "DB connection for [" + ieEx.DbName + "] is broken", ieEx);
                throw new RemoteException((int)LocaleEnums.SdLocale.DbConnectionBroken, (ieEx.DbName));
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Get B1 PatchLevel failed from sinf", ex);
                // If SINF cannot be read, the version is taken from document tables instead: the
                // newest VersionNum by latest CreateDate across the listed tables is treated as
                // the patch level.
                try
                {
                    // The fallback opens a company-level accesser on the same server connection,
                    // so companyDB must name a company database on that server. Any exception
                    // here, a broken connection included, ends as CannotGetB1PatchLevelFromDb.
                    using (DataAccesser accesser = DataAccesserFactory.CreateCompanyDataAccesser(AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB), companyDB))
                    {
                        // The outer query keeps one row per VersionNum, paired with its latest
                        // CreateDate, and sorts newest first. Only that first row is read.
                        // Example: if one version's newest document is dated later than another's,
                        // the later one is returned.
                        using (DataResult dataResult = accesser.ExecuteQueryScript(
                            @"SELECT DISTINCT ""T0"".""VersionNum"" AS ""Version"",
MAX(""T0"".""CreateDate"") AS ""StartDate""
FROM (
          SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OCIN"" 
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OCPI""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OCPV""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OCSI""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OCSV""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""ODLN""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""ODPI""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""ODPO""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""ODRF""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OIGE""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OIGN""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OINV""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OPCH""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OPDN""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OPOR""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OQUT""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""ORDN""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""ORDR""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""ORIN""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""ORPC""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""ORPD""
    UNION SELECT DISTINCT ""VersionNum"",""CreateDate"" FROM ""OWTR""
    GROUP BY ""VersionNum"",""CreateDate""
) AS ""T0""
GROUP BY ""T0"".""VersionNum"" order by ""StartDate"" DESC
            "))
                        {
                            if (dataResult is QueryDataResult result)
                            {
                                using (System.Data.IDataReader reader = result.Reader)
                                {
                                    if (reader.Read())
                                        patchLevel = reader["Version"].ToString();
                                }
                            }
                        }
                        LogManager.Logger.Debug("B1 PatchLevel = [" + patchLevel + "]");

                        return patchLevel;
                    }
                }
                catch (System.Exception ex2)
                {
                    LogManager.Logger.Warning("Get B1 PatchLevel failed from upgrade history", ex2);
                    throw new RemoteException((int)LocaleEnums.SdLocale.CannotGetB1PatchLevelFromDb);
                }
            }
        }

        /// <summary>
        /// Reads the SRGC rows into CompanyEntity objects tagged with this common DB's ID. A
        /// non-null connection argument overrides the common DB's own connection for the query, the
        /// choice of database manager and the backup path. Any failure other than a broken
        /// connection is reported with the NoCredentialInformation code, and no partial list is
        /// returned.
        /// </summary>
        public List<CompanyEntity> GetB1CompanyList(B1ConnectionEntity b1ConnectionEntity)
        {
            LogManager.Logger.Info("Get B1 company list");
            List<CompanyEntity> B1CompanyList = new List<CompanyEntity>();
            try
            {
                using (DataAccesser accesser = DataAccesserFactory.CreateCommonDataAccesser(
                    b1ConnectionEntity ?? AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB), b1CommonDB))
                {
                    using (QueryDataResult result = accesser.ExecuteQueryScript(@"SELECT ""dbName"",""cmpName"",""versStr"" FROM ""SRGC"""))
                    {
                        using (System.Data.IDataReader reader = result.Reader)
                        {
                            //
                            // Note that result of query MUST BE consumed so then we can release 
                            // the resource
                            //
                            while (reader.Read())
                            {
                                CompanyEntity companyEntity = new CompanyEntity();

                                object value_dbname = reader["dbName"];
                                object value_cmpname = reader["cmpName"];
                                object value_verstr = reader["versStr"];

                                // A row with no company name or version is a database still being
                                // created; it is skipped rather than returned half-filled, and a
                                // later refresh picks it up.
                                if (DBNull.Value.Equals(value_cmpname) || DBNull.Value.Equals(value_verstr))
                                {
                                    LogManager.Logger.Warning(
                                        string.Format("JalbeVio Company Database: {0} is under creating. Refresh again when finished.", value_dbname)
                                        );
                                    continue;
                                }

                                // cmpName and versStr were checked for DBNull above, but dbName
                                // was not. A DBNull there makes this cast throw, which ends in the
                                // catch below.
                                companyEntity.DbName = (string)value_dbname;
                                companyEntity.Name = (string)value_cmpname;
                                companyEntity.Version = (string)value_verstr;
                                companyEntity.B1CommonDBID = b1CommonDB.ID;

                                // With no connection passed in, the default database manager and
                                // the common DB's own connection are used; otherwise the manager
                                // matches the passed connection's server type.
                                IDatabaseManager manager = b1ConnectionEntity == null
                                    ? DatabaseManagerFactory.Current : DatabaseManagerFactory.CurrentByType(b1ConnectionEntity.DbServerType);

                                // The backup path is computed again for every row from the
                                // connection alone, so every entry from one call gets it from the
                                // same inputs.
                                companyEntity.BackupPath = manager.GetDefaultBackupPath(b1ConnectionEntity ?? AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB));
                                // DBCC is enabled only for SQL Server; other server types leave
                                // the flag at its default.
                                if (accesser.GetDbServerType() == DbServerType.MSSQL)
                                    companyEntity.DBCCEnable = true;

                                B1CompanyList.Add(companyEntity);
                            }

                            // Returning inside the using blocks disposes the reader, the result
                            // and the accesser, in that order, before the list leaves the method.
                            return B1CompanyList;
                        }
                    }
                }
            }
            catch (InvalidConnectionException ieEx)
            {
                LogManager.Logger.Error(
                    "DB connection for [" + ieEx.DbName + "] is broken", ieEx);
                throw new RemoteException((int)LocaleEnums.SdLocale.DbConnectionBroken, (ieEx.DbName));
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get the company list from common database.", ex);
                throw new RemoteException((int)LocaleEnums.SdLocale.NoCredentialInformation);
            }
        }

        /// <summary>
        /// Name of the server-side procedure that RefreshB1CompanyList runs. It is passed to
        /// ExecuteProcedure unchanged.
        /// </summary>
        public abstract string strProcedureRefreshB1CompanyList { get; }

        /// <summary>
        /// With the default null argument the common DB's own connection is used. The connection is
        /// resolved before the try, so a failure in that lookup propagates to the caller instead of
        /// returning false. Returns true only when the procedure call completed without an
        /// exception.
        /// </summary>
        public bool RefreshB1CompanyList(B1ConnectionEntity b1ConnectionEntity = null)
        {
            LogManager.Logger.Info("Refresh B1 company list from CINF of each company to SRGC in common database");
            B1ConnectionEntity realb1ConnectionEntity = b1ConnectionEntity ?? AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB);
            try
            {
                // Offline and failed refreshes return false instead of throwing, so callers must
                // check the result.
                if (realb1ConnectionEntity.ServerStatus == ServerStatus.Offline)
                {
                    LogManager.Logger.Warning($"Refresh companies failed, because the server {realb1ConnectionEntity.GetFullAddress(true)} is offline.");
                    return false;
                }

                using (DataAccesser accesser = DataAccesserFactory.CreateCommonDataAccesser(realb1ConnectionEntity, b1CommonDB))
                {
                    // The procedure's result is disposed straight away; only success or failure of
                    // the call matters here.
                    using (accesser.ExecuteProcedure(strProcedureRefreshB1CompanyList))
                    {
                    }

                    return true;
                }
            }
            catch (InvalidConnectionException ieEx)
            {
                LogManager.Logger.Error(
                    "DB connection for [" + ieEx.DbName + "] is broken", ieEx);
                // Both failure paths log the server as offline, whatever the cause of the failure.
                LogManager.Logger.Warning($"The server {realb1ConnectionEntity.GetFullAddress(true)} is offline.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to refresh B1 company list from CINF of each company to SRGC in common database.", ex);
                LogManager.Logger.Warning($"The server {realb1ConnectionEntity.GetFullAddress(true)} is offline.");
            }

            return false;
        }

        /// <summary>
        /// Returns the distinct CompName values of SLOGR in the order the reader yields them. The
        /// query has no ORDER BY, so that order is up to the server. A DBNull name makes the cast
        /// throw and ends the loop.
        /// </summary>
        public IList<string> GetAllPcNames()
        {
            LogManager.Logger.Debug("Get all pc names from database.");
            List<string> pcNameList = new List<string>();
            // The accesser is created outside the try, so a failure while opening the connection
            // propagates instead of being caught below. Other query failures are logged and give
            // an empty or partial list.
            using (DataAccesser accesser = DataAccesserFactory.CreateCommonDataAccesser(AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB), b1CommonDB))
            {
                try
                {
                    using (QueryDataResult result = accesser.ExecuteQueryScript(@"SELECT DISTINCT ""CompName"" FROM ""SLOGR"""))
                    {
                        using (System.Data.IDataReader reader = result.Reader)
                        {
                            while (reader.Read())
                            {
                                string name = (string)reader["CompName"];
                                pcNameList.Add(name);
                            }
                        }
                    }

                    return pcNameList;
                }
                catch (InvalidConnectionException ieEx)
                {
                    LogManager.Logger.Error(
                        "DB connection for [" + ieEx.DbName + "] is broken", ieEx);
                    throw new RemoteException((int)LocaleEnums.SdLocale.DbConnectionBroken, (ieEx.DbName));
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to get b1 log information", ex);
                }
            }

            return pcNameList;
        }

        /// <summary>
        /// The rows of this query must carry LogKey, LogDate, LogSize and CompName, which
        /// ParseQueryResult reads by name and casts.
        /// </summary>
        public abstract string getQueryLogItems { get; }

        /// <summary>
        /// The bounds are passed as parameters rather than formatted into the SQL text, and the
        /// derived query decides how they limit the range. On a failure other than a broken
        /// connection, the empty list created here is returned rather than a partial one, because
        /// ParseQueryResult builds its own list.
        /// </summary>
        public IList<B1LogItemMemoryEntity> GetLogItems(DateTime from, DateTime to)
        {
            LogManager.Logger.Debug(string.Format("Get b1 log from database from {0} to {1}.", from, to));
            List<B1LogItemMemoryEntity> logItemList = new List<B1LogItemMemoryEntity>();
            using (DataAccesser accesser = DataAccesserFactory.CreateCommonDataAccesser(AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB), b1CommonDB))
            {
                try
                {
                    List<DbParameter> parameters = new List<DbParameter>();
                    // SqlParameter is used regardless of the connection's server type; the derived
                    // query must name @from and @to.
                    SqlParameter pFrom = new SqlParameter("@from", from);
                    SqlParameter pTo = new SqlParameter("@to", to);
                    parameters.Add(pFrom);
                    parameters.Add(pTo);

                    using (QueryDataResult result = accesser.ExecuteQueryScript(getQueryLogItems, parameters))
                    {
                        return ParseQueryResult(result);
                    }
                }
                catch (InvalidConnectionException ieEx)
                {
                    LogManager.Logger.Error(
                        "DB connection for [" + ieEx.DbName + "] is broken", ieEx);
                    throw new RemoteException((int)LocaleEnums.SdLocale.DbConnectionBroken, (ieEx.DbName));
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to get b1 log information", ex);
                }
            }

            return logItemList;
        }

        /// <summary>
        /// Per-PC variant of getQueryLogItems. Its columns are read by ParseQueryResult under the
        /// same names.
        /// </summary>
        public abstract string getQueryLogItems4PC { get; }

        /// <summary>
        /// Same flow and failure handling as the date-only overload, narrowed to one PC name by the
        /// derived query.
        /// </summary>
        public IList<B1LogItemMemoryEntity> GetLogItems(string pcName, DateTime from, DateTime to)
        {
            LogManager.Logger.Debug("Get b1 log from database with PC Name is {0} from {1} to {2}.", pcName, from, to);
            List<B1LogItemMemoryEntity> logItemList = new List<B1LogItemMemoryEntity>();

            using (DataAccesser accesser = DataAccesserFactory.CreateCommonDataAccesser(AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB), b1CommonDB))
            {
                try
                {
                    List<DbParameter> parameters = new List<DbParameter>();
                    // The derived per-PC query must name @pcname, @from and @to.
                    SqlParameter pPcName = new SqlParameter("@pcname", pcName);
                    SqlParameter pFrom = new SqlParameter("@from", from);
                    SqlParameter pTo = new SqlParameter("@to", to);
                    parameters.Add(pPcName);
                    parameters.Add(pFrom);
                    parameters.Add(pTo);

                    using (QueryDataResult result = accesser.ExecuteQueryScript(getQueryLogItems4PC, parameters))
                    {
                        return ParseQueryResult(result);
                    }
                }
                catch (InvalidConnectionException ieEx)
                {
                    LogManager.Logger.Error(
                        "DB connection for [" + ieEx.DbName + "] is broken", ieEx);
                    throw new RemoteException((int)LocaleEnums.SdLocale.DbConnectionBroken, (ieEx.DbName));
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to get b1 log information", ex);
                }
            }

            return logItemList;
        }


        /// <summary>
        /// Reads through the log-content details given to the second constructor instead of the
        /// common DB connection. The LogFile bytes of the matching SLOGR row are returned in a new
        /// MemoryStream that the caller then owns.
        /// </summary>
        public MemoryStream GetLogData(int logItemIds)
        {
            using (DataAccesser accesser = DataAccesserFactory.CreateDataAccesser(b1LogContentDetails))
            {
                try
                {
                    MemoryStream logStream = new MemoryStream();
                    // The integer id is formatted straight into the query, so only numeric text
                    // reaches it.
                    using (QueryDataResult result = accesser.ExecuteQueryScript(
                        string.Format("SELECT \"LogKey\", \"LogFile\" FROM \"SLOGR\" WHERE \"LogKey\" in (N'{0}')", logItemIds.ToString())))
                    {

                        using (System.Data.IDataReader reader = result.Reader)
                        {
                            // If several rows match, only the last row's bytes are kept. With no
                            // match an empty stream is returned; on a non-connection failure the
                            // result is null.
                            while (reader.Read())
                            {
                                int logKey = DataAccessUtility.GetInt32(reader["LogKey"], 0);
                                // A MemoryStream built over an existing array cannot grow, so the
                                // returned stream can be read or overwritten but not extended.
                                byte[] logFileBytes = DataAccessUtility.GetByteArray(reader["LogFile"]);
                                logStream = new MemoryStream(logFileBytes);
                            }
                        }
                    }

                    return logStream;
                }
                catch (InvalidConnectionException ieEx)
                {
                    LogManager.Logger.Error(
                        "DB connection for [" + ieEx.DbName + "] is broken", ieEx);
                    throw new RemoteException((int)LocaleEnums.SdLocale.DbConnectionBroken, (ieEx.DbName));
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to get b1 log information", ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Disposes the result's reader after the last row, so the caller must not read the result
        /// again; the QueryDataResult itself is left to the caller's using block. LogKey and
        /// LogSize are cast straight to int and CompName to string, so a NULL or differently typed
        /// value throws, and the caller's catch returns its own empty list.
        /// </summary>
        protected IList<B1LogItemMemoryEntity> ParseQueryResult(QueryDataResult result)
        {
            List<B1LogItemMemoryEntity> logItemList = new List<B1LogItemMemoryEntity>();
            using (System.Data.IDataReader reader = result.Reader)
            {
                while (reader.Read())
                {
                    B1LogItemMemoryEntity b1LogItemEntity = new B1LogItemMemoryEntity()
                    {
                        ID = (Int32)reader["LogKey"],
                    };

                    // The value of this column may be System.DBNull.Value if the service side is SQL Server 2008,
                    // so we should ignore this kind column.
                    if (reader["LogDate"] is DateTime)
                    {
                        b1LogItemEntity.LogDate = (DateTime)reader["LogDate"];
                    }

                    b1LogItemEntity.LogSize = (int)reader["LogSize"];
                    b1LogItemEntity.PCName = (String)reader["CompName"];

                    logItemList.Add(b1LogItemEntity);
                }
            }

            return logItemList;
        }


        /// <summary>
        /// Formats the derived query with the company name and validDays, then turns each row's
        /// size text into decimal figures. Any failure, a broken connection included, is only
        /// logged, and the entries built so far are returned. A null company name reaches
        /// string.Format as null and is formatted as empty text.
        /// </summary>
        public IEnumerable<DiskSpaceEntity> GetDiskSpaceInfoList(string companyDatabaseName, int validDays)
        {
            List<DiskSpaceEntity> list = new List<DiskSpaceEntity>();
            try
            {
                using (DataAccesser accesser = DataAccesserFactory.CreateCommonDataAccesser(AgentController.Current.GetB1ConnectionEntityByB1CommonDB(b1CommonDB), b1CommonDB))
                {
                    // The company name has single quotes doubled before it is formatted into the
                    // query text; validDays goes in as a number. The derived query must use {0}
                    // inside a quoted literal for this escaping to hold.
                    using (QueryDataResult result = accesser.ExecuteQueryScript(string.Format(getQueryGetDiskSpaceInfoList, companyDatabaseName?.Replace("'", "''"), validDays)))
                    {
                        using (System.Data.IDataReader reader = result.Reader)
                        {
                            while (reader.Read())
                            {
                                // Each row becomes one entry with the fixed drive name "B1 Drive".
                                // Sizes whose text is empty stay at their defaults.
                                DiskSpaceEntity diskSpaceEntity = new DiskSpaceEntity() { MachineName = (string)reader["MachineNam"] };
                                decimal temp_size;
                                string str_size = (string)reader["TotDskSpac"];
                                if (!string.IsNullOrEmpty(str_size))
                                {
                                    // The column holds text ending in a one-character unit suffix;
                                    // dropping the last character and dividing by 1024 gives the
                                    // reported size, rounded to 2 places. Example: "2048G" becomes
                                    // 2048 / 1024 = 2.00. A value with no suffix would lose its
                                    // last digit, and non-numeric text makes Convert.ToDecimal
                                    // throw, which ends the whole list early through the outer
                                    // catch.
                                    str_size = str_size.Substring(0, str_size.Length - 1).Trim(); // The fact is "{0}G";
                                    temp_size = System.Convert.ToDecimal(str_size) / 1024;
                                    diskSpaceEntity.TotalSize = decimal.Round(temp_size, 2);
                                }

                                // The free and used sizes go through the same trim-and-divide
                                // steps as the total, each only when its text is not empty.
                                str_size = (string)reader["FreDskSpac"];
                                if (!string.IsNullOrEmpty(str_size))
                                {
                                    str_size = str_size.Substring(0, str_size.Length - 1).Trim(); // The fact is "{0}G";
                                    temp_size = System.Convert.ToDecimal(str_size) / 1024;
                                    diskSpaceEntity.FreeSpace = decimal.Round(temp_size, 2);
                                }

                                str_size = (string)reader["UseDskSpac"];
                                if (!string.IsNullOrEmpty(str_size))
                                {
                                    str_size = str_size.Substring(0, str_size.Length - 1).Trim(); // The fact is "{0}G";
                                    temp_size = System.Convert.ToDecimal(str_size) / 1024;
                                    diskSpaceEntity.UsedSpace = decimal.Round(temp_size, 2);
                                }

                                if (0 < diskSpaceEntity.TotalSize)
                                {
                                    // Free percentage is computed only when a total was read and
                                    // is positive, so a missing or zero total never divides by
                                    // zero. Example: free 0.50 of total 2.00 gives 25.0, rounded
                                    // to 1 place.
                                    diskSpaceEntity.FreeSpacePensent = decimal.Round(diskSpaceEntity.FreeSpace * 100 / diskSpaceEntity.TotalSize, 1);
                                }

                                diskSpaceEntity.DriveName = "B1 Drive";

                                list.Add(diskSpaceEntity);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get the disk information from database", ex);
            }

            return list;
        }

        /// <summary>
        /// Format string for GetDiskSpaceInfoList: {0} receives the escaped company name and {1}
        /// receives validDays. Its rows must provide MachineNam, TotDskSpac, FreDskSpac and
        /// UseDskSpac as text.
        /// </summary>
        public abstract string getQueryGetDiskSpaceInfoList { get; }
        #endregion
    }
}
