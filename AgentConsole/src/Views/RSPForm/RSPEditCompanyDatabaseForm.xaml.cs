/*
 * Edits the backup path and system identification settings for one company of a B1 instance. The
 * constructor finds the matching cached CompanyEntity and binds the window to the instance entity
 * passed in. Depending on the editable flag and the database server type, it disables or hides the
 * backup path controls. On OK, the backup path is checked through the company service unless it is
 * empty or the server is HANA, and mandatory fields are enforced. The edited values are then
 * copied onto the cached entity and sent with SaveCompany. Each service call takes a fresh channel
 * and disposes it afterwards.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.ServiceModel;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPEditCompanyDatabaseForm.xaml
    /// </summary>
    public partial class RSPEditCompanyDatabaseForm : FixedWindow, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string info)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// Cached company whose id equals the instance entity's ID. It stays null when none
        /// matches, and then the constructor sets no DataContext.
        /// </summary>
        CompanyEntity companyEntity = null;
        private string backupPath = null;

        /// <summary>
        /// Raises change notification so a bound text box shows a path chosen through the folder
        /// browser.
        /// </summary>
        public string BackupPack
        {
            get {
                return backupPath;
            }
            set{
                backupPath = value;
                OnPropertyChanged("BackupPack");
            }
        }

        /// <summary>
        /// Set only when the form is built with editable false, which turns OK into a plain close.
        /// </summary>
        private readonly bool ReadOnly = false;

        public RSPEditCompanyDatabaseForm(B1InstanceCompanyEntity b1InstanceCompanyEntity, bool editable = true)
        {
            InitializeComponent();
            companyEntity = RSPAgentConsoleData.Instance.CompanyEntities.FirstOrDefault(it => it.id == b1InstanceCompanyEntity.ID);
            if (companyEntity != null)
            {
                BackupPack = companyEntity.backupPath;
                // In view-only mode every input is locked and Cancel is hidden, leaving OK as the
                // only way out.
                if (!editable)
                {
                    typeCombo.IsEnabled = false;
                    systemIDCheckbox.IsEnabled = false;
                    txtBackupPath.IsReadOnly = true;
                    btnBrowse.IsEnabled = false;
                    InstallationTextbox.IsReadOnly = true;
                    SystemNumberTextbox.IsReadOnly = true;
                    CancelButton.Visibility = Visibility.Collapsed;
                    this.ReadOnly = true;
                }
                else
                {
                    // HANA instances have no backup path here, so its controls are hidden. Other
                    // server types ask the service whether the path may be edited.
                    if (b1InstanceCompanyEntity.DbServerType == DbServerType.HANA)
                    {
                        txtBackupPath.Visibility = Visibility.Hidden;
                        btnBrowse.Visibility = Visibility.Hidden;
                        txtBackupLabel.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        BackupPathIsReadOnly(companyEntity);
                    }
                }
               
                this.DataContext = b1InstanceCompanyEntity;
            }

        }

        //OK
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, so nothing is
            // reported as saved.
            if (this.ReadOnly)
            {
                this.Close();
                return;
            }

            B1InstanceCompanyEntity entity = (this.DataContext as B1InstanceCompanyEntity);

            ICompanyServiceChannel channel = null;
            bool result = false;
            try
            {
                channel = AgentConsoleController.Instance.CompanyService;               
                // HANA servers and an empty path skip server-side validation and count as valid.
                if (entity.DbServerType == DbServerType.HANA || this.BackupPack.Length == 0)
                {
                    result = true;
                }
                else
                {
                    result = channel.ValidateBackupPath(this.BackupPack,companyEntity);
                }
            }
            catch
            { }
            finally {
                // The channel is disposed here and fetched again for the save below.
                if (channel != null) channel.Dispose();
            }

            // Any exception in the validation block was swallowed above, which leaves result
            // false. Such failures also end in the access-denied message naming the path.
            if (!result)
            {
                BELTARIAMessageBox.ShowError(string.Format(BELTARIA.Agent.Console.Globalization.GeneralResources.SQLAccessDenied_BKPath, this.BackupPack));
                return;
            }

            if (entity.UseSpecificSystemID)
            {
                // Installation and system numbers become mandatory only when a specific system ID
                // is requested.
                if (string.IsNullOrEmpty(entity.InstallationNumber) || string.IsNullOrEmpty(entity.SystemNumber))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_MandatoryParam);
                    return;
                }
            }
            try
            {
                if (entity.DbServerType == DbServerType.HANA)
                {
                    companyEntity.backupPath = "";
                }
                else
                {
                    companyEntity.backupPath = this.BackupPack;
                }
                // These copies change the shared cached entity before SaveCompany runs, so they
                // remain in memory even if the save fails.
                companyEntity.useSpecificSystemID = entity.UseSpecificSystemID;
                companyEntity.systemNumber = entity.SystemNumber;
                companyEntity.installationNumber = entity.InstallationNumber;
                companyEntity.systemType = entity.SystemType;


                channel = AgentConsoleController.Instance.CompanyService;
                channel.SaveCompany(companyEntity);
            }
            catch (FaultException<RSPFault> ex)
            {
                // Service faults and other errors are reported and the dialog stays open for
                // another try.
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
                return;
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return;
            }
            finally {
                if (channel != null) channel.Dispose();
            }

            // Setting DialogResult on a modal window closes it and makes ShowDialog return true.
            this.DialogResult = true;

        }        

        //Select Folder
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (companyEntity != null)
            {
                // The browser starts from the stored backup path, not from a value typed but not
                // yet saved.
                RSPFolderBrowserForm m_DatabaseFolderBrowser = new RSPFolderBrowserForm(companyEntity.backupPath, FolderLocation.Server, false);
                if (m_DatabaseFolderBrowser.ShowDialog()==true)
                {
                    BackupPack = m_DatabaseFolderBrowser.SelectedPath;
                }
            }
        }

        //Cancel
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;

            this.Close();
        }

        /// <summary>
        /// Sets the backup path controls from the B1 connection that owns this company. Single
        /// throws when no connection, or more than one, contains the company id. The handler below
        /// reports that and leaves the controls as designed in XAML.
        /// </summary>
        private void BackupPathIsReadOnly(CompanyEntity entity)
        {
            ICompanyServiceChannel channel = null;
            try
            {
                channel = AgentConsoleController.Instance.CompanyService;
                B1ConnectionEntity b1Connection = channel.GetAllB1Connections().Single(o => o.b1Instances.Any(comm => comm.b1Commpanies.Any(comp => comp.id == entity.id)));

                bool isHana = (b1Connection.dbServerType == DbServerType.HANA);
                bool isLocal = AgentConsoleController.Instance.IsLocalInstance(b1Connection.address);
                // For HANA the path stays typeable but browsing is disabled.
                if (isHana)
                {
                    txtBackupPath.IsReadOnly = false;
                    btnBrowse.IsEnabled = false;
                }
                else
                {
                    // For a local instance the text box is read-only and Browse is enabled, so the
                    // path is picked. For a remote one it is typed, and Browse is disabled.
                    txtBackupPath.IsReadOnly = isLocal;
                    btnBrowse.IsEnabled = isLocal;
                }
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                if (channel != null) channel.Dispose();
            }
        }
    }
}
