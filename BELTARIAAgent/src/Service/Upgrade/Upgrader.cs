/*
 * Drives an installer-run upgrade of the agent through a COM-visible object whose public methods
 * return integer status codes: 0 for success, negative values for failure, and 2 for a database
 * step that does not apply. Initialize must run first. It cleans each string argument with
 * InstallshieldUtility.TransformString, records the folders and the installed console and service
 * version numbers, creates the registry, database and config updaters, and sets Initialized. The
 * two version numbers decide which later steps act: ServiceUpdateNeeded gates database work and
 * the service registry, and ConsoleUpdateNeeded gates the console registry. The config upgrade and
 * validation methods pick a ConfigUpdater variant by decoding these versions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Runtime.InteropServices;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Setup;

namespace BELTARIA.Agent.Service.Upgrade
{
    [ComVisible(true)]
    public partial class Upgrader : AbstractInstaller, IConfigUpdater
    {
        /// <summary>
        /// Created only when ServiceUpdateNeeded is true during Initialize; otherwise it stays
        /// null, and the database methods return 2 before they would touch it.
        /// </summary>
        private DatabaseUpdater databaseUpdater = null;
        private ConfigUpdater configUpdater = null;
        /// <summary>
        /// Both registry updaters are built in Initialize with the same versioned BackupFolder, so
        /// their backups sit beside the database backup.
        /// </summary>
        private RegistryUpdater serviceRegistryUpdater = null;
        private RegistryUpdater consoleRegistryUpdater = null;

        #region fields

        /// <summary>
        /// InitializeFolders sets these paths after passing them through
        /// Utility.ValidateFolderPath; backupFolder receives the version- and time-stamped
        /// subfolder name, not the raw argument.
        /// </summary>
        private string sourceFolder = null, 
            installationFolder = null, 
            backupFolder = null;

        private string InstallationFolder
        {
            get
            {
                return Utility.ValidateFolderPath(installationFolder);
            }
        }

        /// <summary>
        /// Falls back to InstallationFolder plus "Backup" while backupFolder is null or empty, for
        /// example before InitializeFolders has run.
        /// </summary>
        private string BackupFolder
        {
            get
            {
                if (string.IsNullOrEmpty(backupFolder))
                    return Utility.ValidateFolderPath(InstallationFolder + "Backup");
                else
                    return Utility.ValidateFolderPath(backupFolder);
            }
        }

        /// <summary>
        /// Installed versions as plain integers; 0 means no version was given, which makes both
        /// *UpdateNeeded properties false for that component.
        /// </summary>
        private int consoleVersion = 0, 
            serviceVersion = 0;

        /// <summary>
        /// True only for a known version strictly below Utility.VersionNumber; a version of 0, an
        /// equal version or a newer one all give false.
        /// </summary>
        private bool ConsoleUpdateNeeded
        {
            get
            {
                return consoleVersion > 0 && consoleVersion < Utility.VersionNumber;
            }
        }

        private bool ServiceUpdateNeeded
        {
            get
            {
                return serviceVersion > 0 && serviceVersion < Utility.VersionNumber;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// If the logger cannot be set up, the constructor throws, so object creation fails and no
        /// method can run.
        /// </summary>
        public Upgrader()
            : base()
        {
            installationProcess = enInstallationProcess.Upgrade;

            if (!InitializeLogger(LoggerFolder))
                throw new Exception("Could not intialize logger");
        }

        #endregion

        /// <summary>
        /// Return codes: 1 when already initialized (nothing is changed), -1 when the source or
        /// installation folder is missing, -2 when configuration or task-folder setup fails, and 0
        /// on success. The steps are ordered: folders come before BackupFolder is read, and
        /// versions come before ServiceUpdateNeeded decides whether to build the database updater.
        /// </summary>
        public int Initialize(
            string sourceFolder,
            string configurationFolder,
            string installationFolder,
            string backupFolder,
            int consoleVersion,
            int serviceVersion)
        {
            if (Initialized)
            {
                LogManager.Logger.Info("Upgrader already Initialized.");
                return 1;
            }

            sourceFolder = InstallshieldUtility.TransformString(sourceFolder);
            configurationFolder = InstallshieldUtility.TransformString(configurationFolder);
            installationFolder = InstallshieldUtility.TransformString(installationFolder);
            backupFolder = InstallshieldUtility.TransformString(backupFolder);

            // The same cleaned configuration folder is passed to both InitializeConfiguration and
            // InitializeTasksFolder.
            string taskFolderBackup = configurationFolder;

            if (!InitializeFolders(sourceFolder, installationFolder, backupFolder))
                return -1;

            if (!InitializeConfiguration(configurationFolder))
                return -2;

            if (!InitializeTasksFolder(taskFolderBackup))
                return -2;

            // InitializeConsoleVersion and InitializeServiceVersion always return true, so the -3
            // and -4 codes cannot be produced here.
            if (!InitializeConsoleVersion(consoleVersion))
                return -3;

            if (!InitializeServiceVersion(serviceVersion))
                return -4;

            consoleRegistryUpdater = new ConsoleRegistryUpdater(BackupFolder);
            serviceRegistryUpdater = new ServiceRegistryUpdater(BackupFolder);

            // In a console-only upgrade the service version is 0 or current, so no database
            // updater exists.
            if (ServiceUpdateNeeded)
            {
                databaseUpdater = new DatabaseUpdater(BackupFolder);
            }
            configUpdater = new ConfigUpdater();

            // Initialized is set before the AssemblyResolve handler is attached, and a repeat call
            // returns 1 at the top, so one instance attaches the handler once.
            Initialized = true;

            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

            return 0;
        }

        #region default tasks

        /// <summary>
        /// Takes a snapshot of the status of selected built-in tasks, imports the default tasks,
        /// then writes the old statuses back. The snapshot must come before the import so the
        /// import does not overwrite the statuses being kept. Returns -1 if not initialized, -2 if
        /// the folder is missing, -3 if the import fails, and otherwise 0.
        /// </summary>
        public int ImportDefaultTasks(string defaultTaskFolder)
        {
            if (!Initialized)
                return -1;

            Logger.Info("Importing default tasks...");

            defaultTaskFolder = InstallshieldUtility.TransformString(defaultTaskFolder);

            if (!Directory.Exists(defaultTaskFolder))
            {
                Logger.Error("Cannot find default task folder");
                return -2;
            }

            Logger.Info("Get default tasks status...");
            Dictionary<string, int> oldDefaultTaskStatus = GetDefaultTaskStatus();

            bool importSucceeded = TaskImporter.Current.ImportBuiltInTasks(defaultTaskFolder);
            if (!importSucceeded)
            {
                Logger.Error("Failed to import default tasks");
                return -3;
            }

            Logger.Info("Update default tasks status...");
            // The bool result is not checked, so a failed status restore is only logged and the
            // method still returns 0.
            UpdateDefaultTaskStatus(oldDefaultTaskStatus);

            Logger.Info("Default tasks imported");

            return 0;
        }

        /// <summary>
        /// Reads GUID and Status for a fixed list of eight task GUIDs into a dictionary. Any
        /// exception returns null rather than an empty dictionary. That includes a duplicate GUID
        /// row, which makes Dictionary.Add throw, and a Status value that is not boxed as int,
        /// which makes the cast throw.
        /// </summary>
        private Dictionary<string, int> GetDefaultTaskStatus()
        {
            Dictionary<string, int> oldDefaultTaskStatus = new Dictionary<string, int>();

            string selectScript = "SELECT GUID, Status from task WHERE Guid IN ('0001290022', '0001290069', '0001290093', '0001302351', '0001290011', '0001290087', '0001290086', '0001223450')";

            DbConnectionStringBuilder builder = DbConnectionHelperFactory.GetHelper().PrepareRSPDBConnectionStringBuilder();
            try
            {
                using (DataAccesser da = DataAccesserFactory.CreateDataAccesser(builder, DbConnectionHelperFactory.CurrentDatabaseType))
                {
                    using (QueryDataResult qdr = da.ExecuteQueryScript(selectScript))
                    {
                        // A null result or reader leaves the dictionary empty, and an empty
                        // dictionary makes the later restore a no-op.
                        if (qdr != null && qdr.Reader != null)
                        {
                            using (IDataReader r = qdr.Reader)
                            {
                                while (r.Read())
                                {
                                    oldDefaultTaskStatus.Add(r["GUID"].ToString(), ((int)r["Status"]));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Get Default Task Status Failed.", ex);
                return null;
            }

            return oldDefaultTaskStatus;
        }

        /// <summary>
        /// Writes each saved status back one row at a time with a parameterized UPDATE. A failed
        /// row sets success to false, but the loop keeps going. A null dictionary makes the foreach
        /// throw inside the try, which is logged, and the method returns false.
        /// </summary>
        private bool UpdateDefaultTaskStatus(Dictionary<string, int> defaultTaskStatus)
        {
            bool success = true;
            DbConnectionStringBuilder builder = DbConnectionHelperFactory.GetHelper().PrepareRSPDBConnectionStringBuilder();

            using (DataAccesser da = DataAccesserFactory.CreateDataAccesser(builder, DbConnectionHelperFactory.CurrentDatabaseType))
            {
                try
                {
                    string script = "UPDATE Task SET Status=@status WHERE GUID=@guid";

                    foreach (KeyValuePair<string, int> ts in defaultTaskStatus)
                    {
                        string guid = ts.Key;
                        int status = ts.Value;

                        //If the task was marked as "Updated By Studio" or "Studio Disabled" in old version, do not reset the status in the new version.
                        if (status == (int)TaskStatus.New || status == (int)TaskStatus.Hidden)
                        {
                            continue;
                        }

                        List<System.Data.Common.DbParameter> parameters = new List<System.Data.Common.DbParameter>();
                        parameters.Add(new System.Data.SqlClient.SqlParameter("@status", status));
                        parameters.Add(new System.Data.SqlClient.SqlParameter("@guid", guid));

                        using (DataSetResult result = da.ExecuteScript(script, parameters))
                        {
                            // The &= keeps false once any row fails, so the result is true only if
                            // every executed update succeeded or no update ran.
                            success &= result.Success;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Update Default Task Status Failed.", ex);
                    return false;
                }
            }
            return success;
        }

        #endregion

        #region IUpgrader methods

        /// <summary>
        /// Returns -1 when not initialized, when the updater is missing or when the backup fails;
        /// returns 2 when no service update is needed; returns 0 on success.
        /// </summary>
        public int BackupDatabase()
        {
            if (!Initialized)
                return -1;

            if (!ServiceUpdateNeeded)
            {
                Logger.Warning("Do not need to backup database in console mode");
                return 2;
            }

            if (databaseUpdater == null)
            {
                Logger.Error("Database updater is not created");
                return -1;
            }

            if (!databaseUpdater.Backup())
                return -1;

            return 0;
        }

        /// <summary>
        /// The int type is cast to DbServerType and stored globally before the Initialized check,
        /// so it changes even when the method then returns -1. Next, the connection configuration
        /// is parsed from installPath, the schema is updated, triggers are installed (the ||
        /// short-circuit runs them only after a successful update), and task checksums are
        /// refreshed. Any failing step returns -1.
        /// </summary>
        public int UpdateDatabase(int type, string installPath)
        {
            DbConnectionHelperFactory.CurrentDatabaseType = (DbServerType)type;

            installPath = InstallshieldUtility.TransformString(installPath);
            LogInfo("The install Path:" + installPath);

            if (!Initialized)
                return -1;

            if (!ServiceUpdateNeeded)
            {
                Logger.Warning("Do not need to update database in console mode");
                return 2;
            }

            if (databaseUpdater == null)
            {
                Logger.Error("Database updater is not created");
                return -1;
            }

            DbConnectionHelperFactory.ParseRSPDatabaseConnectionConfiguration(installPath);

            if (!databaseUpdater.Update((DbServerType)type)
                || !InstallTriggers((DbServerType)type, databaseUpdater.DatabaseName))
                return -1;

            if (!UpdateTaskChecksum())
                return -1;

            return 0;
        }

        /// <summary>
        /// Always sets the studio database type to MSSQL, then returns the code of
        /// UpgradeStudioDatabase. Unlike UpdateDatabase, no version check gates this call.
        /// </summary>
        public int UpdateStudioDatabase(string installPath)
        {
            DbConnectionHelperFactory.CurrentStudioDatabaseType = DbServerType.MSSQL;

            installPath = InstallshieldUtility.TransformString(installPath);
            LogInfo(string.Format("The BELTARIA installer path:{0}", installPath));

            if (!Initialized)
                return -1;

            return UpgradeStudioDatabase(installPath);
        }

        /// <summary>
        /// Uses the same codes as BackupDatabase: 2 when no service update is needed, and -1 for a
        /// missing updater or a failed restore.
        /// </summary>
        public int RestoreDatabase()
        {
            if (!Initialized)
                return -1;

            if (!ServiceUpdateNeeded)
            {
                Logger.Warning("Do not need to restore database in console mode");
                return 2;
            }

            if (databaseUpdater == null)
            {
                Logger.Error("Database updater is not created");
                return -1;
            }

            if (!databaseUpdater.Restore())
                return -1;

            return 0;
        }

        /// <summary>
        /// Each component that needs an update is backed up. The non-short-circuit &amp;= runs the
        /// console backup even if the service backup failed. When neither component needs an
        /// update, nothing runs and the method returns 0.
        /// </summary>
        public int BackupRegistry()
        {
            if (!Initialized)
                return -1;

            bool success = true;

            if (ServiceUpdateNeeded)
            {
                success &= serviceRegistryUpdater.Backup();
            }
            if (ConsoleUpdateNeeded)
            {
                success &= consoleRegistryUpdater.Backup();
            }

            return success ? 0 : -1;
        }

        /// <summary>
        /// Both registry updaters are always passed DbServerType.MSSQL, whatever type
        /// UpdateDatabase received.
        /// </summary>
        public int UpdateRegistry()
        {
            if (!Initialized)
                return -1;

            bool success = true;

            if (ServiceUpdateNeeded)
            {
                success &= serviceRegistryUpdater.Update(DbServerType.MSSQL);
            }
            if (ConsoleUpdateNeeded)
            {
                success &= consoleRegistryUpdater.Update(DbServerType.MSSQL);
            }

            return success ? 0 : -1;
        }

        /// <summary>
        /// Restores in the same order and under the same conditions as BackupRegistry, so it undoes
        /// exactly the backups that were taken.
        /// </summary>
        public int RestoreRegistry()
        {
            if (!Initialized)
                return -1;

            bool success = true;

            if (ServiceUpdateNeeded)
            {
                success &= serviceRegistryUpdater.Restore();
            }
            if (ConsoleUpdateNeeded)
            {
                success &= consoleRegistryUpdater.Restore();
            }

            return success ? 0 : -1;
        }

        /// <summary>
        /// Like the other config edit methods below, this requires Initialize, cleans each argument
        /// and returns the ConfigUpdater code unchanged.
        /// </summary>
        public int AddElement(string xmlFileName, string parentNodeXPath, string elementName, string elementValue)
        {
            if (!Initialized)
                return -1;

            xmlFileName = InstallshieldUtility.TransformString(xmlFileName);
            parentNodeXPath = InstallshieldUtility.TransformString(parentNodeXPath);
            elementName = InstallshieldUtility.TransformString(elementName);
            elementValue = InstallshieldUtility.TransformString(elementValue);

            return configUpdater.AddElement(xmlFileName, parentNodeXPath, elementName, elementValue);
        }

        public int AddField(string configName, string fieldName, string fieldValue)
        {
            if (!Initialized)
                return -1;

            configName = InstallshieldUtility.TransformString(configName);
            fieldName = InstallshieldUtility.TransformString(fieldName);
            fieldValue = InstallshieldUtility.TransformString(fieldValue);

            return configUpdater.AddField(configName, fieldName, fieldValue);
        }

        public int AddSectionDefinition(string configName, string sectionName, string sectionType)
        {
            if (!Initialized)
                return -1;

            configName = InstallshieldUtility.TransformString(configName);
            sectionName = InstallshieldUtility.TransformString(sectionName);
            sectionType = InstallshieldUtility.TransformString(sectionType);

            return configUpdater.AddSectionDefinition(configName, sectionName, sectionType);
        }

        public int RemoveElement(string xmlFileName, string xpath)
        {
            if (!Initialized)
                return -1;

            xmlFileName = InstallshieldUtility.TransformString(xmlFileName);
            xpath = InstallshieldUtility.TransformString(xpath);

            return configUpdater.RemoveElement(xmlFileName, xpath);
        }

        public int RemoveField(string configName, string fieldName)
        {
            if (!Initialized)
                return -1;

            configName = InstallshieldUtility.TransformString(configName);
            fieldName = InstallshieldUtility.TransformString(fieldName);

            return configUpdater.RemoveField(configName, fieldName);
        }

        public int RemoveSectionDefinition(string configName, string sectionName)
        {
            if (!Initialized)
                return -1;

            configName = InstallshieldUtility.TransformString(configName);
            sectionName = InstallshieldUtility.TransformString(sectionName);

            return configUpdater.RemoveSectionDefinition(configName, sectionName);
        }

        public int UpdateField(string configName, string fieldName, string newFieldValue)
        {
            if (!Initialized)
                return -1;

            configName = InstallshieldUtility.TransformString(configName);
            fieldName = InstallshieldUtility.TransformString(fieldName);
            newFieldValue = InstallshieldUtility.TransformString(newFieldValue);

            return configUpdater.UpdateField(configName, fieldName, newFieldValue);
        }

        public int UpdateSectionDefinition(string configName, string sectionName, string newSectionType)
        {
            if (!Initialized)
                return -1;

            configName = InstallshieldUtility.TransformString(configName);
            sectionName = InstallshieldUtility.TransformString(sectionName);
            newSectionType = InstallshieldUtility.TransformString(newSectionType);

            return configUpdater.UpdateSectionDefinition(configName, sectionName, newSectionType);
        }

        /// <summary>
        /// Has no Initialized check, yet reads consoleVersion and configUpdater, so Initialize must
        /// have run. For major version 2, minor 1 with service pack 0 uses the 21SP00 upgrade;
        /// every other major-2 version uses the 21SP01 upgrade. Any other major version returns -1.
        /// </summary>
        public int UpgradeConsoleConfig(string sourceFolder, string upgradeFolder)
        {
            sourceFolder = InstallshieldUtility.TransformString(sourceFolder);
            upgradeFolder = InstallshieldUtility.TransformString(upgradeFolder);

            RSPVersion currentVersion = new RSPVersion(consoleVersion);

            if (currentVersion.Major == 2)
            {
                if (currentVersion.Minor == 1)
                {
                    if (currentVersion.ServicePack == 0)
                        return configUpdater.UpgradeConsoleConfigFrom21SP00(sourceFolder, upgradeFolder);
                    else if (currentVersion.ServicePack == 1)
                        return configUpdater.UpgradeConsoleConfigFrom21SP01(sourceFolder, upgradeFolder);
                }

                return configUpdater.UpgradeConsoleConfigFrom21SP01(sourceFolder, upgradeFolder);
            }

            return -1;
        }

        public int UpgradeStudioConfig(string sourceFolder, string upgradeFolder)
        {
            sourceFolder = InstallshieldUtility.TransformString(sourceFolder);
            upgradeFolder = InstallshieldUtility.TransformString(upgradeFolder);

            return configUpdater.UpgradeStudioConfig(sourceFolder, upgradeFolder);
        }

        /// <summary>
        /// Uses serviceVersion and also needs a prior Initialize. For major 2: minor 1 with service
        /// pack 0 uses 21SP00, and minor 1 with any other service pack falls through to 21SP01.
        /// Minors 0, 2 and 3 use 23PL05AndLow, and minor 4 or higher uses 21SP01. Major 3 uses
        /// 21SP01, and any other major returns -1.
        /// </summary>
        public int UpgradeServiceConfig(string sourceFolder, string upgradeFolder)
        {
            sourceFolder = InstallshieldUtility.TransformString(sourceFolder);
            upgradeFolder = InstallshieldUtility.TransformString(upgradeFolder);

            RSPVersion currentVersion = new RSPVersion(serviceVersion);

            if (currentVersion.Major == 2)
            {
                if (currentVersion.Minor == 1)
                {
                    if (currentVersion.ServicePack == 0)
                        return configUpdater.UpgradeServiceConfigFrom21SP00(sourceFolder, upgradeFolder);
                    else if (currentVersion.ServicePack == 1)
                        return configUpdater.UpgradeServiceConfigFrom21SP01(sourceFolder, upgradeFolder);
                }
                else if (currentVersion.Minor < 4)
                {
                    return configUpdater.UpgradeServiceConfigFrom23PL05AndLow(sourceFolder, upgradeFolder);
                }

                return configUpdater.UpgradeServiceConfigFrom21SP01(sourceFolder, upgradeFolder);
            }
            else if (currentVersion.Major == 3)
            {
                return configUpdater.UpgradeServiceConfigFrom21SP01(sourceFolder, upgradeFolder);
            }

            return -1;
        }

        /// <summary>
        /// Clears the read-only attribute on the destination before copying so that existing files
        /// there can be overwritten; the Studio and Service copies below do the same.
        /// </summary>
        public int CopyConsoleConfigFiles(string sourceFolder, string destFolder)
        {
            sourceFolder = InstallshieldUtility.TransformString(sourceFolder);
            destFolder = InstallshieldUtility.TransformString(destFolder);

            Utility.RemoveFolderReadOnlyAttribute(destFolder);

            return configUpdater.CopyConsoleConfigFiles(sourceFolder, destFolder);
        }

        public int CopyStudioConfigFiles(string sourceFolder, string destFolder)
        {
            sourceFolder = InstallshieldUtility.TransformString(sourceFolder);
            destFolder = InstallshieldUtility.TransformString(destFolder);

            Utility.RemoveFolderReadOnlyAttribute(destFolder);

            return configUpdater.CopyStudioConfigFiles(sourceFolder, destFolder);
        }

        public int CopyServiceConfigFiles(string sourceFolder, string destFolder)
        {
            sourceFolder = InstallshieldUtility.TransformString(sourceFolder);
            destFolder = InstallshieldUtility.TransformString(destFolder);

            Utility.RemoveFolderReadOnlyAttribute(destFolder);

            return configUpdater.CopyServiceConfigFiles(sourceFolder, destFolder);
        }

        public int ValidateServiceRemoting(string filename)
        {
            filename = InstallshieldUtility.TransformString(filename);

            return configUpdater.ValidateServiceRemoting(filename);
        }

        /// <summary>
        /// The installed console version is compared as a plain integer with 210100, and anything
        /// lower takes the 21SP00 validation.
        /// </summary>
        public int ValidateConsoleRemoting(string filename)
        {
            filename = InstallshieldUtility.TransformString(filename);

            if (consoleVersion < 210100)
                return configUpdater.ValidateConsoleRemoting21SP00(filename);

            return configUpdater.ValidateConsoleRemoting(filename);
        }

        /// <summary>
        /// Chooses between the two validations by serviceVersion, using the same 210100 threshold
        /// as the console remoting check.
        /// </summary>
        public int ValidateDBConnection(string filename)
        {
            filename = InstallshieldUtility.TransformString(filename);

            if (serviceVersion < 210100)
                return configUpdater.ValidateDBConnection21SP00(filename);

            return configUpdater.ValidateDBConnection(filename);
        }

        public int ValidateBELTARIAStudioDBConnection(string filename)
        {
            filename = InstallshieldUtility.TransformString(filename);

            return configUpdater.ValidateRSPStudioDatabaseConnection(filename);
        }

        public int ValidateAdminAccount(string filename)
        {
            filename = InstallshieldUtility.TransformString(filename);

            return configUpdater.ValidateAdminAccount(filename);
        }

        public int ValidateServiceAccount(string filename)
        {
            filename = InstallshieldUtility.TransformString(filename);

            return configUpdater.ValidateServiceAccount(filename);
        }

        /// <summary>
        /// Reports the service version when a service update is needed and the console version
        /// otherwise, even if that console version is 0.
        /// </summary>
        public string GetCurrentVersionString()
        {
            int version;

            if (ServiceUpdateNeeded)
                version = serviceVersion;
            else
                version = consoleVersion;

            return Utility.FormatVersion(version);
        }

        /// <summary>
        /// Strips the drive root from the path, turning "C:\Program Files\X" into "Program
        /// Files\X". Replace removes every occurrence of the root string, not only the leading one.
        /// </summary>
        public string GetRelativePath(string path)
        {
            return path.Replace(Directory.GetDirectoryRoot(path), "");
        }

        /// <summary>
        /// Both an exception and a false result are logged and return false, so UpdateDatabase
        /// treats them the same way.
        /// </summary>
        private bool UpdateTaskChecksum()
        {
            LogManager.Logger.Info("start update task checksum.");

            bool success = false;

            try
            {
                TaskContainer container = new TaskContainer();
                success = container.UpdateAllTaskChecksum();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Update task checksum failed.", ex);
                return false;
            }

            if (!success)
                LogManager.Logger.Error("Update task checksum failed.");

            return success;
        }

        /// <summary>
        /// Fails if either the source or the installation folder does not exist. The backup folder
        /// is not checked or created here, only named.
        /// </summary>
        private bool InitializeFolders(
            string sourceFolder,
            string installationFolder,
            string backupFolder)
        {
            if (!Directory.Exists(sourceFolder))
                return false;

            if (!Directory.Exists(installationFolder))
                return false;

            this.sourceFolder =
                Utility.ValidateFolderPath(sourceFolder);

            this.installationFolder =
                Utility.ValidateFolderPath(installationFolder);

            // The backup name joins the validated backup path, Utility.VersionNumber, a compact
            // timestamp, an underscore and a random number from 0 to 99. Seeding Random with the
            // truncated tick count makes two runs in the same second unlikely to collide.
            this.backupFolder =
                Utility.ValidateFolderPath(
                    string.Format("{0}{1}{2}_{3}",
                        Utility.ValidateFolderPath(backupFolder),
                        Utility.VersionNumber,
                        DateUtility.ToCompactString(DateTime.Now),
                        new Random((int)DateTime.Now.Ticks).Next(100)));

            return true;
        }

        /// <summary>
        /// Only stores the value and always succeeds.
        /// </summary>
        private bool InitializeConsoleVersion(int consoleVersion)
        {
            this.consoleVersion = consoleVersion;
            return true;
        }

        private bool InitializeServiceVersion(int serviceVersion)
        {
            this.serviceVersion = serviceVersion;
            return true;
        }

        #endregion

        /// <summary>
        /// Needs no Initialize; returns 0 when the shortcut helper reports success and -1
        /// otherwise.
        /// </summary>
        public int RemoveShortCuts()
        {
           return ShortCutHelper.RemoveRSPShortCut() ? 0 : -1;
        }
    }
}
