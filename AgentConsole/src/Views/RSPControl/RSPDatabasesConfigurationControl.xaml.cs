/*
 * A WPF user control for the database settings page that edits connection and SLD settings held by
 * the shared RSPConfigurationViewModel singleton, and lists instance and company database rows in
 * a grouped grid. Buttons open modal dialogs, and once a dialog closes the page re-reads the view
 * model through Refresh so the grid shows what the dialog saved. Which group or row is selected
 * decides whether Edit and Delete are enabled and which dialog Edit opens. Password boxes are
 * copied into the view model by hand. Moving to another tab while edits are unsaved asks whether
 * to save them or drop them.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.RSPForm;
using JalteVel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.Windows.Input;

namespace BELTARIA.Agent.Console.Views.RSPControl
{
    /// <summary>
    /// Interaction logic for RSPDatabasesConfigurationControl.xaml
    /// </summary>
    public partial class RSPDatabasesConfigurationControl : UserControl, IRSPBaseConfigurationControl
    {
        public RSPDatabasesConfigurationControl()
        {
            InitializeComponent();
            // Nothing is selected yet, so Delete starts disabled; the group selection handler
            // turns it on later.
            btnDelete.IsEnabled = false;
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            // The browser opens at the path already typed, on the server side, with files
            // selectable.
            RSPFolderBrowserForm form = new RSPFolderBrowserForm(valueLicenseFilePath.Text, FolderLocation.Server, true)
            {
                IsShowFile = true
            };
            bool? result=form.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true writes the chosen path
            // back; cancelling or closing the dialog leaves the text unchanged.
            if(result.HasValue && result.Value == true)
            {
                valueLicenseFilePath.Text=form.SelectedPath;
            }
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // A selected group stands for a whole instance; with no group selected, Edit falls
            // back to the single selected company row.
            CollectionViewGroup selectedGroup = dataGridCompanyDatabase.SelectedGroupItem;
            if (selectedGroup != null)
            {
                // Passing the group opens the properties form for that existing instance, while
                // btnAdd_Click uses the parameterless form for a new one.
                Window form = new RSPB1InstancePropertiesForm(selectedGroup);
                form.Owner = Window.GetWindow(this);
                form.ShowDialog();
                // The dialog saves on its own, so the page reloads from the view model afterwards
                // to show the result.
                Refresh();
            }
            else
            {
                EditSelectedDatabase();
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            CollectionViewGroup group = dataGridCompanyDatabase.SelectedGroupItem;
            if (group != null)
            {
                // Groups are nested, so the first row of the first subgroup supplies the
                // instance's server name for the prompt and its connection ID for the delete; this
                // expects the group to hold at least one subgroup with one row.
                B1InstanceCompanyEntity entity = (B1InstanceCompanyEntity)((CollectionViewGroup)group.Items[0]).Items[0];
                var result = BELTARIAMessageBox.ShowQuestion(string.Format(GeneralResources.B1InstanceProp_DeleteConfirm, entity.WholeDbServer));
                // Only an explicit No cancels; any other answer goes on to delete.
                if (result == WPFMessageBoxResult.No)
                {
                    return;
                }
                RSPConfigurationViewModel.Instance.DeleteB1Instances(entity.B1ConnectionID);
                // Selection is cleared and Delete disabled together, so the button is off until
                // another group is picked.
                dataGridCompanyDatabase.SelectedGroupItem = null;
                btnDelete.IsEnabled = false;
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            Window form = new RSPB1InstancePropertiesForm();
            form.Owner = Window.GetWindow(this);
            form.ShowDialog();
            Refresh();
        }

        /// <summary>
        /// The page's edits not yet saved (the sub-page now shown); the instance and company
        /// dialogs save their own.
        /// </summary>
        public bool IsChanged()
        {
            return RSPConfigurationViewModel.Instance.IsConfigChanged(UIConfigType.Database);
        }

        public void SaveConfiguration()
        {
            RSPConfigurationViewModel.Instance.SaveConfiguration(UIConfigType.Database);
        }

        /// <summary>
        /// A password box cannot be bound, so its text goes to the edited settings as typed.
        /// </summary>
        private void valuePassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // The settings are updated on every keystroke, so they always hold the box's current
            // text.
            RSPConfigurationViewModel.Instance.RSPDatabaseConfiguration.DbConnectionConfig.password = valuePassword.Password;
        }

        private void valueSLDPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            RSPConfigurationViewModel.Instance.RSPDatabaseConfiguration.SLDConfig.password = valueSLDPassword.Password;
        }

        public void LoadConfiguration()
        {
            Refresh();
        }

        private void Refresh()
        {
            // Every reload on this page goes through here and always names the Database config
            // type.
            RSPConfigurationViewModel.Instance.RefreshConfiguration(UIConfigType.Database, false);
        }

        private void EditSelectedDatabase()
        {
            B1InstanceCompanyEntity companyDbInstance = (B1InstanceCompanyEntity)dataGridCompanyDatabase.SelectedItem;
            // SelectedItem is null when no row is selected, as on a double-click over an empty
            // area, and then nothing opens.
            if (companyDbInstance == null)
            {
                return;
            }
            // The form's second argument is true only for rows not from C3.
            Window form = new RSPEditCompanyDatabaseForm(companyDbInstance, !companyDbInstance.IsFromC3);
            form.Owner = Window.GetWindow(this);
            form.ShowDialog();
            Refresh();
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // The shared console data reloads its B1 connections first, so the refresh that
            // follows reads the new list.
            RSPAgentConsoleData.Instance.OnReloadB1Connection();
            Refresh();
        }

        private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            B1InstanceCompanyEntity row = e.Row.Item as B1InstanceCompanyEntity;
            // Rows whose server is offline are disabled. Both branches set IsEnabled, so a row's
            // state always follows its current item's status.
            if (row.ServerStatus == ServerStatus.Offline)
            {
                e.Row.IsEnabled = false;
                return;
            }
            e.Row.IsEnabled = true;
        }

        private void btnTestConnection_Click(object sender, RoutedEventArgs e)
        {
            RSPConfigurationViewModel.Instance.TestDatabaseConnection();
        }

        private void btnBrowseFiles_Click(object sender, RoutedEventArgs e)
        {
            RSPFolderBrowserForm form = new RSPFolderBrowserForm(valueKeystoreFile.Text, FolderLocation.Server, true)
            {
                IsShowFile = true
            };
            bool? result = form.ShowDialog();
            if (result.HasValue && result.Value == true)
            {
                valueKeystoreFile.Text = form.SelectedPath;
            }
        }

        private void dataGridCompanyDatabase_PreviewMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            EditSelectedDatabase();
        }

        private void dataGridCompanyDatabase_SelectionGroupChanged(object sender, SelectionGroupChangedEventArgs e)
        {
            // With SLD sync on, rows from C3 cannot be edited or deleted, and both buttons turn
            // off when no row is selected. With sync off, Delete follows whether a group is
            // selected and Edit stays enabled.
            if (isSyncFromSLD.IsChecked.Value)
            {
                B1InstanceCompanyEntity entity = (B1InstanceCompanyEntity)dataGridCompanyDatabase.SelectedItem;
                if (entity == null)
                {
                    btnDelete.IsEnabled = btnEdit.IsEnabled = false;
                    return;
                }
                btnDelete.IsEnabled = !entity.IsFromC3;
                btnEdit.IsEnabled = !entity.IsFromC3;
            }
            else
            {
                btnDelete.IsEnabled = e.NewValue != null;
                btnEdit.IsEnabled = true;
            }
        }

        private void btnSLDTestConnection_Click(object sender, RoutedEventArgs e)
        {
            RSPConfigurationViewModel.Instance.TestConnectionSLDServer(true);
        }

        private void btnSLDConfigure_Click(object sender, RoutedEventArgs e)
        {
            RSPConfigurationViewModel.Instance.ConfigureSLDServer(true);
        }

        private void tabDBConfig_PreviewLostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            TabItem newFocus = e.NewFocus as TabItem;
            TabControl currentTabControl = sender as TabControl;

            // The prompt fires only when focus moves onto a different tab header of this same tab
            // control; moving focus inside a tab, or onto the tab already shown, does not prompt.
            if (newFocus != null  && currentTabControl != null && currentTabControl.Items.Contains(newFocus) && currentTabControl.SelectedItem != newFocus)
            {
                OnDBTabChanging(e, UIConfigType.Database);
            }
        }

        private void OnDBTabChanging(KeyboardFocusChangedEventArgs keyChange, UIConfigType configType)
        {
            RSPConfigurationViewModel viewModel = RSPConfigurationViewModel.Instance;
            if (viewModel.IsConfigChanged(configType))
            {
                var result = BELTARIAMessageBox.ShowQuestion(GeneralResources.Config_Confirm_Save);
                if (result == WPFMessageBoxResult.Yes)
                {
                    // Marking the event handled cancels the focus move, so a failed save keeps the
                    // user on the current tab; a successful save lets the switch go ahead.
                    keyChange.Handled = !viewModel.SaveConfigurationWithoutPrompt();
                }
                else
                {
                    // On any answer other than Yes the SLD settings are updated first, then the
                    // page reloads from stored settings, dropping the unsaved edits before the tab
                    // changes.
                    viewModel.updateSLDConfigOnClosing();
                    viewModel.RefreshConfiguration(configType, false);
                }
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            RSPConfigurationViewModel viewModel = RSPConfigurationViewModel.Instance;
            // The select-all checkbox marks every entry in the database settings, and unchecking
            // it unmarks them all.
            viewModel.RSPDatabaseConfiguration.OnSelectedAll();
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            RSPConfigurationViewModel viewModel = RSPConfigurationViewModel.Instance;
            viewModel.RSPDatabaseConfiguration.OnUnSelectedAll();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a type the user picks clears the credentials; loading the settings selects too.
            if (databaseType.SelectedValue == null || !databaseType.IsDropDownOpen && !databaseType.IsKeyboardFocusWithin)
            {
                return;
            }
            DbServerType dbType = (DbServerType)Enum.Parse(typeof(DbServerType), databaseType.SelectedValue.ToString());
            // The user name and password entered for the previous type are dropped once the user
            // picks a new type.
            valueUserName.Text = "";
            valuePassword.Clear();
        }

        private void ServerInfo_Button_Click(object sender, RoutedEventArgs e)
        {
            // A reference note dialog opens with the server name label and the given second
            // argument; it is shown without an owner window.
            Window referForm = new RSPMessageDialogReferNote(GeneralResources.Connection_Label_ServerName, "2166562");
            referForm.ShowDialog();
        }

        private void License_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking the license clears the system and installation numbers, so no stale
            // values stay once the license is off.
            valueSystemNumber.Text = string.Empty;
            valueInstallationNumber.Text = string.Empty;
        }
    }
}
