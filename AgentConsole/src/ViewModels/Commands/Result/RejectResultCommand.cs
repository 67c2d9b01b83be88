/*
 * Rejects a selection of individual results, following the same steps as the approve command with
 * a different set of allowed statuses. CanExecute enables the command only when every selected
 * result item carries a result whose status is New, Approved, UploadFailed or UploadIgnored.
 * Executed sends one reject call per such result, by id, then refreshes the results list and shows
 * a rejection message. Errors go to the UI exception handler, and the result service channel taken
 * at the start of Executed is closed in the finally block.
 */
using System;
using System.Collections;
using System.ServiceModel;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using BELTARIA.Agent.Console.Globalization;
using System.Windows;

namespace BELTARIA.Agent.Console.ViewModels.Commands.Result
{
    public class RejectResultCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                if (e.Parameter == null)
                {
                    e.CanExecute = false;
                    return;
                }
                // A parameter that is not a list throws on this cast; the catch reports it and
                // disables the command.
                var resultItems = (IList)e.Parameter;
                if (resultItems != null)
                {
                    foreach (var item in resultItems)
                    {
                        var result = ((UIResultItem)item).Result;
                        if (result == null)
                        {
                            e.CanExecute = false;
                            return;
                        }
                        // Four statuses are accepted. Rejected, or any status not listed, falls
                        // into the final branch and disables the command for the whole selection.
                        // Example: items with statuses New and UploadFailed give true, but adding
                        // a Rejected item makes the result false.
                        if (result.status == ResultStatus.New)
                            e.CanExecute = true;
                        else if (result.status == ResultStatus.Approved)
                            e.CanExecute = true;
                        else if (result.status == ResultStatus.UploadFailed)
                            e.CanExecute = true;
                        else if (result.status == ResultStatus.UploadIgnored)
                            e.CanExecute = true;
                        else
                        {
                            // Returning here keeps later eligible items from setting the flag back
                            // to true.
                            e.CanExecute = false;
                            return;
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                e.CanExecute = false;
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            IResultServiceChannel resultService = AgentConsoleController.Instance.ResultService;
            try
            {
                if (e != null && e.Parameter != null)
                {
                    if (e.Parameter == null)
                    {
                        return;
                    }
                    var resultItems = (IList)e.Parameter;
                    if (resultItems != null)
                    {
                        foreach (var item in resultItems)
                        {
                            var result = ((UIResultItem)item).Result;
                            // A missing result stops the loop at that item, so earlier rejections
                            // remain and no refresh or message follows.
                            if (result == null)
                            {
                                return;
                            }
                            // Results with any other status are skipped without a service call.
                            if (result.status == ResultStatus.New ||
                                result.status == ResultStatus.Approved ||
                                result.status == ResultStatus.UploadFailed ||
                                result.status == ResultStatus.UploadIgnored)
                                resultService.RejectResultByID(result.id);
                        }
                        // The list is reloaded once after all reject calls so that it shows the
                        // new statuses.
                        BELTARIAResultsListViewModel.Instance.RefreshResultList();
                        BELTARIAMessageBox.ShowInfo(GeneralResources.Result_Message_Rejected);
                    }
                    
                }
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                if (resultService != null)
                {
                    resultService.Close();
                }
            }
        }

    }
}
