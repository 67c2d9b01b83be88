/*
 * Shows and saves one database instance's backup strategy, and lets the user start that backup at
 * once. Before the XAML is built, the constructor asks the backup-restore service for a backup
 * service link for the current entity. It then derives the availability text and color from
 * whether that link is empty. A view-model item wrapping the same entity becomes the DataContext
 * and handles saving. The Run Now button is enabled only while a link exists and backup is
 * enabled, and a property-change handler keeps it in sync.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Security;
using System.Windows;
using System.Windows.Input;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Instance strategy setting Form .
    /// </summary>
    public partial class InstanceStrategySettingForm : FixedWindow
    {
        /// <summary>
        /// Edits the current strategy entity, serves as the binding source, and is asked on closing
        /// whether there is anything to save.
        /// </summary>
        private readonly ViewModels.BackupManagerViewModel.UISettingStrategyBackupDatabaseItem ViewModel;
        /// <summary>
        /// Holds the result of the availability check; empty means no backup service, and every
        /// enable check below compares against empty.
        /// </summary>
        private string HANABackupServiceLink = string.Empty;
        private string backupAvailableLink = string.Empty;
        private string backupAvailableText = "BackupAvailableText";
        private string backupAvailableForeColor;
        private string backupAvailableBackColor;

        /// <summary>
        /// Constructor of InstanceStrategySettingForm
        /// </summary>
        public InstanceStrategySettingForm()
        {
            // Get backup service link either local or remote
            using (IBackupRestoreServiceChannel client = AgentConsoleController.Instance.BackupRestoreService)
            {
                // The using block disposes the channel right after this single call, and the cast
                // uses as, so an entity of another type is passed as null.
                HANABackupServiceLink = client.CheckHANABackupAvailability(RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.DbBackupEntity as B1ConnectionEntity );
            }

            // Update the link and the text
            BackupAvailableLink = HANABackupServiceLink;
            // For example, a non-empty link gives the available text and green, and an empty one
            // gives the not-available text and red.
            BackupAvailableText = (HANABackupServiceLink != string.Empty) ?
                GeneralResources.SSForm_BackupServiceAvailable :
                GeneralResources.SSForm_BackupServiceNotAvailable;
            BackupAvailableForeColor = ColorTranslator.ToHtml((HANABackupServiceLink != string.Empty) ? Color.Green : Color.Red);
            

            // These properties raise no change notification, so their values are assigned before
            // the XAML is loaded and are already in place when it is built.
            InitializeComponent();

            ViewModel = new ViewModels.BackupManagerViewModel.UISettingStrategyBackupDatabaseItem(RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.DbBackupEntity);

            DataContext = ViewModel;

            // Register save command
            CommandBindings.Add(new CommandBinding(ViewModel.SaveCommand));
            CommandBindings.Add(new CommandBinding(ViewModel.ApplyCommand));

            // Subscribing here lets the Run Now state follow later changes to EnableBackup; the
            // next line sets its starting state.
            ViewModel.InstanceBackupStrategy.PropertyChanged += InstanceBackupStrategy_PropertyChanged;
            RunNowButton.IsEnabled = (HANABackupServiceLink != string.Empty) && ViewModel.InstanceBackupStrategy.EnableBackup;
        }

        private void InstanceBackupStrategy_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "EnableBackup")
            {
                RunNowButton.IsEnabled = (HANABackupServiceLink != string.Empty) && ViewModel.InstanceBackupStrategy.EnableBackup;
            }
        }

        /// <summary>
        /// Link for the backup service
        /// </summary>
        public string BackupAvailableLink
        {
            get { return backupAvailableLink; }
            set { backupAvailableLink = value; }
        }

        /// <summary>
        /// Text for the backup service
        /// </summary>
        public string BackupAvailableText
        {
            get { return backupAvailableText; }
            set { backupAvailableText = value; }
        }


        /// <summary>
        /// Text foreground color for the backup service
        /// </summary>
        public string BackupAvailableForeColor
        {
            get { return backupAvailableForeColor; }
            set { backupAvailableForeColor = value; }
        }

        /// <summary>
        /// Text background color for the backup service
        /// </summary>
        public string BackupAvailableBackColor
        {
            get { return backupAvailableBackColor; }
            set { backupAvailableBackColor = value; }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Runs on every close, including Cancel: if CanSave reports something to save, the
            // user is asked, and Yes saves while No closes without saving.
            if (ViewModel.CanSave(null) && (BELTARIAMessageBox.ShowQuestion(GeneralResources.Backup_SaveWarningMessage) == WPFMessageBoxResult.Yes))
            {
                ViewModel.Save(null);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BackupServiceLink_Click(object sender, RoutedEventArgs e)
        {

            // Opens the link through the shell, and marking the event handled stops it from
            // routing further.
            Process.Start(new ProcessStartInfo(BackupAvailableLink));
            e.Handled = true;
        }

        /// <summary>
        /// Saves first so the service runs the backup with the strategy just edited; the info
        /// message appears before either call.
        /// </summary>
        private void RunNowButton_Click(object sender, RoutedEventArgs e)
        {
            BELTARIAMessageBox.ShowInfo(GeneralResources.BKStrategy_RunNow);

            //save data
            ViewModel.Save(null);

            //run now
            using (IBackupRestoreServiceChannel client = AgentConsoleController.Instance.BackupRestoreService)
            {
                DBBackupEntity dbBackupEntity = ViewModel.DbBackupEntity;

                // The exact type comparison means only a B1ConnectionEntity itself triggers the
                // run, not a subclass; other entity types are saved but not run.
                if (dbBackupEntity.GetType() == typeof(B1ConnectionEntity))
                {
                    client.RunInstanceBackupStrategy(dbBackupEntity as B1ConnectionEntity);
                }
            }
        }

        private void DeleteOldBackups_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is System.Windows.Controls.CheckBox checkBox)
            {
                // Check if the checkbox is being checked by user (not programmatically)
                if (checkBox.IsKeyboardFocusWithin)
                {
                    BELTARIAMessageBox.ShowInfo(Globalization.GeneralResources.SSForm_DelOldBackups_Info);
                }
            }
        }
    }
}
