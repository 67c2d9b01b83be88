/*
 * Wizard step that shows a CompanyConfigViewModel and passes Next and the select-all and
 * unselect-all check events on to it. Each handler does nothing while no view model is assigned.
 */
namespace BELTARIA.Agent.Console.Views.BELTARIAWizard.Steps
{
    using System;
    using System.Windows;

    using BELTARIA.Agent.Console.Globalization;

    using BELTARIA.Agent.Console.RSPAgentServiceClient;

    using BELTARIA.Agent.Console.Utility;
    using System.Security;
    using BELTARIA.Agent.Console.ViewModels;

    public partial class InitializationCompanyStep : JalteVel.RSPWizardContentBase
    {
        CompanyConfigViewModel viewModel;

        /// <summary>
        /// The setter also sets DataContext, so the XAML bindings switch to the new model together
        /// with the field.
        /// </summary>
        public CompanyConfigViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
            set
            {
                viewModel = value;
                this.DataContext = value;
            }
        }

        public InitializationCompanyStep()
        {
            InitializeComponent();
        }

        private void BELTARIAWizardContentBase_OnMovingNext(object sender, RoutedEventArgs e)
        {
            if(ViewModel != null)
            {
                ViewModel.OnMoveNext();
            }
        }

        private void OnSelectedAll_Checked(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.OnSelectedAll();
            }
        }

        private void OnUnSelectedAll_Checked(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.OnUnSelectedAll();
            }
        }
    }
}
