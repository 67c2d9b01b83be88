/*
 * Starts or resumes a content upload request, choosing the path from the request's current status.
 * A request waiting for approval or rejected opens the ContentUploadWizard if its task is not
 * immediate, and is started directly if it is. A paused or errored request is resumed through the
 * upload service. The wizard reopens first if the request has no contents, and a suspended request
 * asks for confirmation instead. Like the pause command, Execute takes a bare item or a
 * StartPauseContentUploadRequest whose PromptMsg selects the feedback shown after a successful
 * start.
 */
using BELTARIA.Agent.Console.Views.BELTARIAWizard;
using System;
using System.Windows;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Properties;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Views;
using BELTARIA.Agent.Console.Views.RSPWizard;
using JalteVel;
using System.ServiceModel;
using System.Windows.Controls;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.ViewModels.Commands.ContentUpload
{
    public class StartContentUploadRequestCommand : CommandBase
    {

        public override bool CanExecute(object parameter)
        {
            UIUploadItem item = parameter as UIUploadItem;
            if (item == null)
            {
                return false;
            }

            CurUploadRequestEntity entity = item.Entity;
            // Approved, Executing and Finished disable the command. Execute's switch acts only on
            // WaitingForApproval, Rejected, Paused, Suspended and Error, and any other enabled
            // status returns there without action.
            return (entity.status != CurUploadRequestStatus.Approved 
                && entity.status != CurUploadRequestStatus.Executing 
                && entity.status != CurUploadRequestStatus.Finished);
        }


        public override void Execute(object parameter)
        {
            // Prompting is the default, so a bare item parameter gets the started message.
            bool isPromptMsg = true;
            UIUploadItem item = null;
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



            // The status read here decides the whole flow. Every case returns, so nothing runs
            // after the switch.
            switch (item.Entity.status)
            {
                case CurUploadRequestStatus.WaitingForApproval:
                case CurUploadRequestStatus.Rejected:

                    //if the task is not immediate, show confirmation window. Otherwise enable start directly.
                    if (!item.Entity.task.isImmediateTask)
                    {
                        //bypass generate key step and application password step when user edit the cu request 
                        ContentUploadWizard wizard = new ContentUploadWizard(item.Entity.task);
                        // Preloads the wizard with this request's existing content before it is
                        // shown.
                        wizard.ShowContentStep(item.Entity);
                        // The request may already hold an encryption key that the wizard accepts.
                        // In that case the key-choice step is removed and the wizard is seeded
                        // with the stored key, so the user is not asked to choose one again.
                        // Otherwise every step stays.
                        if (!String.IsNullOrEmpty(item.Entity.encryptionKey) && wizard.HasValidKey())
                        {
                            wizard.StepItems.Remove(wizard.chooseStep);
                            wizard.InitializeCUR(item.Entity.encryptionKey);
                        }
                        wizard.ShowDialog();
                    }
                    else
                    {
                        try
                        {
                            // An immediate task starts with no dialog. The boolean result is not
                            // checked on this path, so neither the started message nor a failure
                            // message appears.
                            AgentConsoleController.Instance.ContentUploadService.StartRequest(item.Entity.task.guid);
                        }
                        catch (FaultException<RSPFault> ex)
                        {
                            UIExceptionHandler.HandleRSPServiceFaultException(ex);
                        }
                        catch (Exception ex)
                        {
                            UIExceptionHandler.HandleUIException(ex);
                        }
                    }
                    return;

                //#5.1.2 Start/Pause CUR cmd handler expired CUR editing
                case CurUploadRequestStatus.Paused:
                case CurUploadRequestStatus.Suspended:
                case CurUploadRequestStatus.Error:

                    //If the task contents are empty, initiate the wizard 
                    if (item.Entity.contents == null || item.Entity.contents.Count < 1)
                    {
                        // A null or empty contents list cannot be resumed. The wizard reopens with
                        // the task so that contents can be chosen again, and the service is not
                        // called.
                        LogManager.Logger.Warning("Contents are empty, restart the wizard to configure them");
                        ContentUploadWizard wizard1 = new ContentUploadWizard(item.Entity.task);
                        wizard1.ShowDialog();
                        return;
                    }

                    try
                    {

                        // A suspended request never reaches StartRequest. After a Yes answer only
                        // TimeLimitIgnored is called, and the method returns either way, so the
                        // started message never appears for this status.
                        if (item.Entity.status == CurUploadRequestStatus.Suspended)
                        {
                            //if user clicks cancel button, return
                            if (BELTARIAMessageBox.ShowQuestion(ResourceHelper.Instance.FormatResourceString(String.Format(GeneralResources.CUR_Error_StartSuspended, item.Entity.task.name))) != WPFMessageBoxResult.Yes)
                            {
                                return;
                            }
                            else
                            {
                                // A false result shows the start-failure error, and a true result
                                // ends without any message.
                                if (!AgentConsoleController.Instance.ContentUploadService.TimeLimitIgnored(item.Entity.task.guid))
                                {
                                    BELTARIAMessageBox.ShowError(String.Format(GeneralResources.CUR_Error_FailedStartCur, item.Entity.task.name));
                                }
                                return;
                            }
                        }

                        //#5.1.1 For start button, update start button to pause button
                        if (!AgentConsoleController.Instance.ContentUploadService.StartRequest(item.Entity.task.guid))
                        {
                            //if start failed, show error
                            BELTARIAMessageBox.ShowError(String.Format(GeneralResources.CUR_Error_FailedStartCur, item.Entity.task.name));
                            // Returning on a false StartRequest result means the feedback after
                            // the try runs only when the start succeeded.
                            return;
                        }
                    }
                    catch (FaultException<RSPFault> ex)
                    {
                        // Each catch returns, so no success feedback follows a call that threw.
                        UIExceptionHandler.HandleRSPServiceFaultException(ex);
                        return;
                    }
                    catch (Exception ex)
                    {
                        UIExceptionHandler.HandleUIException(ex);
                        return;
                    }

                    // Reached only when StartRequest returned true for a paused or errored
                    // request.
                    if (isPromptMsg)
                    {
                        BELTARIAMessageBox.ShowInfo(String.Format(GeneralResources.CUR_Info_RequestStarted, item.Entity.task.name));
                    }
                    else
                    {
                        BELTARIABlankWindow window = new BELTARIABlankWindow();
                        window.ShowDialog();
                    }

                    return;
                // Approved and Executing share the default case: the command does nothing for
                // them, in line with CanExecute disabling them.
                case CurUploadRequestStatus.Approved:
                case CurUploadRequestStatus.Executing:
                default:
                    return;
            }
        }

    }
}
