using System;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.BELTARIAControl;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Agent.Console.Views.RSPForm;
using BELTARIA.Agent.Console.Views.RSPWizard;
using JalteVel;

namespace BELTARIA.Agent.Console.Views
{
    /// <summary>
    /// The console's main window: the menu and the four tabs of <see cref="BELTARIAMainControl"/>
    /// (overview, tasks, results, download/upload).
    /// </summary>
    public partial class RSPAgentConsole : ResizedWindow
    {
        /// <summary>
        /// Set when the signed-in user's password was changed or reset in this session.
        /// </summary>
        public static bool isPasswordChanged = false;

        private const int OverviewTabIndex = 0;
        private const int TaskTabIndex = 1;
        private const int ResultTabIndex = 2;
        private const int DownloadUploadTabIndex = 3;

        public RSPAgentConsole()
        {
            InitializeComponent();
            // The console's data (connections, common databases, companies) loads once the user is
            // logged on; the tabs' view models are refreshed from it.
            Models.RSPAgentConsoleData.Instance.InitializeData();
            // The initialization wizard opens by itself while the agent's configuration asks for it.
            Loaded += (sender, e) =>
            {
                Window wizard = TaskWizardFactory.CreateInitializationWizard(false);
                if (wizard != null) ShowOwned(wizard);
            };
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // A second console start hands its argument (an invitation) over by WM_COPYDATA.
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            if (source != null)
            {
                source.AddHook(WndProc);
            }
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WindowsUtility.WM_COPYDATA)
            {
                string invitation = WindowsUtility.ReadStringMessage(lParam);
                LogManager.Logger.Info("Invitation received: {0}", invitation);
                new WindowsUtility().BringAppToFront(hwnd);
                handled = true;
            }
            return IntPtr.Zero;
        }

        public void NavigateIncomingTaskPage()
        {
            this.rspMainControl.mainTabControl.SelectedIndex = TaskTabIndex;
        }

        public void NavigateToBeApprovedResultsPage()
        {
            this.rspMainControl.mainTabControl.SelectedIndex = ResultTabIndex;
        }

        public void NavigateDownloadAndUploadPage()
        {
            this.rspMainControl.mainTabControl.SelectedIndex = DownloadUploadTabIndex;
        }

        /// <summary>
        /// Rebuilds the window's content in the language just chosen, keeping the selected tab.
        /// </summary>
        public void Reload()
        {
            Thread.CurrentThread.CurrentUICulture = AgentConsoleController.Instance.AgentConsoleConfig.CurrentCulture;
            int selected = this.rspMainControl.mainTabControl.SelectedIndex;
            var parent = (System.Windows.Controls.DockPanel)this.rspMainControl.Parent;
            parent.Children.Remove(this.rspMainControl);
            this.rspMainControl = new BELTARIAMainControl();
            parent.Children.Add(this.rspMainControl);
            this.rspMainControl.mainTabControl.SelectedIndex = selected < 0 ? OverviewTabIndex : selected;
        }

        private void ShowOwned(Window window)
        {
            window.Owner = this;
            window.ShowDialog();
        }

        private void Configuration_Click(object sender, RoutedEventArgs e)
        {
            ShowOwned(new BELTARIAConfigurationForm());
        }

        private void InitializationWizard_Click(object sender, RoutedEventArgs e)
        {
            ShowOwned(TaskWizardFactory.CreateInitializationWizard(true));
        }

        private void Backup_Click(object sender, RoutedEventArgs e)
        {
            ShowOwned(new RSPBackupManagementForm());
        }

        private void Certificates_Click(object sender, RoutedEventArgs e)
        {
            ShowOwned(new RSPCertificatesForm());
        }

        private void ServiceConnection_Click(object sender, RoutedEventArgs e)
        {
            ShowOwned(new RSPServiceConnectionForm());
        }

        private void HelpOnline_Click(object sender, RoutedEventArgs e)
        {
            OnlineHelpUtility.DisplayOnlineHelpDocument();
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            ShowOwned(new RSPAboutForm());
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            App.ShutDownApplication();
        }
    }
}
