using BELTARIA.Agent.Console.Globalization;
using BELTARIA.TaskManagement.ViewModels;
using JalteVel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELTARIA.TaskManagement.Views.RSPForm
{
    /// <summary>
    /// The configuration pages (General, Account, Databases, WebDAV, Reporting); the page opened is
    /// the view model's SelectedConfigIndex. Leaving a page or the window with unsaved edits asks
    /// to save them.
    /// </summary>
    public partial class RSPConfigurationForm : FixedWindow
    {
        private readonly ConfigurationViewModel configurationViewModel = ConfigurationViewModel.Instance;

        public RSPConfigurationForm()
        {
            InitializeComponent();
            DataContext = configurationViewModel;
        }

        private void FixedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            configurationViewModel.RefreshConfiguration();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (configurationViewModel.SaveConfigurationWithoutPrompt())
                BELTARIAMessageBox.ShowInfo(GeneralResources.Config_Info_SaveSuccess);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs before another page takes focus: on Yes a failed save keeps the page; on any other
        /// answer the page's edits are dropped.
        /// </summary>
        private void tabConfig_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TabItem newTab = e.NewFocus as TabItem;
            if (newTab != null && tabConfig.Items.Contains(newTab) && tabConfig.SelectedItem != newTab)
            {
                UIConfigType type = configurationViewModel.SelectedConfigType;
                if (configurationViewModel.IsConfigChanged(type))
                {
                    if (BELTARIAMessageBox.ShowQuestion(GeneralResources.Config_Confirm_Save) == WPFMessageBoxResult.Yes)
                        e.Handled = !configurationViewModel.SaveConfigurationWithoutPrompt();
                    else
                        configurationViewModel.RefreshConfiguration(type, false);
                }
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            UIConfigType type = configurationViewModel.SelectedConfigType;
            if (configurationViewModel.IsConfigChanged(type))
            {
                WPFMessageBoxResult result = BELTARIAMessageBox.ShowQuestion(this, GeneralResources.Config_Confirm_Save);
                if (result == WPFMessageBoxResult.Yes)
                    e.Cancel = !configurationViewModel.SaveConfigurationWithoutPrompt();
                else
                    configurationViewModel.RefreshConfiguration(type, false);
            }
        }
    }
}
