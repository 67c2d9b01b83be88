using System;
using System.Collections.ObjectModel;
using System.Windows;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.BELTARIAWizard
{
    /// <summary>
    /// Interaction logic for HealingWizard.xaml
    /// </summary>
    public partial class HealingWizard : BELTARIAWizardBase
    {
        private BELTARIAHealingWizardViewModel beltariaHealingWizardViewModel;

        /// <summary>
        /// Null only when no view model exists; otherwise the live report collection, not a copy.
        /// </summary>
        public ObservableCollection<UIHealingReportItem> Report
        {
            get
            {
                if (beltariaHealingWizardViewModel != null)
                {
                    return beltariaHealingWizardViewModel.ExecutionReport;
                }

                return null;
            }
        }

        /// <summary>
        /// Launch healing wizard
        /// </summary>
        /// <param name="company">Company</param>
        /// <param name="specificHealingTaskGuid">Specific healing task guid</param>
        public HealingWizard(CompanyEntity company, string specificHealingTaskGuid)
        {
            InitializeComponent();

            beltariaHealingWizardViewModel = new BELTARIAHealingWizardViewModel(company, specificHealingTaskGuid);
            DataContext = beltariaHealingWizardViewModel;
            beltariaHealingWizardViewModel.RegisterListener();

            foreach (var item in StepItems)
            {
                item.DataContext = beltariaHealingWizardViewModel;
            }

            // Registered in code because the XAML declares no handler for cancel.
            OnWizardCancel += new RoutedEventHandler(HealingWizard_OnWizardCancel);
        }

        /// <summary>
        /// Unregister web data listener when window close
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // Unlike the other wizards, there is no null check; the listener is released on a
            // confirmed exit from an unfinished run, or when a finished wizard closes.
            if (!beltariaHealingWizardViewModel.IsFinished)
            {
                if (BELTARIAMessageBox.ShowQuestion(Globalization.GeneralResources.General_Wizard_ExitMessage) == WPFMessageBoxResult.Yes)
                {
                    // Running tasks are cancelled before the listener is removed, so their final
                    // updates can still arrive.
                    beltariaHealingWizardViewModel.CancelExecuteTask();

                    beltariaHealingWizardViewModel.UnregisterListener();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                beltariaHealingWizardViewModel.UnregisterListener();
            }
        }

        private void HealingWizard_OnWizardCancel(object sender, RoutedEventArgs e)
        {

        }
    }
}
