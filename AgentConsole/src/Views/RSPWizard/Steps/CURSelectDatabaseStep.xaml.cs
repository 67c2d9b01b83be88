/*
 * Code-behind for a wizard step where databases are picked. Its select-all and unselect-all
 * handlers pass the request to the view model bound as DataContext and do nothing while no view
 * model is bound.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// Interaction logic for CURSelectDatabaseStep.xaml
    /// </summary>
    public partial class CURSelectDatabaseStep : RSPWizardContentBase
    {
        public CURSelectDatabaseStep()
        {
            this.InitializeComponent();

            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }

        private void OnSelectedAll_Checked(object sender, RoutedEventArgs e)
        {
            // The direct cast passes a null DataContext through to the check below, but a
            // DataContext of another type throws here.
            var viewModel = (RSPCURTaskWizardViewModel)this.DataContext;

            if (viewModel != null)
            {
                viewModel.OnDatabaseSelectedAll();
            }
        }

        /// <summary>
        /// Mirrors the select-all handler, calling the view model's unselect-all method under the
        /// same null check.
        /// </summary>
        private void OnUnSelectedAll_Checked(object sender, RoutedEventArgs e)
        {
            var viewModel = (RSPCURTaskWizardViewModel)this.DataContext;

            if (viewModel != null)
            {
                viewModel.OnDatabaseUnSelectedAll();
            }
        }
    }
}
