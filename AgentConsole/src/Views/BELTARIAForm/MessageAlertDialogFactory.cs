/*
 * Decides whether to show an alert dialog. It asks the agent service for the last SAP connection
 * status. It returns a new dialog only when that status is not Successful and a database flag
 * enables the alert. Otherwise it returns null. The status lookup logs any exception instead of
 * throwing it, and releases the service channel it obtained.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using System;
using System.Windows;
using BELTARIA.Agent.Console.Views.RSPForm;

namespace BELTARIA.Agent.Console.Views.BELTARIAForm
{
    class MessageAlertDialogFactory
    {
        // Create the message dialog
        public static RSPMessageDialog CreateMessageDialog()
        {
            // Callers must handle a null result. Because && short-circuits, the database flag is
            // read only when the status check has not succeeded.
            if (GetSAPChannelStatus() != ConnectionStatus.Successful && RSPMessageDialog.GetFlagFromDB("sys.show_new_backend_alert"))
                return new RSPMessageDialog(false);
            return null;
        }

        public static ConnectionStatus GetSAPChannelStatus()
        {
            // Failed is the default, so a thrown exception and a null status entity both give
            // Failed.
            ConnectionStatus result = ConnectionStatus.Failed;
            IGeneralSerivceChannel agentClient = null;
            try
            {
                ConnectionStatusMemoryEntity connectionStatusMemory;
                agentClient = AgentConsoleController.Instance.GeneralService;
                connectionStatusMemory = agentClient.GetCurrentConnectionStatus();
                if (connectionStatusMemory != null)
                    result = connectionStatusMemory.lastSapConnectionStatus;
            }
            catch (Exception ex)
            {
                Common.Logging.LogManager.Logger.Error("Failed to get SAP Channel connection status", ex);
            }
            finally
            {
                // The channel is closed, or aborted when closing fails, even when the status call throws,
                // so each call opens and releases its own channel.
                if (agentClient != null)
                {
                    var channel = (System.ServiceModel.ICommunicationObject)agentClient;
                    try { channel.Close(); }
                    catch (Exception) { channel.Abort(); }
                }
            }

            return result;
        }
    }
}
