/*
 * Drives the finish step's Finish button from the save option: IsEnable runs when the view model
 * is assigned, when the checkbox is checked, when the save path text changes and when either
 * control's enabled state changes.
 */
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System.Windows;
using System.Windows.Controls;
using ValidateUtility = BELTARIA.Agent.Console.Utility.ValidateUtility;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    public partial class InitializationFinishStep : RSPWizardContentBase
    {
        private FinishViewModel viewModel;

        public InitializationFinishStep()
        {
            InitializeComponent();
        }

        public FinishViewModel ViewModel
        {
            get => viewModel;

            set
            {
                viewModel = value;

                DataContext = value;

                IsEnable();
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            IsEnable();
        }

        /// <summary>
        /// With ChBSave checked, Browse is enabled and Finish needs a non-empty save path: an empty
        /// txtSave gives FinishEnabled false, and typing one character makes it true. Unchecked or
        /// null enables Finish and disables Browse.
        /// </summary>
        private void IsEnable()
        {
            if (ChBSave.IsChecked == true)
            {
                btnBrowse.IsEnabled = true;

                FinishEnabled = false;

                if (txtSave.Text.Length > 0)
                {
                    FinishEnabled = true;
                }
                else
                {
                    FinishEnabled = false;
                }
            }
            else
            {
                btnBrowse.IsEnabled = false;

                FinishEnabled = true;
            }
        }

        private void txtSave_TextChanged(object sender, TextChangedEventArgs e)
        {
            IsEnable();
        }

        private void txtSave_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IsEnable();
        }

        private void ChBSave_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IsEnable();
        }
    }
}
