/*
 * Starts the desktop application and closes it at once, after a message, when the process helper
 * reports a running instance or the database connection test fails. Otherwise it reads the
 * administrator flag from the arguments, hooks a handler for unhandled dispatcher exceptions, sets
 * the UI culture and flow direction, and builds the management window before the modal login
 * dialog. Only a confirmed login refreshes account settings and shows that window. Unhandled
 * exceptions reach ShowErrorMsg, which picks a message by exception type, and exit saves the user
 * settings.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;
using System;
using System.Data.SqlClient;
using System.Net;
using System.Threading;
using System.Windows;

namespace BELTARIA.TaskManagement
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static bool StartAsAdministrator { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            //single copy
            if (ProcessHelper.IsProgramStart("RSPStudio"))
            {
                BELTARIAMessageBox.ShowInfo(GeneralResources.RSPStudioAlreadyExist);
                Shutdown();
                return;
            }

          
            //Test db connection
            if (!TestDatabaseConnection())
            {  
                BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_ConnectToDbFailed);
                Shutdown();
                return;
            }

            // Only a single exact "-a" argument sets the flag; "-a" together with any other
            // argument leaves it false.
            if (e.Args.Length == 1 && e.Args[0] == "-a") {
                StartAsAdministrator = true;
            }

            DispatcherUnhandledException += App_DispatcherUnhandledException;
            // The culture comes from the configuration view model singleton and is set before any
            // window below is built.
            Thread.CurrentThread.CurrentUICulture = BELTARIA.TaskManagement.ViewModels.ConfigurationViewModel.Instance.CurrentCulture;
            // Only the he-IL and ar-SA names switch to right-to-left; any other culture, including
            // another Arabic region such as ar-EG, gets left-to-right.
            if (Thread.CurrentThread.CurrentUICulture.Name=="he-IL" ||  Thread.CurrentThread.CurrentUICulture.Name == "ar-SA")
            {
                FlowDirectionSetting.WindowFlowDirection = FlowDirection.RightToLeft;
            }
            else {
                FlowDirectionSetting.WindowFlowDirection = FlowDirection.LeftToRight;
            }

            // preload management window to improve resource loading time for next time
            var managementForm = new RSPManagementForm();
            // Forces the template to be built while the window is still hidden.
            managementForm.ApplyTemplate();

            var loginForm = new Views.RSPForm.RSPLoginForm();
            // ShowDialog returns a nullable bool, so both false and null leave without showing the
            // management window.
            var bResult = loginForm.ShowDialog();
            if (bResult != true)
                return;

            BELTARIA.TaskManagement.ViewModels.ConfigurationViewModel.Instance.RefreshAccountConfiguration();

            managementForm.Show();
            // Data is loaded after Show, once account configuration has been refreshed.
            managementForm.onLoadData();
        }

        private bool TestDatabaseConnection()
        {
            // Stays false when no database server is configured or when loading or testing throws;
            // the exception is logged, not rethrown, and the caller shows the database error.
            bool success = false;
            try
            {
                var settings = BELTARIA.Agent.Common.WebDav.WebDavConnectionSettingUtility.Load();
                if (settings.DatabaseServer != null)
                {
                    success = Agent.Common.DataAccessing.DataAccesserFactory.DatabaseHelper(Agent.Common.Entities.DbServerType.MSSQL)
                            .TestConnection(settings.DatabaseServer, settings.TrustedConnection, settings.DatabaseUsername,
                                                settings.DatabasePassword);
                }
                
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Connection to DB server failed", ex);
            }

            return success;
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // An InvalidOperationException is only logged at info level, with no dialog; both
            // branches set Handled, so the exception does not end the application.
            if (e.Exception is InvalidOperationException)
            {
                Agent.Common.Logging.LogManager.Logger.Info(e.Exception);
                e.Handled = true;
            }
            else
            {
                Agent.Common.Logging.LogManager.Logger.Error(e.Exception);
                Exception error = e.Exception;
                ShowErrorMsg(error);
                e.Handled = true;
            }
        }

        #region ShowErrorMsg
        /// <summary>
        /// Logs the exception, then maps it to a message: SqlException to the database error,
        /// WebException or WebDavUnknownException to the partner connection error, anything else to
        /// the general error. A failure while showing the message box is caught and logged, so this
        /// method does not throw it.
        /// </summary>
        public static void ShowErrorMsg(Exception exception)
        {
            Agent.Common.Logging.LogManager.Logger.Error("Exception logging", exception);
            try
            {
                if (exception is SqlException)
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_ConnectToDbFailed);
                }
                else if (exception is WebException || exception is Agent.Common.WebDav.WebDavUnknownException)
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_ConnToPartner_F);
                }
                else
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.General_Error);
                }
            }
            catch (Exception exp)
            {
                Agent.Common.Logging.LogManager.Logger.Error("Exception logging", exp);
            }
        }
        #endregion

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
            Agent.Common.Logging.LogManager.Logger.Info("BELTARIA Studio Exit.");
            // Persists the application settings on every exit, including the early shutdowns in
            // OnStartup.
            BELTARIA.TaskManagement.Properties.Settings.Default.Save();
        }
    }
}
