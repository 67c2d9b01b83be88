/*
 * Shows a dialog with an optional checkbox that lets the user stop a recurring alert; the checkbox
 * is bound through a DataContext set to the window itself. When the close button is used, a
 * checked and visible box deletes the alert's system property from the database. Static helpers
 * read, delete and write boolean flags stored as system properties. Each helper takes a database
 * service channel from the controller, logs and swallows any exception, and disposes the channel
 * in finally. The read and delete helpers return false on failure.
 */
using JalteVel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// The message diag is special message diag for the new backend.
    /// We advise user to uninstall the old solution first, but sometime some users want to still use the old one
    /// so, we can give them option to continue on their own risk (DontShowAgain). 
    /// </summary>
    public partial class RSPMessageDialog : FixedWindow
    {
        public static string ARROW { get { return "➔"; } }

        public bool DontShowAgain { get; set; }
        public Visibility CheckboxVisibility { get; set; }

        public RSPMessageDialog(bool hideCheckbox)
        {
            InitializeComponent();

            DontShowAgain = false;
            DataContext = this;

            // Hiding the checkbox also turns off the database update on close, because that update
            // requires the checkbox to be visible.
            CheckboxVisibility = hideCheckbox ? Visibility.Collapsed : Visibility.Visible; 
        }

        private void Button_Click_Close(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a modal dialog, but the rest of this handler still runs.
            this.DialogResult = false;

            // update the setting on close only if the checkbox is shown
            if (DontShowAgain && CheckboxVisibility == Visibility.Visible)
            {
                // The property is removed rather than set to false.
                DeleteFlagFromDB("sys.show_new_backend_alert");
            }
        }

        private void LinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's CommandParameter holds the note number, which is converted to an int.
            LinkUtility.OpenNote(Convert.ToInt32((sender as LinkButton).CommandParameter));
        }

        public static bool GetFlagFromDB(string systemPropName)
        {
            IDatabaseServiceChannel databaseService = null;
            bool flagValue = false;           
            try
            {
                databaseService = AgentConsoleController.Instance.DatabaseService;
                // If either call throws, flagValue keeps its false default.
                AlertMessageConstants.FromValue(databaseService.GetSystemProperty(systemPropName), out flagValue);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to get system property value."), ex);
            }
            finally
            {
                if (databaseService != null)
                {
                    databaseService.Dispose();
                }
            }

            return flagValue;
        }

        public static bool DeleteFlagFromDB(string systemPropName)
        {
            IDatabaseServiceChannel databaseService = null;
            bool result = false;

            try
            {
                databaseService = AgentConsoleController.Instance.DatabaseService;
                result = databaseService.DeleteSystemProperty(systemPropName);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to delete system property from DB."), ex);
            }
            finally
            {
                if (databaseService != null)
                {
                    databaseService.Dispose();
                }
            }
            return result;
        }

        public static void SetFlagInDB(string systemPropName, bool value)
        {
            IDatabaseServiceChannel databaseService = null;

            try
            {
                databaseService = AgentConsoleController.Instance.DatabaseService;
                databaseService.SetSystemProperty(systemPropName, AlertMessageConstants.ToValue(value), false);
                // Returning inside try still runs finally, so the channel is disposed on success
                // too.
                return;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to set system property value."), ex);
            }
            finally
            {
                if (databaseService != null)
                {
                    databaseService.Dispose();
                }
            }
        }
    }
}
