/*
 * Dialog for creating a user or editing an existing one, backed by NewUserViewModel. The
 * parameterless constructor starts an empty new-user form. The UserEntity constructor switches to
 * edit mode, where the password box is disabled and a reset goes through RSPChangePasswordForm
 * instead. OK validates and saves through the view model. The password boxes forward their text to
 * it and colour the policy hints. If a reset targets the user who is logged in, every window
 * except the main console is closed, the console is hidden, and the login window opens.
 */
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Agent.Console;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPNewUserForm.xaml
    /// </summary>
    public partial class RSPNewUserForm : FixedWindow
    {
        private NewUserViewModel ViewModel;
        private UserEntity currentUser;

        public RSPNewUserForm()
        {
            InitializeComponent();
            ViewModel = new NewUserViewModel();
            DataContext = ViewModel;
        }

        public RSPNewUserForm(UserEntity currentUser)
        {
            InitializeComponent();
            // Only touches controls, so it can run before currentUser and the view model are set.
            EditNewUserFormSettings();
            this.currentUser = currentUser;
            ViewModel = new NewUserViewModel(currentUser);
            DataContext = ViewModel;
        }

        /// <summary>
        /// change new user form settings
        /// </summary>
        private void EditNewUserFormSettings()
        {
            PasswordEntryBox.IsEnabled = false;
            ReadonlyPassword.Visibility = Visibility.Visible;
            PasswordDotButton.Visibility = Visibility.Visible;
            ConfirmPasswordLabel.Visibility = Visibility.Hidden;
            ConfirmPasswordBox.Visibility = Visibility.Hidden;
            PasswordPolicyPanel.Visibility = Visibility.Hidden;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // currentUser is null when the form was opened for a new user.
            if (ViewModel != null && ViewModel.ValidateUser(currentUser))
            {
                if (ViewModel.SaveUser())
                {
                    // The flag is raised only when a password was typed and IsCurrentUserNew
                    // reports an existing user.
                    if(!string.IsNullOrEmpty(ViewModel.Password) && !ViewModel.IsCurrentUserNew())
                    {
                        RSPAgentConsole.isPasswordChanged = true;
                    }
                    // Setting DialogResult closes the dialog and makes ShowDialog return true to
                    // the caller.
                    DialogResult = true;
                }
                else
                {
                    // On a failed save the dialog stays open with its input intact.
                    BELTARIAMessageBox.ShowError(GeneralResources.Service_Exception_Error_4005);
                }
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void PasswordDotButton_Click(object sender, RoutedEventArgs e)
        {
            // The button is made visible only in edit mode, where currentUser is set.
            RSPChangePasswordForm dialog = new RSPChangePasswordForm(currentUser.name);
            dialog.Title = GeneralResources.ResetPwd_Title;
            // The nullable result is cast, so only a confirmed reset continues.
            if ((bool)dialog.ShowDialog())
            {
                DialogResult = true;
                Close();

                // The current user’s password was changed...
                string userName = AgentConsoleController.Instance.UserService.GetCurrentUser();
                // This is a culture-sensitive, case-sensitive comparison of the edited name with
                // the logged-in name.
                if (String.Compare(currentUser.name, userName) == 0)
                {
                    BELTARIAMessageBox.ShowInfo(GeneralResources.Password_Changed_App_Invalid);
                    // Close Agent Console and habndle the re-login in the login window...
                    foreach (Window window in Application.Current.Windows)
                    {
                        // The main console is matched by type name and hidden rather than closed;
                        // every other window is closed.
                        if (window.GetType().Name == "RSPAgentConsole")
                        {
                            window.Hide();
                        }
                        else
                        {
                            window.Close();
                        }
                    }
                    BELTARIALoginForm logonWindow = new BELTARIALoginForm();
                    logonWindow.Show();
                }
            }
        }

        private void PasswordEntryBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            string password = PasswordEntryBox.Password;
            ViewModel.Password = password;

            // For example, "Abc12345" turns all four hints green, while "abc" leaves length,
            // uppercase and numbers red.
            PasswordPolicyMinLength.Foreground = (password.Length >= 8) ? Brushes.Green : Brushes.Red;

            bool hasUppercaseLetter = password.Any(char.IsUpper);
            PasswordPolicyUppercase.Foreground = (hasUppercaseLetter) ? Brushes.Green : Brushes.Red;

            bool hasLowercaseLetter = password.Any(char.IsLower);
            PasswordPolicyLowercase.Foreground = (hasLowercaseLetter) ? Brushes.Green : Brushes.Red;

            bool hasNumbers = password.Any(char.IsDigit);
            PasswordPolicyNumbers.Foreground = (hasNumbers) ? Brushes.Green : Brushes.Red;
        }

        private void ConfirmPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // This is only forwarded to the view model; no hint colour depends on it.
            ViewModel.ConfirmPassword = ConfirmPasswordBox.Password;
        }

        private void PasswordEntryBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // When the password box gets focus and is empty, setup the default password policy messages.
            if (String.IsNullOrEmpty(PasswordEntryBox.Password))
            {
                // This shows every rule as unmet before anything is typed, since PasswordChanged
                // has not fired yet.
                PasswordPolicyMinLength.Foreground = Brushes.Red;
                PasswordPolicyUppercase.Foreground = Brushes.Red;
                PasswordPolicyLowercase.Foreground = Brushes.Red;
                PasswordPolicyNumbers.Foreground = Brushes.Red;
            }
        }
    }
}
