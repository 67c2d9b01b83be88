/*
 * Asks for a zip password and its confirmation in a modal dialog. On OK, both password boxes are
 * read into the view model, and the entered password is exposed through ZiPPassword. The dialog
 * closes with a true result only if ValidateZipPassword accepts the pair. Cancel closes with
 * false.
 */
using PropertyTools.Wpf;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.ViewModel;
using JalteVel;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Studio.WPF.Dialog
{
    /// <summary>
    /// Interaction logic for ZipPasswordForm.xaml
    /// </summary>
    public partial class ZipPasswordForm : FixedWindow
    {
        private ZipPasswordViewModel ViewModel;

        /// <summary>
        /// The caller reads this after ShowDialog returns true. It is set before validation, so it
        /// also holds the last rejected entry.
        /// </summary>
        public string ZiPPassword { get; set; }

        public ZipPasswordForm()
        {
            InitializeComponent();
            this.ViewModel = new ZipPasswordViewModel();
            this.DataContext = ViewModel;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                // The values are copied by hand because PasswordBox.Password is not a dependency
                // property and cannot be data-bound.
                this.ViewModel.ZipPassword = this.ZipPasswordBox.Password;
                this.ViewModel.ZipConfirmPassword = this.ZipConfirmPasswordBox.Password;
                this.ZiPPassword = this.ViewModel.ZipPassword;
                string confirmPassword = this.ViewModel.ZipConfirmPassword;
                // When validation fails, the dialog stays open so the user can retype the
                // passwords.
                if ((this.ViewModel.ValidateZipPassword(this.ZiPPassword, confirmPassword)))
                {
                    this.DialogResult = true;
                    this.Close();
                }
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
