/*
 * Hosts the configuration window over the shared RSPConfigurationViewModel singleton. The window
 * binds it as DataContext and wires it to a message service, the language-change event and the
 * save command. The add, edit and delete buttons either open user dialogs or call the user
 * service, and then refresh the user configuration. Leaving a tab or closing the window first asks
 * whether to save unsaved changes, and then saves or hands back to the view model. A language
 * change reloads the main console and then rebuilds this window from its XAML.
 */
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace BELTARIA.Agent.Console.Views.BELTARIAForm
{
    /// <summary>
    /// Interaction logic for BELTARIAConfigurationForm.xaml
    /// </summary>
    public partial class BELTARIAConfigurationForm : FixedWindow
    {
        /// <summary>
        /// Holds RSPConfigurationViewModel.Instance, so its state persists after this window
        /// closes; OnClosed resets the tab selections for that reason.
        /// </summary>
        RSPConfigurationViewModel configurationViewModel;

        public BELTARIAConfigurationForm()
        {
            InitializeComponent();

            RSPConfigurationViewModel cfg = RSPConfigurationViewModel.Instance;
            this.configurationViewModel = cfg;
            DataContext = cfg;

            //initialize messge service
            cfg.MessageService = new MessageService(this);

            // Subscribed here and removed in OnClosing, so a closed form stops reacting to
            // language changes raised through the singleton.
            configurationViewModel.OnLanguageChanged += new LanguageChangedHandler(configurationViewModel_OnLanguageChanged);

            // Binds the view model's save command to this window, using the command's own executed
            // and can-execute handlers.
            this.CommandBindings.Add(
                new System.Windows.Input.CommandBinding(
                    configurationViewModel.SaveConfigurationCommand,
                    configurationViewModel.SaveConfigurationCommand.ExecutedEventHandler,
                    configurationViewModel.SaveConfigurationCommand.CanExecuteEventHandler));
        }

        public override void Reload()
        {
            // Names registered by the earlier load are unregistered first, since loading the same
            // XAML again registers them once more and WPF rejects a name already registered in the
            // scope.
            this.UnregisterName("tabConfig");
            this.UnregisterName("usersGrid");
            Resources.Clear();
            System.Uri resourceLocater = new System.Uri("/AgentConsole;component/src/views/beltariaform/beltariaconfigurationform.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
            InitializeComponent();
            base.Reload();
        }

        /// <summary>
        /// Stores the new language in the console configuration, reloads the main console, then
        /// reloads this window.
        /// </summary>
        void configurationViewModel_OnLanguageChanged(string language)
        {
            AgentConsoleController.Instance.AgentConsoleConfig.Language = language;
            AgentConsoleController.Instance.CurrentMainConsole.Reload();
            this.Reload();
        }

        private void NewUser_Click(object sender, RoutedEventArgs e)
        {
            ShowUserForm(new RSPForm.RSPNewUserForm());
        }

        /// <summary>
        /// The user form opened with a user edits that user (its password only through a reset).
        /// </summary>
        private void EditUser_Click(object sender, RoutedEventArgs e)
        {
            var user = usersGrid.SelectedItem as RSPAgentServiceClient.UserEntity;
            if (user != null)
            {
                ShowUserForm(new RSPForm.RSPNewUserForm(user));
            }
        }

        private void DeleteUser_Click(object sender, RoutedEventArgs e)
        {
            var user = usersGrid.SelectedItem as RSPAgentServiceClient.UserEntity;
            // Returns without deleting when nothing is selected or when the confirmation gets any
            // answer but Yes.
            if (user == null || BELTARIAMessageBox.ShowQuestion(this, string.Format(Globalization.GeneralResources.Confirm_Delete_User, user.name)) != WPFMessageBoxResult.Yes)
            {
                return;
            }
            try
            {
                AgentConsoleController.Instance.UserService.DeleteUser(user.name);
            }
            catch (System.ServiceModel.FaultException<RSPAgentServiceClient.RSPFault> ex)
            {
                Utility.UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                Utility.UIExceptionHandler.HandleUIException(ex);
            }
            // Runs after both a successful delete and a handled failure, so the grid is refreshed
            // either way.
            configurationViewModel.RefreshConfiguration(UIConfigType.User, true);
        }

        /// <summary>
        /// Shows the form modally, owned by this window; the user list is refreshed only when the
        /// dialog returns true.
        /// </summary>
        private void ShowUserForm(Window form)
        {
            form.Owner = this;
            if (form.ShowDialog() == true)
            {
                configurationViewModel.RefreshConfiguration(UIConfigType.User, true);
            }
        }

        private void FixedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            configurationViewModel.RefreshConfiguration();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // The tab index is shifted by one into UIConfigType, so index 0 checks type 1 and
            // index 2 checks type 3.
            if (configurationViewModel.IsConfigChanged((UIConfigType)(configurationViewModel.SelectedConfigIndex + 1)))
            {
                WPFMessageBoxResult result = BELTARIAMessageBox.ShowQuestion(this, Globalization.GeneralResources.Config_Confirm_Save);
                if (result == WPFMessageBoxResult.Yes)
                {
                    // A failed save cancels the close, which keeps the window open with the edits
                    // still in it.
                    e.Cancel = !configurationViewModel.SaveConfigurationWithoutPrompt();
                }
                else if(result == WPFMessageBoxResult.No) {
                    // Answering No calls updateSLDConfigOnClosing and refreshes all configuration;
                    // any other answer leaves e.Cancel untouched, and the window closes.
                    configurationViewModel.updateSLDConfigOnClosing();
                    configurationViewModel.RefreshConfiguration();
                }
            }

            configurationViewModel.OnLanguageChanged -= configurationViewModel_OnLanguageChanged;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Reset Tab config after close
            configurationViewModel.RSPDatabaseConfiguration.SelectConfig = 0;
            configurationViewModel.BELTARIAChannelConfiguration.SelectConfig = 0;
            configurationViewModel.BELTARIAAccountConfiguration.SelectConfig = 0;
        }

        private void tabConfig_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var newtab = e.NewFocus as System.Windows.Controls.TabItem;

            var tabl = sender as System.Windows.Controls.TabControl;

            // Acts only when focus moves to a different tab item of this tab control, which
            // happens before the selection changes.
            if (newtab != null && tabl != null && tabl.Items.Contains(newtab) && tabl.SelectedItem != newtab)
            {
                // The selection has not changed yet, so SelectedIndex still names the tab being
                // left, and its type (index plus one) is the one checked for unsaved edits.
                UIConfigType newConfigType = (UIConfigType)(tabConfig.SelectedIndex + 1);
                OnTabChanging(e, newConfigType);
            }
        }

        /// <summary>
        /// Uses the same save prompt as OnClosing. Yes saves and marks the focus event handled when
        /// saving fails, which in WPF stops focus from moving. Any other answer calls
        /// updateSLDConfigOnClosing and refreshes only the given type, with false as the second
        /// argument.
        /// </summary>
        private void OnTabChanging(InputEventArgs e, UIConfigType newConfigType)
        {
            var viewModle = RSPConfigurationViewModel.Instance;
            if (viewModle.IsConfigChanged(newConfigType))
            {
                if (BELTARIAMessageBox.ShowQuestion(Globalization.GeneralResources.Config_Confirm_Save) == WPFMessageBoxResult.Yes)
                {
                    e.Handled = !viewModle.SaveConfigurationWithoutPrompt();
                }
                else
                {
                    viewModle.updateSLDConfigOnClosing();
                    viewModle.RefreshConfiguration(newConfigType, false);
                }
            }
        }
    }
}
