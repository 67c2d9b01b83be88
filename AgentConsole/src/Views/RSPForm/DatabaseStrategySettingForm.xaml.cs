/*
 * Code-behind for a dialog that edits one database's backup strategy. The constructor wraps the
 * entity currently selected in the shared RSPBackupStrategyViewModel in a per-database item view
 * model, binds the window to it and registers its save and apply commands. Closing the window
 * offers to save pending changes. Run Now needs a configured backup path: with one it saves and
 * then starts a backup on the service for the entity's type; without one it offers to open the
 * configuration form instead.
 */
using System;
using System.Windows;
using JalteVel;
using BELTARIA.Agent.Console.ViewModels;
using System.Windows.Input;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for DatabaseStrategySettingForm.xaml
    /// </summary>
    public partial class DatabaseStrategySettingForm : JalteVel.FixedWindow
    {
        /// <summary>
        /// Built once in the constructor from the shared view model's current selection, so that
        /// selection must be set before this form is created.
        /// </summary>
        private readonly BELTARIA.Agent.Console.ViewModels.BackupManagerViewModel.UISettingStrategyBackupDatabaseItem ViewModel;

        public DatabaseStrategySettingForm()
        {
            InitializeComponent();

            ViewModel = new ViewModels.BackupManagerViewModel.UISettingStrategyBackupDatabaseItem(RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.DbBackupEntity);
            this.DataContext = ViewModel;
            // Registering the view model's commands on the window lets buttons bound to them route
            // through these bindings.
            this.CommandBindings.Add(new CommandBinding(ViewModel.SaveCommand));
            this.CommandBindings.Add(new CommandBinding(ViewModel.ApplyCommand));
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // The save prompt appears only when the view model reports savable changes; answering
            // anything other than Yes closes without saving.
            if (ViewModel.CanSave(null) && (BELTARIAMessageBox.ShowQuestion(Globalization.GeneralResources.Backup_SaveWarningMessage) == WPFMessageBoxResult.Yes))
            {
                ViewModel.Save(null);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RunNowButton_Click(object sender, RoutedEventArgs e)
        {
            // An empty or null backup path in the database backup configuration means no backup
            // can run, so the else branch offers the configuration form instead.
            if (!string.IsNullOrEmpty(RSPConfigurationViewModel.Instance.RSPDatabaseBackupConfig.BackupPath))
            {
                BELTARIAMessageBox.ShowInfo(Globalization.GeneralResources.BKStrategy_RunNow);
                // The current settings are saved before the run is started on the service channel.
                ViewModel.Save(null);
                // The using block disposes the backup service channel once the strategy call
                // returns.
                using (var backupChannel = ViewModels.AgentConsoleController.Instance.BackupRestoreService)
                {
                    var backupDBEntity = ViewModel.DbBackupEntity;
                    // Types are compared exactly, so an entity of any other type, including a
                    // subclass of these three, matches no branch and no backup is started.
                    if (backupDBEntity.GetType() == typeof(RSPAgentServiceClient.CompanyEntity))
                    {
                        backupChannel.RunCompanyBackupStrategy(backupDBEntity as RSPAgentServiceClient.CompanyEntity);
                    }
                    else if(backupDBEntity.GetType() == typeof(RSPAgentServiceClient.B1CommonDBEntity))
                    {
                        backupChannel.RunB1CommonDBBackupStrategy(backupDBEntity as RSPAgentServiceClient.B1CommonDBEntity);
                    }
                    else if(backupDBEntity.GetType() == typeof(RSPAgentServiceClient.RSPInfoEntity))
                    {
                        backupChannel.RunRSPDBBackupStrategy(backupDBEntity as RSPAgentServiceClient.RSPInfoEntity);
                    }
                }
            }
            else if (BELTARIAMessageBox.ShowQuestion(Globalization.GeneralResources.Backup_NoShareFolderWarning) == WPFMessageBoxResult.Yes)
            {
                var configuration = new BELTARIA.Agent.Console.Views.BELTARIAForm.BELTARIAConfigurationForm();
                configuration.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                // This index is set on the shared configuration view model before ShowDialog,
                // which blocks until the configuration form closes.
                ViewModels.RSPConfigurationViewModel.Instance.SelectedConfigIndex = 7;
                configuration.ShowDialog();
            }
        }
    }
}
