/*
 * Approves every result in one category at once. The command is enabled only when its parameter is
 * a category item tagged as awaiting approval or as rejected. Running it asks the result service
 * to confirm all results of the matching status, then reloads the results list and shows a
 * confirmation message. The service channel comes from the shared controller at the start of
 * Executed and is closed in the finally block whether or not the call succeeds.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.ViewModels.Commands.Result
{
    public class ApproveAllResultCommand : RSPCommand
    {
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                if (e.Parameter != null)
                {
                    var uiCategoryResult = e.Parameter as UITaskResultCategoryItem;
                    
                    // Any other tag, or a parameter that is not a category item, leaves the
                    // command disabled.
                    if (uiCategoryResult != null && (uiCategoryResult.Tag == UITaskResultTag.ToBeApproved || uiCategoryResult.Tag == UITaskResultTag.Rejected))
                        e.CanExecute = true;
                    else
                        e.CanExecute = false;
                }
                else
                {
                    e.CanExecute = false;
                }
            }
            catch (Exception ex)
            {
                // An error while evaluating is reported, and the command falls back to disabled.
                UIExceptionHandler.HandleUIException(ex);
                e.CanExecute = false;
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            IResultServiceChannel resultService = AgentConsoleController.Instance.ResultService;
            try
            {
                if (e.Parameter != null)
                {
                    var uiCategoryResult = e.Parameter as UITaskResultCategoryItem;
                    
                    if (uiCategoryResult != null)
                    {
                        // Maps the category tag to the one status to confirm: the to-be-approved
                        // category confirms New results and the rejected category confirms
                        // Rejected ones. Any other tag matches no case and makes no service call.
                        switch (uiCategoryResult.Tag)
                        {
                            case UITaskResultTag.ToBeApproved:
                                resultService.ConfirmAllResults(new ObservableCollection<ResultStatus>() { ResultStatus.New });
                                break;
                            case UITaskResultTag.Rejected:
                                resultService.ConfirmAllResults(new ObservableCollection<ResultStatus>() { ResultStatus.Rejected });
                                break;
                        }
                    }
                }
                // This runs even when the parameter was null or no case matched, so the list
                // refresh and the all-approved message still appear although nothing was
                // confirmed.
                BELTARIAResultsListViewModel.Instance.RefreshResultList();
                BELTARIAMessageBox.ShowInfo(GeneralResources.Result_Message_AllApproved);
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
                // The channel is closed even after a fault; exceptions are reported by the
                // handlers above and are not rethrown.
                if (resultService != null)
                {
                    resultService.Close();
                }
            }
        }

    }
}
