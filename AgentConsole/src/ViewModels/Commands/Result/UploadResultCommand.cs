/*
 * Manually uploads the selected results through the result service, then reports success, failure
 * and ignore counts. CanExecute enables the command only when every selected item is Approved or
 * UploadFailed. Execute collects the ids of those results, sends them in one UploadResultByID
 * call, refreshes the results list, and shows one or two summary lines depending on which
 * destination totals are nonzero. The service channel is closed in the finally block on every path
 * out of Execute.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.Properties;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Views;
using System;

using System.ServiceModel;
using System.Windows;

using System.Windows.Input;
using System.Collections;
using System.Collections.ObjectModel;
using JalteVel;
using BELTARIA.Agent.Common;
using BELTARIA.Agent.Console.Views.RSPForm;

using System.Windows.Controls;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.ViewModels.Commands.Result
{
    public class UploadResultCommand : RSPCommand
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

                // The parameter must be an IList of UIResultItem. Any other type throws
                // InvalidCastException here, and the catch below then disables the command.
                IList list = (IList)e.Parameter;
                if (list != null)
                {
                    // A null result or any status other than Approved or UploadFailed disables the
                    // command at once. For example, Approved then UploadFailed enables it, while
                    // Approved followed by any other status disables it. An empty list leaves
                    // CanExecute at its incoming value.
                    foreach (var item in list)
                    {
                        ResultEntity result = ((UIResultItem)item).Result;
                        if (result == null)
                        {
                            e.CanExecute = false;
                            return;
                        }
                        if (result.status == ResultStatus.Approved)
                            e.CanExecute = true;//#5.3 Approve result, can trigger manually upload
                        else if (result.status == ResultStatus.UploadFailed) //#5.3 retry uploading failed reuslt   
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

        /// <summary>
        /// Trigger manually uploads.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The channel is read before the try so that the finally block can close it whatever
            // happens below.
            IResultServiceChannel client = AgentConsoleController.Instance.ResultService;

            try
            {
                if (e != null && e.Parameter != null)
                {

                    if (e.Parameter == null)
                    {
                        return;
                    }

                    IList list = (IList)e.Parameter;  //UIResultItem

                    // Only ids are sent to the service. Items with other statuses are skipped
                    // instead of failing the whole batch.
                    ObservableCollection<int> resultIDs = new ObservableCollection<int>(); //prepare for results to be uploaded

                    foreach (var item in list)
                    {
                        ResultEntity result = ((UIResultItem)item).Result;
                        if (result == null)
                        {
                            // A single null result aborts the upload before any id is sent. The
                            // finally block still closes the channel.
                            return;
                        }

                        if (result.status == ResultStatus.Approved || result.status == ResultStatus.UploadFailed)
                        {
                            resultIDs.Add(result.id);
                        }
                    }

                    // The whole batch goes in one call, and an empty selection sends an empty
                    // collection.
                    UploadResultReport uploadResultReport = client.UploadResultByID(resultIDs);

                    // When the report is null, there is no refresh and no message.
                    if (uploadResultReport != null)
                    {
                        //Must do this otherwise the associated list is messed up(rearranged) after reloaded, user will be confused as he feels no actions were performed
                        //Since RefreshResultList is called in the result list reload event, 'close channel' was added at the end of the method.
                        BELTARIAResultsListViewModel.Instance.RefreshResultList();
                        //show results;
                        if (uploadResultReport.TotalCount_PartnerWebDav == 0)
                        {
                            // With TotalCount_PartnerWebDav at 0, only the line built from
                            // SuccessCount, FailureCount and IgnoreCount is shown, passed as
                            // format arguments 0, 1 and 2. For example, 3, 1 and 0 fill those
                            // placeholders in that order. This branch also wins when both totals
                            // are 0.
                            BELTARIAMessageBox.ShowInfo(string.Format(GeneralResources.Result_Message_SAPPannel, uploadResultReport.SuccessCount, uploadResultReport.FailureCount, uploadResultReport.IgnoreCount));
                        }
                        else if (uploadResultReport.TotalCount_SAP == 0)
                        {
                            // Only the partner line is shown, filled with the three PartnerWebDav
                            // counts in the same order.
                            BELTARIAMessageBox.ShowInfo(string.Format(GeneralResources.Result_Message_PartnerPannel, uploadResultReport.SuccessCount_PartnerWebDav, uploadResultReport.FailureCount_PartnerWebDav, uploadResultReport.IgnoreCount_PartnerWebDav));
                        }
                        else
                        {
                            // When both totals are nonzero, the two summary lines are joined with
                            // a newline into one message box.
                            BELTARIAMessageBox.ShowInfo(string.Format(GeneralResources.Result_Message_SAPPannel, uploadResultReport.SuccessCount, uploadResultReport.FailureCount, uploadResultReport.IgnoreCount) + Environment.NewLine +
                                                         string.Format(GeneralResources.Result_Message_PartnerPannel, uploadResultReport.SuccessCount_PartnerWebDav, uploadResultReport.FailureCount_PartnerWebDav, uploadResultReport.IgnoreCount_PartnerWebDav));
                        }
                    }
                }
                return;

            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
                return;
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return;
            }
            finally
            {
                // Closing here also covers the early returns inside the try and both catch blocks,
                // and it runs after the refresh and any message box.
                if (client != null)
                {
                    client.Close();
                }
            }
        }
    }
}
