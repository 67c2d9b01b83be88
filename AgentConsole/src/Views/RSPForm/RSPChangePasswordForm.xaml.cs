/*
 * Lets a user replace a temporary password at first login. Typing in the new-password box recolors
 * four hint labels from local checks, which only guide the user. Clicking change validates in a
 * fixed order: non-empty, matching, then the server-side password policy. Only after all three
 * pass is the change sent through the user service. On success an info message is shown and the
 * window closes with DialogResult true; on failure an error is shown or the UI exception handler
 * deals with it, and the window stays open.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using JalteVel;
using System.ServiceModel;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Globalization;
using System.Security.Permissions;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// RSP user change temporary password
    /// </summary>
    public partial class RSPChangePasswordForm : FixedWindow
    {
        /// <summary>
        /// The user whose password is checked and changed; the constructor sets it once.
        /// </summary>
        string userName = string.Empty;
        
        /// <summary>
        /// RSPChangePassword constructor
        /// </summary>
        public RSPChangePasswordForm(string currentUserName)
        {
            InitializeComponent();
            userName = currentUserName;         
        }       

        /// <summary>
        /// Event fired when user click change password button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangePassword_Click(object sender, RoutedEventArgs e)
        {
            //Check password is validated.
            if (ValidatePassword() && ChangeUserPassword(textBoxConfirmPassword.Password))
            {
                // Reached only when both validation and the service call return true; DialogResult
                // true tells the caller of ShowDialog that the change succeeded.
                BELTARIAMessageBox.ShowInfo(this, GeneralResources.ResetPwd_Info_Successfully);
                DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// Event fired when user click cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Validate the password policy
        /// </summary>
        /// <returns></returns>
        private bool ValidatePassword()
        {
            //Check when password is empty
            if (String.IsNullOrEmpty(textBoxNewPassword.Password) || String.IsNullOrEmpty(textBoxConfirmPassword.Password))
            {
                // The cheap local checks come first, so the policy service is only called for
                // non-empty, matching input.
                BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdMissing);
                return false;
            }

            //Check when two password is not matched.
            if (textBoxNewPassword.Password != textBoxConfirmPassword.Password)
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdNotMatch);
                return false;
            }

            //Check the password policy
            if (!AgentConsoleController.Instance.UserService.CheckPasswordPolicy(userName, textBoxNewPassword.Password))
            {
                // The service decides the real policy, so a password whose hint labels are all
                // green can still fail here.
                BELTARIAMessageBox.ShowError(GeneralResources.Validation_Error_PasswordPolicy);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Change user password
        /// </summary>
        /// <param name="newPwd">new password</param>
        /// <returns>whether success</returns>
        public bool ChangeUserPassword(string newPwd)
        {
            IUserServiceChannel userService = null;
            try
            {
                // The client is initialized before UserService is read, and the finally block
                // closes the channel whatever the outcome.
                AgentConsoleController.Instance.InitializeServiceClient();
                userService = AgentConsoleController.Instance.UserService;
                if (userService != null)
                {
                    //Change user's temporary password
                    return userService.ChangePasswordFirstLogin(userName, newPwd);
                }
            }
            catch (FaultException<RSPFault> fe)
            {
                //Handled RSPAgentKernel FaultException
                UIExceptionHandler.HandleRSPServiceFaultException(fe);
            }
            catch (Exception ex)
            {
                //Handled General Exception
                UIExceptionHandler.HandleUIException(ex);
            }
            // close the service client connection
            finally 
            {
                if (userService != null) 
                { 
                    userService.Close(); 
                } 
            }

            // Returned when the service is null or an exception was handled above, so the caller
            // only ever sees false, never the exception.
            return false;
        }

        private void textBoxNewPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Example: "Abc12345" turns all four hints green, while "abc" turns only the lowercase
            // hint green and leaves length, uppercase and digit red.
            string password = textBoxNewPassword.Password;

            // Check each policy and change color accordingly
            PasswordPolicyMinLength.Foreground = password.Length >= 8 ? Brushes.Green : Brushes.Red;
            bool hasUpper = password.Any(char.IsUpper);
            PasswordPolicyUppercase.Foreground = hasUpper ? Brushes.Green : Brushes.Red;
            bool hasLower = password.Any(char.IsLower);
            PasswordPolicyLowercase.Foreground = hasLower ? Brushes.Green : Brushes.Red;
            bool hasNumber = password.Any(char.IsDigit);
            PasswordPolicyNumbers.Foreground = hasNumber ? Brushes.Green : Brushes.Red;
        }

        private void textBoxNewPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            // An empty box fails every rule, so on focus all hints show red even before any typing
            // fires PasswordChanged.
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
