/*
 * A dialog that sets a new password for a named user, proving authority either with that user's
 * current password or with a database login chosen by two radio buttons. Validate checks the
 * chosen credentials and that the new password and its confirmation match and are 4 to 15
 * characters long. btnResetPassword_Click then calls the matching ChangeUserPassword overload,
 * which passes userName to a new StudioUserManager. The allowClose field and OnClosing can keep
 * the window open until a reset succeeds. If the changed user is the one logged in, the user is
 * logged out after the dialog closes.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.TaskManagement.Models;
using System.Windows;
using BELTARIA.TaskManagement.ViewModels;
using BELTARIA.TaskManagement.ViewModels.Config;
using BELTARIA.TaskManagement.Views.Util;
using JalteVel;
using System;
using System.Linq;

namespace BELTARIA.TaskManagement.Views.RSPForm
{
    /// <summary>
    /// RSPResetPasswordForm.xaml 的交互逻辑
    /// </summary>
    public partial class RSPResetPasswordForm : FixedWindow
    {
        /// <summary>
        /// Read by OnClosing: while false, every attempt to close the window is cancelled.
        /// </summary>
        private bool allowClose;
        /// <summary>
        /// The target account for both ChangeUserPassword overloads. It follows the site user name
        /// box through textBoxSiteUserName_TextChanged.
        /// </summary>
        private string userName = string.Empty;

        /// <summary>
        /// Chains to the two-argument constructor with allowClose true, so this form can be closed
        /// freely.
        /// </summary>
        public RSPResetPasswordForm(string currentUserName)
            : this(currentUserName, true)
        {

        }

        public RSPResetPasswordForm(string currentUserName, bool allowClose)
        {
            InitializeComponent();
            this.allowClose = allowClose;
            // The cancel button is collapsed for both constructors, so btnCancel_Click is not
            // reachable from that button as the window is built here.
            this.btnCancel.Visibility = Visibility.Collapsed;

            // A null or empty name leaves userName empty and the box blank for the user to fill
            // in.
            if (!String.IsNullOrEmpty(currentUserName))
            {
                this.userName = currentUserName;
                this.textBoxSiteUserName.Text = this.userName;
            }
        }

        private Boolean Validate()
        {
            // Only the checked mode's fields are required. If neither radio button is checked, no
            // credential is checked and only the new-password rules apply.
            if (this.radioButtonUsePasswordCredential.IsChecked.Value)
            {
                if (String.IsNullOrEmpty(textBoxCurrentPassword.Password))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.ResetPwd_Error_CurPwdEmpty);
                    return false;
                }
            }
            else if (this.radioButtonUseDatabaseCredential.IsChecked.Value)
            {
                if (String.IsNullOrEmpty(textBoxDBUserName.Text) || String.IsNullOrEmpty(textBoxDBPassword.Password))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.ResetPwd_Error_InvalidDBCred);
                    return false;
                }
            }

            // The match is checked first, so a mismatch reports that even when the length is also
            // wrong.
            if (textBoxNewPassword.Password != textBoxConfirmPassword.Password)
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdNotMatch);
                return false;
            }
            else
            {
                string newPassword = textBoxConfirmPassword.Password;
                // The length limits are inclusive: "abcd" (4) and a 15-character password pass,
                // while "abc" or 16 characters fail. The coloured indicators are not consulted
                // here.
                if (newPassword.Length < 4 || newPassword.Length > 15)
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_PwdPolicyNotMatch);
                    return false;
                }
                return true;
            }
        }
        private void btnResetPassword_Click(object sender, RoutedEventArgs e)
        {
            if (this.Validate())
            {
                Boolean modifyPwdResult = false;
                // The checked radio button chooses the overload. Only the current-password path
                // shows a failure message here. With either path, a false result keeps the dialog
                // open.
                if (this.radioButtonUsePasswordCredential.IsChecked.Value)
                {
                    modifyPwdResult = ChangeUserPassword(this.textBoxCurrentPassword.Password, textBoxConfirmPassword.Password);
                    if (!modifyPwdResult)
                    {
                        BELTARIAMessageBox.ShowError(GeneralResources.ResetPwd_Info_Failed);
                    }
                }
                else if (this.radioButtonUseDatabaseCredential.IsChecked.Value)
                {
                    modifyPwdResult = ChangeUserPassword(this.textBoxDBUserName.Text, this.textBoxDBPassword.Password, textBoxConfirmPassword.Password);
                }

                if (modifyPwdResult)
                {
                    // Passing this as owner shows the message over the still-open dialog, before
                    // it closes.
                    BELTARIAMessageBox.ShowInfo(this, GeneralResources.ResetPwd_Info_Successfully);
                    // allowClose must be set before DialogResult, whose close OnClosing would otherwise
                    // cancel when the dialog was opened with allowClose false; a cancelled close drops
                    // the DialogResult.
                    this.allowClose = modifyPwdResult;
                    this.DialogResult = true;
                    this.Close();
                    // The check runs after the dialog has closed, comparing exactly and
                    // case-sensitively with the logged-in name, so only a reset of one's own
                    // password logs the user out.
                    StudioUserManager dataManager = new StudioUserManager();
                    if (string.Compare(this.userName, dataManager.GetLoginUserName()) == 0)
                    {
                        BELTARIAMessageBox.ShowInfo(GeneralResources.Password_Changed_App_Invalid);
                        BELTARIALoginUtil.logoutUser(userName);
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Creates a new StudioUserManager for each call and changes userName's password, using the
        /// current password as proof.
        /// </summary>
        public bool ChangeUserPassword(string password, string newPassword)
        {
            StudioUserManager dataManager = new StudioUserManager();
            return dataManager.ChangePassword(this.userName, password, newPassword);
        }

        /// <summary>
        /// Takes no current password for the target user. The database user name and password are
        /// passed along with userName and the new password.
        /// </summary>
        public bool ChangeUserPassword(string dbUserName, string dbPassword, string newPassword)
        {
            StudioUserManager dataManager = new StudioUserManager();
            return dataManager.ChangePassword(this.userName, dbUserName, dbPassword, newPassword);
        }

        /// <summary>
        /// Keeps userName equal to whatever is in the box, so editing it changes which account is
        /// reset.
        /// </summary>
        private void textBoxSiteUserName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.userName = this.textBoxSiteUserName.Text;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Applies to every way of closing, including the title bar and btnCancel_Click. With
            // allowClose false, only the success path, which sets it to true, can close the
            // window.
            e.Cancel = !allowClose;
            base.OnClosing(e);
        }

        // Perform all 'AfterLoaded' initial assignments in this handler.
        private void FixedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Reads the configured database server on each load, for the database-credential
            // fields.
            UIDatabaseConfig uiDbConfig = ViewModels.ConfigurationViewModel.Instance.StudioDatabaseConfiguration;
            this.textBoxDBServer.Text = uiDbConfig.DataBase_Server;
        }
        
        /// <summary>
        /// Recolours four indicators on every keystroke, for at least 8 characters, an uppercase
        /// letter, a lowercase letter and a digit. They are only visual, and Validate applies its
        /// own 4-to-15 length rule.
        /// </summary>
        private void textBoxNewPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            string password = textBoxNewPassword.Password;

            // Check for password policy
            PasswordPolicyMinLength.Foreground = password.Length >= 8 ? System.Windows.Media.Brushes.Green : System.Windows.Media.Brushes.Red;
            bool containsUppercase = password.Any(char.IsUpper);
            PasswordPolicyUppercase.Foreground = containsUppercase? System.Windows.Media.Brushes.Green : System.Windows.Media.Brushes.Red;
            bool containsLowercase = password.Any(char.IsLower);
            PasswordPolicyLowercase.Foreground = containsLowercase ? System.Windows.Media.Brushes.Green : System.Windows.Media.Brushes.Red;
            bool containsDigit = password.Any(char.IsDigit);
            PasswordPolicyNumbers.Foreground = containsDigit ? System.Windows.Media.Brushes.Green : System.Windows.Media.Brushes.Red;
        }

        /// <summary>
        /// PasswordChanged has not fired yet for an empty box, so focusing it marks all four rules
        /// as unmet.
        /// </summary>
        private void textBoxNewPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(textBoxNewPassword.Password))
            {
                PasswordPolicyMinLength.Foreground = System.Windows.Media.Brushes.Red;
                PasswordPolicyUppercase.Foreground = System.Windows.Media.Brushes.Red;
                PasswordPolicyLowercase.Foreground = System.Windows.Media.Brushes.Red;
                PasswordPolicyNumbers.Foreground = System.Windows.Media.Brushes.Red;
            }
        }
    }
}
