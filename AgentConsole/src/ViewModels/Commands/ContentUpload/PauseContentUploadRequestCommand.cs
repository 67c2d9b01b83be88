/*
 * Pauses a running content upload request through the upload service and reports the outcome.
 * Execute accepts either a bare UIUploadItem or a StartPauseContentUploadRequest wrapper. The
 * wrapper's PromptMsg flag chooses between an information box and a blank modal window after a
 * successful pause. Service faults and other exceptions go to UIExceptionHandler instead of
 * propagating to the caller.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Properties;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using System;
using System.ServiceModel;
using System.Windows.Controls;
using System.Windows;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.ViewModels.Commands.ContentUpload
{
    public class PauseContentUploadRequestCommand : CommandBase
    {
        public override bool CanExecute(object parameter)
        {
            UIUploadItem item = parameter as UIUploadItem;
            if (item == null)
            {
                return false;
            }


            // Only requests in the Executing state can be paused.
            return item.Entity.status == CurUploadRequestStatus.Executing;
        }


        public override void Execute(object parameter)
        {
            // Prompting is the default, so a bare item parameter gets the paused message.
            bool isPromptMsg = true;
            UIUploadItem item = null;
            // The wrapper carries both the item and the prompt choice. Any other parameter type
            // falls to the plain cast, which yields null for unrelated objects and ends the call
            // below.
            if (parameter is StartPauseContentUploadRequest)
            {
                StartPauseContentUploadRequest request = parameter as StartPauseContentUploadRequest;
                item = request.UIUploadItem;
                isPromptMsg = request.PromptMsg;
            }
            else
            {
                item = parameter as UIUploadItem;
            }

            if (item == null)
            {
                return;
            }

            try
            {
                // The request is identified by its task guid. A false result means the service
                // declined, and it leads to the error message rather than an exception.
                if (AgentConsoleController.Instance.ContentUploadService.PauseRequest(item.Entity.task.guid))
                {
                    if (isPromptMsg)
                    {
                        BELTARIAMessageBox.ShowInfo(String.Format(GeneralResources.CUR_Info_RequestPaused, item.Entity.task.name));
                    }
                    else
                    {
                        // With prompting off, a blank dialog replaces the message, and ShowDialog
                        // still blocks until it closes.
                        BELTARIABlankWindow window = new BELTARIABlankWindow();
                        window.ShowDialog();
                    }
                }
                else
                {
                    BELTARIAMessageBox.ShowError(String.Format(GeneralResources.CUR_Error_FailedPauseCur, item.Entity.task.name));
                }
            }
            catch (FaultException<RSPFault> ex)
            {
                // This specific fault catch has to stay ahead of the general catch below. That
                // catch takes every remaining exception, including communication failures.
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }


    }
}
