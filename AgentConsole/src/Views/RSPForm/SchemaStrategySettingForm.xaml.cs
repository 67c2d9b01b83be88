/*
 * Window that edits the backup strategy of the database currently chosen in
 * RSPBackupStrategyViewModel, wrapped in a UISettingStrategyBackupDatabaseItem that serves as
 * DataContext. For any database not named "RSP", the constructor first asks the backup service for
 * a HANA backup service link. An empty link marks the service as unavailable and keeps Run Now
 * disabled. Run Now is otherwise enabled only while backup is enabled, and this is re-checked on
 * each EnableBackup change. A kill-other-sessions choice other than Ingnore is reset when the
 * service interface version is below 2. Closing offers to save when the view model says it can
 * save.
 */
using System;
using System.Windows;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.ViewModels;
using System.Diagnostics;
using JalteVel;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.ComponentModel;
using System.Windows.Media;
using System.Drawing;


namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// SchemaStrategySettingForm.xaml 的交互逻辑
    /// </summary>
    public partial class SchemaStrategySettingForm : FixedWindow
    {
        private readonly ViewModels.BackupManagerViewModel.UISettingStrategyBackupDatabaseItem ViewModel = null;
        private string HANABackupServiceLink = string.Empty;
        /// <summary>
        /// This is true only while the constructor runs, so ComboBox_SelectionChanged stays quiet
        /// while bindings push initial values. The constructor runs the same version check itself.
        /// </summary>
        private bool InitUI = false;
        private string backupAvailableLink = string.Empty;
        /// <summary>
        /// The placeholder text is replaced only for databases other than "RSP".
        /// </summary>
        private string backupAvailableText = "BackupAvailableText";
        private string backupAvailableForeColor;
        private string backupAvailableBackColor;

        public SchemaStrategySettingForm()
        {
            this.InitUI = true;
            if (RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.DbBackupEntity.dataBaseName != "RSP")
            {
                // Each service use sits in a using block, so the client is disposed right after
                // its calls.
                using (var c = AgentConsoleController.Instance.BackupRestoreService)
                {
                    B1ConnectionEntity conn;
                    // The entity itself serves as the connection when it is a B1ConnectionEntity;
                    // otherwise the wrapper's ConnectionEntity is used.
                    if (RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.DbBackupEntity is B1ConnectionEntity)
                    {
                        conn = RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.DbBackupEntity as B1ConnectionEntity;
                    }
                    else { conn = RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.ConnectionEntity; }

                    HANABackupServiceLink = c.CheckHANABackupAvailability(conn);
                }
                // These properties raise no change notification, so they are filled before
                // InitializeComponent builds the UI.
                this.BackupAvailableLink = this.HANABackupServiceLink;
                this.BackupAvailableText = HANABackupServiceLink == string.Empty ? GeneralResources.SSForm_BackupServiceNotAvailable : GeneralResources.SSForm_BackupServiceAvailable;
                // ToHtml turns the known colors into their names, "Red" when no link came back and
                // "Green" otherwise.
                this.BackupAvailableForeColor = System.Drawing.ColorTranslator.ToHtml(HANABackupServiceLink == string.Empty ? System.Drawing.Color.Red : System.Drawing.Color.Green);
            }
            InitializeComponent();

            // The RSP database gets no additional options.
            if (RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.DbBackupEntity.dataBaseName == "RSP")
                this.AdditionalOptions.Visibility = Visibility.Collapsed;

            ViewModel = new ViewModels.BackupManagerViewModel.UISettingStrategyBackupDatabaseItem(RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.DbBackupEntity);

            this.RunNowButton.IsEnabled = HANABackupServiceLink != string.Empty;

            // Hooking this lets the confirmation in EnabledBackupDatabase run when backup is
            // switched on.
            this.ViewModel.FullBackupStrategy.EnableBackupDatabase += new ViewModels.BackupManagerViewModel.EnableBackupDatabase(EnabledBackupDatabase);

            DataContext = this.ViewModel;
            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(this.ViewModel.SaveCommand));
            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(this.ViewModel.ApplyCommand));

            ViewModel.FullBackupStrategy.BackupDisplayName = GeneralResources.SchemaBackup_Checkbox;

            ViewModel.FullBackupStrategy.PropertyChanged += FullBackupStrategy_PropertyChanged;

            // For a non-RSP database with an empty link the result is false whatever EnableBackup
            // is. With a link, or for RSP, it follows EnableBackup alone.
            this.RunNowButton.IsEnabled = RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.DbBackupEntity.dataBaseName != "RSP" ? HANABackupServiceLink != string.Empty && ViewModel.FullBackupStrategy.EnableBackup : ViewModel.FullBackupStrategy.EnableBackup;

            using (var c = AgentConsoleController.Instance.BackupRestoreService)
            {
                // A stored session option other than Ingnore, combined with an interface version
                // below 2, shows an error and resets the option before the window appears.
                if (this.ViewModel.KillOtherSessions != RSPAgentServiceClient.KillOtherSessions.Ingnore && c.GetRSPSLDInterfaceVersion() < 2)
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Msg_ConnAction_NotSupported);
                    ViewModel.KillOtherSessions = RSPAgentServiceClient.KillOtherSessions.Ingnore;
                }
            }
            InitUI = false;
        }

        void FullBackupStrategy_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This re-applies the constructor's Run Now rule whenever backup is turned on or off.
            if (e.PropertyName == "EnableBackup")
                this.RunNowButton.IsEnabled = RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.DbBackupEntity.dataBaseName != "RSP" ? HANABackupServiceLink != string.Empty && ViewModel.FullBackupStrategy.EnableBackup : ViewModel.FullBackupStrategy.EnableBackup;

        }

        void EnabledBackupDatabase()
        {
            // The confirmation runs only when backup is now on. Any answer but Yes switches it
            // back off, which in turn disables Run Now through FullBackupStrategy_PropertyChanged.
            if (this.ViewModel.FullBackupStrategy.EnableBackup)
                if (BELTARIAMessageBox.Show(GeneralResources.MessageBox_Title_Confirmation, GeneralResources.SSForm_SchemaDataConsistency, BELTARIAMessageBoxButtons.YesNo, BELTARIAMessageBoxImage.Question) != WPFMessageBoxResult.Yes)
                    this.ViewModel.FullBackupStrategy.EnableBackup = false;

        }

        public string BackupAvailableLink
        {
            get
            {
                return backupAvailableLink;
            }

            set
            {
                backupAvailableLink = value;

            }
        }

        public string BackupAvailableText
        {
            get
            {
                return backupAvailableText;
            }

            set
            {
                backupAvailableText = value;

            }
        }

        public string BackupAvailableForeColor
        {
            get
            {
                return backupAvailableForeColor;
            }

            set
            {
                backupAvailableForeColor = value;

            }
        }

        public string BackupAvailableBackColor
        {
            get
            {
                return backupAvailableBackColor;
            }

            set
            {
                backupAvailableBackColor = value;

            }
        }


        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // The close is never cancelled here: answering No simply drops the pending changes.
            if (ViewModel.CanSave(null))
                if (BELTARIAMessageBox.ShowQuestion(GeneralResources.Backup_SaveWarningMessage) == WPFMessageBoxResult.Yes)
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
            // The link from the availability check is handed to Process.Start; marking the event
            // handled stops it from bubbling further.
            System.Diagnostics.Process.Start(new ProcessStartInfo(BackupAvailableLink));
            e.Handled = true;
        }

        private void RunNowButton_Click(object sender, RoutedEventArgs e)
        {
            BELTARIAMessageBox.ShowInfo(GeneralResources.BKStrategy_RunNow);
            // Saving first means the run uses the settings currently shown, not the last stored
            // ones.
            ViewModel.Save(null);
            using (var c = AgentConsoleController.Instance.BackupRestoreService)
            {
                DBBackupEntity DbBackupEntity = this.ViewModel.DbBackupEntity;
                // Dispatch uses the exact runtime type, so any other entity type, subclasses
                // included, starts no backup.
                if (DbBackupEntity.GetType() == typeof(CompanyEntity))
                    c.RunCompanyBackupStrategy(DbBackupEntity as CompanyEntity);
                else
                    if (DbBackupEntity.GetType() == typeof(B1CommonDBEntity))
                    c.RunB1CommonDBBackupStrategy(DbBackupEntity as B1CommonDBEntity);
                else
                    if (DbBackupEntity.GetType() == typeof(RSPInfoEntity))
                    c.RunRSPDBBackupStrategy(DbBackupEntity as RSPInfoEntity);

            }
        }

        private void ComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            using (var c = AgentConsoleController.Instance.BackupRestoreService)
            {
                // Outside construction, picking a session option the service cannot honour shows
                // an error and sets the view model back to Ingnore.
                if (!this.InitUI && this.ViewModel.KillOtherSessions != RSPAgentServiceClient.KillOtherSessions.Ingnore && c.GetRSPSLDInterfaceVersion() < 2)
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Msg_ConnAction_NotSupported);
                    ViewModel.KillOtherSessions = RSPAgentServiceClient.KillOtherSessions.Ingnore;
                    e.Handled = true;
                }
            }
        }
    }
}
