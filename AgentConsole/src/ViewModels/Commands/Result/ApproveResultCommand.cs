/*
 * Confirms a selection of individual results. CanExecute walks the selected result items and
 * enables the command only if every one has a result whose status is New or Rejected. Executed
 * walks the same list and calls the result service once per eligible result, by its id, then
 * refreshes the results list and shows a confirmation. Service faults and other errors go to the
 * UI exception handler, and the channel is closed in the finally block.
 */
using System;
using System.Collections;
using System.ServiceModel;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.ViewModels.Commands.Result
{
    public class ApproveResultCommand : RSPCommand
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
                // The parameter is expected to be a list of result items; any other type makes
                // this cast throw, and the catch turns that into a disabled command.
                var resultItems = (IList)e.Parameter;
                if (resultItems != null)
                {
                    // An item with no result, or with a status other than New or Rejected,
                    // disables the command and stops the scan. An empty list never sets true, so
                    // the command stays disabled. Example: for one New and one Approved result,
                    // the first item sets true, then the second resets it to false and returns.
                    foreach (var item in resultItems)
                    {
                        var result = ((UIResultItem)item).Result;
                        if (result == null)
                        {
                            e.CanExecute = false;
                            return;
                        }
                        if (result.status == ResultStatus.New)
                            e.CanExecute = true;
                        else if (result.status == ResultStatus.Rejected)
                            e.CanExecute = true;
                        else
                        {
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
                            // An item with no result ends the loop early. Results already
                            // confirmed stay confirmed, and the refresh and message below are
                            // skipped.
                            if (result == null)
                            {
                                return;
                            }
                            // Results with any other status are passed over without a service
                            // call.
                            if (result.status == ResultStatus.New ||
                                result.status == ResultStatus.Rejected)
                                resultService.ConfirmResultByID(result.id);
                        }
                        
                        // The list is refreshed once, after all confirm calls, rather than once
                        // per item.
                        BELTARIAResultsListViewModel.Instance.RefreshResultList();
                        BELTARIAMessageBox.ShowInfo(GeneralResources.Result_Message_Approved);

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
