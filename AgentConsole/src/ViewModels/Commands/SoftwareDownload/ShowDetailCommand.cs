/*
 * Opens the download detail form as a modal dialog owned by the current main console. The command
 * is enabled whenever the selected download item carries an entity.
 */
using System;
using System.Windows;

using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Views.RSPForm;


namespace BELTARIA.Agent.Console.ViewModels.Commands.SoftwareDownload
{

    public class ShowDetailCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e != null && e.Parameter != null)
            {
                // This is a hard cast, so the parameter must be a UIDownloadItem.
                UIDownloadItem item = (UIDownloadItem)e.Parameter;
                e.CanExecute = item.Entity !=null;
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e != null && e.Parameter != null)
            {
                UIDownloadItem item = (UIDownloadItem)e.Parameter;
                if (item.Entity != null)
                {
                    // The form is built without arguments, so the selected item is not passed to
                    // it here. The entity check only decides whether the form opens.
                    Window window = new RSPDownloadDetailForm();
                    window.Owner = AgentConsoleController.Instance.CurrentMainConsole;
                    window.ShowDialog();
                }
            }
        }
    }
}
