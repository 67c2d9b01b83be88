/*
 * Changes the password of the user name given at construction. Validate requires both password
 * boxes to be filled and equal, and only then is the new password passed to StudioUserManager. The
 * dialog closes with DialogResult true only when that call reports success. While the user types,
 * four policy labels turn green or red for length, uppercase, lowercase and digits; Validate
 * checks only presence and equality and does not read these colors.
 */
using BELTARIA.Agent.Console.Globalization;
using JalteVel;
using BELTARIA.TaskManagement.Models;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BELTARIA.TaskManagement.Views.BELTARIAForm
{
    /// <summary>
    /// Provides interaction logic for BELTARIAChangePasswordForm.xaml
    /// </summary>
    public partial class BELTARIAChangePasswordForm : FixedWindow
    {
        /// <summary>
        /// Stays empty when the constructor receives null or an empty string, and that empty name
        /// is what ChangePassword then receives.
        /// </summary>
        private string userName = string.Empty;
        public BELTARIAChangePasswordForm(string currentUserName)
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(currentUserName))
            {
                userName = currentUserName;
            }
        }

        private bool Validate()
        {
            if (string.IsNullOrEmpty(textBoxNewPassword.Password) ||
                string.IsNullOrEmpty(textBoxConfirmPassword.Password))
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdMissing);
                return false;
            }

            // String inequality is ordinal and case-sensitive, so "Abc" and "abc" count as a
            // mismatch.
            if (textBoxNewPassword.Password != textBoxConfirmPassword.Password)
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdNotMatch);
                return false;
            }
            return true;
        }

        private void btnChangePassword_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                bool isChanged = false;
                // The confirm box is used, which after Validate holds the same text as the
                // new-password box.
                isChanged = ChangeUserPassword(textBoxConfirmPassword.Password);
                // On false the dialog stays open and no message is shown here.
                if (isChanged)
                {
                    BELTARIAMessageBox.ShowInfo(this, GeneralResources.ResetPwd_Info_Successfully);
                    this.DialogResult = true;
                    this.Close();
                }
            }

        }

        /// <summary>
        /// A new StudioUserManager is created on each call and its result is returned unchanged.
        /// </summary>
        public bool ChangeUserPassword(string newPassword)
        {
            StudioUserManager studioUserManager = new StudioUserManager();
            return studioUserManager.ChangePassword(userName, newPassword);

        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void textBoxNewPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            string password = textBoxNewPassword.Password;

            // Validate the password against the policy criteria
            PasswordPolicyMinLength.Foreground = password.Length >= 8 ? Brushes.Green : Brushes.Red;
            // char.IsUpper, IsLower and IsDigit use Unicode categories, so non-ASCII letters and
            // digits also turn these labels green.
            PasswordPolicyUppercase.Foreground = password.Any(char.IsUpper) ? Brushes.Green : Brushes.Red;
            PasswordPolicyLowercase.Foreground = password.Any(char.IsLower) ? Brushes.Green : Brushes.Red;
            PasswordPolicyNumbers.Foreground = password.Any(char.IsDigit) ? Brushes.Green : Brushes.Red;
        }

        private void textBoxNewPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            // Marks every rule red when focus arrives on an empty box, because PasswordChanged has
            // not fired yet to set the colors.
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
