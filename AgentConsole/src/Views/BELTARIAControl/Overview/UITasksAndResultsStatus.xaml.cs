/*
 * Code-behind for a WPF overview control with two click handlers. Through
 * AgentConsoleController.Instance.CurrentMainConsole, they switch the main console to the
 * incoming-task page or to the page of results awaiting approval.
 */
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.ViewModels.Overview;
using System;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.BELTARIAControl.Overview
{
    /// <summary>
    /// Interaction logic for UITasksAndResultsStatus.xaml
    /// </summary>
    public partial class UITasksAndResultsStatus : System.Windows.Controls.UserControl
    {
        public UITasksAndResultsStatus()
        {
            InitializeComponent();
        }
        private void NavigateToTaskListPage(object sender, System.Windows.RoutedEventArgs e)
        {
            AgentConsoleController.Instance.CurrentMainConsole.NavigateIncomingTaskPage();
        }
       
        private void NavigateToTaskResultPage(object sender, System.Windows.RoutedEventArgs e)
        {
            AgentConsoleController.Instance.CurrentMainConsole.NavigateToBeApprovedResultsPage();
        }
    }
}
