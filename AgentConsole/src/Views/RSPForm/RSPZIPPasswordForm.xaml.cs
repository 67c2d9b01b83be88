/*
 * Dialog that asks for a ZIP password twice. OK accepts it only when both entries are non-blank
 * and identical. It then stores the password in ZiPPassword and closes. DialogResult is never set,
 * so a caller learns the outcome only by reading ZiPPassword, which Cancel leaves unchanged.
 */
using BELTARIA.Agent.Console.Globalization;
using JalteVel;
using System.Windows;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// RSPZIPPasswordForm.xaml 的交互逻辑
    /// </summary>
    public partial class RSPZIPPasswordForm : FixedWindow
    {
        public RSPZIPPasswordForm()
        {
            InitializeComponent();
        }

        public string ZiPPassword { get; set; }

        private void Button_ClickOk(object sender, RoutedEventArgs e)
        {
            string password = PasswodTextBox.Password;
            string confirmPassword = ConfirmPasswordTextBox.Password;
            // Whitespace-only entries count as empty.
            if(string.IsNullOrWhiteSpace(password) || string.IsNullOrWhiteSpace(confirmPassword))
            {
                BELTARIAMessageBox.ShowError(GeneralResources.CUR_Error_PasswordNotNull);
                return;
            }
            if(password == confirmPassword)
            {
                this.ZiPPassword = password;
                Close();
            }
            else
            {
                BELTARIAMessageBox.ShowError(GeneralResources.CUR_Error_PasswordNotMatch);
                // Only the confirmation box is cleared, so the first entry is kept for a retry.
                ConfirmPasswordTextBox.Clear();
            }
        }

        private void Button_ClickCancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
