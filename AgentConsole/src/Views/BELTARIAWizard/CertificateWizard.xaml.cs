/*
 * Runs a certificate-install wizard whose window and every step share one view model, built from
 * an optional task, with its listener registered at construction. Leaving the select-file step
 * imports a task when none was given and loads the certificate details. Leaving the detail step
 * finds the matching databases, and leaving the select-database step installs the certificate.
 * With a task given up front, the select-file step moves on as soon as it loads. Closing an
 * unfinished wizard asks for confirmation, and the listener is unregistered only when the close
 * goes ahead.
 */
using System;
using System.Windows;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.BELTARIAWizard
{
    /// <summary>
    /// Interaction logic for CertificateWizard.xaml
    /// </summary>
    public partial class CertificateWizard : RSPWizardBase
    {
        private RSPCertificateWizardViewModel beltariaCertificateWizardViewModel;

        /// <summary>
        /// Passing null means no task is preselected, so the user must pick a task file on the
        /// select-file step.
        /// </summary>
        public CertificateWizard() : this(null)
        {

        }

        /// <summary>
        /// Select a task
        /// </summary>
        /// <param name="entity"></param>
        public CertificateWizard(TaskEntity entity)
        {
            InitializeComponent();

            beltariaCertificateWizardViewModel = new RSPCertificateWizardViewModel(entity);
            DataContext = beltariaCertificateWizardViewModel;
            // Registration pairs with UnregisterListener in OnClosing.
            beltariaCertificateWizardViewModel.RegisterListener();

            // Every step gets the same view model instance, so all steps bind to one shared state.
            foreach (var item in StepItems)
            {
                item.DataContext = beltariaCertificateWizardViewModel;
            }
        }

        /// <summary>
        /// Unregister web data listener when window close
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            if (beltariaCertificateWizardViewModel != null)
            {
                if (!beltariaCertificateWizardViewModel.IsFinished)
                {
                    if (BELTARIAMessageBox.ShowQuestion(Globalization.GeneralResources.General_Wizard_ExitMessage) != WPFMessageBoxResult.Yes)
                    {
                        // Cancelling keeps the window open, and returning here skips
                        // UnregisterListener, so the listener stays active while the wizard does.
                        e.Cancel = true;

                        return;
                    }
                }

                beltariaCertificateWizardViewModel.UnregisterListener();
            }
        }

        private void CertificateWelcomeStep_OnMovingNext(object sender, RoutedEventArgs e)
        {

        }

        private void CertificateSelectFileStep_OnLoaded(object sender, RoutedEventArgs e)
        {
            // A task given to the constructor leaves nothing to choose, so the wizard moves on as
            // soon as the step loads.
            if (beltariaCertificateWizardViewModel != null && beltariaCertificateWizardViewModel.Task != null)
            {
                MoveNext();
            }
        }

        private void CertificateSelectFileStep_OnMovingNext(object sender, RoutedEventArgs e)
        {
            if (beltariaCertificateWizardViewModel == null)
            {
                throw new RSPWizardNavigateFailedException();
            }

            // Import runs only without a preselected task; a task from the constructor skips
            // straight to loading details.
            if (beltariaCertificateWizardViewModel.Task == null)
            {
                try
                {
                    if (!beltariaCertificateWizardViewModel.ImportCertificateTask())
                    {
                        throw new RSPWizardNavigateFailedException();
                    }
                }
                catch
                {
                    // This catch also receives the exception thrown for a false import result, so
                    // both a failed import and an import error show the invalid-task message.
                    BELTARIAMessageBox.ShowError(this, Globalization.GeneralResources.Wizard_CerSelectTask_Invalid);

                    throw new RSPWizardNavigateFailedException();
                }
            }

            // Details load for both imported and preselected tasks before the detail step is
            // shown.
            if (!beltariaCertificateWizardViewModel.GetCertificateDetailInformation())
            {
                throw new RSPWizardNavigateFailedException();
            }
        }

        private void CertificateDetailStep_OnMovingNext(object sender, RoutedEventArgs e)
        {
            // With a null view model the check short-circuits, and the throw signals that
            // navigation failed.
            if (beltariaCertificateWizardViewModel == null || !beltariaCertificateWizardViewModel.GetAllMatchedDatabase())
            {
                throw new RSPWizardNavigateFailedException();
            }
        }

        private void CertificateSelectDatabaseStep_OnMovingNext(object sender, RoutedEventArgs e)
        {
            if (beltariaCertificateWizardViewModel == null)
            {
                throw new RSPWizardNavigateFailedException();
            }

            // Installation happens on leaving the database step, so a false result stops the
            // wizard before the next step.
            if (!beltariaCertificateWizardViewModel.InstallCertificateOnDatabase())
            {
                throw new RSPWizardNavigateFailedException();
            }
        }
    }
}
