/*
 * Opens the upload detail form as a modal dialog for one upload item. Editing is allowed only when
 * the item's request is neither rejected nor waiting for approval.
 */
using System;
using System.Windows;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Views.RSPForm;
using BELTARIA.Agent.Console.Views.RSPWizard;

namespace BELTARIA.Agent.Console.ViewModels.Commands.ContentUpload
{
    public class EditContentUploadRequestCommand : CommandBase
    {

        public override bool CanExecute(object parameter)
        {
            UIUploadItem item = parameter as UIUploadItem;

            if (item == null)
            {
                return false;
            }


            // Every other status enables editing, including Executing. This line reads item.Entity
            // without a null check.
            return (item.Entity.status != CurUploadRequestStatus.Rejected && item.Entity.status != CurUploadRequestStatus.WaitingForApproval);


        }

        public override void Execute(object parameter)
        {
            UIUploadItem item = parameter as UIUploadItem;
            if (item == null)
            {
                return;
            }

            // ShowDialog blocks until the form closes. Setting the owner ties the form to the
            // current main console window.
            Window window = new RSPUploadDetailForm(item);
            window.Owner = AgentConsoleController.Instance.CurrentMainConsole;
            window.ShowDialog();
        }
    }
}
