/*
 * Holds a SapApprovalViewModel that callers assign through ViewModel, with no logic of its own.
 * Assigning it also makes it the page's DataContext, so the XAML bindings read from whichever
 * instance was set last.
 */
namespace BELTARIA.Agent.Console.Views.BELTARIAWizard.Steps
{
    using System;
    using System.Windows;

    using BELTARIA.Agent.Console.Globalization;
    using BELTARIA.Agent.Console.ViewModels;

    using BELTARIA.Agent.Console.RSPAgentServiceClient;

    using JalteVel;

    public partial class InitializationApprovalStep : JalteVel.RSPWizardContentBase
    {
        /// <summary>
        /// Null until ViewModel is assigned, because the constructor sets nothing here.
        /// </summary>
        private SapApprovalViewModel viewModel;

        public SapApprovalViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
            // Also sets DataContext so the page bindings follow whichever view model is assigned.
            set
            {
                viewModel = value;
                this.DataContext = value;
            }
        }

        public InitializationApprovalStep()
        {
            InitializeComponent();
        }
    }
}
