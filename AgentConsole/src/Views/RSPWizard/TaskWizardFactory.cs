/*
 * Opens the console's wizards as modal dialogs owned by the current main console, and passes any
 * failure to UIExceptionHandler. CreateWizard refreshes the console data and then picks a wizard
 * class from the task's category. The retrieve and result-upload launchers fetch their task from
 * the task service by a fixed GUID and go through CreateWizard. CreateInitializationWizard returns
 * a wizard on manual request, or when the model asks for one and fails validation; otherwise it
 * returns null.
 */
using BELTARIA.Agent.Console.Views.BELTARIAWizard;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using System;
using System.ServiceModel;
using System.Windows;
using BELTARIA.Agent.Console.Models;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard
{
    public class TaskWizardFactory
    {
        /// <summary>
        /// Launch a ‘Retrieve Task Execution Wizard’ wizard, with task ‘Retrieve Data from Solutions’ selected and ready for execution.
        /// </summary>
        public static void FireRetrieveTaskWizard()
        {
            // The service is read outside the try, so a failure here is not handled by this
            // method.
            ITaskServiceChannel taskService = AgentConsoleController.Instance.TaskService;
            try
            {
                // Get task 'Retrieve Data from Solutions' 
                Window window = CreateWizard(taskService.GetTaskByGuid("0001290087"));
                // If no task matches the GUID, CreateWizard returns null and this line throws,
                // which the general catch then reports.
                window.Owner = AgentConsoleController.Instance.CurrentMainConsole;
                window.ShowDialog();
            }
            catch (FaultException<RSPFault> ex)
            {
                // RSPFault service faults are caught before the general handler, which would
                // otherwise take them too.
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        /// <summary>
        /// Launch a ‘Content Upload Wizard’ wizard.
        /// </summary>
        public static void FireContentUploadWizard()
        {
            try
            {
                // This wizard is built directly, with no task lookup.
                Window window = new ContentUploadWizard();
                window.Owner = AgentConsoleController.Instance.CurrentMainConsole;
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        /// <summary>
        /// Launch a ‘Certificate Wizard’ wizard.
        /// </summary>
        public static void FireCertificateWizard()
        {
            try
            {
                Window window = new CertificateWizard();
                window.Owner = AgentConsoleController.Instance.CurrentMainConsole;
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        /// <summary>
        /// Launch a ‘Result Upload Wizard’ wizard, with task ‘Upload Results Solution’ selected and ready for execution.
        /// </summary>
        public static void FireResultUploadWizard()
        {
            ITaskServiceChannel taskService = AgentConsoleController.Instance.TaskService;
            try
            {
                // Get task 'Upload Results Solution' 
                Window window = CreateWizard(taskService.GetTaskByGuid("0001290093"));
                window.Owner = AgentConsoleController.Instance.CurrentMainConsole;
                window.ShowDialog();
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        public static void FireCustomizeSolutionWizard()
        {
            try
            {
                Window window = new BELTARIA.Agent.Console.Views.BELTARIAForm.BELTARIACustomizeSolutionForm();
                window.Owner = AgentConsoleController.Instance.CurrentMainConsole;
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        /// <summary>
        /// Launch a ‘Healing Wizard’ waiting for user to select Company and task.
        /// </summary>
        public static void FireHealingWizard(CompanyEntity company, string specifyTaskguid)
        {
            try
            {
                // The company and task GUID are passed straight to the wizard, which waits for the
                // user to choose.
                Window window = new HealingWizard(company,specifyTaskguid);
                window.Owner = AgentConsoleController.Instance.CurrentMainConsole;
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        /// <summary>
        /// Console data is refreshed before any wizard is built. A null task returns null without
        /// building one.
        /// </summary>
        public static FixedWindow CreateWizard(TaskEntity task)
        {
            BELTARIA.Agent.Console.Models.RSPAgentConsoleData.Instance.RefreshData();
            if (task != null)
            {
                FixedWindow wizard = null;

                // GeneralHealthCheck is default, or for unknown reason, it's set to O.
                if (task.category == TaskCategory.GenericHealthCheck || task.category == TaskCategory.SpecificHealthCheck || task.category == TaskCategory.DBMaintenance)
                {
                    // Generic and specific health checks and DB maintenance all use the database
                    // task wizard.
                    wizard = new DatabaseTaskExecutionWizard(task);
                }
                else if (task.category == TaskCategory.System)
                {
                    // The retrieve task's GUID gets its own wizard; every other system task uses
                    // the general system wizard.
                    if (task.guid == "0001290087")
                    {
                        wizard = new SystemRetrieveTaskExecutionWizard(task);
                    }
                    else
                    {
                        wizard = new SystemTaskExecutionWizard(task);
                    }
                }
                else if (task.category == TaskCategory.Certificate)
                {
                    wizard = new CertificateWizard(task);
                }
                else if (task.category == TaskCategory.SimplePowerShell)
                {
                    wizard = new PowerShellTaskWizard(task);
                }
                else
                {
                    // ignore unknown wizard, try it as database task wizard.
                    wizard = new DatabaseTaskExecutionWizard(task);
                } if (wizard != null)
                {
                    // Ownership is set here as well, so callers that only show the window still
                    // get the console as owner.
                    wizard.Owner = AgentConsoleController.Instance.CurrentMainConsole;
                }
                return wizard;
            }
            return null;
        }
        /// <summary>
        /// With isManual true, a wizard is always returned. Otherwise Validate is called only when
        /// ShowInitializationWizard is true, and a wizard is returned only if it fails. For
        /// example, the flag true and Validate false returns a wizard, while the flag false returns
        /// null without validating.
        /// </summary>
        public static RSPWizardBase CreateInitializationWizard(bool isManual) 
        {
            // A new model is built on each call, so its flags reflect the state at that moment.
            InitializationWizardModel model = new InitializationWizardModel();

            if (isManual) 
            {
                return new InitializationWizard(new InitializationWizardViewModel(model));
            }
            else 
            {
                if (model.ShowInitializationWizard && !model.Validate()) 
                {
                    return new InitializationWizard(new InitializationWizardViewModel(model));
                }
            }
            return null;
        }
    }
}
