/*
 * A dialog for creating a user or editing an existing one, backed by a NewUserViewModel that does
 * the validation and saving. The parameterless constructor opens it in add mode. The User
 * constructor switches to edit mode: the password box is disabled, and password changes go through
 * a separate change-password dialog. On save, the two password boxes are copied into the view
 * model by hand before ValidateUser and SaveUser run. While the user types, four indicators turn
 * green or red for length, uppercase, lowercase and digits.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.TaskManagement.Models;
using BELTARIA.TaskManagement.ViewModels;
using BELTARIA.TaskManagement.Views.BELTARIAControl.Configuration;
using BELTARIA.TaskManagement.Views.Util;
using JalteVel;
using System;
using System.Linq;
using System.Windows;

namespace BELTARIA.TaskManagement.Views.RSPForm
{
    /// <summary>
    /// RSPNewUserForm.xaml 的交互逻辑
    /// </summary>
    public partial class RSPNewUserForm : FixedWindow
    {
        private NewUserViewModel ViewModel;
        /// <summary>
        /// Stays null in add mode and is passed that way to ValidateUser. In edit mode it is the
        /// user being edited and supplies the name for the change-password dialog.
        /// </summary>
        private User currentUser = null;

        public RSPNewUserForm()
        {
            InitializeComponent();
            ViewModel = new NewUserViewModel();
            this.DataContext = ViewModel;
        }

        /// <summary>
        /// Must run after InitializeComponent, because the named controls exist only from then on.
        /// It disables direct password entry and hides the confirm box and policy panel.
        /// </summary>
        private void EditNewUserFormSettings()
        {
            this.PasswordEntryBox.IsEnabled = false;
            this.ReadonlyPassword.Visibility = Visibility.Visible;
            this.PasswordDotButton.Visibility = Visibility.Visible;
            this.ConfirmPasswordLabel.Visibility = Visibility.Hidden;
            this.ConfirmPasswordBox.Visibility = Visibility.Hidden;
            this.PasswordPolicyPanel.Visibility = Visibility.Hidden;
        }
        public RSPNewUserForm(User currentUser)
        {
            InitializeComponent();
            this.EditNewUserFormSettings();
            this.currentUser = currentUser;
            ViewModel = new NewUserViewModel(currentUser);
            this.DataContext = ViewModel;
        }

        /// <summary>
        /// Save
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
              // PasswordBox.Password is not a bindable property, so both values are copied into
              // the view model here, just before validation reads them.
              ViewModel.Password = PasswordEntryBox.Password;
              ViewModel.ConfirmPassword = ConfirmPasswordBox.Password;
              // ValidateUser is expected to show its own messages on failure, since this method
              // shows none when it returns false.
              if (ViewModel.ValidateUser(currentUser))
              {
                if (ViewModel.SaveUser())
                {
                    // The static flag is set only when a password was entered. An empty password
                    // leaves it as it was, because nothing here resets it to false.
                    if (!String.IsNullOrEmpty(ViewModel.Password))
                        BELTARIAAccountConfigurationControl.isPasswordChanged = true;

                    this.DialogResult = true;
                }
                else
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_AddUser);
                }
              }
            }
        }

        /// <summary>
        /// Cancel
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// change password
        /// </summary>
        private void PasswordDotButton_Click(object sender, RoutedEventArgs e)
        {
            // Only reachable in edit mode, where this button is made visible, so currentUser has
            // been set.
            BELTARIAForm.BELTARIAChangePasswordForm rspchangeForm = new BELTARIAForm.BELTARIAChangePasswordForm(this.currentUser.Name);
            bool? modifyResult = rspchangeForm.ShowDialog();

            // .Value requires ShowDialog to have returned a non-null result.
            if (modifyResult.Value)
            {
                StudioUserManager studioUserManager = new StudioUserManager();
                // string.Compare returns 0 only for an exact, case-sensitive match. Changing
                // another user's password therefore leaves the current session alone, while
                // changing one's own logs the user out.
                if (string.Compare(this.currentUser.Name, studioUserManager.GetLoginUserName()) == 0)
                {
                    BELTARIAMessageBox.ShowInfo(GeneralResources.Password_Changed_App_Invalid);
                    BELTARIALoginUtil.logoutUser(this.currentUser.Name);
                }
            }
        }

        private void PasswordEntryBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Each indicator is recoloured on every keystroke. For example, "abc12345" turns
            // length, lowercase and digit green and leaves uppercase red. The colours are only
            // visual, since Button_Click does not read them.
            string password = PasswordEntryBox.Password;

            // Check for password policy
            PasswordPolicyMinLength.Foreground = password.Length >= 8 ? System.Windows.Media.Brushes.Green : System.Windows.Media.Brushes.Red;
            bool containsUppercase = password.Any(char.IsUpper);
            PasswordPolicyUppercase.Foreground = containsUppercase ? System.Windows.Media.Brushes.Green : System.Windows.Media.Brushes.Red;
            bool containsLowercase = password.Any(char.IsLower);
            PasswordPolicyLowercase.Foreground = containsLowercase ? System.Windows.Media.Brushes.Green : System.Windows.Media.Brushes.Red;
            bool containsDigit = password.Any(char.IsDigit);
            PasswordPolicyNumbers.Foreground = containsDigit ? System.Windows.Media.Brushes.Green : System.Windows.Media.Brushes.Red;
        }

        /// <summary>
        /// PasswordChanged does not fire until something is typed, so focusing an empty box turns
        /// all four indicators red up front.
        /// </summary>
        private void PasswordEntryBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(PasswordEntryBox.Password))
            {
                PasswordPolicyMinLength.Foreground = System.Windows.Media.Brushes.Red;
                PasswordPolicyUppercase.Foreground = System.Windows.Media.Brushes.Red;
                PasswordPolicyLowercase.Foreground = System.Windows.Media.Brushes.Red;
                PasswordPolicyNumbers.Foreground = System.Windows.Media.Brushes.Red;
            }
        }
    }
}
