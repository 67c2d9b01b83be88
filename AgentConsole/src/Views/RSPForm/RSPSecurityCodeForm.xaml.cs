/*
 * Modal dialog that asks for a security code for a task flagged as corrupted on a company
 * database. The constructor picks the system and installation numbers, from the company when it
 * uses a specific system ID and otherwise from the agent level through the general service. The
 * window is its own data context, so the XAML binds to the prompt and the entered code. The OK
 * handler checks the code against the task, company, numbers and the flag's issue time and reports
 * the result through DialogResult.
 */
using System;
using System.Windows;
using System.ComponentModel;
using JalteVel;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Security.Cryptography;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPSecurityCodeForm.xaml
    /// </summary>
    public partial class RSPSecurityCodeForm : JalteVel.FixedWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// These fields are set once in the constructor and read by both CodePrompt and
        /// VerifySecurityCode, so the prompt shows the same values the code is checked against.
        /// </summary>
        RSPAgentServiceClient.TaskEntity task;
        RSPAgentServiceClient.CompanyEntity company;
        string systemNumber;
        string installationNumber;
        RSPAgentServiceClient.CorruptionFlagEntity corruptionFlag;
        public RSPSecurityCodeForm(RSPAgentServiceClient.TaskEntity task,
                                   RSPAgentServiceClient.CompanyEntity company,
                                   RSPAgentServiceClient.CorruptionFlagEntity corruptionFlag)
        {
            InitializeComponent();
            this.task = task;
            this.company = company;
            this.corruptionFlag = corruptionFlag;
            if (this.company.useSpecificSystemID)
            {
                this.systemNumber = this.company.systemNumber;
                this.installationNumber = this.company.installationNumber;
            }
            else
            {
                var generalChannel = ViewModels.AgentConsoleController.Instance.GeneralService;
                // Any failure fetching the agent-level numbers is swallowed, leaving those fields
                // null; the prompt and the verification then use null for them.
                try
                {
                    this.systemNumber = generalChannel.GetAgentLevelSystemNumber();
                    this.installationNumber = generalChannel.GetAgentLevelInstallationNumber();
                }
                catch
                { }
                finally
                {
                    if (generalChannel != null)
                    {
                        // Disposal errors are also swallowed so that the constructor still
                        // completes and sets the data context.
                        try
                        {
                            generalChannel.Dispose();
                        }
                        catch
                        { }
                    }
                }
            }
            this.DataContext = this;
        }

        public string SecurityCode { get; set; }

        public string CodePrompt
        {
            get
            {
                // The issue time is formatted with the same high-precision conversion that
                // VerifySecurityCode passes, keeping the displayed request and the checked value
                // in step.
                return string.Format(Globalization.GeneralResources.SecReq_Text_Template, 
                    task.name, 
                    task.guid, 
                    task.version,
                    this.company.dbName,
                    systemNumber,
                    installationNumber,
                    Common.Utilities.DateUtility.ToHighPrecisionString(corruptionFlag.issueDateTime));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private bool VerifySecurityCode()
        {
            // A null entry is treated as empty and surrounding whitespace is trimmed before
            // comparison.
            return Common.Utilities.SecurityCodeUtility.VerifySecurityCode(
                (this.SecurityCode ?? string.Empty).Trim(),
                task.guid,
                task.version,
                this.systemNumber,
                this.installationNumber,
                company.dbName,
                Common.Utilities.DateUtility.ToHighPrecisionString(corruptionFlag.issueDateTime));
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // On an invalid code the error is shown, then DialogResult is set to false, which
            // closes a window opened with ShowDialog, so the user gets no second attempt in this
            // dialog.
            if (!VerifySecurityCode())
            {
                JalteVel.BELTARIAMessageBox.ShowError(this, Globalization.GeneralResources.SecCheck_InvalidCode);
                this.DialogResult = false;
                return;
            }
            this.DialogResult = true;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Cancelling reports false, the same result the caller gets for an invalid code.
            this.DialogResult = false;
        }
    }
}
