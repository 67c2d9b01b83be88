/*
 * Resets a user's password either by proving the current password or by giving database
 * credentials, then calls the matching user-service method. Validate checks the chosen
 * credentials, that the new and confirm fields match, and a length of 4 to 15 characters.
 * Meanwhile the new-password box colours four policy indicators as the user types. A successful
 * reset sets the console's password-changed flag and closes the dialog. When the reset user is the
 * logged-on user, it also hides the console, closes the other windows and shows a new login form.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Media;

namespace BELTARIA.Agent.Console.Views.BELTARIAForm
{
    /// <summary>
    /// Interaction logic for BELTARIAResetPasswordForm.xaml
    /// </summary>
    public partial class BELTARIAResetPasswordForm : FixedWindow
    {
        /// <summary>
        /// While false, OnClosing cancels every close; only a successful reset sets it to true.
        /// </summary>
        bool allowClose;
        /// <summary>
        /// Defaults allowClose to true, so this dialog closes normally.
        /// </summary>
        public BELTARIAResetPasswordForm(string currentUserName)
            : this(currentUserName, true)
        {
        }

        /// <summary>
        /// The account whose password is changed; it follows textBoxSiteUserName through that box's
        /// TextChanged handler.
        /// </summary>
        string userName = string.Empty;
        public BELTARIAResetPasswordForm(string currentUserName, bool allowClose)
        {
            InitializeComponent();
            this.allowClose = allowClose;

            // The cancel button is always hidden here, so closing goes through the window itself
            // and OnClosing.
            btnCancel.Visibility = Visibility.Hidden;
            // A null or empty name keeps userName empty and leaves the box unfilled.
            if (!string.IsNullOrEmpty(currentUserName))
            {
                userName = currentUserName;
                textBoxSiteUserName.Text = userName;
            }
        }

        /// <summary>
        /// Returns false after showing the error of the first rule that fails; with neither
        /// credential option checked, only the match and length rules apply.
        /// </summary>
        private bool Validate()
        {
            if (radioButtonUsePasswordCredential.IsChecked.Value)
            {
                if (string.IsNullOrEmpty(textBoxCurrentPassword.Password))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.ResetPwd_Error_CurPwdEmpty);
                    return false;
                }
            }
            else if (radioButtonUseDatabaseCredential.IsChecked.Value)
            {
                if (string.IsNullOrEmpty(textBoxDBUserName.Text)
                    || string.IsNullOrEmpty(textBoxDBPassword.Password))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.ResetPwd_Error_InvalidDBCred);
                    return false;
                }

            }

            // The mismatch rule is checked before length, so a too-short pair that also differs
            // reports the mismatch.
            if (textBoxNewPassword.Password != textBoxConfirmPassword.Password)
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdNotMatch);
                return false;
            }

            var password = textBoxConfirmPassword.Password;
            // Accepts 4 to 15 characters: "abc" (3) and any 16-character entry fail, while "abcd"
            // passes. Confirm equals new at this point, so measuring either field gives the same
            // result.
            if (password.Length < 4 || password.Length > 15)
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdPolicyNotMatch);
                return false;
            }
            return true;
        }

        private void btnResetPassword_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                bool result = false;
                // Picks the overload by credential mode; with neither mode checked, result stays
                // false and nothing further happens.
                if (radioButtonUsePasswordCredential.IsChecked.Value)
                {
                    result = ChangeUserPassword(textBoxCurrentPassword.Password, textBoxConfirmPassword.Password);
                }
                else if (radioButtonUseDatabaseCredential.IsChecked.Value)
                {
                    result = ChangeUserPassword(textBoxDBUserName.Text, textBoxDBPassword.Password, textBoxConfirmPassword.Password);
                }

                if (result)
                {
                    RSPAgentConsole.isPasswordChanged = true;
                    BELTARIAMessageBox.ShowInfo(this, GeneralResources.ResetPwd_Info_Successfully);
                    // allowClose must be true before DialogResult, whose close OnClosing would
                    // otherwise cancel, dropping the DialogResult.
                    allowClose = result;
                    this.DialogResult = true;
                    this.Close();
                    // Runs after Close. If the reset account equals the signed-in one under a
                    // case-sensitive comparison, the user must log on again.
                    string loginUser = AgentConsoleController.Instance.UserService.GetCurrentUser();
                    if(string.Compare(textBoxSiteUserName.Text, loginUser) == 0)
                    {
                        BELTARIAMessageBox.ShowInfo(GeneralResources.Password_Changed_App_Invalid);
                        // The console window, matched by its type name, is hidden rather than
                        // closed, and every other open window is closed before a new login form is
                        // shown.
                        foreach (Window window in System.Windows.Application.Current.Windows)
                        {
                            if (window.GetType().Name == "RSPAgentConsole")
                            {
                                window.Hide();
                            }
                            else
                            {
                                window.Close();
                            }

                        }
                        BELTARIALoginForm _loginForm = new BELTARIALoginForm();
                        _loginForm.Show();
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks the current password for userName, which follows the user name box. Returns false
        /// after the handler reports any exception. The channel is closed in finally on both
        /// success and failure, or aborted when the error faulted it.
        /// </summary>
        public bool ChangeUserPassword(string pwd, string newPwd)
        {
            RSPAgentServiceClient.IUserServiceChannel userService = null;
            try
            {
                // Initializes the service client before taking the UserService channel, which
                // finally then closes or aborts.
                AgentConsoleController.Instance.InitializeServiceClient();
                userService = AgentConsoleController.Instance.UserService;
                if (userService != null)
                {
                    return userService.ChangePasswordAgainstRSP(userName, pwd, newPwd);
                }
            }
            catch (FaultException<RSPAgentServiceClient.RSPFault> beltariaFaultEx)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(beltariaFaultEx);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                if (userService != null)
                {
                    if (userService.State == CommunicationState.Faulted)
                    {
                        userService.Abort();
                    }
                    else
                    {
                        userService.Close();
                    }
                }
            }
            // Reached when the channel was null or an exception has been handled.
            return false;
        }

        /// <summary>
        /// Uses the same channel handling as the other overload, but verifies the change with the
        /// given database account instead of the current password; userName is still the account
        /// being changed.
        /// </summary>
        public bool ChangeUserPassword(string dbUserName, string dbPwd, string newPwd)
        {
            RSPAgentServiceClient.IUserServiceChannel userService = null;
            try
            {
                AgentConsoleController.Instance.InitializeServiceClient();
                userService = AgentConsoleController.Instance.UserService;
                if (userService != null)
                {
                    return userService.ChangePasswordAgainstDatabase(userName, dbUserName, dbPwd, newPwd);
                }
            }
            catch (FaultException<RSPAgentServiceClient.RSPFault> beltariaFaultEx)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(beltariaFaultEx);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                if (userService != null)
                {
                    if (userService.State == CommunicationState.Faulted)
                    {
                        userService.Abort();
                    }
                    else
                    {
                        userService.Close();
                    }
                }
            }
            return false;
        }


        private void textBoxSiteUserName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Keeps userName in step with the box, so a name typed here overrides the one passed
            // to the constructor.
            userName = textBoxSiteUserName.Text;
        }


        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Set before base.OnClosing, so that Closing event handlers see the decision.
            e.Cancel = !allowClose;

            base.OnClosing(e);
        }

        private void FixedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //Load datasource host name from WCF service
            var dbConnectionConfig = AgentConsoleController.Instance.ConfigurationService.GetDatabaseConnectionConfig();
            // Selects the database type item whose content text equals the service's type name; if
            // none matches, the selection stays as it was.
            for (int i = 0; i < textBoxDBType.Items.Count; i++)
            {
                if (dbConnectionConfig.type.ToString() == ((System.Windows.Controls.ComboBoxItem)(textBoxDBType.Items[i])).Content.ToString())
                {
                    textBoxDBType.SelectedIndex = i;
                    break;
                }
            }
            textBoxDBServer.Text = dbConnectionConfig.server;
        }


        private void textBoxNewPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // The indicators only colour the rules and block nothing. Length turns green at 8
            // characters. The upper, lower and digit checks use char.IsUpper, IsLower and IsDigit,
            // which accept any Unicode character of that kind, not only A-Z and 0-9.
            string passwordString = textBoxNewPassword.Password;
            // policy checkers

            //Policy Check

            PasswordPolicyMinLength.Foreground = passwordString.Length >= 8 ? Brushes.Green : Brushes.Red;

            //"Password must include upper case [A - Z]"
            bool hasUpper = passwordString.Any(char.IsUpper);
            PasswordPolicyUppercase.Foreground = hasUpper ? Brushes.Green : Brushes.Red;

            //"Password must include lower case [a - z]"
            bool hasLower = passwordString.Any(char.IsLower);
            PasswordPolicyLowercase.Foreground = hasLower ? Brushes.Green : Brushes.Red;

            //1. "Password must include at least one number [0 - 9]"
            bool hasNumber = passwordString.Any(char.IsDigit);
            PasswordPolicyNumbers.Foreground = hasNumber ? Brushes.Green : Brushes.Red;      

    }
    private void textBoxNewPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            // An empty box has raised no PasswordChanged yet, so all four indicators are set to
            // red on focus.
            if (string.IsNullOrEmpty(textBoxNewPassword.Password))
            {
                PasswordPolicyMinLength.Foreground = Brushes.Red;
                PasswordPolicyUppercase.Foreground = Brushes.Red;
                PasswordPolicyLowercase.Foreground = Brushes.Red;
                PasswordPolicyNumbers.Foreground = Brushes.Red;
            }
        }
    }
}
