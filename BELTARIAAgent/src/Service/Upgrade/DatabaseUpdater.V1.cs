/*
 * Upgrades, creates, backs up and restores the agent database. Update reads the stored database
 * version into versionFrom, and UpToDate compares it with Utility.VersionNumber. GetUpdateScripts
 * then collects the mapped script for every version after versionFrom, followed by a version-stamp
 * script and a system-property script, and ExecuteScript runs each script as batches split on
 * "GO--". Because versionFrom is instance state read by GetUpdateScripts, Update and Create must
 * set it before collecting scripts. Backup and Restore share the cached BackupFileName, so a
 * Restore on the same instance reads the file that Backup wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Security;
using Cryptographer = BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Setup;

namespace BELTARIA.Agent.Service.Upgrade
{
    /// <summary>
    /// To upgrade the RSP database
    /// </summary>
    [ComVisible(true)]
    public class DatabaseUpdater : IUpdater
    {
        /// <summary>
        /// SQL scripts to backup database
        /// </summary>
        public const string SQL_BACKUP_DB = "BACKUP DATABASE [{0}] TO DISK = N'{1}' WITH NOINIT, SKIP, NAME = N'{2}'";

        /// <summary>
        /// SQL scripts to restore database
        /// </summary>
        public const string SQL_RESTORE_DB = "RESTORE DATABASE [{0}] FROM DISK = N'{1}' WITH FILE = {2}";

        /// <summary>
        /// Folder passed to the constructor; BackupFolder appends "Data" to it.
        /// </summary>
        private string backupFolder = null;

        /// <summary>
        /// Cached backup file path, built on first read of BackupFileName.
        /// </summary>
        private string backupFileName = null;

        /// <summary>
        /// Version the upgrade starts from; it holds RSP21Version until Update or Create overwrites
        /// it.
        /// </summary>
        private int versionFrom = RSP21Version;

        /// <summary>
        /// Backup folder
        /// </summary>
        protected string BackupFolder
        {
            // Concatenates "Data" directly onto the stored string with no separator added here, so
            // any separator must already end backupFolder.
            get { return Utility.ValidateFolderPath(backupFolder + "Data"); }
        }

        /// <summary>
        /// Backup file
        /// </summary>
        protected string BackupFileName
        {
            get
            {
                // The timestamp is fixed on first read, so every later read on this instance
                // returns the same name.
                if (string.IsNullOrEmpty(backupFileName))
                {
                    backupFileName = string.Format("{0}RSP_{1}.bak", this.BackupFolder, DateUtility.ToCompactString(DateTime.Now));
                }

                return backupFileName;
            }
        }

        /// <summary>
        /// Backup name
        /// </summary>
        protected string BackupName
        {
            get { return "RSP_Backup_for_Upgrade"; }
        }

        /// <summary>
        /// RSP database name
        /// </summary>
        public string DatabaseName
        {
            get { return "RSP"; }
        }

        /// <summary>
        /// The database version
        /// </summary>
        protected bool UpToDate
        {
            // Example: versionFrom 320016 against a VersionNumber of 320020 gives false, so
            // scripts run; a value of 320020 or more gives true.
            get { return versionFrom >= Utility.VersionNumber; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="backupFolder">Backup folder</param>
        public DatabaseUpdater(string backupFolder)
        {
            this.backupFolder = backupFolder;
        }

        /// <summary>
        /// Backup database
        /// </summary>
        /// <returns>Success or not</returns>
        public bool Backup()
        {
            LogManager.Logger.Info("Backing up database");
            // Fills {0} with the database name, {1} with the backup file and {2} with the backup
            // set name; NOINIT and SKIP append a new backup set to the file rather than
            // overwriting it.
            string script = string.Format(SQL_BACKUP_DB, DatabaseName, BackupFileName, BackupName);

            try
            {
                using (DataAccesser accesser = DataAccesserFactory.CreateSystemDataAccesser())
                {
                    // A failed result and a thrown exception both end in false, so callers see
                    // only the bool.
                    DataResult result = accesser.ExecuteNonQueryScript(script);
                    if (!result.Success)
                    {
                        LogManager.Logger.Error("Failed to backup database");
                        return false;
                    }
                }

                LogManager.Logger.Info("Database backup successfully");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to backup database ", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Update database
        /// </summary>
        /// <returns>Success or not</returns>
        public bool Update(int type, string server, bool useTrustedConnection, string userName, string password, string databaseInstance = "", string databaseTenant = "", string sslHostName = "")
        {
            LogManager.Logger.Info("*****************************Start to update RSP database***********************************");
            LogManager.Logger.Info("Get RSP DB Version...");
            // This overload reads the version through explicitly given connection settings instead
            // of the default connection.
            int dbVersion = DatabaseUtility.GetDatabaseVersion(type, server, useTrustedConnection, userName, password, databaseInstance, databaseTenant, sslHostName);

            // A negative version is replaced by the current one, which makes UpToDate true. The
            // method then returns true without running anything; for example, -1 leads straight to
            // the early return.
            if (dbVersion < 0)
            {
                versionFrom = BELTARIA.Agent.Common.Utilities.Utility.VersionNumber;
            }
            else
            {
                versionFrom = dbVersion;
            }

            if (UpToDate)
            {
                LogManager.Logger.Warning("Database up to date, unnecessary to update it again");
                return true;
            }

            LogManager.Logger.Info("Updating database...");
            bool success = true;
            // The int type is cast to DbServerType with no range check, so the cast value selects
            // the mapping table.
            List<string> scripts = GetUpdateScripts((DbServerType)type);
            foreach (string script in scripts)
            {
                // Empty entries are logged and skipped rather than counted as failures.
                if (string.IsNullOrEmpty(script))
                {
                    LogManager.Logger.Info("Invalid script found.");
                    continue;
                }

                // A fresh connection builder for the "RSP" database is prepared for each script
                // from the same arguments.
                System.Data.Common.DbConnectionStringBuilder dbBuilder = DbConnectionHelperFactory.GetHelper((DbServerType)type).PrepareDBConnectionStringBuilder(server, "RSP", useTrustedConnection, userName, password, databaseInstance, databaseTenant, sslHostName);
                // The non-short-circuit &= still runs every later script after a failure; the
                // result is false if any script failed.
                success &= ExecuteScript(dbBuilder, (DbServerType)type, script);
            }
            // Unlike the DbServerType overload, this path runs none of the post-upgrade data
            // conversions.
            return success;
        }

        /// <summary>
        /// Overload using the default connection for the given server type; it also runs the data
        /// conversions after the scripts.
        /// </summary>
        public bool Update(DbServerType type)
        {
            LogManager.Logger.Info("Get the RSP DB Version");
            int dbVersion = DatabaseUtility.GetDatabaseVersion(type);
            LogManager.Logger.Info(string.Format("RSP DB Version:{0}", dbVersion));

            // Same rule as the other overload: a negative version counts as current and returns
            // early, so the version checks below only ever see a non-negative dbVersion.
            if (dbVersion < 0)
            {
                versionFrom = BELTARIA.Agent.Common.Utilities.Utility.VersionNumber;
            }
            else
            {
                versionFrom = dbVersion;
            }

            if (UpToDate)
            {
                LogManager.Logger.Warning("Database up to date, unnecessary to update it again");
                return true;
            }

            LogManager.Logger.Info("Updating database...");
            bool success = true;
            List<string> scripts = GetUpdateScripts(type);
            foreach (string script in scripts)
            {
                if (string.IsNullOrEmpty(script))
                {
                    LogManager.Logger.Info("Invalid script found.");
                    continue;
                }

                // Each script runs through the default data accesser for the type; failures are
                // collected, not fatal.
                success &= ExecuteScript(script, type);
            }

            #region Only for versions before 3.1
            // Compares the version read from the database, not versionFrom; for example, a
            // database at 300008 gets the ext-properties pass.
            if (dbVersion < 310000)
            {
                success &= this.EncryptExtPropertiesPassword();
            }
            #endregion

            #region Only for versions before 3.2
            // Databases below 320019 get user copying, key saving and password conversion; of
            // these steps, only the conversion's result feeds success.
            if (dbVersion < 320019)
            {
                SeldeRex.Persisting.UserConfigProvider userProvider = new SeldeRex.Persisting.UserConfigProvider();
                userProvider.CopyUserFromConfigToDb();
                AlgoKeyProvider algoProvider = new AlgoKeyProvider();
                algoProvider.SaveAlgoKeyToDB();
                success &= this.ConvertEncryptedPassword3DesToAes();
            }
            #endregion

            return success;
        }

        /// <summary>
        /// First start: creates the agent database when the server lacks it and runs every update
        /// script from the first version on, so the tables exist at the current version.
        /// </summary>
        /// <returns>Success or not</returns>
        public bool Create(DbServerType type)
        {
            try
            {
                LogManager.Logger.Info("Creating the RSP database...");
                DbConnectionHelper helper = DbConnectionHelperFactory.GetHelper(type);
                using (DataAccesser accesser = DataAccesserFactory.CreateSystemDataAccesser())
                {
                    System.Data.Common.DbParameter name = DataAccesserFactory.GetProviderFactory(type).CreateParameter();
                    name.ParameterName = "@name";
                    name.Value = helper.RSPDBName;
                    bool exists;
                    // HANA checks the schema catalog with a positional ? marker, while SQL Server
                    // checks sys.databases with @name. Both use the same parameter object.
                    using (QueryDataResult result = accesser.ExecuteQueryScript(type == DbServerType.HANA
                        ? "SELECT 1 FROM \"SYS\".\"SCHEMAS\" WHERE \"SCHEMA_NAME\" = ?"
                        : "SELECT 1 FROM sys.databases WHERE name = @name", new List<System.Data.Common.DbParameter> { name }))
                    {
                        // A null reader is treated the same as no row: the database is considered
                        // missing.
                        exists = result.Reader != null && result.Reader.Read();
                    }
                    // Creation is attempted only when the database is missing; an existing
                    // database is kept, and the scripts below still run against it.
                    if (!exists && !accesser.ExecuteNonQueryScript(string.Format(accesser.DB_CREATE_SCRIPT, helper.RSPDBName)).Success)
                    {
                        LogManager.Logger.Error("Failed to create the RSP database");
                        return false;
                    }
                }

                // The first version's tables come first and the encryption key is stored before the
                // later scripts are prepared (the 240004 script encrypts the database password with it).
                versionFrom = RSP21Version;
                bool success = true;
                // Take(1) after OrderBy selects only the lowest mapped version, e.g. 210100 for
                // MSSQL and 310006 for HANA. Setting versionFrom to that key makes
                // GetUpdateScripts start after it, so that script does not run twice.
                foreach (KeyValuePair<int, string> first in DatabaseUpdateScriptVersionMapping.Mapping(type).OrderBy(m => m.Key).Take(1))
                {
                    success &= ExecuteScript(string.Format(first.Value, helper.RSPDBName), type);
                    versionFrom = first.Key;
                }
                using (AlgoKeyProvider algoProvider = new AlgoKeyProvider())
                {
                    success &= algoProvider.SaveAlgoKeyToDB();
                }

                // GetUpdateScripts is evaluated here, after the key has been saved, so
                // AddUpdateScript can read it while preparing the 240004 script.
                foreach (string script in GetUpdateScripts(type))
                {
                    // Empty scripts are skipped silently here, whereas Update logs them.
                    if (!string.IsNullOrEmpty(script))
                        success &= ExecuteScript(script, type);
                }

                // Creation counts as successful only if the first script, the key save and every
                // later script all succeeded.
                LogManager.Logger.Info(success ? "RSP database created" : "Failed to create the RSP database");
                return success;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to create the RSP database", ex);
                return false;
            }
        }

        /// <summary>
        /// Restore database
        /// </summary>
        /// <returns>Success or not</returns>
        public bool Restore()
        {
            LogManager.Logger.Info("Restoring database");
            // FILE = 1 restores the first backup set stored in the file.
            string script = string.Format(SQL_RESTORE_DB, DatabaseName, BackupFileName, 1);

            try
            {
                using (DataAccesser accesser = DataAccesserFactory.CreateSystemDataAccesser())
                {
                    DataResult result = accesser.ExecuteNonQueryScript(script);
                    if (!result.Success)
                    {
                        LogManager.Logger.Error("Failed to restore database");
                        return false;
                    }
                }

                LogManager.Logger.Info("Database restored");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to restore database", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// GetUpdateScripts
        /// </summary>
        /// <param name="type">Database type</param>
        /// <returns>scripts</returns>
        private List<string> GetUpdateScripts(DbServerType type)
        {
            List<string> list = new List<string>();
            // No upgrade means an empty list, so not even the version stamp is written.
            if (versionFrom >= BELTARIA.Agent.Common.Utilities.Utility.VersionNumber)
            {
                return list;
            }

            RSPVersion from = new RSPVersion(versionFrom);
            RSPVersion to = new RSPVersion(BELTARIA.Agent.Common.Utilities.Utility.VersionNumber);
            // Checks every integer version in the range, not just the mapped ones. For example,
            // with from.Value 320016 and to.Value 320020, it checks 320017 to 320020, and only
            // 320019 and 320020 add scripts.
            for (int version = from.Value + 1; version <= to.Value; version++)
            {
                AddUpdateScript(type, list, version);
            }

            // The version stamp is appended after all upgrade scripts, so it runs only after they
            // do.
            string updateVersion = string.Format(DBResources.GetScriptsFromResource("RSP.Agent.Service.Upgrade.Constructs.DbVersionUpdate", type),
                BELTARIA.Agent.Common.Utilities.Utility.VersionNumber); ;
            list.Add(updateVersion);

            // The system-property script is added on every upgrade, with a property name, a value
            // and a description as its three arguments.
            string script = string.Format(DBResources.GetScriptsFromResource("RSP.Agent.Service.Upgrade.Constructs.DbAddSystemProperty", type),
                          "sys.show_new_backend_alert",
                          "1",
                          "Display warning message about new backend system during RSP console startup");

            list.Add(script);
            return list;
        }

        /// <summary>
        /// Appends the mapped script for one version if there is one; unmapped versions add
        /// nothing.
        /// </summary>
        private static void AddUpdateScript(DbServerType type, List<string> list, int version)
        {
            DbConnectionHelper helper = DbConnectionHelperFactory.GetHelper(type);
            if (DatabaseUpdateScriptVersionMapping.Mapping(type).ContainsKey(version))
            {
                // Matches only version 240004, whose script takes connection settings instead of
                // the database name.
                if (version.ToString().ToUpper() == "240004".ToUpper())
                {
                    string script = DatabaseUpdateScriptVersionMapping.Mapping(type)[version];
                    // Splits "host\instance" into host and instance; a name without a backslash
                    // leaves the instance empty.
                    string[] ser = RSPBizUtilities.ResolveLocalInstance(helper.RSPDBServer).Split('\\');
                    string server = ser != null && ser.Length > 0 ? ser[0] : string.Empty;
                    string instance = ser != null && ser.Length > 1 ? ser[1] : string.Empty;
                    // MSSQL stores the trusted-connection flag and other types store the TLS flag,
                    // each as 1 or 0.
                    int proUseDefDBCreden = (helper.DbServerType == DbServerType.MSSQL ? helper.RSPUseTrustedConnection : helper.RSPTlsEnabled) ? 1 : 0;
                    int proUseApllEncryp = 0;
                    int proPgePageID = 0;
                    string proAdmUsrUseID = helper.RSPUserID;
                    string algoKeyWord = string.Empty;
                    string algoKeyIV = string.Empty;
                    using (AlgoKeyProvider provider = new AlgoKeyProvider())
                    {
                        Dictionary<string, string> algoKeys = provider.GetAlgoKey();
                        // If the provider returns several pairs, the last one enumerated supplies
                        // the key and the IV.
                        foreach (KeyValuePair<string, string> keyValuePair in algoKeys)
                        {
                            algoKeyWord = keyValuePair.Key;
                            algoKeyIV = keyValuePair.Value;
                        }
                    }

                    // An empty password is stored empty; a non-empty one is encrypted with the key
                    // and IV read above.
                    string proAdmUsrPwdID = string.IsNullOrEmpty(helper.RSPPassword) ? string.Empty : Cryptographer.SymmetricCryptographer.Encrypt(helper.RSPPassword, algoKeyWord, algoKeyIV);
                    // The placeholder order is {0} server, {1} instance, {2} page id, {3} user id,
                    // {4} encrypted password, {5} credentials flag and {6} encryption flag. The
                    // database name is not passed to this script.
                    script = string.Format(script
                        , server
                        , instance
                        , proPgePageID
                        , proAdmUsrUseID
                        , proAdmUsrPwdID
                        , proUseDefDBCreden
                        , proUseApllEncryp);
                    list.Add(script);
                    return;
                }

                // Every other mapped script receives the database name as {0}.
                list.Add(string.Format(DatabaseUpdateScriptVersionMapping.Mapping(type)[version], helper.RSPDBName));
            }
        }

        /// <summary>
        /// For ext properties password encrypt
        /// </summary>
        /// <returns></returns>
        private bool EncryptExtPropertiesPassword()
        {
            bool success = true;
            // One DbContentDetails instance is reused for every entity.
            DbContentDetails cont = new DbContentDetails();
            using (EntityProvider<CurContentEntity> provider = new EntityProvider<CurContentEntity>())
            {
                foreach (CurContentEntity entity in provider.GetEntities())
                {
                    try
                    {
                        if (string.IsNullOrWhiteSpace(entity.ExtProperties))
                        {
                            continue;
                        }

                        cont.LoadFromXml(entity.ExtProperties, false);
                        if (string.IsNullOrWhiteSpace(cont.DbConnectionConfig.Password))
                        {
                            continue;
                        }

                        entity.ExtProperties = cont.ToXml();
                        success &= provider.Save(entity, false);
                    }
                    catch
                    {
                        success = false;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Saves each B1 connection entity with a non-empty password again through the provider.
        /// Any exception stops the loop and yields false, and the return value of Save is not
        /// checked.
        /// </summary>
        private bool ConvertEncryptedPassword3DesToAes()
        {
            bool result = true;
            try
            {
                using (var provider = new B1ConnectionProvider())
                {
                    List<B1ConnectionEntity> entities = provider.GetEntities();
                    foreach (var entity in entities)
                    {
                        if (String.IsNullOrEmpty(entity.Password))
                            continue;

                        provider.Save(entity);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to decrypt or encrypt password, ", ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Splits the script on the literal "GO--" and runs the batches in order. The first failed
        /// batch returns false, and later batches are not run.
        /// </summary>
        private bool ExecuteScript(string script, DbServerType dbServerType)
        {
            try
            {
                using (DataAccesser accesser = DataAccesserFactory.CreateRSPDataAccesser(dbServerType))
                {
                    // RemoveEmptyEntries drops empty pieces, such as one produced by a trailing
                    // separator.
                    string[] scripts = script.Split(new string[] { "GO--" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string sql in scripts)
                    {
                        using (QueryDataResult result = accesser.ExecuteMultiQueryScript(sql, null))
                        {
                            if (!result.Success)
                            {
                                if (result != null && result.Reader != null)
                                {
                                    result.Reader.Close();
                                }

                                return false;
                            }

                            if (result != null && result.Reader != null)
                            {
                                result.Reader.Close();
                            }
                        }
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to execute database update script", ex);
                return false;
            }
        }

        /// <summary>
        /// Same batch rules as the other overload, but it connects through the given connection
        /// string builder.
        /// </summary>
        private bool ExecuteScript(System.Data.Common.DbConnectionStringBuilder conn, DbServerType dbServerType, string script)
        {
            try
            {
                using (DataAccesser accesser = DataAccesserFactory.CreateDataAccesser(conn, dbServerType))
                {
                    string[] scripts = script.Split(new string[] { "GO--" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string sql in scripts)
                    {
                        using (QueryDataResult result = accesser.ExecuteMultiQueryScript(sql, null))
                        {
                            if (!result.Success)
                            {
                                return false;
                            }
                        }
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to execute database update script", ex);
                return false;
            }
        }

        #region Only For version 2.2.0.1 and 2.1.0
        /// <summary>
        /// Being static, this field is initialized before any instance exists, so the versionFrom
        /// initializer sees 210000 even though the field is declared last.
        /// </summary>
        private static int RSP21Version = 210000;
        #endregion
    }
}
