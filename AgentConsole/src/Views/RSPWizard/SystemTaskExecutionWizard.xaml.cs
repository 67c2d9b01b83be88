/*
 * Runs a system task in wizard form, with every step sharing one view model as DataContext. The
 * view model registers its listener on construction. Loading the execution step resets the status
 * and visibilities and then starts the task. Closing an unfinished task asks the user first, and
 * any close that goes ahead unregisters the listener.
 */
using System.ComponentModel;
using System.Windows;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard
{
    /// <summary>
    /// Interaction logic for SystemTaskExecutionWizard.xaml
    /// </summary>
    public partial class SystemTaskExecutionWizard
    {
        /// <summary>
        /// RSP System Task Wizard View Model
        /// </summary>
        private RSPSystemTaskWizardViewModel rspSystemTaskWizardViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemTaskExecutionWizard"/> class.
        /// </summary>
        public SystemTaskExecutionWizard(TaskEntity entity)
        {
            InitializeComponent();
            rspSystemTaskWizardViewModel = new RSPSystemTaskWizardViewModel(entity);
            // Registers the task listener. OnClosing unregisters it when the user confirms
            // leaving an unfinished task, or when a finished one closes.
            rspSystemTaskWizardViewModel.RegisterListener();
            DataContext = rspSystemTaskWizardViewModel;

            foreach (RSPWizardContentBase item in StepItems)
            {
                item.DataContext = rspSystemTaskWizardViewModel;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // A Yes while the task is unfinished and any close of a finished task both unregister
            // the listener. Declining cancels the close and keeps the listener. A null view model
            // skips all of this.
            if (this.rspSystemTaskWizardViewModel != null && !this.rspSystemTaskWizardViewModel.IsFinished)
            {
                if (BELTARIAMessageBox.ShowQuestion(GeneralResources.General_Wizard_ExitMessage) != WPFMessageBoxResult.Yes)
                {
                    e.Cancel = true;
                }
                else
                {
                    this.rspSystemTaskWizardViewModel.UnregisterListener();
                }
            }
            else if (this.rspSystemTaskWizardViewModel != null)
            {
                this.rspSystemTaskWizardViewModel.UnregisterListener();
            }
        }

        private void SystemTaskExecutionStep_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Resets to the in-progress state before starting, so every load of this step shows
            // the progress bar and hides any earlier result report.
            if (this.rspSystemTaskWizardViewModel != null)
            {
                this.rspSystemTaskWizardViewModel.IsFinished = false;
                this.rspSystemTaskWizardViewModel.ProcessInfo = GeneralResources.Progress_Info;
                this.rspSystemTaskWizardViewModel.ProcessInfoVisibility = Visibility.Visible;
                this.rspSystemTaskWizardViewModel.ResultReportVisibility = Visibility.Collapsed;
                this.rspSystemTaskWizardViewModel.ProgressBarVisibility = Visibility.Visible;
                this.rspSystemTaskWizardViewModel.BeginExecuteTask(null);
            }
        }

        private void SystemTaskExecutionStep_OnResultView(object sender, RoutedEventArgs e)
        {
            // Result view delegates to the view model's ViewResult.
            this.rspSystemTaskWizardViewModel.ViewResult();
        }
    }
}
