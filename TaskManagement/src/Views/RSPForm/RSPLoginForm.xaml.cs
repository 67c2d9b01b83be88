/*
 * Shows the login dialog, which passes the typed user name and password to the login view model. A
 * successful logon sets a flag and closes the dialog with a true result. A failed logon looks up
 * the user's password change date and the configured expiry period, and opens the reset-password
 * dialog when the password is older than that period. Closing the window without a successful
 * login closes every other open window. Pressing Enter anywhere in the window runs the same login
 * path as the button.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.TaskManagement.ViewModels;
using SeldeRex.Entities;
using JalteVel;
using System;
using System.Windows;
using System.Windows.Input;
using Button = JalteVel.Button;
using TextBox = System.Windows.Controls.TextBox;

namespace BELTARIA.TaskManagement.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPLoginForm.xaml
    /// </summary>
    public partial class RSPLoginForm : FixedWindow
    {
        private RSPLoginViewModel loginViewModel;
        /// <summary>
        /// OnClosed reads this flag to decide whether closing the login window should also close
        /// all other windows.
        /// </summary>
        private bool isLoginSuccess = false;

        public RSPLoginForm()
        {
            InitializeComponent();
            loginViewModel = new RSPLoginViewModel();
            DataContext = loginViewModel;

            //add event listener for Return/Enter key
            this.KeyDown += (sender, e) =>
            {
                if (e.Key == Key.Return)
                {
                    //simulate btnLogin_Click
                    LoginButton_Click(sender, null);
                }
            };
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (Application.Current.Windows.Count < 1)
            {
                Application.Current.Shutdown();
            }

            // After a cancelled or failed login, every remaining application window is closed as
            // well.
            if (!isLoginSuccess)
            {
                foreach (Window w in Application.Current.Windows)
                {
                    w.Close();
                }
            }
        }

        private void LoginButton_Click(object sender, RoutedEventArgs e)
        {
            btnLogin.Cursor = Cursors.Wait;

            // The view model's Password is updated only with a non-empty value, and Logon also
            // receives the raw password directly.
            if (!string.IsNullOrEmpty(txtPassword.Password))
            {
                loginViewModel.Password = txtPassword.Password;
            }

            // The user name is trimmed of surrounding whitespace, but the password is passed as
            // typed.
            LoginResult logonResult = loginViewModel.Logon(txtUserName.Text.Trim(), txtPassword.Password);
            if (logonResult == LoginResult.Success)
            {
                Application.Current.Exit += Current_Exit;

                //login succesfull, set this flag
                isLoginSuccess = true;

                DialogResult = true;
                Close();
            }
            else
            {
                //Password expiry check

                StudioUserEntity user = null;
                try
                {
                    using (StudioUserProvider sp = new StudioUserProvider())
                    {
                        user = sp.GetUserByName(loginViewModel.UserName);
                        DateTime pwdModifyDate = user.PasswordModifyDate;
                        using (GeneralSettingsProvider gp = new GeneralSettingsProvider())
                        {
                            // The setting is a string parsed as an unsigned day count. For
                            // example, with a setting of 90, a password changed 91 days ago gives
                            // TotalDays 91 > 90 and the reset dialog opens, while exactly 90.0
                            // days does not.
                            uint passExpDays = uint.Parse(gp.GetPasswordExpiryDays());
                            TimeSpan modifiedTimespan = DateTime.Now - pwdModifyDate;
                            if (modifiedTimespan.TotalDays > passExpDays)
                            {
                                RSPResetPasswordForm resetPasswordWnd = new RSPResetPasswordForm(loginViewModel.UserName);
                                resetPasswordWnd.Owner = this;
                                resetPasswordWnd.ShowDialog();
                                // The password box is cleared so that the next attempt has to use
                                // the new password.
                                txtPassword.Clear();
                            }
                        }
                    }
                }
                catch (PersistException pex)
                {
                    // Only PersistException is caught here: the user name goes to the debug log
                    // and a generic line to the error log, and the form stays open.
                    LogManager.Logger.Debug("Failed to get user, user name= {0}", pex, loginViewModel.UserName);
                    LogManager.Logger.Error("Failed to get user details.");
                }
            }

            // The cursor is restored on both paths, and on success the window has already been
            // closed by this point.
            btnLogin.Cursor = Cursors.Arrow;
        }

        private void Current_Exit(object sender, ExitEventArgs e)
        {
        }

        private void ForgotOrChangePassword_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            RSPResetPasswordForm resetPasswordWnd = new RSPResetPasswordForm(loginViewModel.UserName);
            resetPasswordWnd.Owner = this;
            resetPasswordWnd.ShowDialog();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A left-button press on the grid lets the user drag the window.
            if (e != null && e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void FixedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            txtUserName.Focus();
        }
    }
}
