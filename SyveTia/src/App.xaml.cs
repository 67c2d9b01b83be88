using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;
using System;
using System.Windows;

namespace SyveTia
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // If another "SyveTia" process is already running, this instance tells the user and
            // shuts down before any service is started.
            if (ProcessHelper.IsProgramStart("SyveTia"))
            {
                BELTARIAMessageBox.ShowInfo(GeneralResources.ReportingServiceAlreadyStart);
                this.Shutdown();
                return;
            }

            this.DispatcherUnhandledException += App_DispatcherUnhandledException;
            // ShowDialog blocks here until the console window closes. The window's constructor
            // starts the reporting service.
            new BELTARIAReportingConsole().ShowDialog();
        }

        void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the application running after a UI-thread
            // exception. The exception is only logged.
            e.Handled = true;
            LogManager.Logger.Error(e.Exception);
        }
    }
}
