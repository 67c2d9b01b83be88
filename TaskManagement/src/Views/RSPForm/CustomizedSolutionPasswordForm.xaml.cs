using BELTARIA.Agent.Console.Globalization;
using JalteVel;
using System.Windows;

namespace BELTARIA.TaskManagement.Views.RSPForm
{
    /// <summary>
    /// Asks for the password a customized solution package was zipped with.
    /// </summary>
    public partial class CustomizedSolutionPasswordForm : FixedWindow
    {
        public CustomizedSolutionPasswordForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left null when the dialog is cancelled or closed.
        /// </summary>
        public string ZiPPassword { get; set; }

        private void Button_ClickOk(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(PasswordBox.Password))
            {
                BELTARIAMessageBox.ShowError(GeneralResources.CUR_Error_PasswordNotNull);
                return;
            }
            ZiPPassword = PasswordBox.Password;
            Close();
        }

        private void Button_ClickCancel(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
