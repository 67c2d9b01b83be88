/*
 * Runs a single selected task through its wizard dialog. CanExecute allows this only on the tab at
 * index 1, for a list holding exactly one task item. That task must be Active, or an Inactive
 * system task whose IsSystemTask parameter is a Boolean set to true. Executed first checks through
 * CheckCompanyConfig that at least one configured company is monitored and applies an extra
 * configuration check to one specific task guid. It then opens the wizard built for the task as a
 * modal dialog and refreshes the results list after the dialog closes.
 */
using System;
using System.Collections;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Views.RSPWizard;
using JalteVel;
using System.Collections.Generic;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.ViewModels.Commands.Task
{
    public class RunTaskCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e != null && e.Parameter != null)
            {
                try
                {
                    if (AgentConsoleController.Instance.CurrentMainConsole.rspMainControl.mainTabControl.SelectedIndex != 1)
                    {
                        e.CanExecute = false;
                        return;
                    }
                    
                    IList iList = e.Parameter as IList;
                    // Zero items, or more than one, disable the command; the wizard handles one
                    // task at a time.
                    if (iList == null || iList.Count != 1 ) 
                    {
                        e.CanExecute = false;
                        return;
                    }
                    // This direct cast throws if the item is not a task item, and the catch below
                    // then disables the command.
                    var task = ((UITaskItem)iList[0]).Task;
                    if (task == null)
                    {
                        e.CanExecute = false;
                        return;
                    }

                    // An inactive system task can still run when it carries a Boolean IsSystemTask
                    // parameter whose value parses to true. Example: the value "True" enables it,
                    // while "false" falls through to the Active check, which fails for an inactive
                    // task and gives false. A value that Boolean.Parse rejects throws and ends in
                    // the catch.
                    if (task.category == BELTARIA.Agent.Console.RSPAgentServiceClient.TaskCategory.System
                        && task.status == BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus.Inactive)
                    {
                        ParameterEntity param = task.parameters.FirstOrDefault(it => it.name == "IsSystemTask");
                        if (param != null && param.type == ParameterType.Boolean && Boolean.Parse(param.value))
                        {
                            e.CanExecute = true;
                            return;
                        }
                    }

                    if (task.status == BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus.Active)
                    {
                        e.CanExecute = true;
                        return;
                    }

                    e.CanExecute = false;
                    return;
                }
                catch (Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                    e.CanExecute = false;
                }
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e != null && e.Parameter != null)
            {
                try
                {
                    IList iList = e.Parameter as IList;
                    // The company check runs before the task is read; if it fails, the user has
                    // already seen an error and nothing opens.
                    if (CheckCompanyConfig())
                    {
                        BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity task = ((UITaskItem)iList[0]).Task;
                        if (task != null)
                        {
                            // This one task guid needs the sldEnable flag from GetSLDConfig to be
                            // set; otherwise an error is shown and no wizard opens.
                            if (task.guid == "0002578688" && !AgentConsoleController.Instance.ConfigurationService.GetSLDConfig().sldEnable)
                            {
                                BELTARIAMessageBox.ShowError(GeneralResources.Bckp_HANABackupsSLDConfErr);
                                return;
                            }
                            System.Windows.Window wizard = TaskWizardFactory.CreateWizard(task);
                            // ShowDialog blocks until the wizard closes, so the refresh below runs
                            // only afterwards.
                            wizard.ShowDialog();
                            
                            BELTARIAResultsListViewModel.Instance.RefreshResultList();
                        }
                    }

                    
                    
                }

                catch (Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                }

            }
        }

        /// <summary>
        /// Returns true only when the configuration lists at least one company and at least one of
        /// them is monitored. A null or empty list, or a list with no monitored company, shows the
        /// same no-company error and returns false. A failure is reported and also gives false, and
        /// the configuration channel is disposed in the finally block.
        /// </summary>
        private bool CheckCompanyConfig()
        {
            IConfigurationServiceChannel configurationService = null;
            try
            {
                configurationService = AgentConsoleController.Instance.ConfigurationService;
                var companies = configurationService.GetCompaniesConfig().companies;
                if (companies == null || companies.Count == 0)
                {
                    BELTARIAMessageBox.ShowError(AgentConsoleController.Instance.CurrentMainConsole, GeneralResources.TaskDetail_Error_NoCompany);
                    return false;
                }
                else
                {
                    bool monitorable = false;
                    foreach (var company in companies)
                    {
                        if (company.IsMonitored)
                        {
                            monitorable = true;
                            break;
                        }
                    }

                    if (!monitorable)
                    {
                        BELTARIAMessageBox.ShowError(AgentConsoleController.Instance.CurrentMainConsole, GeneralResources.TaskDetail_Error_NoCompany);
                        return false;
                    }

                    return true;

                }


            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return false;

            }
            finally
            {
                if (configurationService != null)
                {
                    configurationService.Dispose();
                }
            }
        }


    }
}
