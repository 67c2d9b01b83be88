using BELTARIA.Agent.Console.Views.RSPWizard;
using System;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.BELTARIAWizard;

namespace BELTARIA.Agent.Console.Views.BELTARIAControl.Overview
{
    /// <summary>
    /// Interaction logic for UISoftwareUpgradeStatus.xaml
    /// </summary>
    public partial class UISoftwareUpgradeStatus : UserControl
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public UISoftwareUpgradeStatus()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This method navigates to DownLoad Page.
        /// </summary>
        /// <param name="sender">Object information</param>
        /// <param name="e">Routed Event information</param>
        private void NavigateToDownloadPage(object sender, RoutedEventArgs e)
        {
            AgentConsoleController.Instance.CurrentMainConsole.NavigateDownloadAndUploadPage();
        }

        /// <summary>
        /// This method retrieves the tasks.
        /// </summary>
        /// <param name="sender">Object information</param>
        /// <param name="e">Routed Event information</param>
        private void RetriveTasks(object sender, RoutedEventArgs e)
        {
            // The wizard runs inside the try too, so faults raised while it is open are handled
            // here as well.
            try
            {
                // The task is always looked up by this fixed key, whatever row was clicked.
                var task = AgentConsoleController.Instance.TaskService.GetTaskByGuid("0001290087");
                TaskWizardFactory.CreateWizard(task).ShowDialog();
            }
            catch (System.ServiceModel.FaultException<BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault> fe)
            {
                // The typed fault clause must stay above the general one, which would otherwise
                // take service faults too.
                Utility.UIExceptionHandler.HandleRSPServiceFaultException(fe);
            }
            catch (Exception ex)
            {
                Utility.UIExceptionHandler.HandleUIException(ex);
            }
        }
    }
}
