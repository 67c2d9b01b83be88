/*
 * Turns a numeric database connection test result into a localized message box. 1 means success, 0
 * and -1 through -8 map to specific causes, and -2 and -4 share the credential message. Every
 * listed code uses an info box, and any other value shows the generic connection-failure error
 * box.
 */
using System;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class RSPDatabaseConnectionResult
    {
        /// <summary>
        /// Show the result of the database connection test
        /// </summary>
        /// <param name="result">The result status</param>
        /// <param name="server">The dataBase server</param>
        public void TestDatabaseConnectionResults(int result, string server = "")
        {
            if (result == 1)
            {
                JalteVel.BELTARIAMessageBox.ShowInfo(GeneralResources.Config_Info_DbConnectSuccess);
            }
            else if (result == 0)
            {
                JalteVel.BELTARIAMessageBox.ShowInfo(GeneralResources.Database_RSP_Error);
            }
            else if (result == -1)
            {
                // Only the hostname message takes the server argument, which defaults to an empty
                // string.
                JalteVel.BELTARIAMessageBox.ShowInfo(string.Format(GeneralResources.Database_Hostname_Error, server));
            }
            else if (result == -2
                    || result == -4)
            {
                JalteVel.BELTARIAMessageBox.ShowInfo(GeneralResources.Database_Credential_Error);
            }
            else if (result == -3)
            {
                JalteVel.BELTARIAMessageBox.ShowInfo(GeneralResources.Database_Server_Error);
            }
            else if (result == -5)
            {
                JalteVel.BELTARIAMessageBox.ShowInfo(GeneralResources.Database_Connection_Error);
            }
            else if (result == -6)
            {
                JalteVel.BELTARIAMessageBox.ShowInfo(GeneralResources.Database_Input_Error);
            }
            else if (result == -7)
            {
                JalteVel.BELTARIAMessageBox.ShowInfo(GeneralResources.Database_Permission_Error);
            }
            else if (result == -8)
            {
                JalteVel.BELTARIAMessageBox.ShowInfo(GeneralResources.App_Error_HanaClientNotInstalled);
            }
            else
                JalteVel.BELTARIAMessageBox.ShowError( GeneralResources.Config_Error_ConnectToDbFailed);
        }
    }
}
