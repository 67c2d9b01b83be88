/*
 * Validates the trimmed email on OK with ValidateRules. A failing address shows a warning and
 * keeps the window open; a valid one builds Consultant and closes with DialogResult true.
 */
using System.Windows;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.WPF.Helper;
using JalteVel;

namespace BELTARIA.Studio.WPF.Dialog
{
    /// <summary>
    /// Asks for a consultant's employee ID and email address; Consultant holds them after OK.
    /// </summary>
    public partial class EmailDialog : FixedWindow
    {
        public EmailDialog()
        {
            InitializeComponent();
        }

        public SAPConsultant Consultant { get; private set; }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            string email = txtEmail.Text.Trim();
            if (!ValidateRules.ValidateEmailAddress(email))
            {
                MessageHelper.ShowWarning(GeneralResources.Validation_Error_Email);
                return;
            }
            string id = txtEmployeeID.Text.Trim();
            // An empty employee ID falls back to EmailHelper.GetEmailName of the address.
            Consultant = new SAPConsultant { ConsultantID = id.Length > 0 ? id : EmailHelper.GetEmailName(email), ConsultantEmail = email };
            DialogResult = true;
        }
    }
}
