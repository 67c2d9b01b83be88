/*
 * Backs the last page of an initialization wizard. It holds four user choices and applies them to
 * the shared InitializationWizardModel when OnFinish runs. OnFinish first sends every
 * configuration section to the configuration service. Then, depending on the flags, it writes the
 * model to an XML template file, asks the task execution service to run a fixed task over the
 * monitored companies, and opens a modal wizard for another fixed task. The template path comes
 * from the injected ISelectFileService through SaveFileCommand. That command can run only while
 * SaveTemplate is true. Each step wraps its service or file work in try/catch and reports errors
 * through UIExceptionHandler or the message service.
 */
namespace BELTARIA.Agent.Console.ViewModels
{
    using BELTARIA.Agent.Console.Globalization;
    using BELTARIA.Agent.Console.Models;
    using BELTARIA.Agent.Console.RSPAgentServiceClient;
    using BELTARIA.Agent.Console.Utility;
    using BELTARIA.Agent.Console.ViewModels.Commands;
    using BELTARIA.Agent.Console.ViewModels.CallbackListener;
    using BELTARIA.Agent.Console.Views.RSPWizard;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.ServiceModel;
    using System.Xml.Serialization;

    public class FinishViewModel : RSPData
    {
        /// <summary>
        /// Target of SaveTemplateFile. It stays null until something sets TemplateFilePath, for
        /// example OpenSaveFileDialog.
        /// </summary>
        private string templateFilePath;
        /// <summary>
        /// Shared wizard state. SaveConfig sends its sections to the service, SaveTemplateFile
        /// serializes it, and PrepareExecution reads its company list.
        /// </summary>
        private InitializationWizardModel model;
        /// <summary>
        /// Gates two things: whether OnFinish writes the template, and whether SaveFileCommand can
        /// execute.
        /// </summary>
        private bool saveTemplate = true;
        private ISelectFileService selectFileService;
        private IMessageService messageService;
        private bool collectAndSendReport = true;
        private bool retrieveTasks = true;
        public FinishViewModel(InitializationWizardModel model, ISelectFileService service, IMessageService messageService)
        {
            this.CollectAndSendReport = true;
            this.RetrieveTasks = true;
            this.model = model;
            this.selectFileService = service;
            this.messageService = messageService;
            // CanOpenSaveFileDialog is the command's guard, so whether the path can be picked
            // follows SaveTemplate.
            this.SaveFileCommand = new RelayCommand(this.OpenSaveFileDialog, this.CanOpenSaveFileDialog);
        }

        public bool SaveTemplate
        {
            get
            {
                return saveTemplate;
            }
            set
            {
                // Notifies only on a real change, so assigning the current value again raises no
                // PropertyChanged.
                if (saveTemplate != value)
                {
                    saveTemplate = value;

                    OnPropertyChanged("SaveTemplate");
                }
            }
        }

        public string TemplateFilePath
        {
            get
            {
                return templateFilePath;
            }
            set
            {
                if (templateFilePath != value)
                {
                    templateFilePath = value;

                    OnPropertyChanged("TemplateFilePath");
                }
            }
        }
        
        public bool CollectAndSendReport
        {
            get {
                return collectAndSendReport;
            }
            set {
                if (collectAndSendReport != value) {
                    collectAndSendReport = value;
                    OnPropertyChanged("CollectAndSendReport");
                }
            }
        }

        public bool RetrieveTasks {
            get {
                return retrieveTasks;
            }
            set {
                if (retrieveTasks != value) {
                    retrieveTasks = value;
                    OnPropertyChanged("RetrieveTasks");
                }
            }
        }

        public RelayCommand SaveFileCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// A null result from the service leaves the current TemplateFilePath untouched. The shown
        /// services return null when the dialog is not confirmed with OK.
        /// </summary>
        private void OpenSaveFileDialog(object parameter)
        {          
            var newFilePath = this.selectFileService.GetSelectedFilePath();
            if (newFilePath != null)
            {
                TemplateFilePath = newFilePath;
            }
        }

        /// <summary>
        /// Picking a path only makes sense when a template will be written, so this mirrors
        /// SaveTemplate.
        /// </summary>
        private bool CanOpenSaveFileDialog(object parameter)
        {
            return SaveTemplate;
        }

        /// <summary>
        /// When user click Finish button, then this handler will be invoked.
        /// </summary>
        public void OnFinish()
        {
            // Configuration is saved first and unconditionally. The template, report and task
            // steps then run in this fixed order, each only when its flag is set.
            SaveConfig();

            if (SaveTemplate)
            {
                SaveTemplateFile();
            }

            if (CollectAndSendReport) {
                CollectReport();
            }

            if (RetrieveTasks) {
                Retrieve();
            }
        }

        /// <summary>
        /// Looks up a task by a fixed identifier string and shows the wizard that TaskWizardFactory
        /// builds for it. If the lookup throws, the error is reported and task is still null when
        /// passed to the factory. ShowDialog is modal, so OnFinish does not return until the dialog
        /// closes.
        /// </summary>
        private void Retrieve() {
            TaskEntity task = null;
            try {
                task = AgentConsoleController.Instance.TaskService.GetTaskByGuid("0001290087");
            }
            catch (System.ServiceModel.FaultException<RSPFault> e)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(e);
            }
            catch (System.Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            System.Windows.Window taskDialog = TaskWizardFactory.CreateWizard(task);
            taskDialog.ShowDialog();
        }

        private void CollectReport()
        {
            // A new listener is created for each call and handed to the channel factory, so
            // callbacks from this execution reach this listener only.
            var callbackListener = new TaskExecutionCallbackListener();
            ITaskExecutionServiceChannel channel = null;
            try
            {
                channel = AgentConsoleController.Instance.CreateTaskExecutionClient(callbackListener);

                // Open is called only when the channel is not already open, because opening a WCF
                // channel that is already open throws InvalidOperationException.
                if (channel.State != System.ServiceModel.CommunicationState.Opened)
                {
                    channel.Open();
                }

                // Runs a fixed task identifier. The argument comes from PrepareExecution, which
                // reads the monitored companies from the model.
                channel.ExecuteTask("0001290086", PrepareExecution(new Dictionary<string, string>()));
            }
            catch (System.ServiceModel.FaultException<RSPFault> e)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(e);
            }
            catch (System.Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                // Close runs whether or not the call succeeded. A faulted channel, or one whose
                // Close fails, is aborted instead.
                if (channel != null)
                {
                    var commObject = (System.ServiceModel.ICommunicationObject)channel;
                    if (commObject.State == System.ServiceModel.CommunicationState.Faulted)
                    {
                        // Calling Close on a faulted WCF channel throws, so Abort is the only way
                        // to release it here.
                        commObject.Abort();
                    }
                    else
                    {
                        try
                        {
                            commObject.Close();
                        }
                        catch (System.ServiceModel.CommunicationException)
                        {
                            commObject.Abort();
                        }
                        catch (System.TimeoutException)
                        {
                            commObject.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the arguments for task execution.
        /// </summary>
        /// <param name="runtimeParameters">The key-value pairs to be passed to task engine.</param>
        /// <returns>The structure for task execution arguments.</returns>
        private TaskExecutionParameters PrepareExecution(IDictionary<string, string> runtimeParameters)
        {
            // Parameters starts empty. DatabaseList receives the id of each company whose
            // IsMonitored flag is set, in the order of model.CompanyConfig.companies. Example:
            // companies with ids 3, 5 and 8, where only 5 and 8 are monitored, give DatabaseList
            // [5, 8].
            TaskExecutionParameters parameters = new TaskExecutionParameters();
            parameters.DatabaseList = new ObservableCollection<int>();
            parameters.Parameters = new Dictionary<string, string>();

            foreach (CompanyEntity drHana in this.model.CompanyConfig.companies)
            {
                if (drHana.IsMonitored)
                {
                    parameters.DatabaseList.Add(drHana.id);
                }
            }

            return parameters;
        }

        /// <summary>
        /// Wraps the model in a ConfigurationTemplate and writes it as XML to TemplateFilePath.
        /// FileMode.Create replaces an existing file. A FileNotFoundException shows a localized
        /// error through the message service; any other exception goes to UIExceptionHandler.
        /// </summary>
        private void SaveTemplateFile()
        {
            ConfigurationTemplate ct = new ConfigurationTemplate(this.model);

            XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationTemplate));

            FileStream fs = null;

            try
            {
                fs = File.Open(TemplateFilePath, FileMode.Create, FileAccess.Write);

                serializer.Serialize(fs, ct);
            }
            catch (FileNotFoundException)
            {
                this.messageService.ShowError(GeneralResources.File_Not_Found);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                // Disposing in finally closes the file handle even when Serialize throws.
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// Sends the six configuration sections to the service one after another, then refreshes
        /// the shared configuration view model and fires the reload-connection callback. A null
        /// model sends nothing. If one Set call throws, the later sections, the refresh and the
        /// reload are all skipped.
        /// </summary>
        private void SaveConfig()
        {
            if (model == null)
            {
                return;
            }

            IConfigurationService client = AgentConsoleController.Instance.ConfigurationService;

            try
            {
                // Set before SetGeneralConfig so the flag is stored together with the general
                // section.
                model.GeneralConfig.initialized = true;

                client.SetGeneralConfig(model.GeneralConfig);
                client.SetB1ServerConfig(model.B1ServerConfig);
                client.SetChannelConfig(model.ChannelConfig);
                client.SetDatabaseConnectionConfig(model.DatabaseConfig);
                client.SetCompaniesConfig(model.CompanyConfig);
                client.SetDownloadConfig(model.SoftwareUpdateConfig);

                // Runs only after all six sections were accepted, so the refreshed view reads the
                // new values.
                RSPConfigurationViewModel.Instance.RefreshConfiguration();

                RSPAgentConsoleData.Instance.OnReloadB1Connection.Invoke();
            }
            catch (System.ServiceModel.FaultException<RSPFault> e)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(e);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                // The client is released after use. If Dispose throws, Abort is called instead so
                // the exception does not escape the finally block.
                if (client != null)
                {
                    try
                    {
                        ((IDisposable)client).Dispose();
                    }
                    catch (Exception)
                    {
                        ((System.ServiceModel.ICommunicationObject)client).Abort();
                    }
                }
            }
        }
    }
}
