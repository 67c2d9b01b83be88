/*
 * Runs the log-on window: it binds a fresh BELTARIALoginViewModel, passes the typed password to it
 * and acts on the LoginResult from Logon. Expired or locked accounts go to the reset-password
 * dialog. A new user is made to change the password within 30 days of its last change, after which
 * a fresh login form is shown. Any other non-failed result opens the main console and registers a
 * log-off on application exit. The agent combo box either stores the chosen agent or opens the
 * agent list manager.
 */
using BELTARIA.Agent.Console.Views;
using BELTARIA.Agent.Console.Views.RSPForm;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELTARIA.Agent.Console.Views.BELTARIAForm
{
    /// <summary>
    /// Interaction logic for BELTARIALoginForm.xaml
    /// </summary>
    public partial class BELTARIALoginForm : FixedWindow
    {
        BELTARIALoginViewModel loginViewModel;
        // Constructor
        public BELTARIALoginForm()
        {
            InitializeComponent();
            loginViewModel = new BELTARIALoginViewModel();
            DataContext = loginViewModel;
            // Return anywhere in the window triggers log-on with null event args, which
            // LoginButton_Click never reads.
            this.KeyDown += (sender, e) =>
            {
                // Handle Key
                if (e.Key == Key.Return)
                {
                    LoginButton_Click(sender, null);
                }
            };
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Shuts the application down only when its window collection has become empty.
            if (System.Windows.Application.Current.Windows.Count < 1)
            {
                System.Windows.Application.Current.Shutdown();
            }
        }

        private void LoginButton_Click(object sender, RoutedEventArgs e)
        {
            this.btnLogin.Cursor = System.Windows.Input.Cursors.Wait;
            // An empty password box leaves the view model's Password unchanged from before.
            if (!string.IsNullOrEmpty(txtPassword.Password))
            {
                loginViewModel.Password = txtPassword.Password;
            }

            RSPAgentConsole consoleWindow = null;
            LoginResult loginResult = loginViewModel.Logon();

            // User password is expired. Forced to change password
            if (loginResult == LoginResult.IsPasswordExpired || loginResult == LoginResult.UserLocked)
            {
                // Both expired and locked results open the reset dialog for the entered user name,
                // and the password box is cleared once the dialog returns.
                var changePasswordWindow = new BELTARIAResetPasswordForm(loginViewModel.UserName);
                changePasswordWindow.Owner = consoleWindow;
                changePasswordWindow.ShowDialog();
                txtPassword.Clear();
            }
            else if (loginResult == LoginResult.Fail)
            {
                //continue
            }
            else
            {
                // Registered only on this path, so log-off at application exit follows a log-on
                // that got past the Fail, expired and locked results.
                System.Windows.Application.Current.Exit += Current_Exit;


                var IsNew = AgentConsoleController.Instance.UserService.IsUserNew();
                var ChangeDate = AgentConsoleController.Instance.UserService.GetPasswordModifyDate();
                // Age of the last password change; a change made 10 days ago gives a TotalDays of
                // about 10.
                var ChangeDifference = DateTime.Now - ChangeDate;
                if(IsNew)
                    {
                    
                    // A new user must change the password within 30 days of the last change: at 10
                    // days the change form opens, while at 45 days only a warning appears,
                    // formatted with 30.
                    if (ChangeDifference.TotalDays < 30)
                    {
                        var _changePasswordWindow = new RSPChangePasswordForm(AgentConsoleController.Instance.UserService.GetCurrentUser());
                        var Result = _changePasswordWindow.ShowDialog();
                        // After a confirmed change, a new login form replaces this one, so the
                        // user logs on again with the new password.
                        if (Result == true)
                        {
                            BELTARIALoginForm _loginForm = new BELTARIALoginForm();
                            this.Close();
                            _loginForm.Show();
                            
                        }
                        else
                        {
                            BELTARIAMessageBox.ShowWarning(GeneralResources.ChangePwd_Warning);
                        }
                    }
                    else
                    {
                        BELTARIAMessageBox.ShowWarning(string.Format(GeneralResources.AccountInvalid_Warning, 30));
                    }
                }
                else
                {
                    // The console becomes both the controller's current console and the
                    // application's main window before this form closes and the console is shown.
                    consoleWindow = new RSPAgentConsole();
                    AgentConsoleController.Instance.CurrentMainConsole = consoleWindow;
                    System.Windows.Application.Current.MainWindow = consoleWindow;//set login app's main window
                    this.Close();
                    consoleWindow.Show();
                }
            }
            this.btnLogin.Cursor = System.Windows.Input.Cursors.Arrow;
        }

        private void Current_Exit(object sender, ExitEventArgs e)
        {
            loginViewModel.LogOff();
        }

        private void ForgotOrChangePassword_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var changePasswordWindow = new BELTARIAResetPasswordForm(loginViewModel.UserName);
            changePasswordWindow.Owner = this;
            changePasswordWindow.ShowDialog();
        }

        // Drag the login window
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e != null && e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        // Manage BELTARIA Server List
        private void Agent_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Picking the manage entry opens the agent manager modally, clears the view model's
            // agent list and then moves the selection to the second-to-last item, for example
            // index 3 of 5.
            if (e.AddedItems != null && e.AddedItems.Count > 0 && (string)e.AddedItems[0] == GeneralResources.Login_AgentList_Manage)
            {
                BELTARIAManageBELTARIAAgentForm manageBELTARIAAgentListForm = new BELTARIAManageBELTARIAAgentForm();
                manageBELTARIAAgentListForm.Owner = this;
                manageBELTARIAAgentListForm.ShowDialog();
                if (loginViewModel != null)
                {
                    loginViewModel.AgentList = null;
                }
                JalteVel.ComboBox combobox = e.Source as JalteVel.ComboBox;
                combobox.SelectedIndex = combobox.Items.Count - 2;
            }
            else if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                // The chosen agent is the one the log-on connects to (the local agent's entry
                // names no configured server and selects the local agent).
                AgentConsoleController.Instance.AgentConsoleConfig.SelectAgent = (string)e.AddedItems[0];
            }
        }

        private void FixedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            txtUserName.Focus();
        }
    }
}
