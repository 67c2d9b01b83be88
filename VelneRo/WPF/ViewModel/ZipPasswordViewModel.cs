using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.WPF.Helper;

namespace BELTARIA.Studio.WPF.ViewModel
{
    /// <summary>
    /// Password of a customized solution package, entered twice.
    /// </summary>
    public class ZipPasswordViewModel : BELTARIABasicViewModel
    {
        private string zipPassword = string.Empty;
        private string zipConfirmPassword = string.Empty;

        public string ZipPassword
        {
            get { return zipPassword; }
            set { zipPassword = value; OnPropertyChanged(nameof(ZipPassword)); }
        }

        public string ZipConfirmPassword
        {
            get { return zipConfirmPassword; }
            set { zipConfirmPassword = value; OnPropertyChanged(nameof(ZipConfirmPassword)); }
        }

        /// <summary>
        /// The password must be given and both entries must match; otherwise a message says why.
        /// </summary>
        public bool ValidateZipPassword(string password, string confirmPassword)
        {
            if (string.IsNullOrEmpty(password))
            {
                MessageHelper.ShowWarning(GeneralResources.Empty_Password_Error);
                return false;
            }
            if (password != confirmPassword)
            {
                MessageHelper.ShowWarning(GeneralResources.Validation_Err_PasswdMismatch);
                return false;
            }
            return true;
        }
    }
}
