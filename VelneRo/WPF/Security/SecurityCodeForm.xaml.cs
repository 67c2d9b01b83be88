using System.Windows;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Class;
using JalteVel;

namespace BELTARIA.Studio.WPF.Security
{
    /// <summary>
    /// Issues the security code that lets a customer run a task on one system and database
    /// (SecurityCodeUtility, which the agent's check repeats). The open task's GUID and version
    /// are filled in.
    /// </summary>
    public partial class SecurityCodeForm : FixedWindow
    {
        public SecurityCodeForm()
        {
            InitializeComponent();
            Title = GeneralResources.SCF_Title;
            lblGuid.Text = GeneralResources.SCF_GUID;
            lblVersion.Text = GeneralResources.SCF_TaskVersion;
            lblSystemNumber.Text = GeneralResources.SCF_SystemNumber;
            lblInstallationNumber.Text = GeneralResources.SCF_InstallationNumber;
            lblDatabaseName.Text = GeneralResources.SCF_DatabaseName;
            lblExecutionKey.Text = GeneralResources.SCF_ExecutionKey;
            lblSecurityCode.Text = GeneralResources.SCF_SecurityCode;
            btnGenerate.Content = GeneralResources.SCF_Generate;
            if (TaskHelper.Instance.Task != null)
            {
                txtGuid.Text = TaskHelper.Instance.Task.Guid;
                txtVersion.Text = TaskHelper.Instance.Task.Version;
            }
        }

        private void Generate_Click(object sender, RoutedEventArgs e)
        {
            txtSecurityCode.Text = SecurityCodeUtility.GenerateSecurityCode(
                txtGuid.Text.Trim(), txtVersion.Text.Trim(), txtSystemNumber.Text.Trim(),
                txtInstallationNumber.Text.Trim(), txtDatabaseName.Text.Trim(), txtExecutionKey.Text.Trim());
        }
    }
}
