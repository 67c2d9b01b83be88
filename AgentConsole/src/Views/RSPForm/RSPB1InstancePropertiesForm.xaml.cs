/*
 * Window for detecting, selecting and saving B1 instances, with all data and work held by a
 * B1InstancePropertiesViewModel bound as DataContext. One constructor starts an empty view model
 * and the other builds it from a CollectionViewGroup. OK saves, and it closes the window only when
 * the save succeeds. Any other close asks whether to save when something would be lost, and a
 * failed save there cancels the close. The saveFinished flag links the two paths so that closing
 * after OK does not prompt a second time.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using JalteVel;
using BELTARIA.Agent.Console.ViewModels;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPB1InstancePropertiesForm.xaml
    /// </summary>
    public partial class RSPB1InstancePropertiesForm : FixedWindow
    {
        /// <summary>
        /// This is set only after OK has saved successfully, just before Close, so the Closing
        /// handler returns at once.
        /// </summary>
        private bool saveFinished = false;

        #region Constructors
        public RSPB1InstancePropertiesForm()
        {
            InitializeComponent();
            this.ViewModel = new B1InstancePropertiesViewModel();
            this.DataContext = this.ViewModel;
        }

        public RSPB1InstancePropertiesForm(CollectionViewGroup collectionViewGroup)
        {
            InitializeComponent();
            this.ViewModel = new B1InstancePropertiesViewModel(collectionViewGroup);
            this.DataContext = this.ViewModel;
        }
        #endregion



        B1InstancePropertiesViewModel ViewModel
        {
            get;
            set;
        }

        private void Button_Detect_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
                this.ViewModel.DetectB1Instances();

        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                // A false result keeps the window open with the user's input intact.
                if (this.ViewModel.SaveB1Instances())
                {
                    saveFinished = true;
                    this.Close();
                }
            }

        }

        private void btnBrowseFiles_Click(object sender, RoutedEventArgs e)
        {

            // Browsing starts from whatever path is currently typed in the keystore box, on the
            // server side, with files shown.
            RSPFolderBrowserForm form = new RSPFolderBrowserForm(this.valueKeystoreFile.Text, FolderLocation.Server, true);
            form.IsShowFile = true;
            var _result = form.ShowDialog();
            // ShowDialog returns a nullable bool; only an explicit true copies the selection, so
            // cancelling or closing leaves the text as it was.
            if (_result.HasValue && _result.Value)
            {
                this.valueKeystoreFile.Text = form.SelectedPath;
            }

        }

        private void B1InstanceProperties_Closing(object sender, CancelEventArgs e)
        {
            // The close goes ahead unless the user chooses to save and the save fails; then
            // e.Cancel is set to true.
            if (saveFinished) return;
            if (this.ViewModel != null)
            {
                // A new entry prompts whenever any companies are listed, and an edit prompts only
                // if HasChanged reports a change. For example, a new entry with zero companies
                // closes silently.
                if ((!this.ViewModel.IsEdit && this.ViewModel.Companies.Count > 0) || (this.ViewModel.IsEdit && this.ViewModel.HasChanged()))
                {
                    // Answering anything but Yes lets the window close without saving.
                    if (BELTARIAMessageBox.ShowQuestion(Globalization.GeneralResources.TaskDetail_Confirm_Save) == WPFMessageBoxResult.Yes)
                    {
                        if (this.ViewModel.SaveB1Instances())
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }

        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
                this.ViewModel.UnSelectedAll();
        }

        /// <summary>
        /// The header check box selects or clears every row through the view model.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
                this.ViewModel.SelectedAll();
        }

        private void cmbDBType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected value's text is parsed as a DbServerType member name.
            DbServerType serverDbType = (DbServerType)System.Enum.Parse(typeof(DbServerType), this.cmbDBType.SelectedValue.ToString());

            // HANA unchecks and locks the trusted connection option. Other types only unlock it
            // and leave its check state as it was.
            if (DbServerType.HANA == serverDbType)
            {
                this.isTrustedConnectionEnable.IsChecked = false;
                this.isTrustedConnectionEnable.IsEnabled = false;
            }
            else
            {
                this.isTrustedConnectionEnable.IsEnabled = true;
            }

            // The credentials are cleared on every change of database type, including switches
            // between two non-HANA types.
            this.valueUserName.Text = "";
            this.valuePassword.Clear();
        }
    }
}
