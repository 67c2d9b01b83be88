/*
 * Code-behind for a reporting configuration panel with two click handlers. One opens the reporting
 * address, and the other starts the reporting program. Both handlers read the shared
 * ConfigurationViewModel singleton.
 */
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.TaskManagement.ViewModels;
using JalteVel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.TaskManagement.Views.BELTARIAControl.Configuration
{
    /// <summary>
    /// Interaction logic for BELTARIAReportingConfigurationControl.xaml
    /// </summary>
    public partial class BELTARIAReportingConfigurationControl : UserControl
    {
        public BELTARIAReportingConfigurationControl()
        {
            InitializeComponent();
        }

        void LinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The address is built from the port held in the view model at the moment of the
            // click.
            Process.Start(ProductHelper.GetRSPReportingAddress(ConfigurationViewModel.Instance.StudioReportingConfiguration.Port));
        }

        void StartReportingService_Click(object sender, RoutedEventArgs e)
        {
            // When the program already runs, the user gets only an info message and no second
            // start is attempted.
            if (ProcessHelper.IsProgramStart("SyveTia"))
            {
                BELTARIAMessageBox.ShowInfo(GeneralResources.ReportingServiceAlreadyStart);
            }
            else if (ConfigurationViewModel.Instance.SaveConfigurationWithoutPrompt())
            {
                // The program is started only if the save without prompting returns true, so a
                // failed save leaves it stopped.
                ProcessHelper.StartProgram(ProductHelper.Product_RSPReporting_Path);
            }
        }
    }
}
