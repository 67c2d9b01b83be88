/*
 * Carries out the database and folder steps of an agent upgrade. Two initializers check that a
 * given folder exists and store it in a field, which stays null unless that check passes.
 * InstallTriggers and UpgradeStudioDatabase run script text in batches split at "GO--" markers.
 * They stop at the first failed batch, catch exceptions, and report the outcome through the logger
 * and their return values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Upgrade
{
    /// <summary>
    /// Setup steps of the upgrader that its public entry points call.
    /// </summary>
    public partial class Upgrader
    {
        private string configurationFolder = null;
        private string tasksFolderBackup = null;

        private void LogInfo(string message)
        {
            Logger.Info(message);
        }

        /// <summary>
        /// The folder holding the configuration the setup keeps; it must exist.
        /// </summary>
        private bool InitializeConfiguration(string configurationFolder)
        {
            if (string.IsNullOrEmpty(configurationFolder) || !Directory.Exists(configurationFolder))
            {
                Logger.Error("Configuration folder not found: " + configurationFolder);
                return false;
            }
            // The parameter shadows the field, so this. is needed to store the value returned by
            // ValidateFolderPath rather than reassign the argument.
            this.configurationFolder = Utility.ValidateFolderPath(configurationFolder);
            return true;
        }

        /// <summary>
        /// The tasks folder is created when missing; the folder its backup goes to must exist.
        /// </summary>
        private bool InitializeTasksFolder(string taskFolderBackup)
        {
            if (string.IsNullOrEmpty(taskFolderBackup) || !Directory.Exists(taskFolderBackup))
            {
                Logger.Error("Task folder backup location not found: " + taskFolderBackup);
                return false;
            }
            // The backup location is checked before anything is created. When it is missing, the
            // tasks folder is left untouched. CreateDirectory does nothing if the folder already
            // exists.
            tasksFolderBackup = Utility.ValidateFolderPath(taskFolderBackup);
            Directory.CreateDirectory(Utility.TasksFolder);
            return true;
        }

        /// <summary>
        /// Runs the trigger script (resource Constructs.Triggers) on the agent database.
        /// </summary>
        private bool InstallTriggers(DbServerType type, string databaseName)
        {
            string script = DBResources.GetScriptsFromResource("RSP.Agent.Service.Upgrade.Constructs.Triggers", type);
            // An empty or missing script counts as success, since there are no triggers to
            // install.
            if (string.IsNullOrEmpty(script))
                return true;
            try
            {
                using (DataAccesser accesser = DataAccesserFactory.CreateRSPDataAccesser(type))
                {
                    // RemoveEmptyEntries drops the empty pieces left by a leading, trailing or
                    // doubled marker, so no empty batch is executed.
                    foreach (string sql in script.Split(new[] { "GO--" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // string.Format puts databaseName into each {0}. Any other brace in a
                        // batch must be doubled; otherwise Format throws, and the catch below
                        // turns that into false. Batches already run are not undone here.
                        using (QueryDataResult result = accesser.ExecuteMultiQueryScript(string.Format(sql, databaseName), null))
                        {
                            if (!result.Success)
                            {
                                Logger.Error("Installing triggers failed: " + result.Message);
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Installing triggers failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs the studio database scripts newer than the studio database's version; 0 on
        /// success, 2 when nothing was to do, -1 on failure.
        /// </summary>
        private int UpgradeStudioDatabase(string installPath)
        {
            // Parsing and the version read happen before the try, so exceptions they raise reach
            // the caller instead of becoming -1.
            DbConnectionHelperFactory.ParseRSPDatabaseConnectionConfiguration(installPath);
            int studioVersion = DatabaseUtility.GetDatabaseVersion(DbServerType.MSSQL);
            bool any = false;
            try
            {
                using (DataAccesser accesser = DataAccesserFactory.CreateRSPDataAccesser(DbServerType.MSSQL))
                {
                    foreach (KeyValuePair<int, string> mapping in DatabaseUpdateScriptVersionMapping.StudioMapping(DbServerType.MSSQL))
                    {
                        // Only scripts numbered above the current version with non-empty text run,
                        // in the mapping's order. For example, with version 5 and keys 4, 5, 6 and
                        // 7, scripts 6 and 7 run and the result is 0. With keys 4 and 5 only,
                        // nothing runs and the result is 2.
                        if (mapping.Key <= studioVersion || string.IsNullOrEmpty(mapping.Value))
                            continue;
                        any = true;
                        foreach (string sql in mapping.Value.Split(new[] { "GO--" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            // Studio batches are executed as they are, with no database-name
                            // substitution, unlike the trigger batches.
                            using (QueryDataResult result = accesser.ExecuteMultiQueryScript(sql, null))
                            {
                                if (!result.Success)
                                {
                                    Logger.Error("Studio database script " + mapping.Key + " failed: " + result.Message);
                                    return -1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Updating the studio database failed: " + ex.Message);
                return -1;
            }
            return any ? 0 : 2;
        }
    }
}
