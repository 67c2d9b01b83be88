/*
 * Code-behind for a wizard step that lists the log items chosen for the task. Add opens a
 * retrieval form built on the bound view model and, once the form is confirmed, replaces the
 * selected-log list with the form's ticked items. Remove drops the view model's current selection,
 * and both handlers do nothing while DataContext is null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.RSPForm;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// Interaction logic for CURSelectLogStep.xaml
    /// </summary>
    public partial class CURSelectLogStep : RSPWizardContentBase
    {
        public CURSelectLogStep()
        {
            this.InitializeComponent();

            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }

        private void Button_Click_Add(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                var viewModel = DataContext as RSPCURTaskWizardViewModel;
                var logRetrieveForm = new RSPB1LogRetrieveForm(viewModel);
                // Only a true result goes on; a false or null result leaves the existing list
                // untouched.
                if (logRetrieveForm.ShowDialog() == true)
                {
                    // Clearing first makes the outcome a replacement, not an append. If the form
                    // shows three items with two ticked, the list ends with just those two, and
                    // earlier picks are not duplicated.
                    viewModel.CURSelectedLogItems.Clear();

                    foreach (var item in logRetrieveForm.B1LogItems)
                    {
                        if(item.IsSelected)
                        {
                            viewModel.CURSelectedLogItems.Add(item);
                        }
                    }
                }
            }
        }

        private void Button_Click_Remove(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                var viewModel = DataContext as RSPCURTaskWizardViewModel;

                // With no row selected, nothing is removed.
                if (viewModel.SelectedLogItem != null)
                {
                    viewModel.CURSelectedLogItems.Remove(viewModel.SelectedLogItem);
                }
            }
        }
    }
}
