/*
 * Runs a content-upload wizard in which the window and all steps share one view model with a
 * registered listener. Leaving the choose-task step passes the chosen key to InitializeCUR, which
 * loads the request and removes the database, open-connections, file and log steps for parts the
 * request lacks. Leaving the select-database step refreshes the open connections, and leaving the
 * open-connections step clears them. When the summary step loads it marks the content chosen and
 * refreshes whether the wizard can finish; leaving it uploads the console file, and finishing
 * notifies the view model. Closing an unfinished wizard asks for confirmation before it
 * unregisters the listener.
 */
using System;
using System.Windows;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.BELTARIAWizard
{
    /// <summary>
    /// Interaction logic for ContentUploadWizard.xaml
    /// </summary>
    public partial class ContentUploadWizard : RSPWizardBase
    {
        private RSPCURTaskWizardViewModel beltariaCURTaskWizardViewModel;

        /// <summary>
        /// With no entity, the request is loaded later from the key chosen on the choose-task step.
        /// </summary>
        public ContentUploadWizard() : this(null)
        {

        }

        /// <summary>
        /// Select a task
        /// </summary>
        /// <param name="entity"></param>
        public ContentUploadWizard(TaskEntity entity)
        {
            InitializeComponent();

            beltariaCURTaskWizardViewModel = new RSPCURTaskWizardViewModel(entity);
            DataContext = beltariaCURTaskWizardViewModel;
            // Registration pairs with UnregisterListener in OnClosing.
            beltariaCURTaskWizardViewModel.RegisterListener();

            foreach (var item in StepItems)
            {
                item.DataContext = beltariaCURTaskWizardViewModel;
            }
        }

        /// <summary>
        /// This only sets the request entity; it neither navigates nor removes steps.
        /// </summary>
        public void ShowContentStep(CurUploadRequestEntity entity)
        {
            beltariaCURTaskWizardViewModel.CUREntity = entity;
        }

        public bool HasValidKey()
        {
            // Returns false when no entity is set; otherwise the view model checks the entity's
            // own encryption key.
            return beltariaCURTaskWizardViewModel.CUREntity != null && beltariaCURTaskWizardViewModel.ValidateRequestKey((beltariaCURTaskWizardViewModel.CUREntity.encryptionKey));
        }

        #region Event
        /// <summary>
        /// Unregister web data listener when window close
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            if (beltariaCURTaskWizardViewModel != null)
            {
                if (!beltariaCURTaskWizardViewModel.IsFinished)
                {
                    if (BELTARIAMessageBox.ShowQuestion(Globalization.GeneralResources.General_Wizard_ExitMessage) != WPFMessageBoxResult.Yes)
                    {
                        // Cancelling keeps the window open, and returning skips
                        // UnregisterListener, so the listener stays registered.
                        e.Cancel = true;

                        return;
                    }
                }

                beltariaCURTaskWizardViewModel.UnregisterListener();
            }
        }

        private void CURSelectDBStep_OnMovingNext(object sender, RoutedEventArgs e)
        {
            // Runs on leaving the database selection, before the open-connections step.
            beltariaCURTaskWizardViewModel.RefreshOpenDBConnections();
        }

        
        #endregion

        /// <summary>
        /// Throws when InitialCURTask returns false, and the throw signals that navigation failed.
        /// </summary>
        public void InitializeCUR(string key)
        {
            if (!beltariaCURTaskWizardViewModel.InitialCURTask(key))
            {
                throw new RSPWizardNavigateFailedException();
            }

            // With all three parts null, nothing is left to upload; the error names the chosen
            // file, and throwing before any step is removed keeps the wizard on the choose step
            // with all its steps.
            if (beltariaCURTaskWizardViewModel.CUREntity.databaseUploadInformation == null &&
                beltariaCURTaskWizardViewModel.CUREntity.fileUploadInformation == null &&
                beltariaCURTaskWizardViewModel.CUREntity.logUploadInformation == null)
            {
                BELTARIAMessageBox.ShowError(String.Format(Globalization.GeneralResources.CUR_Error_InvalidRequest, beltariaCURTaskWizardViewModel.ChooseFilePath));
                throw new RSPWizardNavigateFailedException();
            }

            // A missing database part removes two steps: the database step and the
            // open-connections step. For example, a request with only file information loses the
            // database, open-connections and log steps, keeping fileStep.
            if (beltariaCURTaskWizardViewModel.CUREntity.databaseUploadInformation == null)
            {
                StepItems.Remove(databaseStep);
                StepItems.Remove(openConnectionsStep);
            }

            if (beltariaCURTaskWizardViewModel.CUREntity.fileUploadInformation == null)
            {
                StepItems.Remove(fileStep);
            }

            if (beltariaCURTaskWizardViewModel.CUREntity.logUploadInformation == null)
            {
                StepItems.Remove(logStep);
            }

            // Whichever step is first after the removals has its back button collapsed.
            StepItems[0].CanMovePrevious = Visibility.Collapsed;
        }

        #region Event

        private void CURChooseTaskStep_OnMovingNext(object sender, RoutedEventArgs e)
        {
            // The key comes from the view model's chosen file, so the request is loaded only when
            // the user leaves this step.
            InitializeCUR(beltariaCURTaskWizardViewModel.ChooseFileKey);
        }

        private void CURSummaryStep_OnMovingNext(object sender, RoutedEventArgs e)
        {
            // Upload runs on leaving the summary step; a false result throws and stops the move.
            if (!beltariaCURTaskWizardViewModel.UploadConsoleFile())
            {
                throw new RSPWizardNavigateFailedException();
            }
        }

        private void CurRequestWizard_OnWizardFinished(object sender, RoutedEventArgs e)
        {
            // This notifies the view model once the wizard finishes.
            beltariaCURTaskWizardViewModel.FinishedRequestWizard();
        }

        #endregion

        private void CURSummaryStep_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Each time the summary step loads, FinishedChooseContent runs first and
            // RefreshCanFinish runs after it.
            beltariaCURTaskWizardViewModel.FinishedChooseContent();

            beltariaCURTaskWizardViewModel.RefreshCanFinish();
        }

        private void openConnectionsStep_OnMovingNext(object sender, RoutedEventArgs e)
        {
            // This clears the open database connections when the user leaves the open-connections
            // step.
            beltariaCURTaskWizardViewModel.ClearOpenDBconnections();
        }
    }
}
