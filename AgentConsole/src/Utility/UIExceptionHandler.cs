/*
 * Turns exceptions from service calls into user messages and log entries, and ends the console
 * session when the failure points to a lost session or connection. Faults are dispatched on the
 * error code in their RSPFault detail, and other exceptions are sorted by type. Both paths can
 * reach the same shutdown routine, which shows a relogon notice and closes the application, with
 * killing the process by name as the fallback.
 */
using System;
using System.ServiceModel;
using System.Net;
using System.Net.Sockets;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using JalteVel;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Console.Utility
{
    public class UIExceptionHandler
    {
        /// <summary>
        /// Does nothing, not even logging, when ex or its Detail is null; otherwise the fault is
        /// logged after the switch, so NoValidSession faults are logged twice.
        /// </summary>
        public static void HandleRSPServiceFaultException(FaultException<RSPFault> ex)
        {
            if (ex != null && ex.Detail != null)
            {
                int errorCode = ex.Detail.ErrorCode;
                
                switch (errorCode)
                {
                    case ErrorCodes.UserLogonFailedPasswordWrong:
                        // The message is formatted with the first parameter; without one, no
                        // dialog is shown and the fault is only logged.
                        if (ex.Detail.Parameters != null && ex.Detail.Parameters.Count > 0)
                        {
                            BELTARIAMessageBox.ShowError(string.Format(ResourceHelper.Instance.GetRemotingExceptionMessage(ex.Detail.ErrorCode), ex.Detail.Parameters[0]));
                        }
                        break;

                    case ErrorCodes.NoValidSession:
                        LogManager.Logger.Error(ex);
                        HandlerServiceException();
                        break;

                    // Uses the same resource lookup but is shown as a warning, not an error.
                    case 4008:
                        BELTARIAMessageBox.ShowWarning(ResourceHelper.Instance.GetRemotingExceptionMessage(ex.Detail.ErrorCode));
                        break;

                    default:
                        {
                            string errormessage = ResourceHelper.Instance.GetRemotingExceptionMessage(ex.Detail.ErrorCode);
                            // A code without resource text produces no dialog, only the log entry.
                            if (!String.IsNullOrEmpty(errormessage))
                            {
                                BELTARIAMessageBox.ShowError(errormessage);
                            }

                        }
                        break;
                }

                LogManager.Logger.Error(ex);
            }
        }

        public static void HandleUIException(System.Exception ex)
        {
            if (ex != null)
            {
                // System.TimeoutException is none of these types, so timeouts are only logged; a
                // FaultException without RSPFault detail counts as a CommunicationException and
                // triggers shutdown.
                if (ex is WebException || ex is SocketException || ex is CommunicationException)
                {
                    LogManager.Logger.Error(ex);
                    HandlerServiceException();
                }

                // Runs for every exception, so network errors are logged twice.
                LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// If the notice or the shutdown throws, the error is logged and the process named
        /// AgentConsole is killed instead.
        /// </summary>
        private static void HandlerServiceException()
        {
            try
            {
                BELTARIAMessageBox.ShowInfo(GeneralResources.App_ErrorAndRelogon);
                App.ShutDownApplication();
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error(ex);
                ProcessHelper.KillProgram("AgentConsole");
            }
        }
    }
}
