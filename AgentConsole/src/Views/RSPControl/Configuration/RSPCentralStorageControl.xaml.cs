/*
 * Code-behind for the central storage configuration page, whose check-box handlers enforce
 * preconditions before a backup strategy stays enabled. Each handler reads its flag on the
 * RSPDatabaseBackupConfig of RSPConfigurationViewModel.Instance. When a precondition fails, or the
 * user answers No to the warning, the handler writes that flag back to false. The MSSQL strategy
 * and the strategy for the console's own database depend on each other: a console database on SQL
 * Server needs the MSSQL strategy on, and turning that strategy off turns the other off too. The
 * interface members keep no pending changes of their own, since the handlers write straight into
 * the view model.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.RSPForm;
using JalteVel;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.RSPControl.Configuration
{
    /// <summary>
    /// Interaction logic for RSPCentralStorageControl.xaml
    /// </summary>
    public partial class RSPCentralStorageControl : UserControl, IRSPBaseConfigurationControl
    {
        public RSPCentralStorageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Always reports no unsaved changes, so callers using the interface see nothing pending on
        /// this page.
        /// </summary>
        public bool IsChanged()
        {
            return false;
        }

        public void SaveConfiguration()
        {
        }

        public void LoadConfiguration()
        {
        }

        private void btnTestConnection_Click(object sender, RoutedEventArgs e)
        {
            RSPConfigurationViewModel.Instance.TestBackupNetworkFolderConnectin();
        }

        private void EnableMSSQLBackups_Checked(object sender, RoutedEventArgs e)
        {
            // The handler tells checking from unchecking by the flag's current value.
            if (RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableMSSQLBackupStrategy)
            {

                var result = BELTARIAMessageBox.ShowQuestion(GeneralResources.Backup_Enable_WarningInfo);
                if (result == WPFMessageBoxResult.No)
                {
                    RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableMSSQLBackupStrategy = false;
                    return;
                }
            }
            else if (RSPConfigurationViewModel.Instance.RSPDatabaseConfiguration.DbConnectionConfig.type == DbServerType.MSSQL)
            {
                // Unchecking the SQL Server strategy also turns off the strategy for the console's
                // own database when that database is on SQL Server, as it then requires SQL Server
                // backups.
                RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableRSPBackupStrategy = false;
            }
        }

        private void EnableHanaBackups_Checked(object sender, RoutedEventArgs e)
        {
            // Only enabling is checked here; unchecking HANA backups takes no further steps.
            if (RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableHANABackupStrategy)
            {
                // Order matters: the SLD configuration must be enabled before the backup service
                // is asked for its SLD interface version, and only a version of 1 or higher leads
                // on to the confirmation prompt.
                var sldStatus = AgentConsoleController.Instance.ConfigurationService.GetSLDConfig().sldEnable;
                if (!sldStatus)
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Bckp_HANABackupsSLDConfErr);
                    RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableHANABackupStrategy = false;
                }
                else
                {
                    int sldVersion = AgentConsoleController.Instance.BackupRestoreService.GetRSPSLDInterfaceVersion();
                    if (sldVersion < 1)
                    {
                        BELTARIAMessageBox.ShowError(GeneralResources.Bckp_HANABackupsAvailabilityErr);
                        RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableHANABackupStrategy = false;
                    }
                    else
                    {
                        var result = BELTARIAMessageBox.ShowQuestion(GeneralResources.Backup_Enable_WarningInfo);
                        if (result == WPFMessageBoxResult.No)
                        {
                            RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableHANABackupStrategy = false
                                ;
                        }
                    }
                }
            }
        }

        private void EnableRSPBackups_Checked(object sender, RoutedEventArgs e)
        {
            var backupsForRSP = RSPConfigurationViewModel.Instance.RSPDatabaseConfiguration.DbConnectionConfig;
            var isTLSRSP = backupsForRSP.tlsEnabled;
            var tlsValueRSP = backupsForRSP.sslHostName;
            var rspDatabaseType = backupsForRSP.type;
            // A console database on SQL Server may use this strategy only while the MSSQL strategy
            // is on. These checks come before the flag is read, so they also run when the box is
            // unchecked.
            if (rspDatabaseType == DbServerType.MSSQL)
            {
                if (!RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableMSSQLBackupStrategy)
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Bckp_RSP_MSSQLBackupsErr);
                    RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableRSPBackupStrategy = false;
                    return;
                }
            }
            // The connection test runs for every database type, but its result is used only for
            // HANA, where 1 means the connection succeeded and any other value turns the strategy
            // off.
            var hanaConnectionResult = TestConnectionUtility.TestDatabase(backupsForRSP.type, backupsForRSP.server, isTLSRSP, backupsForRSP.userName, backupsForRSP.password, backupsForRSP.hanaInstance, backupsForRSP.tenant, tlsValueRSP);

            if (rspDatabaseType == DbServerType.HANA && hanaConnectionResult != 1)
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Bckp_RSP_DB_HANABackupErr);
                RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableRSPBackupStrategy = false;
                return;
            }
            // Only a strategy that has just been enabled asks for confirmation, and answering No
            // reverts it.
            if (RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableRSPBackupStrategy)
            {
                var result = BELTARIAMessageBox.ShowQuestion(GeneralResources.Backup_Enable_WarningInfo);
                if (result == WPFMessageBoxResult.No)
                {
                    RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.EnableRSPBackupStrategy = false;
                }
            }
        }
    }
}
