/*
 * Code-behind for the main control, which uses itself as its data context and wires seven task
 * commands from the shared RSPTasksListViewModel singleton into its command bindings. It also asks
 * the shared console data to refresh whenever the overview tab becomes selected. Because both the
 * commands and the refresh callback live on singletons, every instance of this control acts on the
 * same task list and data.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.ViewModels;
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELTARIA.Agent.Console.Views.BELTARIAControl
{
    /// <summary>
    /// Interaction logic for BELTARIAMainControl.xaml
    /// </summary>
    public partial class BELTARIAMainControl : UserControl
    {
        public BELTARIAMainControl()
        {
            this.InitializeComponent();
            // XAML bindings in this control resolve against the control's own properties rather
            // than against a separate view model.
            this.DataContext = this;
            // Bindings are added to this control, so commands raised by elements inside it route
            // up to here. Each binding reuses the command object's own execute and can-execute
            // handlers, so the singleton view model decides both what runs and when the command is
            // enabled.
            this.CommandBindings.Add(new CommandBinding(RSPTasksListViewModel.Instance.ExecuteRetrieveTask, RSPTasksListViewModel.Instance.ExecuteRetrieveTask.ExecutedEventHandler, RSPTasksListViewModel.Instance.ExecuteRetrieveTask.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(RSPTasksListViewModel.Instance.UploadResultTask, RSPTasksListViewModel.Instance.UploadResultTask.ExecutedEventHandler, RSPTasksListViewModel.Instance.UploadResultTask.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(RSPTasksListViewModel.Instance.ExecuteCURTask, RSPTasksListViewModel.Instance.ExecuteCURTask.ExecutedEventHandler, RSPTasksListViewModel.Instance.ExecuteCURTask.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(RSPTasksListViewModel.Instance.ImportCertificate, RSPTasksListViewModel.Instance.ImportCertificate.ExecutedEventHandler, RSPTasksListViewModel.Instance.ImportCertificate.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(RSPTasksListViewModel.Instance.RunTask, RSPTasksListViewModel.Instance.RunTask.ExecutedEventHandler, RSPTasksListViewModel.Instance.RunTask.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(RSPTasksListViewModel.Instance.SaveTask, RSPTasksListViewModel.Instance.SaveTask.ExecutedEventHandler, RSPTasksListViewModel.Instance.SaveTask.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(RSPTasksListViewModel.Instance.ActiveTask, RSPTasksListViewModel.Instance.ActiveTask.ExecutedEventHandler, RSPTasksListViewModel.Instance.ActiveTask.CanExecuteEventHandler));
        }

        private void mainTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectionChanged is a bubbling routed event, so nested selectors can raise it too;
            // checking AddedItems for the overview tab limits the refresh to that tab becoming
            // selected. RefreshData is a delegate that may be unassigned, and invoking it while
            // null would throw.
            if (e.AddedItems.Contains(this.overview) && RSPAgentConsoleData.Instance.RefreshData != null)
            {
                RSPAgentConsoleData.Instance.RefreshData();
            }
        }
    }
}
