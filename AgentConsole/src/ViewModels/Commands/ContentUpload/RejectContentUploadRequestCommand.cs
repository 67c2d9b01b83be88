/*
 * Rejects a selected content upload request after a Yes/No confirmation, passing the task guid to
 * the content upload service. CanExecute screens the item's status. Execute checks only the
 * parameter type before asking the user. RSP service faults and other exceptions go to separate
 * handlers in UIExceptionHandler.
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
    /// <summary>
    /// Reject is offered for any request not already Rejected or Finished.
    /// </summary>
    public class RejectContentUploadRequestCommand : CommandBase
    {

        public override bool CanExecute(object parameter)
        {
            // The as-cast yields null for any other parameter type, so a wrong parameter disables
            // the command instead of throwing.
            UIUploadItem item = parameter as UIUploadItem;

            if (item == null)
            {
                return false;
            }

            return (item.Entity.status != CurUploadRequestStatus.Rejected && item.Entity.status != CurUploadRequestStatus.Finished);
        }


        public override void Execute(object parameter)
        {

            // A parameter that is not a UIUploadItem makes Execute return silently, before any
            // prompt.
            UIUploadItem item = parameter as UIUploadItem;
            if (item == null)
            {
                return;
            }

            // The service is called only after the user answers Yes; a false result from
            // RejectRequest shows no message.
            WPFMessageBoxResult messageResult = BELTARIAMessageBox.ShowQuestion(GeneralResources.CUR_Info_RejectRequest);
            if (messageResult == WPFMessageBoxResult.Yes)
            {
                try
                {
                    if (AgentConsoleController.Instance.ContentUploadService.RejectRequest(item.Entity.task.guid))
                    {
                        // The confirmation message names the task, not the request.
                        BELTARIAMessageBox.ShowInfo(String.Format(GeneralResources.CUR_Info_RequestRejected, item.Entity.task.name));
                    }
                }
                catch (FaultException<RSPFault> ex)
                {
                    // The FaultException<RSPFault> catch must stay before the general Exception
                    // catch, because C# rejects a specific catch placed after a broader one.
                    UIExceptionHandler.HandleRSPServiceFaultException(ex);
                }
                catch (Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                }
            }

        }

    }
}
