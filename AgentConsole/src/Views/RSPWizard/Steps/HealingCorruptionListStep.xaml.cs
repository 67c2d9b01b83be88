/*
 * Code-behind for a healing wizard step that lists corruption items to tick. Ticking an item first
 * asks the view model whether the item is repetitive. If it is not, a security-code dialog opens
 * for the item's healing task, and the box is unticked when that dialog returns false. Next
 * follows the view model's IsCorruptionSelected when the step loads and after each click, and a
 * link button opens the task's document.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.RSPForm;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// Interaction logic for HealingCorruptionListStep.xaml
    /// </summary>
    public partial class HealingCorruptionListStep : BELTARIAWizardContentBase
    {
        public HealingCorruptionListStep()
        {
            this.InitializeComponent();

            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }

        private void Open_Description_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's CommandParameter carries the row's item; anything else yields null and
            // the click is ignored.
            var description = ((LinkButton)sender).CommandParameter as UICorruptionTaskItem;

            if (description != null)
            {
                var splashDialog = new RSPTaskDocumentForm(description.HealingTask);

                // Making this step's window the owner keeps the dialog above the wizard.
                splashDialog.Owner = Window.GetWindow(this);

                splashDialog.ShowDialog();
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;

            if (checkBox != null)
            {
                var corruptionTaskItem = checkBox.Tag as UICorruptionTaskItem;
                var healingWizardViewModel = this.DataContext as BELTARIAHealingWizardViewModel;

                if (corruptionTaskItem != null)
                {
                    // A repetitive item stays ticked without asking for a security code.
                    if (healingWizardViewModel.IsRepetitive(corruptionTaskItem))
                    {
                        return;
                    }

                    // The dialog gets the healing task, the view model's company entity and the
                    // item's own entity.
                    var splashDialog = new RSPSecurityCodeForm(corruptionTaskItem.HealingTask, 
                        healingWizardViewModel.CompanyEntity,
                        corruptionTaskItem.Entity);

                    splashDialog.Owner = Window.GetWindow(this);

                    // A false result unticks the box, so the item does not stay selected without a
                    // confirmed code.
                    if (!splashDialog.ShowDialog().Value)
                    {
                        checkBox.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets Next from the current selection as soon as the step loads, so items already
        /// selected in the view model enable Next at once.
        /// </summary>
        private void HealingCorruptionListStep_OnLoaded(object sender, RoutedEventArgs e)
        {
            var healingWizardViewModel = this.DataContext as BELTARIAHealingWizardViewModel;

            if (healingWizardViewModel != null)
            {
                this.NextEnabled = healingWizardViewModel.IsCorruptionSelected;
            }
        }

        /// <summary>
        /// Re-reads the selection on each click, so Next follows whether any corruption item is
        /// selected.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var healingWizardViewModel = this.DataContext as BELTARIAHealingWizardViewModel;

            if (healingWizardViewModel != null)
            {
                this.NextEnabled = healingWizardViewModel.IsCorruptionSelected;
            }
        }
    }
}
