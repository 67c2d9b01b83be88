/*
 * Shows the localized message for a failed upload request's error code in an information box.
 * CanExecute and Execute repeat the same three-part test, so a direct Execute call with an
 * ineligible entity does nothing.
 */
using System;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;

namespace BELTARIA.Agent.Console.ViewModels.Commands.ContentUpload
{
    public class ErrorDetailsCommand : ICommand
    {
        /// <summary>
        /// Forwarding to CommandManager.RequerySuggested lets WPF re-query CanExecute on its own
        /// after input or focus changes. Bound controls then follow status changes without manual
        /// notification.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            CurUploadRequestEntity entity = parameter as CurUploadRequestEntity;
            // An error code of 0 counts as having no detail to show, even when the status is
            // Error.
            return (entity != null 
                && entity.status == CurUploadRequestStatus.Error 
                && entity.errorCode != 0);
        }

        public void Execute(object parameter)
        {
            CurUploadRequestEntity entity = parameter as CurUploadRequestEntity;

            if (entity != null  && entity.status == CurUploadRequestStatus.Error 
                && entity.errorCode != 0)
            {
                string message = ResourceHelper.Instance.GetRemotingExceptionMessage(entity.errorCode);
                // When no message is found for the code, nothing is shown and no error is raised.
                if (!String.IsNullOrEmpty(message))
                {
                    BELTARIAMessageBox.ShowInfo(message);
                }
            }
        }

    }

}
