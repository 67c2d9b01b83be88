/*
 * A WPF user control lists content uploads and software downloads, and binds them to one shared
 * view model instance. Outside the designer, the constructor makes that instance the DataContext
 * and adds command bindings, so the view model's commands are handled for this control and its
 * children. Link-button handlers in the grids first point the view model's selection at a row,
 * then show an error text, open a link or run a view model command. While the control is in the
 * tree, it listens to the view model's Reloaded event, which reloads its XAML into this same
 * instance.
 */
using System.Linq;
using System.Windows;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Common.Utilities;
using System.Windows.Controls;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPControl
{
    /// <summary>
    /// Interaction logic for RSPDownloadUploadControl.xaml
    /// </summary>
    public partial class RSPDownloadUploadControl : UserControl
    {
        /// <summary>
        /// Assigned only in the constructor, and stays null in design mode or when getting the
        /// instance throws; the handlers check it before use.
        /// </summary>
        private readonly RSPUploadDownloadViewModel rspUploadDownloadViewModel = null;
        public RSPDownloadUploadControl()
        {
            this.InitializeComponent();

            // In the designer the singleton view model and its services are never touched, so the
            // preview renders without them.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                try
                {
                    // The view model is a shared instance, so the Reloaded handler is attached
                    // only while this control is loaded.
                    rspUploadDownloadViewModel = RSPUploadDownloadViewModel.Instance;
                    this.Loaded += OnControlLoaded;
                    this.Unloaded += OnControlUnloaded;
                    // Command bindings route the view model's commands to this control's command
                    // handling; they sit in try so a failure is reported instead of stopping
                    // construction.
                    this.DataContext = rspUploadDownloadViewModel;
                    // WPF routes these commands, when invoked from this control or any child, to
                    // the view model's Executed handler, and asks its CanExecute handler whether
                    // bound buttons are enabled.
                    this.CommandBindings.Add(new CommandBinding(rspUploadDownloadViewModel.ImportContentUploadRequestCommand, rspUploadDownloadViewModel.ImportContentUploadRequestCommand.ExecutedEventHandler, rspUploadDownloadViewModel.ImportContentUploadRequestCommand.CanExecuteEventHandler));
                    this.CommandBindings.Add(new CommandBinding(rspUploadDownloadViewModel.CheckUpdateCommand, rspUploadDownloadViewModel.CheckUpdateCommand.ExecutedEventHandler, rspUploadDownloadViewModel.CheckUpdateCommand.CanExecuteEventHandler));
                    this.CommandBindings.Add(new CommandBinding(rspUploadDownloadViewModel.RejectDownload, rspUploadDownloadViewModel.RejectDownload.ExecutedEventHandler, rspUploadDownloadViewModel.RejectDownload.CanExecuteEventHandler));
                    this.CommandBindings.Add(new CommandBinding(rspUploadDownloadViewModel.ShowDetailCommand, rspUploadDownloadViewModel.ShowDetailCommand.ExecutedEventHandler, rspUploadDownloadViewModel.ShowDetailCommand.CanExecuteEventHandler));
                    this.CommandBindings.Add(new CommandBinding(rspUploadDownloadViewModel.StartDownloadCommand, rspUploadDownloadViewModel.StartDownloadCommand.ExecutedEventHandler, rspUploadDownloadViewModel.StartDownloadCommand.CanExecuteEventHandler));
                    this.CommandBindings.Add(new CommandBinding(rspUploadDownloadViewModel.StopDownloadCommand, rspUploadDownloadViewModel.StopDownloadCommand.ExecutedEventHandler, rspUploadDownloadViewModel.StopDownloadCommand.CanExecuteEventHandler));
                    this.CommandBindings.Add(new CommandBinding(rspUploadDownloadViewModel.PreTestCommand, rspUploadDownloadViewModel.PreTestCommand.ExecutedEventHandler, rspUploadDownloadViewModel.PreTestCommand.CanExecuteEventHandler));
                    this.CommandBindings.Add(new CommandBinding(rspUploadDownloadViewModel.RSPUpgradeCommand, rspUploadDownloadViewModel.RSPUpgradeCommand.ExecutedEventHandler, rspUploadDownloadViewModel.RSPUpgradeCommand.CanExecuteEventHandler));
                }
                catch (System.Exception ex)
                {
                    // A binding that throws stops the remaining Add calls, so commands after it
                    // stay unbound.
                    UIExceptionHandler.HandleUIException(ex);
                }
            }
        }

        /// <summary>
        /// Shows the text for the upload row's error code in an error box owned by the current main
        /// console window.
        /// </summary>
        private void CUR_ERROR_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's CommandParameter is the row item bound in the cell template.
            JalteVel.LinkButton btn = sender as JalteVel.LinkButton;
            if (rspUploadDownloadViewModel != null)
            {
                UIUploadItem item = btn.CommandParameter as UIUploadItem;
                if (item != null)
                {
                    // The selection changes even when no message is shown afterwards.
                    this.rspUploadDownloadViewModel.SelectedUploadItem = item;
                    // No message box when the error code maps to no text.
                    string remotingMsg = ResourceHelper.Instance.GetRemotingExceptionMessage(item.Entity.errorCode);
                    if (!string.IsNullOrEmpty(remotingMsg))
                    {
                        BELTARIAMessageBox.ShowError(AgentConsoleController.Instance.CurrentMainConsole, remotingMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the clicked upload row's incident link.
        /// </summary>
        private void CUR_Incident_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            if (rspUploadDownloadViewModel != null)
            {
                // The clicked row becomes the selection before acting, so view model commands see
                // the same item.
                UIUploadItem item = (sender as JalteVel.LinkButton).CommandParameter as UIUploadItem;
                if (item != null)
                {
                    this.rspUploadDownloadViewModel.SelectedUploadItem = item;
                    LinkUtility.OpenURL(item.Entity.information.incidentUrl);
                }
            }
        }

        /// <summary>
        /// Hands the clicked upload row to the view model's edit command.
        /// </summary>
        private void CUR_Detail_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            if (rspUploadDownloadViewModel != null)
            {
                UIUploadItem item = (sender as JalteVel.LinkButton).CommandParameter as UIUploadItem;
                if (item != null)
                {
                    this.rspUploadDownloadViewModel.SelectedUploadItem = item;
                    // The item goes in as the command parameter, and it is also the selection set
                    // just above.
                    this.rspUploadDownloadViewModel.EditContentUploadRequestCommand.Execute(item);
                }
            }
        }

        /// <summary>
        /// Opens the note that the selected download item's entity refers to.
        /// </summary>
        private void PD_Incident_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            if (rspUploadDownloadViewModel != null)
            {
                // Uses the current selection, not the clicked row's CommandParameter, so it acts
                // on whatever row is selected.
                if (rspUploadDownloadViewModel.SelectedDownloadItem != null)
                {
                    // With no selected download item the click does nothing.
                    LinkUtility.OpenNote(rspUploadDownloadViewModel.SelectedDownloadItem.Entity.sapNote);
                }
            }
        }

        /// <summary>
        /// Runs the detail command for the selected download item.
        /// </summary>
        private void PD_Detail_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            if (rspUploadDownloadViewModel != null)
            {
                // No null check on the selection here, so a null parameter goes to the command
                // when no row is selected.
                rspUploadDownloadViewModel.ShowDetailCommand.Execute(rspUploadDownloadViewModel.SelectedDownloadItem, null);
            }
        }

        /// <summary>
        /// Shows the error text for the selected download, depending on its status.
        /// </summary>
        private void Download_Error_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            // No null check on the view model here, unlike the other handlers; in design mode it
            // stays null.
            UIDownloadItem selectedItem = rspUploadDownloadViewModel.SelectedDownloadItem;
            if (selectedItem == null)
            {
                return;
            }
            // Only Failed and WaitforUpgrade show a message; every other status ignores the click.
            switch (selectedItem.PackageStatus)
            {
                case PackageStatus.Failed:
                    string remotingExceptionMsg = string.Empty;
                    // A failed package with no error code of its own but linked to a pre-test
                    // shows the pre-test's error; if that pre-test is no longer listed, the
                    // message stays empty.
                    if (selectedItem.PreTestPackageId.HasValue
                        && selectedItem.ErrorCodeInt == 0)
                    {
                        // The nullable id is compared lifted, so the first pre-test whose entity
                        // id equals it is used.
                        var preTest = this.rspUploadDownloadViewModel.PreTestPackages.FirstOrDefault(it => it.Entity.id == selectedItem.PreTestPackageId);
                        if (preTest != null)
                        {
                            remotingExceptionMsg = ResourceHelper.Instance.GetRemotingExceptionMessage(preTest.ErrorCodeInt);
                        }
                    }
                    else
                    {
                        remotingExceptionMsg = ResourceHelper.Instance.GetRemotingExceptionMessage(selectedItem.ErrorCodeInt);
                    }

                    // Only a null lookup result takes the fallback; a non-null text, including the
                    // empty string left when the pre-test is not listed, goes on to be shown.
                    if (remotingExceptionMsg != null)
                    {
                        // Some message templates take one placeholder: code 2032 gets the
                        // package's fastKey, 2033 and 2039 get the item's error text.
                        switch (selectedItem.ErrorCodeInt)
                        {
                            case Utility.ErrorCodes.PatchDownload_Error_2:
                                // The package's fastKey fills the template's placeholder.
                                remotingExceptionMsg = string.Format(remotingExceptionMsg,selectedItem.Entity.fastKey);
                                break;
                            case Utility.ErrorCodes.PatchDownload_Error_3:
                            case Utility.ErrorCodes.PatchDownload_Error_9:
                                remotingExceptionMsg = string.Format(remotingExceptionMsg, selectedItem.ErrorMsg);
                                break;
                            default:
                                break;
                        }
                        BELTARIAMessageBox.ShowError(AgentConsoleController.Instance.CurrentMainConsole, remotingExceptionMsg);
                    }
                    else
                    {
                        // Fallback when no text is found for the code.
                        BELTARIAMessageBox.ShowError(AgentConsoleController.Instance.CurrentMainConsole, GeneralResources.Service_Exception_Error_2039);
                    }
                    break;
                // Unlike Failed, a null text here shows no box at all, since there is no fallback
                // message.
                case PackageStatus.WaitforUpgrade:
                    string upgradeError = ResourceHelper.Instance.GetRemotingExceptionMessage(selectedItem.ErrorCodeInt);
                    if (upgradeError != null)
                    {
                        BELTARIAMessageBox.ShowError(AgentConsoleController.Instance.CurrentMainConsole, upgradeError);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the visual tree from the XAML: names must be unregistered and resources cleared
        /// first, or loading the same names again clashes.
        /// </summary>
        private void UploadDownloadPage_Reloaded()
        {
            // The names were registered in this control's name scope by the first load, and
            // loading the XAML again would register them a second time.
            this.UnregisterName("uploadDatagrid");
            this.UnregisterName("SoftwareDownloadDataGrid");
            // The control's own resources are emptied so the reload fills them afresh instead of
            // adding to what is there.
            this.Resources.Clear();
            // The relative pack path points at this control's XAML inside the AgentConsole
            // assembly.
            System.Uri resourceLocater = new System.Uri("/AgentConsole;component/src/views/rspcontrol/rspdownloaduploadcontrol.xaml", System.UriKind.Relative);
            // LoadComponent parses the XAML into this existing instance rather than creating a new
            // control, so the DataContext and the CommandBindings added in the constructor are
            // kept.
            System.Windows.Application.LoadComponent(this, resourceLocater);
            InitializeComponent();
        }

        private void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps the subscription to one, since Loaded can fire more
            // than once; a new delegate for the same method on the same instance counts as equal
            // for removal.
            rspUploadDownloadViewModel.Reloaded -= new LoadUIHandler(UploadDownloadPage_Reloaded);
            rspUploadDownloadViewModel.Reloaded += new LoadUIHandler(UploadDownloadPage_Reloaded);
        }

        private void OnControlUnloaded(object sender, RoutedEventArgs e)
        {
            // Without this, the long-lived shared view model would keep a reference to this
            // control and go on reloading it after it leaves the tree.
            rspUploadDownloadViewModel.Reloaded -= new LoadUIHandler(UploadDownloadPage_Reloaded);
        }
    }
}
