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
        /// <summary>
        /// Hosts the four top tabs and registers the task commands so buttons inside any tab can
        /// route to them.
        /// </summary>
        public BELTARIAMainControl()
        {
            this.InitializeComponent();
            this.DataContext = this;
            // Bindings sit on this control, so routed task commands only execute or enable for
            // elements inside it.
            this.CommandBindings.Add(new CommandBinding(BELTARIATasksListViewModel.Instance.ExecuteRetrieveTask, BELTARIATasksListViewModel.Instance.ExecuteRetrieveTask.ExecutedEventHandler, BELTARIATasksListViewModel.Instance.ExecuteRetrieveTask.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(BELTARIATasksListViewModel.Instance.UploadResultTask, BELTARIATasksListViewModel.Instance.UploadResultTask.ExecutedEventHandler, BELTARIATasksListViewModel.Instance.UploadResultTask.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(BELTARIATasksListViewModel.Instance.ExecuteCURTask, BELTARIATasksListViewModel.Instance.ExecuteCURTask.ExecutedEventHandler, BELTARIATasksListViewModel.Instance.ExecuteCURTask.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(BELTARIATasksListViewModel.Instance.ImportCertificate, BELTARIATasksListViewModel.Instance.ImportCertificate.ExecutedEventHandler, BELTARIATasksListViewModel.Instance.ImportCertificate.CanExecuteEventHandler));
        }

        /// <summary>
        /// Runs on every selection change, including ones bubbled up from nested selectors, so only
        /// the overview being newly added triggers a refresh.
        /// </summary>
        private void mainTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // RefreshData may be unset; the null check skips the refresh rather than throwing.
            if (e.AddedItems.Contains(this.overview) && BELTARIAAgentConsoleData.Instance.RefreshData != null)
            {
                BELTARIAAgentConsoleData.Instance.RefreshData();
            }
        }
    }
}
