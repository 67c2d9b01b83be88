/*
 * Hosts the initialization wizard. The constructor gives each step its own view model, built from
 * parts of the shared wizard model. It also wires the template step's DataReloaded event so that
 * reloading a template refreshes every other step except welcome and finish. Navigation handlers
 * test the database connection. Depending on the result, they either save the database settings or
 * attach one-shot Loaded handlers that make a step pass itself by as soon as it shows. Finishing
 * sets a flag before closing so the exit question is skipped, while any other close asks the user
 * and, on Yes, restores the configuration.
 */
using BELTARIA.Agent.Console.ViewModels.Overview;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.ViewModels.CallbackListener;
using JalteVel;
using BELTARIA.Agent.Console.Views;
using BELTARIA.Agent.Console.Views.RSPWizard.Steps;
using BELTARIA.Agent.Console.Models;

namespace BELTARIA.Agent.Console.Views.RSPWizard
{
    /// <summary>
    /// Interaction logic for InitializationWizard.xaml
    /// </summary>
    public partial class InitializationWizard
    {
        /// <summary>
        /// Wizard view model whose Model every step view model reads from. When Model is null, the
        /// constructor leaves all step ViewModel properties unset.
        /// </summary>
        private InitializationWizardViewModel viewModel;

        /// <summary>
        /// Task execution channel, created lazily and only when still null. OnClosed closes it if
        /// it was ever created.
        /// </summary>
        private ITaskExecutionServiceChannel taskExeService;

        /// <summary>
        /// Set only by RSPWizardBase_OnWizardFinished, so that OnClosing skips both the exit
        /// question and RestoreConfig.
        /// </summary>
        private bool isFinishing;

        public InitializationWizard()
        {
            this.InitializeComponent();
        }

        public InitializationWizard(InitializationWizardViewModel viewModel)
        {
            this.InitializeComponent();

            this.viewModel = viewModel;
            this.DataContext = viewModel;

            // Every step first takes the wizard view model as DataContext. The step-specific
            // ViewModel properties are assigned separately below.
            foreach (RSPWizardContentBase item in this.StepItems)
            {
                item.DataContext = this.viewModel;
            }

            // One message service instance is shared by all step view models built here.
            var messageService = new MessageService(this);

            if (viewModel.Model != null)
            {
                this.stepWelcome.ViewModel = new ShowWizardViewModel(viewModel.Model.GeneralConfig);

                var templateViewModel = new TemplateViewModel(viewModel.Model, new OpenFileService(this), messageService);
                this.stepTemplate.ViewModel = templateViewModel;

                var connectionStepViewModel = new ProxyConfigViewModel(this.viewModel.Model.Proxy, messageService);
                // Each step whose data depends on the template adds its DataReload here, so
                // choosing another template refreshes steps that are already built. The welcome
                // and finish steps are not subscribed.
                templateViewModel.DataReloaded += (sender, e) => connectionStepViewModel.DataReload();
                this.stepProxy.ViewModel = connectionStepViewModel;

                var sapChannelViewModel = new SapChannelViewModel(this.viewModel.Model.ChannelConfig.sapChannel, viewModel.Model.B1ServerConfig, viewModel.Model.GeneralConfig, messageService);
                templateViewModel.DataReloaded += (sender, e) => sapChannelViewModel.DataReload();
                this.stepSapChannel.ViewModel = sapChannelViewModel;

                var partnerChannelViewModel = new PartnerChannelViewModel(this.viewModel.Model.ChannelConfig.partnerChannel, this.viewModel.Model.GeneralConfig, messageService);
                templateViewModel.DataReloaded += (sender, e) => partnerChannelViewModel.DataReload();
                this.stepPartnerChannel.ViewModel = partnerChannelViewModel;

                var emailChannelViewModel = new EmailChannelViewModel(this.viewModel.Model, this.viewModel.Model.ChannelConfig.emailChannel, this.viewModel.Model.GeneralConfig, messageService);
                templateViewModel.DataReloaded += (sender, e) => emailChannelViewModel.DataReload();
                this.stepEmailChannel.ViewModel = emailChannelViewModel;

                var dbConfigViewModel = new DatabaseConfigViewModel(this.viewModel.Model.DatabaseConfig, messageService);
                templateViewModel.DataReloaded += (sender, e) => dbConfigViewModel.DataReload();
                this.stepDatabaseServer.ViewModel = dbConfigViewModel;

                // The company step takes the whole wizard view model rather than one part of the
                // model. stepDatabaseServer_OnMovingNext also refreshes it with the model after
                // the database settings are saved.
                var companyDatabaseViewModel = new CompanyConfigViewModel(this.viewModel, messageService);
                templateViewModel.DataReloaded += (sender, e) => companyDatabaseViewModel.DataReload();
                this.stepCompanyDatabase.ViewModel = companyDatabaseViewModel;

                var sapApprovalViewModel = new SapApprovalViewModel(this.viewModel.Model.ChannelConfig.sapChannel);
                templateViewModel.DataReloaded += (sender, e) => sapApprovalViewModel.DataReload();
                this.stepSapApproval.ViewModel = sapApprovalViewModel;

                var partnerApprovalViewModel = new PartnerApprovalViewModel(this.viewModel.Model.ChannelConfig.partnerChannel);
                templateViewModel.DataReloaded += (sender, e) => partnerApprovalViewModel.DataReload();
                this.stepPartnerApproval.ViewModel = partnerApprovalViewModel;

                var downloadViewModel = new SoftwareUpdateViewModel(viewModel.Model.SoftwareUpdateConfig, viewModel.Model.GeneralConfig, viewModel.Model.ChannelConfig.sapChannel);
                templateViewModel.DataReloaded += (sender, e) => downloadViewModel.DataReload();
                this.stepDownload.ViewModel = downloadViewModel;

                this.stepFinish.ViewModel = new FinishViewModel(viewModel.Model, new SaveFileService(this), messageService);
            }
        }

        private void RSPWizardBase_OnWizardFinished(object sender, RoutedEventArgs e)
        {
            // Must be set before DialogResult. Setting DialogResult on a dialog closes it and runs
            // OnClosing, and without the flag the user would be asked to confirm exit and the
            // configuration would be restored.
            this.isFinishing = true;
            this.DialogResult = true;

            // Runs only when the finish step has a view model, which requires a non-null Model.
            this.stepFinish.ViewModel?.OnFinish();
        }

        private void CollectAndSendReport()
        {
            TaskExecutionCallbackListener listener = new TaskExecutionCallbackListener();
            listener.TaskExecutionFinished += this.listener_TaskExecutionFinished;

            try
            {
                if (this.taskExeService == null)
                {
                    this.taskExeService = AgentConsoleController.Instance.CreateTaskExecutionClient(listener);
                }

                if (this.taskExeService.State != CommunicationState.Opened)
                {
                    this.taskExeService.Open();
                }

                this.taskExeService.ExecuteTask("0001290086", this.PrepareExecution(new Dictionary<string, string>()));
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                if (this.taskExeService != null)
                {
                    this.taskExeService.Close();
                }
            }
        }

        private void listener_TaskExecutionFinished(TaskReport report)
        {
            if (this.taskExeService != null)
            {
                this.taskExeService.Close();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // base.OnClosing raises the Closing event before the exit question is asked.
            base.OnClosing(e);

            if (!this.isFinishing)
            {
                // Any answer other than Yes cancels the close and keeps the wizard open. Yes calls
                // RestoreConfig before the window goes.
                if (BELTARIAMessageBox.ShowQuestion(GeneralResources.General_Wizard_ExitMessage) != WPFMessageBoxResult.Yes)
                {
                    e.Cancel = true;
                }
                else
                {
                    this.viewModel.RestoreConfig();
                }
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Runs only after a close is final, so a close cancelled in OnClosing never reaches
            // this.
            if (this.taskExeService != null)
            {
                this.taskExeService.Close();
            }

            UIConnectionStatusViewModel.Instance.RefreshConnectionsStatus();
        }

        private void RetrieveTasks()
        {
            TaskEntity entity = null;

            try
            {
                entity = AgentConsoleController.Instance.TaskService.GetTaskByGuid("0001290087");
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }

            Window wizard = TaskWizardFactory.CreateWizard(entity);
            wizard.ShowDialog();
        }

        private TaskExecutionParameters PrepareExecution(IDictionary<string, string> runtimeParameters)
        {
            var model = new TaskExecutionParameters
            {
                DatabaseList = new System.Collections.ObjectModel.ObservableCollection<int>(),
                Parameters = new Dictionary<string, string>()
            };

            foreach (CompanyEntity company in this.viewModel.Model.CompanyConfig.companies)
            {
                if (company.IsMonitored)
                {
                    model.DatabaseList.Add(company.id);
                }
            }

            return model;
        }

        /// <summary>
        /// Leaving the email channel step: when the current database settings test as 1, the next
        /// showing of the database server step moves straight on through SkipToNext. Nothing is
        /// attached when the model or DatabaseConfig is null, or when the test returns another
        /// value.
        /// </summary>
        private void EmailChannelStep_MovingNext(object sender, RoutedEventArgs e)
        {
            var model = this.viewModel.Model;
            if (model != null)
            {
                var config = model.DatabaseConfig;

                if (config != null)
                {
                    if (TestConnectionUtility.TestDatabase(config.type, config.server, config.useTrustedConnection,
                        config.userName, config.password, config.hanaInstance, config.tenant, config.sslHostName) == 1)
                    {
                        this.stepDatabaseServer.Loaded += this.SkipToNext;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of EmailChannelStep_MovingNext for going back from the company step. A test
        /// result of 1 makes the database server step hand on to the step before it.
        /// </summary>
        private void stepCompanyDatabase_OnMovingPrevious(object sender, RoutedEventArgs e)
        {
            var model = this.viewModel.Model;
            if (model != null)
            {
                var config = model.DatabaseConfig;

                if (config != null)
                {
                    if (TestConnectionUtility.TestDatabase(config.type, config.server, config.useTrustedConnection,
                        config.userName, config.password, config.hanaInstance, config.tenant, config.sslHostName) == 1)
                    {
                        this.stepDatabaseServer.Loaded += this.SkipToPrevious;
                    }
                }
            }
        }

        /// <summary>
        /// When the partner channel view model exists and is disabled, the partner approval step is
        /// skipped going forward. stepDownload_OnMovingPrevious does the same going backward.
        /// </summary>
        private void stepSapApproval_OnMovingNext(object sender, RoutedEventArgs e)
        {
            var viewModel = this.stepPartnerChannel.ViewModel;
            if (viewModel != null && !viewModel.Enabled)
            {
                this.stepPartnerApproval.Loaded += this.SkipToNext;
            }
        }

        /// <summary>
        /// One-shot Loaded handler: it moves on, then detaches itself from the step that raised
        /// Loaded. Later visits therefore show the step normally unless a navigation handler
        /// attaches it again.
        /// </summary>
        private void SkipToNext(object sender, RoutedEventArgs e)
        {
            this.MoveNext();
            var step = sender as RSPWizardContentBase;
            if (step != null)
            {
                step.Loaded -= this.SkipToNext;
            }
        }

        /// <summary>
        /// Same one-shot pattern as SkipToNext, but moving backward.
        /// </summary>
        private void SkipToPrevious(object sender, RoutedEventArgs e)
        {
            this.MovePrevious();
            var step = sender as RSPWizardContentBase;
            if (step != null)
            {
                step.Loaded -= this.SkipToPrevious;
            }
        }

        private void stepDownload_OnMovingPrevious(object sender, RoutedEventArgs e)
        {
            var viewModel = this.stepPartnerChannel.ViewModel;
            if (viewModel != null && !viewModel.Enabled)
            {
                this.stepPartnerApproval.Loaded += this.SkipToPrevious;
            }
        }

        /// <summary>
        /// Moving past the database server step. A test result of 1 saves the settings through
        /// ConfigurationService, refreshes the configuration and the B1 connection, and then
        /// refreshes the company step with the model. Any other result shows the connect-failed
        /// warning and navigation fails.
        /// </summary>
        private void stepDatabaseServer_OnMovingNext(object sender, RoutedEventArgs e)
        {
            var model = this.viewModel.Model;
            if (model != null)
            {
                try
                {
                    if (TestConnectionUtility.TestDatabase(model.DatabaseConfig.type, model.DatabaseConfig.server,
                        model.DatabaseConfig.useTrustedConnection, model.DatabaseConfig.userName,
                        model.DatabaseConfig.password, model.DatabaseConfig.hanaInstance, model.DatabaseConfig.tenant, model.DatabaseConfig.sslHostName) == 1)
                    {
                        AgentConsoleController.Instance.ConfigurationService.SetDatabaseConnectionConfig(model.DatabaseConfig);
                        RSPConfigurationViewModel.Instance.RefreshConfiguration();
                        RSPAgentConsoleData.Instance.OnReloadB1Connection();

                        this.stepCompanyDatabase.ViewModel.Refresh(model, new MessageService(this));
                    }
                    else
                    {
                        BELTARIAMessageBox.ShowWarning(GeneralResources.Config_Error_ConnectToDbFailed);
                        // This exception is caught by the general catch below. It is therefore
                        // passed to HandleUIException and rethrown as a new
                        // RSPWizardNavigateFailedException carrying its message.
                        throw new RSPWizardNavigateFailedException();
                    }
                }
                catch (FaultException<RSPFault> ex)
                {
                    // Service faults and any other errors are reported first, then rethrown as
                    // RSPWizardNavigateFailedException, so the handler never returns normally
                    // after a failure.
                    UIExceptionHandler.HandleRSPServiceFaultException(ex);
                    throw new RSPWizardNavigateFailedException(ex.Message);
                }
                catch (Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                    throw new RSPWizardNavigateFailedException(ex.Message);
                }
            }
        }
    }
}
