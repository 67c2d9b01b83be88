/*
 * Starts the WPF agent console and prepares its working environment first. On startup,
 * InitializeEnvironment compares the version file in the default configuration folder with the
 * per-user copy. From that comparison it copies all default files, merges settings, or leaves the
 * user files alone. It then initializes logging and loads the general settings into
 * AgentConsoleController. OnStartup then hands off to an already running instance or opens the
 * login form with the configured culture and flow direction. SettingsUtility overwrites the user's
 * remoting config from the default folder during each successful initialization.
 */
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.Properties;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views;
using BELTARIA.Agent.Console.Views.RSPForm;
using JalteVel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Xml.Serialization;
using CommonUtility = BELTARIA.Agent.Common.Utilities.Utility;

namespace BELTARIA.Agent.Console
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Logs the exit and persists Settings.Default after the base WPF exit handling has run.
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
            LogManager.Logger.Info("RSP Agent Console Exit.");
            Settings.Default.Save();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Subscribed before any setup work so that unhandled dispatcher exceptions from here
            // on are logged and swallowed rather than ending the process.
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            // A false result means setup failed and the user has already seen an error box, so
            // this instance stops before touching the culture or opening any window.
            if (!InitializeEnvironment())
            {
                Shutdown();
                return;
            }

            LogManager.Logger.Info("Starting RSP Agent Console.");

            // The check is repeated after a one-second pause. Only if it still reports true and an
            // existing process is found does this instance defer to it; otherwise startup
            // continues normally.
            if (ProcessHelper.IsProgramStart("AgentConsole"))
            {
                Thread.Sleep(1000);
                if (ProcessHelper.IsProgramStart("AgentConsole"))
                {
                    Process existingProc = ProcessHelper.GetExistingProcess("AgentConsole");
                    if (existingProc != null)
                    {
                        HandleWhenProcessExist(existingProc, e);
                        return;
                    }
                }
            }
            {
                //Check and set language culture
                Thread.CurrentThread.CurrentUICulture = AgentConsoleController.Instance.AgentConsoleConfig.CurrentCulture;
                // The culture comes from the config loaded in InitializeEnvironment, so that call
                // must run first; Hebrew and Saudi Arabic switch windows to right-to-left layout.
                if (Thread.CurrentThread.CurrentUICulture.Name == "he-IL" ||
                    Thread.CurrentThread.CurrentUICulture.Name == "ar-SA")
                    FlowDirectionSetting.WindowFlowDirection = FlowDirection.RightToLeft;
                else
                    FlowDirectionSetting.WindowFlowDirection = FlowDirection.LeftToRight;

                BELTARIALoginForm rspLoginForm = new BELTARIALoginForm();
                rspLoginForm.Show();

                LogManager.Logger.Info("RSP Agent Console Started.");
            }
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the application running; the empty catch stops a
            // failing logger, e.g. one not yet initialized, from throwing again inside the
            // handler.
            e.Handled = true;
            try
            {
                LogManager.Logger.Error(e.Exception);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns false only when logging cannot be initialized or when copying and loading the
        /// configuration fails. Version-file and logging-config problems are shown to the user but
        /// do not stop startup.
        /// </summary>
        private bool InitializeEnvironment()
        {
            // prepare config files
            string defaultConfigFolder = CommonUtility.ConfigurationFolder;
            // User configuration and results live under the roaming per-user AppData folder, while
            // logs go under the machine-wide common application data folder.
            string consoleFolderPath = CommonUtility.ValidateFolderPath(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\SAP\remote support platform for SAP JalbeVio\Console\");

            string defaultLogFolder = CommonUtility.ValidateFolderPath(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SAP\SAP JalbeVio\Log\Remote Support Platform\Console\");
            string newConfigFolder = CommonUtility.ValidateFolderPath(consoleFolderPath + "Config" + @"\");
            string newLogFolder = CommonUtility.ValidateFolderPath(defaultLogFolder);
            string newResultFolder = CommonUtility.ValidateFolderPath(consoleFolderPath + "Results" + @"\");
            // defaultConfigFolder captured the previous value above, so reassigning the shared
            // setting here does not change the source folder used below.
            CommonUtility.ConfigurationFolder = newConfigFolder;

            #region Log Initialization
            // Exactly one of these three outcomes can be chosen: upgrade, first run, or downgrade;
            // equal versions leave all three false.
            bool isNeedToUpdate = false;
            bool isNewConsoleConfig = false;
            bool booldowngrade = false;
            try
            {
                // Compare two version
                if (!File.Exists(defaultConfigFolder + "Version.txt"))
                {
                    throw new Exception(string.Format("Cannot find version file from default configuration folder: {0}", defaultConfigFolder));
                }

                if (File.Exists(newConfigFolder + "Version.txt"))
                {
                    RSPVersion oldVersion = null;
                    RSPVersion newVersion = null;
                    using (StreamReader reader = new StreamReader(defaultConfigFolder + "Version.txt"))
                    {
                        newVersion = new RSPVersion(reader.ReadToEnd().Trim());
                    }
                    using (StreamReader reader = new StreamReader(newConfigFolder + "Version.txt"))
                    {
                        oldVersion = new RSPVersion(reader.ReadToEnd().Trim());
                    }

                    // newVersion is read from the default folder and oldVersion from the user
                    // folder. For example, if the user copy is older, isNeedToUpdate is true; if
                    // it is newer, booldowngrade is true.
                    isNeedToUpdate = oldVersion.CompareTo(newVersion) < 0;
                    booldowngrade = (oldVersion.CompareTo(newVersion) > 0);
                    //Need to update if a new build with higher version number.
                }
                else
                {
                    isNewConsoleConfig = true;
                }
                //Update logging configuration and remove ReadOnly attributes.
                if (!File.Exists(defaultConfigFolder + "LoggingConfiguration.xml"))
                {
                    throw new Exception(string.Format("Cannot find the default logging configuration file: {0}\\LoggingConfiguration.xml", defaultConfigFolder));
                }
                CommonUtility.RemoveFileReadOnlyAttribute(defaultConfigFolder + "LoggingConfiguration.xml");//Remove default config ReadOnly Attribute
                // The logging configuration is overwritten in the user folder whenever this try
                // block reaches this point, and that happens before the logger is initialized
                // below.
                File.Copy(defaultConfigFolder + "LoggingConfiguration.xml", newConfigFolder + "LoggingConfiguration.xml", true);
                CommonUtility.RemoveFileReadOnlyAttribute(newConfigFolder + "LoggingConfiguration.xml");//Remove target config ReadOnly Attribute
            }
            catch (Exception ex)
            {
                // Flags keep whatever values were set before the exception, so a failure after the
                // version comparison still lets the copy or merge below run.
                System.Console.WriteLine("Failed to check configuration version: {0}", ex);
                System.Console.Write(ex.Message);
                BELTARIAMessageBox.ShowError(ex.Message);
            }

            try
            {
                // If this fails, nothing can be logged, so the error is shown from a resource
                // string and startup is aborted.
                LogManager.Initialize(newLogFolder);
            }
            catch (Exception)
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Log_Error_Initialization);
                return false;
            }
            #endregion

            #region Folder and Files Copy
            try
            {
                DirectoryInfo di = new DirectoryInfo(defaultConfigFolder);

                // On a downgrade or a first run, every top-level file in the default folder
                // overwrites the user copy, discarding any user edits.
                if (booldowngrade || isNewConsoleConfig)
                {
                    CommonUtility.RemoveFolderReadOnlyAttribute(newConfigFolder);//Remove target folder ReadOnly Attribute, if any
                    //Copy new configs
                    foreach (FileInfo fileInConfigFolder in di.GetFiles())
                    {
                        fileInConfigFolder.CopyTo((newConfigFolder + "\\" + fileInConfigFolder.Name), true);
                        CommonUtility.RemoveFileReadOnlyAttribute(newConfigFolder + "\\" + fileInConfigFolder.Name);//Remove target file ReadOnly Attribute, if any
                    }
                }
                else if (isNeedToUpdate)
                {
                    // On upgrade, only Language and ConfiguredBELTARIAServer are kept from the user's
                    // settings; everything else comes from the new defaults.
                    GeneralSetting defaultConfig = GeneralSetting.LoadConfig(defaultConfigFolder);
                    GeneralSetting userConfig = GeneralSetting.LoadConfig(newConfigFolder);
                    defaultConfig.Language = userConfig.Language;
                    defaultConfig.ConfiguredBELTARIAServer = userConfig.ConfiguredBELTARIAServer;
                    GeneralSetting.SaveConfig(defaultConfig, newConfigFolder);
                }

                // These assignments and the file copies below run on every path, including equal
                // versions.
                CommonUtility.ConfigurationFolder = newConfigFolder;
                CommonUtility.ResultsFolder = newResultFolder;
                CommonUtility.RemoveFileReadOnlyAttribute(newConfigFolder + "Version.txt");
                // Copying Version.txt makes the user copy equal to the default, so later starts
                // take neither the merge nor the full-copy path until the default version changes.
                File.Copy(defaultConfigFolder + "Version.txt", newConfigFolder + "Version.txt", true);

                SettingsUtility.ReplaceRemotingSettings(defaultConfigFolder, newConfigFolder);

                // Loaded from the user folder only after the copy or merge, so the controller sees
                // the final settings that OnStartup reads the culture from.
                GeneralSetting generalConfig = GeneralSetting.LoadConfig(newConfigFolder);
                AgentConsoleController.Instance.AgentConsoleConfig = new AgentConsoleConfig(generalConfig);

            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to initialize console", ex);
                BELTARIAMessageBox.ShowError(GeneralResources.General_Error);
                return false;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// With command-line arguments, the first one is sent as a string message to the running
        /// instance's main window as an invitation. Without arguments, the user is told the console
        /// is already open and that window is brought forward. In both cases this instance then
        /// shuts down.
        /// </summary>
        private void HandleWhenProcessExist(Process existingProc, StartupEventArgs e)
        {
            if (e.Args != null &&
                e.Args.Length != 0)
            {
                // Handle Invitation
                WindowsUtility utility = new WindowsUtility();
                utility.SendWindowsStringMessage(existingProc.MainWindowHandle, 0, e.Args[0]);
            }
            else
            {
                // AgentConsole is opened already!
                MessageBox.Show(GeneralResources.App_Error_ConsoleStarted);

                WindowsUtility utility = new WindowsUtility();
                utility.BringAppToFront(existingProc.MainWindowHandle);
            }
            Shutdown();
        }

        public static void ShutDownApplication()
        {
            // Current can be null when no Application instance exists, so the call is guarded.
            if (Current != null)
                Current.Shutdown();
        }
    }

    internal static class SettingsUtility
    {
        private const string ConsoleRemotingConfigFileName = "RSP.Agent.Console.Remoting.config";
        private const string ConsoleGeneralConfigFileName = "RSP.Agent.Console.Config.General.config";

        /// <summary>
        /// Clears read-only flags on both files, then copies the default remoting config over the
        /// user copy with overwrite enabled, replacing any existing file.
        /// </summary>
        public static void ReplaceRemotingSettings(string oldConfigFolder, string newConfigFolder)
        {
            // Path variables for source and destination files
            var sourceFilePath = Path.Combine(oldConfigFolder, ConsoleRemotingConfigFileName);
            var destFilePath = Path.Combine(newConfigFolder, ConsoleRemotingConfigFileName);

            CommonUtility.RemoveFileReadOnlyAttribute(sourceFilePath);//Remove default config ReadOnly Attribute
            CommonUtility.RemoveFileReadOnlyAttribute(destFilePath);//Remove target config ReadOnly Attribute

            File.Copy(oldConfigFolder + ConsoleRemotingConfigFileName, newConfigFolder + ConsoleRemotingConfigFileName, true);
        }
    }
}
