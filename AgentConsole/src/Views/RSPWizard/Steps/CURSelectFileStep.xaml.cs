/*
 * Code-behind for a wizard step that builds the view model's list of files, each tagged with where
 * its content lives. Local files come from a multi-select dialog and are sized from the local
 * disk. A server file comes from a folder browser and is sized through a file-service channel that
 * is opened for the call and disposed afterwards. Every list change goes through the view model
 * bound as DataContext and is skipped while none is bound.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.ViewModels.CallbackListener;
using BELTARIA.Agent.Console.Views.RSPForm;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// Interaction logic for CURSelectFileStep.xaml
    /// </summary>
    public partial class CURSelectFileStep : RSPWizardContentBase
    {
        public CURSelectFileStep()
        {
            this.InitializeComponent();

            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }

        /// <summary>
        /// Appends to the view model's collection; with no view model bound, the item is dropped
        /// without notice.
        /// </summary>
        private void AddFileItem(UICURSelectedFileItem item)
        {
            var viewModel = (RSPCURTaskWizardViewModel)this.DataContext;

            if (viewModel != null)
            {
                viewModel.CURSelectedFileItems.Add(item);
            }
        }

        /// <summary>
        /// Removes whichever item the view model marks as selected, and does nothing when none is.
        /// </summary>
        private void RemoveSelectedFileItem()
        {
            var viewModel = (RSPCURTaskWizardViewModel)this.DataContext;

            if (viewModel != null && viewModel.SelectedFileItem != null)
            {
                viewModel.CURSelectedFileItems.Remove(viewModel.SelectedFileItem);
            }
        }

        private void Button_Click_AddLocal(object sender, RoutedEventArgs e)
        {
            var openFileDialog = RSPFolderBrowserForm.CreateLocalOpenFileDialog();
            // Several files can be picked in one pass, and each becomes its own list item.
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (var filePath in openFileDialog.FileNames)
                {
                    //The file itself is on the Console, not on the Server VPC
                    var fileInfo = new FileInfo(filePath);

                    var fileItem = new UICURSelectedFileItem();
                    fileItem.Location = FileContentLocationType.Console;
                    fileItem.Name = filePath;
                    // The length is read from the local file system, because the chosen path names
                    // a file on this machine.
                    fileItem.Size = fileInfo.Length;

                    this.AddFileItem(fileItem);
                }
            }
        }

        private void Button_Click_AddService(object sender, RoutedEventArgs e)
        {
            // The browser lists the server side with files shown, so the returned path names a
            // file there.
            var rspFolderBrowserForm = new RSPFolderBrowserForm(string.Empty, FolderLocation.Server, true);
            rspFolderBrowserForm.IsShowFile = true;
            var dialogResult = rspFolderBrowserForm.ShowDialog();

            IFileServiceChannel fileClient = null;
            try
            {
                // The channel is created whether or not the dialog was confirmed, and the finally
                // block disposes it however the block ends.
                fileClient = AgentConsoleController.Instance.CreateFileClient(new FileCallbackListener());

                if (dialogResult == true)
                {
                    var fileInfo = new FileInfo(rspFolderBrowserForm.SelectedPath);

                    var fileItem = new UICURSelectedFileItem();
                    fileItem.Location = FileContentLocationType.Service;
                    fileItem.Name = rspFolderBrowserForm.SelectedPath;
                    // The size is asked of the service rather than the local disk, since the path
                    // is only valid on the server.
                    fileItem.Size = fileClient.GetFileSize(rspFolderBrowserForm.SelectedPath);

                    this.AddFileItem(fileItem);
                }
            }
            catch (FaultException<RSPFault> rspServiceFaultException)
            {
                // Service faults are handled apart from other errors. In both cases, no item is
                // added, because the exception is thrown before AddFileItem runs.
                UIExceptionHandler.HandleRSPServiceFaultException(rspServiceFaultException);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                // fileClient is still null when CreateFileClient itself threw, so there is nothing
                // to dispose.
                if (fileClient != null)
                {
                    fileClient.Dispose();
                }
            }
        }

        private void Button_Click_Remove(object sender, RoutedEventArgs e)
        {
            RemoveSelectedFileItem();
        }
    }
}
