/*
 * Code-behind for a window that shows one upload request and lets the user add or remove its
 * database, file and log contents. The window builds a RSPCURTaskDetailViewModel from the passed
 * upload item, binds it as DataContext, and turns buttons on or off from the request status, the
 * view model's events and the list selections. Each add handler follows the same order: pause the
 * request unless it is already Paused or Suspended, change the request's contents, save, then
 * start it again only if this handler paused it. Remove handlers ask for confirmation and pass the
 * selected list items to the view model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.ServiceModel;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.ViewModels;
using System.Windows.Forms;
using JalteVel;
using System.Windows.Media.Effects;




namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// RSPUploadDetailForm.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RSPUploadDetailForm : FixedWindow
    {
        /// <summary>
        /// Created in Initialize and used by every handler; most handlers check it for null before
        /// use.
        /// </summary>
        public RSPCURTaskDetailViewModel viewModel;

        /// <summary>
        /// InitializeComponent must run first so the named buttons exist before Initialize enables
        /// or disables them.
        /// </summary>
        public RSPUploadDetailForm(UIUploadItem obj)
        {
            InitializeComponent();

            Initialize(obj);
        }
        /// <summary>
        /// Subscribes to the view model's events so buttons are locked when the upload finishes or
        /// only one content is left. A finished request starts with every button disabled. Any
        /// other status starts with only the remove buttons disabled, and the SelectionChanged
        /// handlers turn them back on.
        /// </summary>
        private void Initialize(UIUploadItem uploadItem)
        {
            viewModel = new RSPCURTaskDetailViewModel(uploadItem);

            DataContext = viewModel;

            viewModel.UploadFinished += new RSPCURTaskDetailViewModel.UploadFinishedEventHandler(DisableAllButton);

            viewModel.LastOneContent += new RSPCURTaskDetailViewModel.LastOneContentEventHandler(DisableDeleteButton);

            if (uploadItem.Entity.status == CurUploadRequestStatus.Finished)
            {
                DisableAllButton();
            }
            else
            {
                DisableDeleteButton();
            }
        }
        /// <summary>
        /// Turns off only the three remove buttons and leaves the add buttons as they are. It is
        /// the handler for LastOneContent and also runs at start-up.
        /// </summary>
        private void DisableDeleteButton()
        {
            databaseRemoveButton.IsEnabled = false;
            fileRemoveButton.IsEnabled = false;
            logRemoveButton.IsEnabled = false;
        }
        /// <summary>
        /// Locks all seven add and remove buttons. It is used for finished requests and as the
        /// UploadFinished handler.
        /// </summary>
        private void DisableAllButton()
        {
            databaseAddButton.IsEnabled = false;
            databaseRemoveButton.IsEnabled = false;
            fileAddLocalButton.IsEnabled = false;
            fileAddRemoteButton.IsEnabled = false;
            fileRemoveButton.IsEnabled = false;
            logAddButton.IsEnabled = false;
            logRemoveButton.IsEnabled = false;
        }
        /// <summary>
        /// Unlike the other add handlers, this one calls the upload service directly instead of the
        /// view model commands.
        /// </summary>
        private void Button_Click_DB_Add(object sender, RoutedEventArgs e)
        {
            var curRequest = viewModel.UploadItem.Entity;

            // True for any status other than Paused or Suspended. For example, a Paused request is
            // edited as it is and stays paused afterwards, while a request in another state is
            // paused, edited and then started again.
            bool needToPause = (curRequest.status == CurUploadRequestStatus.Paused || curRequest.status == CurUploadRequestStatus.Suspended) == false;

            if (needToPause)
            {
                // If the service reports false, the handler stops before the database selection
                // dialog opens, so nothing changes and nothing is restarted.
                bool isRequestResumed = AgentConsoleController.Instance.ContentUploadService.PauseRequest(curRequest.task.guid);

                if (isRequestResumed == false)
                    return;
            }

            // Step 1: create the database selection view model
            ContentUploadDatabaseSelectionViewModel databaseSelectionVM = new ContentUploadDatabaseSelectionViewModel(curRequest);

            // Step 2: create form, bind view model, and shw dialog           
            RSPDatabaseSelectForm databaseSelectionForm = new RSPDatabaseSelectForm(databaseSelectionVM);
            // Setting Owner keeps the modal selection dialog on top of this window. The selection
            // view model gets the request entity itself, so its changes apply to that entity.
            databaseSelectionForm.Owner = this;
            databaseSelectionForm.ShowDialog();

            // Step 3: re-schedule the request
            if (needToPause)
            {
                // Runs only when this handler paused the request, so a request the user had paused
                // stays paused.
                AgentConsoleController.Instance.ContentUploadService.StartRequest(curRequest.task.guid);
            }
        }



        private void Button_Click_DB_Remove(object sender, RoutedEventArgs e)
        {
            if (viewModel != null)
            {
                // Removal happens only on a Yes answer. After removal the selection is cleared,
                // which lets dbs_SelectionChanged disable the remove button again.
                if (BELTARIAMessageBox.ShowQuestion(GeneralResources.CUR_Info_DeleteDbContent)
                == WPFMessageBoxResult.Yes)
                {
                    IList selectedItems = dbs.SelectedItems;
                    viewModel.RemoveDatabase(selectedItems);

                    dbs.SelectedItem = null;
                }
            }
        }

        /// <summary>
        /// Turns a chosen file into a File content entity linked to the current request id and
        /// appends it to the request's contents. The whole request is saved after each file, so
        /// picking several files saves it once per file.
        /// </summary>
        private void AddFileItem(UICURSelectedFileItem item)
        {
            if (viewModel != null)
            {
                var entity = new CurContentEntity();

                entity.contentDetails = new FileContentDetails
                {
                    type = item.Location
                };

                entity.fileName = item.Name;
                entity.type = CurContentType.File;
                entity.requestID = viewModel.UploadItem.Entity.id;

                entity.size = item.Size;

                viewModel.UploadItem.Entity.contents.Add(entity);

                AgentConsoleController.Instance.ContentUploadService.SaveRequest(viewModel.UploadItem.Entity);
            }
        }

        /// <summary>
        /// The local file dialog allows several files. Each one becomes a Console-located item
        /// whose size is read from the local file system.
        /// </summary>
        private void Button_Click_File_AddLocal(object sender, RoutedEventArgs e)
        {
            if (viewModel != null)
            {
                var uploadItem = viewModel.UploadItem;
                var curRequest = uploadItem.Entity;

                bool needToPause = (curRequest.status == CurUploadRequestStatus.Paused || curRequest.status == CurUploadRequestStatus.Suspended) == false;

                if (needToPause)
                {
                    viewModel.PauseContentUploadRequestCommand.Execute(new StartPauseContentUploadRequest { UIUploadItem = uploadItem });
                }

                var openFileDialog = RSPFolderBrowserForm.CreateLocalOpenFileDialog();
                openFileDialog.Multiselect = true;

                // If the dialog is cancelled, no files are added, but the restart step below still
                // runs when this handler paused the request.
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (string fileName in openFileDialog.FileNames)
                    {
                        FileInfo fileInfo = new FileInfo(fileName);

                        UICURSelectedFileItem item = new UICURSelectedFileItem();
                        item.Location = FileContentLocationType.Console;
                        item.Name = fileName;
                        item.Size = fileInfo.Length;

                        AddFileItem(item);
                    }
                }

                if (needToPause)
                {
                    viewModel.StartContentUploadRequestCommand.Execute(new StartPauseContentUploadRequest { UIUploadItem = uploadItem });
                }
            }
        }

        /// <summary>
        /// Lets the user pick one file on the server. Its size is asked from a file service client,
        /// because the path is not on the local disk.
        /// </summary>
        private void Button_Click_File_AddService(object sender, RoutedEventArgs e)
        {
            if (viewModel != null)
            {
                var uploadItem = viewModel.UploadItem;
                var curRequest = uploadItem.Entity;

                bool needToPause = (curRequest.status == CurUploadRequestStatus.Paused || curRequest.status == CurUploadRequestStatus.Suspended) == false;

                if (needToPause)
                {
                    viewModel.PauseContentUploadRequestCommand.Execute(new StartPauseContentUploadRequest { UIUploadItem = uploadItem });
                }

                RSPFolderBrowserForm folderBrowserForm = new RSPFolderBrowserForm(string.Empty, FolderLocation.Server, true);
                folderBrowserForm.IsShowFile = true;

                // The dialog result is nullable: only an explicit true adds the file. Null or
                // false skips it, and the restart below still runs.
                bool? isOk = folderBrowserForm.ShowDialog();

                IFileServiceChannel fileServiceClient = null;
                try
                {
                    // A new file client is created for each click and disposed in finally, whether
                    // or not the size query succeeds.
                    fileServiceClient = AgentConsoleController.Instance.CreateFileClient(new ViewModels.CallbackListener.FileCallbackListener());
                    if (isOk.HasValue && isOk.Value == true)
                    {
                        FileInfo fileInfo = new FileInfo(folderBrowserForm.SelectedPath);

                        UICURSelectedFileItem item = new UICURSelectedFileItem();
                        item.Location = FileContentLocationType.Service;
                        item.Name = folderBrowserForm.SelectedPath;

                        // GetFileSize is a remote call. A service fault here goes to the RSPFault
                        // catch below, and any other exception goes to the general handler.
                        item.Size =  fileServiceClient.GetFileSize(folderBrowserForm.SelectedPath);

                        AddFileItem(item);
                    }


                    // This restart sits inside the try block, so it runs only if the file-service
                    // steps above did not throw.
                    if (needToPause)
                    {
                        viewModel.StartContentUploadRequestCommand.Execute(new StartPauseContentUploadRequest { UIUploadItem = uploadItem });
                    }
                }
                catch (FaultException<RSPFault> fe)
                {
                    UIExceptionHandler.HandleRSPServiceFaultException(fe);
                }
                catch (Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                }
                finally
                {
                    if (fileServiceClient != null)
                        fileServiceClient.Dispose();
                }
            }
        }
        private void Button_Click_File_Remove(object sender, RoutedEventArgs e)
        {
            if (viewModel != null)
            {
                if (BELTARIAMessageBox.ShowQuestion(GeneralResources.CUR_Info_DeleteFileContent)
                == WPFMessageBoxResult.Yes)
                {
                    // Files and logs are both removed through RemoveContents, while databases use
                    // RemoveDatabase.
                    IList selectedItems = files.SelectedItems;
                    viewModel.RemoveContents(selectedItems);
                }
            }
        }

        /// <summary>
        /// Opens the log retrieval wizard for the request's task and appends each newly selected
        /// log as a content entry. The request is saved whether or not the wizard was confirmed.
        /// </summary>
        private void AddLogButtonClick(object sender, RoutedEventArgs e)
        {
            if (DataContext == null)
                return;

            var uploadItem = viewModel.UploadItem;
            var curRequest = uploadItem.Entity;

            bool needToPause = (curRequest.status == CurUploadRequestStatus.Paused || curRequest.status == CurUploadRequestStatus.Suspended) == false;

            if (needToPause)
            {
                viewModel.PauseContentUploadRequestCommand.Execute(new StartPauseContentUploadRequest { UIUploadItem = uploadItem });
            }

            RSPB1LogRetrieveForm retrieveForm = new RSPB1LogRetrieveForm(new RSPCURTaskWizardViewModel(viewModel.UploadItem.Entity.task));
            retrieveForm.Owner = this;
            bool? dialogResult = retrieveForm.ShowDialog();

            // Where is lazily evaluated, so each Any call below re-reads curRequest.contents. A
            // log added earlier in this loop therefore also counts as a duplicate for later items.
            var logEntities = curRequest.contents.Where(o => o.contentDetails is B1LogContentDetails);

            if (dialogResult == true)
            {
                foreach (var item in retrieveForm.B1LogItems)
                {
                    // 선택되어 있고 해당 선택항목이 이미 선택되어 있을경우 패스 
                        if (item.IsSelected &&
                        logEntities.Any(o => ((B1LogContentDetails)o.contentDetails).dbConnectionConfig.server == item.Server &&
                                            ((B1LogContentDetails)o.contentDetails).commonDbName == item.CommonDbName &&
                                            ((B1LogContentDetails)o.contentDetails).logID == item.LogID) == false)
                    {
                        // An item is added only if it is selected and no existing log content has
                        // the same server, common database name and log ID. For example, a
                        // selected item whose server, database and log ID all match an entry
                        // already in the request is skipped.
                        curRequest.contents.Add(new CurRequestB1logDetailBindingObject(item).Entity);
                    }
                }
            }

            AgentConsoleController.Instance.ContentUploadService.SaveRequest(curRequest);

            if (needToPause)
            {
                viewModel.StartContentUploadRequestCommand.Execute(new StartPauseContentUploadRequest { UIUploadItem = uploadItem });
            }
        }
        private void Button_Click_Log_Remove(object sender, RoutedEventArgs e)
        {
            if (viewModel != null)
            {
                if (BELTARIAMessageBox.ShowQuestion(GeneralResources.CUR_Info_DeleteLogContent)
                == WPFMessageBoxResult.Yes)
                {
                    // After removal the selection is cleared, so logs_SelectionChanged runs again
                    // and updates the remove button.
                    IList selectedItems = logs.SelectedItems;
                    viewModel.RemoveContents(selectedItems);

                    logs.SelectedItem = null;
                }
            }

        
        }

        private void CloseButtonClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Enables removal only when an item is selected, the request is not Finished, the request
        /// has more than one content of any kind, and the selected content is not Uploaded. For
        /// example, a request holding one database and no files or logs has a count of 1, so its
        /// last content cannot be removed.
        /// </summary>
        private void dbs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dbs.SelectedItem != null && viewModel.UploadItem.Entity.status != CurUploadRequestStatus.Finished && viewModel.UploadItem.Entity.contents.Count != 1)
            {
                // A selected item that is not a BaseCurRequestContentBindingObject gives null and
                // keeps the button disabled.
                var temp = dbs.SelectedItem as BaseCurRequestContentBindingObject;

                if (temp != null && temp.Entity.status != CurContentStatus.Uploaded)
                {
                    databaseRemoveButton.IsEnabled = true;
                }
                else
                {
                    databaseRemoveButton.IsEnabled = false;
                }
            }
            else
            {
                databaseRemoveButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Uses the same rule as dbs_SelectionChanged for the file list. The count check covers all
        /// content types together, not only files.
        /// </summary>
        private void files_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (files.SelectedItem != null && viewModel.UploadItem.Entity.status != CurUploadRequestStatus.Finished && viewModel.UploadItem.Entity.contents.Count != 1)
            {
                var temp = files.SelectedItem as BaseCurRequestContentBindingObject;

                if (temp != null && temp.Entity.status != CurContentStatus.Uploaded)
                {
                    fileRemoveButton.IsEnabled = true;
                }
                else
                {
                    fileRemoveButton.IsEnabled = false;
                }
            }
            else
            {
                fileRemoveButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Uses the same rule as dbs_SelectionChanged for the log list and its remove button.
        /// </summary>
        private void logs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (logs.SelectedItem != null && viewModel.UploadItem.Entity.status != CurUploadRequestStatus.Finished && viewModel.UploadItem.Entity.contents.Count != 1)
            {
                var temp = logs.SelectedItem as BaseCurRequestContentBindingObject;

                if (temp != null && temp.Entity.status != CurContentStatus.Uploaded)
                {
                    logRemoveButton.IsEnabled = true;
                }
                else
                {
                    logRemoveButton.IsEnabled = false;
                }


            }
            else
            {
                logRemoveButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Calls the view model's UnRegisterListener when the window closes.
        /// </summary>
        private void UploadDetailForm_Closed(object sender, EventArgs e)
        {
            viewModel.UnRegisterListener();
        }

        /// <summary>
        /// The link's CommandParameter carries the content row. A result is shown only when
        /// resultID is positive, so a zero or negative id does nothing.
        /// </summary>
        private void CU_ERROR_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel != null)
            {
                var dataContext = ((LinkButton)sender).CommandParameter as BaseCurRequestContentBindingObject;

                if (dataContext != null)
                {
                    if (dataContext.Entity.resultID > 0)
                    {
                        ResultUtility.ShowResultByID(dataContext.Entity.resultID);
                    }
                }
            }
        }
    }
}
