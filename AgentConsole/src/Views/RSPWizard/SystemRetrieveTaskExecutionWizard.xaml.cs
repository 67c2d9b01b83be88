using System.ComponentModel;
using System.Windows;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard
{
    /// <summary>
    /// Interaction logic for SystemRetrieveTaskExecutionWizard.xaml
    /// </summary>
    public partial class SystemRetrieveTaskExecutionWizard
    {
        /// <summary>
        /// RSP System Task Wizard View Model
        /// </summary>
        private RSPSystemRetrieveTaskWizardViewModel rspSystemTaskWizardViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemRetrieveTaskExecutionWizard"/> class.
        /// </summary>
        public SystemRetrieveTaskExecutionWizard(TaskEntity entity)
        {
            // Registers the task listener. It is unregistered and the view model closed when the
            // user confirms leaving an unfinished task; a finished one unregisters it on close.
            InitializeComponent();
            rspSystemTaskWizardViewModel = new RSPSystemRetrieveTaskWizardViewModel(entity);
            rspSystemTaskWizardViewModel.RegisterListener();
            DataContext = rspSystemTaskWizardViewModel;

            foreach (RSPWizardContentBase item in StepItems)
            {
                item.DataContext = rspSystemTaskWizardViewModel;
            }
        }

        /// <summary>
        /// Resets IsFinished before starting, so closing while the task runs asks for confirmation.
        /// The progress text is shown until the result arrives.
        /// </summary>
        private void SystemTaskExecutionStep_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (this.rspSystemTaskWizardViewModel != null)
            {
                this.rspSystemTaskWizardViewModel.IsFinished = false;
                this.rspSystemTaskWizardViewModel.ProcessInfo = GeneralResources.Progress_Info;
                this.rspSystemTaskWizardViewModel.BeginExecuteTask(null);
            }
        }

        
        /// <summary>
        /// A finished task closes without a prompt and detaches the listener. An unfinished one
        /// closes only on Yes, which first detaches the listener and closes the view model.
        /// </summary>
        private void taskExecutionWizard_Closing(object sender, CancelEventArgs e)
        {
            if (!this.rspSystemTaskWizardViewModel.IsFinished)
            {
               if (BELTARIAMessageBox.ShowQuestion(GeneralResources.General_Wizard_ExitMessage) != WPFMessageBoxResult.Yes)
                {

                    e.Cancel = true;
                }
                else
                {
                    if (this.rspSystemTaskWizardViewModel != null)
                    {
                        this.rspSystemTaskWizardViewModel.UnregisterListener();
                        this.rspSystemTaskWizardViewModel.Close();
                    }
                       
                }
                
            }
            else
            {
                this.rspSystemTaskWizardViewModel.UnregisterListener();
            }
        }

    }
}
