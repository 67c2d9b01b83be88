/*
 * Code-behind for a WPF overview control whose click handlers act on system-status rows. They open
 * a company's last report as HTML, re-run a task through a wizard, open the configuration window
 * at a preset selection, and launch a healing wizard for a company with corrections. After a
 * wizard closes, the shared console data is reloaded through
 * RSPAgentConsoleData.Instance.RefreshData so the view shows the result. Failures are passed to
 * UIExceptionHandler, and service faults get their own handler.
 */
using BELTARIA.Agent.Console.Views.RSPWizard;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.ViewModels.Overview;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Agent.Console.Views.BELTARIAWizard;
using JalteVel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.BELTARIAControl.Overview
{
    /// <summary>
    /// Interaction logic for UISystemStatus.xaml
    /// </summary>
    public partial class UISystemStatus : UserControl
    {
        public UISystemStatus()
        {
            InitializeComponent();
        }
        private void ViewReport(object sender, RoutedEventArgs e)
        {
            // The row's company entity comes from the button's CommandParameter; a null parameter
            // makes the click do nothing.
            object param = ((System.Windows.Controls.Button)sender).CommandParameter;
            if (param != null)
            {
                Models.B1InstanceCompanyEntity entity = (Models.B1InstanceCompanyEntity)param;
                try
                {
                    ResultUtility.ViewHTMLReport(entity.LastSystemStatusReport);
                }
                catch (Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                }
            }
        }
        private void ReRunSSRTask(object sender, RoutedEventArgs e)
        {
            try
            {
                // ShowDialog is modal, so RefreshData runs only after the wizard closes; if the
                // lookup or the wizard throws, the refresh is skipped. The FaultException clause
                // must come before the general Exception clause to be reached.
                TaskWizardFactory.CreateWizard(AgentConsoleController.Instance.TaskService.GetTaskByGuid("0001290086")).ShowDialog();
                Models.RSPAgentConsoleData.Instance.RefreshData();
            }
            catch (System.ServiceModel.FaultException<BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        private void NavigateToConfigure(object sender, RoutedEventArgs e)
        {
            Window configurationForm = new BELTARIAConfigurationForm();
            configurationForm.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // Both selections are set on the shared configuration view model before ShowDialog, so
            // the form opens with them already chosen.
            ViewModels.RSPConfigurationViewModel.Instance.SelectedConfigIndex = 3;
            ViewModels.RSPConfigurationViewModel.Instance.RSPDatabaseConfiguration.SelectConfig = 2;
            configurationForm.ShowDialog();
        }

        private void RepairCorrectionIssue(object sender, RoutedEventArgs e)
        {
            try
            {
                // The as-cast yields null for any other parameter type, so the click does nothing.
                // Correction is a string parsed as an int, and only a count above zero goes on. A
                // non-numeric value throws here, and the outer catch only logs it.
                UIViewSystemStatusItem param = ((LinkButton)sender).CommandParameter as UIViewSystemStatusItem;
                if (param != null && int.Parse(param.Correction) > 0)
                {
                    // The company is looked up by id in the cached company list; if none matches,
                    // nothing happens.
                    var company = Models.RSPAgentConsoleData.Instance.CompanyEntities.FirstOrDefault(it => it.id == param.Entity.ID);
                    if (company != null)
                    {
                        try
                        {
                            // Errors from the healing wizard are shown to the user by the inner
                            // catches rather than only logged.
                            TaskWizardFactory.FireHealingWizard(company, null);
                            Models.RSPAgentConsoleData.Instance.RefreshData();
                        }
                        catch (System.ServiceModel.FaultException<BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault> ex)
                        {
                            UIExceptionHandler.HandleRSPServiceFaultException(ex);
                        }
                        catch (Exception ex)
                        {
                            UIExceptionHandler.HandleUIException(ex);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error(ex);
            }

        }
    }
}
