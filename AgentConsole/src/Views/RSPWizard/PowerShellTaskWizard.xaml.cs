/*
 * Runs a PowerShell task in wizard form around RSPPowerShellTaskWizardViewModel. The view model's
 * listener is registered on construction and unregistered when a close goes through. The parameter
 * step passes itself by when there are no parameters, and blocks moving on while any parameter is
 * invalid. Loading the execution step starts the task, and closing an unfinished task asks the
 * user first.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views;
using BELTARIA.Agent.Console.Views.RSPControl;
using BELTARIA.Agent.Console.Views.RSPWizard.Steps;
using JalteVel;
using System.ComponentModel;
using System.Windows;

namespace BELTARIA.Agent.Console.Views.RSPWizard
{
    /// <summary>
    /// Interaction logic for PowerShellTaskWizard.xaml
    /// </summary>
    public partial class PowerShellTaskWizard
    {
        /// <summary>
        /// RSP PowerShell Task Wizard View Model
        /// </summary>
        private readonly RSPPowerShellTaskWizardViewModel RSPPowerShellTaskWizardViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerShellTaskWizard"/> class.
        /// </summary>
        private PowerShellTaskWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the private constructor so the components exist before the view model becomes
        /// DataContext.
        /// </summary>
        public PowerShellTaskWizard(TaskEntity entity) : this()
        {
            RSPPowerShellTaskWizardViewModel = new RSPPowerShellTaskWizardViewModel(entity);
            RSPPowerShellTaskWizardViewModel.RegisterListener();
            DataContext = RSPPowerShellTaskWizardViewModel;
        }

        private void ParameterListStep_OnMovingNext(object sender, RoutedEventArgs e)
        {
            // With no parameters there is nothing to check or save. Otherwise the first parameter
            // that fails UIParameterItem.IsValid stops navigation, and defaults are saved only
            // after every parameter has passed.
            if (this.RSPPowerShellTaskWizardViewModel != null && this.RSPPowerShellTaskWizardViewModel.Parameters != null && this.RSPPowerShellTaskWizardViewModel.Parameters.Count > 0)
            {
                foreach (ParameterEntity parameter in this.RSPPowerShellTaskWizardViewModel.Parameters)
                {
                    UIParameterItem uiParameter = new UIParameterItem(parameter);
                    if (!uiParameter.IsValid())
                    {
                        throw new RSPWizardNavigateFailedException();
                    }
                }

                if(this.RSPPowerShellTaskWizardViewModel.SaveParameterAsDefaultValue)
                {
                    this.RSPPowerShellTaskWizardViewModel.SaveParameter();
                }
            }
        }

        private void ParameterListStep_OnLoaded(object sender, RoutedEventArgs e)
        {
           if(this.RSPPowerShellTaskWizardViewModel != null)
            {
                if(this.RSPPowerShellTaskWizardViewModel.Parameters == null ||
                    this.RSPPowerShellTaskWizardViewModel.Parameters.Count == 0)
                {
                    // An empty or missing parameter list skips this step as soon as it loads.
                    MoveNext();
                }
            }
        }

        private void TaskExecutionStep_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Starts the task each time this step raises Loaded.
            this.RSPPowerShellTaskWizardViewModel.BeginExecuteTask();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // base.OnClosing raises the Closing event first, so a handler that sets Cancel there
            // keeps the listener registered.
            if(this.RSPPowerShellTaskWizardViewModel != null && !e.Cancel)
            {
                this.RSPPowerShellTaskWizardViewModel.UnregisterListener();
            }
        }

        private void taskExecutionWizard_Closing(object sender, CancelEventArgs e)
        {
            // A finished task closes without a question. Otherwise any answer but Yes cancels the
            // close.
            if (!RSPPowerShellTaskWizardViewModel.IsFinished && BELTARIAMessageBox.ShowQuestion(GeneralResources.General_Wizard_ExitMessage) != WPFMessageBoxResult.Yes)
            {
                e.Cancel = true;
            }
        }
    }
}
