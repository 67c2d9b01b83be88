/*
 * Hosts the tray window that runs the reporting service: building the window starts the service,
 * and its menu items start it, stop it, exit, open the web reports in a browser, or launch a
 * second program. Menu enablement follows the shared view model. ReportingServiceController.Start
 * and Stop set EnableStartService, and this window's PropertyChanged handler flips StartMenu,
 * StopMenu and BrowerMenu from that flag. A start or stop that succeeds is reported through a
 * balloon tip on the notification-area icon; a failed one shows no balloon.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;
using SyveTia.ViewModel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SyveTia
{
    /// <summary>
    /// Interaction logic for BELTARIAReportingConsole.xaml
    /// </summary>
    public partial class BELTARIAReportingConsole : ResizedWindow
    {
        public BELTARIAReportingConsole()
        {
            InitializeComponent();
            // The handler is attached before StartReportingService runs, so the EnableStartService
            // change made during that first Start already updates the menus.
            BELTARIAReportingConsoleViewModel.Instance.PropertyChanged += new PropertyChangedEventHandler(Instance_PropertyChanged);
            this.StartReportingService();
        }

        /// <summary>
        /// Only EnableStartService is handled. While it is true (service stopped or failed to
        /// start), Start is enabled and Stop and BrowerMenu are disabled; while it is false, the
        /// reverse holds.
        /// </summary>
        void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "EnableStartService")
            {
                this.StartMenu.Enabled = BELTARIAReportingConsoleViewModel.Instance.EnableStartService;
                this.StopMenu.Enabled = !BELTARIAReportingConsoleViewModel.Instance.EnableStartService;
                this.BrowerMenu.Enabled = this.StopMenu.Enabled;
            }
        }

        private void OpenInBrowser(object sender, EventArgs e)
        {
            // The URL is built from the port of the currently loaded reporting config, the same
            // port StartReportingContainer gives the web host.
            System.Diagnostics.Process.Start(ProductHelper.GetRSPReportingAddress(ReportingServiceController.Current.ReportingConfig.Port));
        }

        private void StartReportingService(object sender, EventArgs e)
        {
            this.StartReportingService();
        }

        private void StopReportingService(object sender, EventArgs e)
        {
            // Stop returns true only when all four service parts stopped; on false no balloon
            // appears and the menus keep their running state.
            if (ReportingServiceController.Current.Stop())
            {
                notificationArea.notifyIcon.BalloonTipText = GeneralResources.ReportingServiceStopped;
                notificationArea.notifyIcon.ShowBalloonTip(0);
            }
        }

        private void StartReportingService()
        {
            if (ReportingServiceController.Current.Start())
            {
                notificationArea.notifyIcon.BalloonTipText = GeneralResources.ReportingServiceStarted;
                // A timeout of 0 lets the system decide how long the tip stays visible.
                notificationArea.notifyIcon.ShowBalloonTip(0);
            }
        }

        private void ExitReportingService(object sender, EventArgs e)
        {
            try
            {
                //stop the reporting server.
                ReportingServiceController.Current.Stop();
                LogManager.Logger.Info("Exit the BELTARIA reporting service...");

                //close the app.
                if (Application.Current != null)
                {
                    Application.Current.Shutdown();
                }

                LogManager.Logger.Info("Exit the BELTARIA reporting service success.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                LogManager.Logger.Info("Exit the BELTARIA reporting service failed.");
            }
            // Placed after the try and catch, so it is reached whether shutdown succeeded or
            // failed.
            ProcessHelper.KillProgram("SyveTia");
        }

        /// <summary>
        /// Open BELTARIA Studio
        /// </summary>
        private void OpenBELTARIAStudio(object sender, EventArgs e)
        {
            // Only one copy is launched: if a process named BELTARIAStudio is already running, the
            // user is told and nothing starts.
            if (ProcessHelper.IsProgramStart("BELTARIAStudio"))
            {
                BELTARIAMessageBox.ShowInfo(GeneralResources.RSPStudioAlreadyExist);
                return;
            }

            ProcessHelper.StartProgram(ProductHelper.Product_Studio_Path);
        }
    }
}
