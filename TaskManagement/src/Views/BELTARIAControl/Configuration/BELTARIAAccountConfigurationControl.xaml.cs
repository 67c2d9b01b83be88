/*
 * Drives the account tab of the configuration screen. Change checks, saving and reloading all go
 * through the shared ConfigurationViewModel instance. The add, edit and delete handlers act
 * through dialogs or StudioUserManager and then reload the account data. Moving keyboard focus to
 * another tab asks the user to save any unsaved account changes first. A static flag checked after
 * editing the logged-in user decides whether that user is logged out.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BELTARIA.TaskManagement.ViewModels;
using BELTARIA.TaskManagement.Utilities;
using System.Windows.Controls.Primitives;
using BELTARIA.TaskManagement.Models;
using BELTARIA.TaskManagement.Views.Util;
using System.Windows.Media.TextFormatting;
using JalteVel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.TaskManagement.Views.BELTARIAForm;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.TaskManagement.Views.BELTARIAControl.Configuration
{
    /// <summary>
    /// BELTARIAAccountConfigurationControl.xaml 的交互逻辑
    /// </summary>
    public partial class BELTARIAAccountConfigurationControl : System.Windows.Controls.UserControl, IRSPBaseConfigurationControl
    {

        /// <summary>
        /// These bounds are inclusive, and chkLockPermanently_Checked clamps the auto-unlock text
        /// box into this range.
        /// </summary>
        private const int minAutoLockTimeValue = 10;
        private const int maxAutoLockTimeValue = 90;
        public BELTARIAAccountConfigurationControl()
        {
            InitializeComponent();
            ConfigurationViewModel configVM = ConfigurationViewModel.Instance;
            // Binding the command here lets buttons inside this control use the view model's
            // execute and can-execute handlers.
            this.CommandBindings.Add(new CommandBinding(configVM.TestConnectionCommand, configVM.TestConnectionCommand.ExecutedEventHandler, configVM.TestConnectionCommand.CanExecuteEventHandler));
        }

        private void ChangePassword_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            RSPForm.RSPResetPasswordForm changePwdForm = new RSPForm.RSPResetPasswordForm(valueUserName.Text);
            changePwdForm.ShowDialog();
        }

        /// <summary>
        /// Static, so every instance shares it. btnEdit_Click reads it after the edit dialog closes
        /// and resets it to false once the logout has been done.
        /// </summary>
        public static bool isPasswordChanged = false;

        private void ExportCSV_Button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void CleanLog_Button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void tabAccountConfig_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TabItem newTab = e.NewFocus as TabItem;
            TabControl tabCtl = sender as TabControl;
            // The prompt appears only when focus moves to a different tab of this TabControl.
            // Focus moving within the current tab's content, or to the tab that is already
            // selected, passes through.
            if (newTab != null && tabCtl != null && tabCtl.Items.Contains(newTab) && tabCtl.SelectedItem != newTab)
            {
                this.OnAccountTabChanging(e, UIConfigType.Account);
            }
        }

        public bool IsChanged()
        {
            return ConfigurationViewModel.Instance.IsConfigChanged(UIConfigType.Account);
        }

        public void SaveConfiguration()
        {
            ConfigurationViewModel.Instance.SaveConfigurationWithoutPrompt();
        }

        public void LoadConfiguration()
        {
            Refresh();
        }

        private void Refresh()
        {
            ConfigurationViewModel.Instance.RefreshAccountConfiguration();
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // SelectedItem is null when no row is selected, so the handler does nothing.
            User user = (User)dataGridAccounts.SelectedItem;
            if (user != null)
            {
                RSPForm.RSPNewUserForm addUserForm = new RSPForm.RSPNewUserForm(user);
                addUserForm.Owner = Window.GetWindow(this);
                addUserForm.ShowDialog();

                StudioUserManager userManager = new StudioUserManager();
                // string.Compare is case-sensitive here. For example, editing the logged-in user
                // with the flag set shows the notice, logs that user out and clears the flag.
                if (string.Compare(user.Name, userManager.GetLoginUserName()) == 0 && isPasswordChanged)
                {
                    BELTARIAMessageBox.ShowInfo(GeneralResources.Password_Changed_App_Invalid);
                    User data = (User)dataGridAccounts.SelectedItem;
                    BELTARIALoginUtil.logoutUser(data.Name);
                    isPasswordChanged = false;
                }
                // The list reloads whether or not the dialog saved anything.
                Refresh();
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            User user = (User)dataGridAccounts.SelectedItem;
            if (user == null)
                return;
            // The user name is formatted into the confirmation text, and the user is deleted only
            // on Yes.
            WPFMessageBoxResult mbResult = BELTARIAMessageBox.ShowQuestion(string.Format(GeneralResources.Confirm_Delete_User, user.Name));
            if (mbResult == WPFMessageBoxResult.Yes)
            {
                if (user != null)
                {
                    StudioUserManager userManager = new StudioUserManager();
                    userManager.DeleteUser(user.Name);
                    Refresh();
                }
            }

        }
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            RSPForm.RSPNewUserForm addUserForm = new RSPForm.RSPNewUserForm();
            addUserForm.Owner = Window.GetWindow(this);
            addUserForm.ShowDialog();
            Refresh();
        }
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        private void User_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            StudioUserManager userManager = new StudioUserManager();
            string userName = userManager.GetLoginUserName();
            User user = (User)dataGridAccounts.SelectedItem;
            if (user != null)
            {
                // The logged-in user cannot delete their own account. When the selection is
                // cleared, the button keeps its previous state.
                if (user.Name.Equals(userName))
                {
                    btnDelete.IsEnabled = false;
                }
                else
                {
                    btnDelete.IsEnabled = true;
                }
            }
        }

        private void chkLockPermanently_Checked(object sender, RoutedEventArgs e)
        {
            StudioUserManager userManager = new StudioUserManager();
           
            string value = (string)txtAutoUnlockTime.GetValue(TextBox.TextProperty);
            int autoLockValue;

            // Text that is not a number is left as it is. For example, "5" becomes "10", "120"
            // becomes "90", and "45" stays unchanged.
            if (int.TryParse(value, out autoLockValue))
            {
                if (autoLockValue < minAutoLockTimeValue || autoLockValue > maxAutoLockTimeValue)
                {
                    autoLockValue = Math.Max(minAutoLockTimeValue, Math.Min(maxAutoLockTimeValue, autoLockValue));
                    // SetCurrentValue changes the text without replacing any binding on
                    // TextProperty.
                    txtAutoUnlockTime.SetCurrentValue(TextBox.TextProperty, autoLockValue.ToString());
                }

            }   
        }

        private void OnAccountTabChanging(KeyboardFocusChangedEventArgs e, UIConfigType configType)
        {
            ConfigurationViewModel vm = ConfigurationViewModel.Instance;
            // On Yes with a failed save, setting Handled keeps focus on the current tab. On No, or
            // after a successful save, the account settings are reloaded from the view model
            // before the tab changes.
            if (vm.IsConfigChanged(configType))
            {
                WPFMessageBoxResult mbResult = BELTARIAMessageBox.ShowQuestion(GeneralResources.Config_Confirm_Save);
                if (mbResult == WPFMessageBoxResult.Yes && !vm.SaveConfigurationWithoutPrompt())
                    e.Handled = true;
                else
                    vm.RefreshConfiguration(configType, false);
            }
        }



    }
}
