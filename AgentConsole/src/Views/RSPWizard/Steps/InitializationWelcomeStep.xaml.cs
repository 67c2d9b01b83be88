/*
 * Welcome page of the wizard; it only holds a ShowWizardViewModel and makes it the DataContext for
 * its XAML bindings.
 */
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    public partial class InitializationWelcomeStep : RSPWizardWelcomeContent
    {
        private ShowWizardViewModel viewModel;

        public InitializationWelcomeStep()
        {
            InitializeComponent();
        }

        public ShowWizardViewModel ViewModel
        {
            get => viewModel;
            set
            {
                viewModel = value;
                DataContext = value;
            }
        }
    }
}
