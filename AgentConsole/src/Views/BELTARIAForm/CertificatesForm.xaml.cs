/*
 * Code-behind for a dialog that builds its view model from a serial number and binds it to the
 * window. OK and Cancel set DialogResult to true or false, then close.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.ViewModels;
using System.Windows;

namespace BELTARIA.Agent.Console.Views.BELTARIAForm
{
    public partial class CertificatesForm : JalteVel.FixedWindow
    {
        public readonly CertificatesFormViewModel ViewModel;

        public CertificatesForm(string serialNumber)
        {
            InitializeComponent();
            ViewModel = new CertificatesFormViewModel(serialNumber);
            // DataContext is set after InitializeComponent, so the XAML bindings resolve against
            // this view model.
            this.DataContext = ViewModel;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
