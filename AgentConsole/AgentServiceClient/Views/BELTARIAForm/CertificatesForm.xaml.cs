/*
 * Dialog that builds a CertificatesFormViewModel from a serial number, binds it as the
 * DataContext, and reports OK or Cancel to its caller through DialogResult.
 */
using JalteVel;
using System.Windows;

namespace BELTARIA.Agent.Console.Views.BELTARIAForm
{
    /// <summary>
    /// CertificatesForm.xaml 的交互逻辑
    /// </summary>
    public partial class CertificatesForm : FixedWindow
    {
        public readonly CertificatesFormViewModel ViewModel;

        public CertificatesForm(string serialNumber)
        {
            InitializeComponent();
            ViewModel = new CertificatesFormViewModel(serialNumber);
            this.DataContext = ViewModel;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // WPF allows setting DialogResult only on a window opened with ShowDialog, and throws
            // InvalidOperationException otherwise.
            this.DialogResult = false;
            Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            Close();
        }
    }
}
