/*
 * Opens the HTML report for each selected result. It takes the routed command parameter as an
 * IList of UIResultItem. CanExecute checks only that a parameter exists. A wrong shape therefore
 * shows up as a cast exception in Executed. That exception, like an RSP service fault, goes to
 * UIExceptionHandler rather than propagating.
 */
using JalteVel;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Properties;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Views;
using BELTARIA.Agent.Console.Views.RSPForm;
using BELTARIA.Agent.Console.Views.RSPWizard;
using System;

using System.Collections;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Input;


namespace BELTARIA.Agent.Console.ViewModels.Commands.Result
{
    /// <summary>
    /// Enabled for any non-null parameter, so a parameter that is not a list only fails when
    /// Executed runs.
    /// </summary>
    public class ViewResultCommand : RSPCommand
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

                // An empty list also enables the command; Executed then loops zero times and opens
                // nothing.
                e.CanExecute = true;
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                e.CanExecute = false;
            }
        }

        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (e != null && e.Parameter != null)
                {

                    if (e.Parameter == null)
                    {
                        return;
                    }

                    // A parameter that is not an IList throws InvalidCastException here, which the
                    // general catch handles.
                    IList list = (IList)e.Parameter;

                    // Opens one HTML report per selected result; a null result stops the rest of
                    // the loop, but reports already opened stay open.
                    foreach (var item in list)
                    {
                        // Each element must be a UIResultItem; any other element type throws on
                        // this cast.
                        ResultEntity result = ((UIResultItem)item).Result;
                        if (result == null)
                        {
                            return;
                        }

                        // Reports open in list order. If one call throws, the reports already
                        // opened stay and the rest are skipped.
                        ResultUtility.ViewHTMLReport(result);
                    }
                }
            }
            catch (FaultException<RSPFault> ex)
            {
                // Faults raised by the report call are shown through the service fault handler.
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }
    }
}
