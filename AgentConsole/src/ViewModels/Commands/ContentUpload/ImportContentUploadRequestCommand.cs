/*
 * Opens the content upload wizard as a modal dialog from a routed command. Any exception from
 * building or running the wizard goes to the shared UI exception handler, so it does not escape
 * the command handler.
 */
using BELTARIA.Agent.Console.Views.BELTARIAWizard;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Properties;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Views;
using BELTARIA.Agent.Console.Views.RSPForm;
using BELTARIA.Agent.Console.Views.RSPWizard;
using JalteVel;
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.ViewModels.Commands.ContentUpload
{
    /// <summary>
    /// Always enabled and takes no parameter; each run opens a fresh content upload wizard.
    /// </summary>
    public class ImportContentUploadRequestCommand : RSPCommand
    {
        public ImportContentUploadRequestCommand()
            : base()
        {

        }

        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // A null argument has nothing to set. Otherwise the command is enabled whatever the
            // parameter holds.
            if (e != null)
            {
                e.CanExecute = true;
            }
        }


        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ContentUploadWizard wizard = new ContentUploadWizard();
                // ShowDialog blocks until the wizard closes, so an exception raised while it runs
                // is also caught below.
                wizard.ShowDialog();
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

    }
}
