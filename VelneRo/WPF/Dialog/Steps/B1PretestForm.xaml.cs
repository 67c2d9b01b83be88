/*
 * Shows pretest settings for a package in a modal dialog backed by a view model built from that
 * package. Reset clears every field after a Yes/No confirmation. OK closes with a true result only
 * after validation passes and the values are bound back, and Cancel closes with false.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.WPF.ViewModel.Steps;
using JalteVel;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    /// <summary>
    /// Interaction logic for B1PretestForm.xaml
    /// </summary>
    public partial class B1PretestForm : FixedWindow
    {
        private B1PretestViewModel viewModel;
        
        public B1PretestForm(PackageEntity package)
        {
            InitializeComponent();
            viewModel = new B1PretestViewModel(package);
            DataContext = viewModel;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(
               GeneralResources.Studio_Pretest_MsgReset, GeneralResources.Button_Reset, MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
            {
                // Only a Yes answer resets the fields; No or closing the message box keeps the
                // current input.
                viewModel.ResetAll();
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel.ValidateFields())
            {
                // Binding runs only after ValidateFields succeeds, so invalid input never reaches
                // the package. Setting DialogResult then closes the dialog.
                viewModel.BindEntity();
                DialogResult = true;
            }
        }
    }
}
