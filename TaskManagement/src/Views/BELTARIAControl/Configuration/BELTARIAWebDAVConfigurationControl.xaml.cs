/*
 * Code-behind for the WebDAV configuration panel. It routes the connection test to the shared
 * ConfigurationViewModel and lets the user pick a certificate from a dialog.
 */
using BELTARIA.TaskManagement.ViewModels;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalteVel;

namespace BELTARIA.TaskManagement.Views.BELTARIAControl.Configuration
{
    /// <summary>
    /// Interaction logic for BELTARIAWebDAVConfigurationControl.xaml
    /// </summary>
    public partial class BELTARIAWebDAVConfigurationControl : UserControl
    {
        public BELTARIAWebDAVConfigurationControl()
        {
            InitializeComponent();

            ConfigurationViewModel vm = ConfigurationViewModel.Instance;
            // The command is bound on this control, so elements inside it that invoke
            // TestConnectionCommand reach the view model's execute and can-execute handlers.
            this.CommandBindings.Add(new CommandBinding(vm.TestConnectionCommand, vm.TestConnectionCommand.ExecutedEventHandler, vm.TestConnectionCommand.CanExecuteEventHandler));
        }

        void ListAllCertificates(object sender, RoutedEventArgs e)
        {
            // The dialog receives the serial number currently configured.
            CertificatesForm frm = new CertificatesForm(ConfigurationViewModel.Instance.StudioWebDAVConfiguration.WebDAVConfig.WebdavCertificateSerialNumber);
            if (frm.ShowDialog() == true)
            {
                // The selection is written back only when ShowDialog returns true, so cancelling
                // keeps the previous certificate.
                ConfigurationViewModel.Instance.UICertificate = frm.ViewModel.SelectedCertificate;
            }
        }
    }
}
