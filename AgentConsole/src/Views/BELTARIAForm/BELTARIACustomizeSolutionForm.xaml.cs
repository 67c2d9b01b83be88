/*
 * A WPF window that lets a user pick a packaged customized solution, uploads the file in chunks to
 * the file service, asks for a ZIP password and has the task service parse the uploaded copy. The
 * parsed result is shown through the bound PackageInformation property. On Import, the package's
 * installation and system numbers are checked against the agent's own numbers or against companies
 * that use a specific system ID. If they match, the task is imported and linked to the matching
 * targets with task-to-company records. Import relies on the task file name, GUID and numbers that
 * parsing filled in, so a package must be parsed before Import has anything to act on.
 */
using BELTARIA.Agent.Console.Views.RSPForm;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.ViewModels.CallbackListener;
using JalteVel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.ServiceModel;

namespace BELTARIA.Agent.Console.Views.BELTARIAForm
{
    /// <summary>
    /// Interaction logic for BELTARIACustomizeSolutionForm.xaml
    /// </summary>
    public partial class BELTARIACustomizeSolutionForm : FixedWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Replacing the whole object raises PropertyChanged so the XAML bindings re-read it;
        /// changing members of the current instance does not go through this setter.
        /// </summary>
        public UICustomizedSolutionPackageInformation PackageInformation
        {
            get { return this.packageInformation; }
            set
            {
                this.packageInformation = value;
                this.OnPropertyChanged("PackageInformation");
            }
        }

        /// <summary>
        /// Starts as an empty instance so the bindings have a non-null source before any file is
        /// chosen.
        /// </summary>
        private UICustomizedSolutionPackageInformation packageInformation = new UICustomizedSolutionPackageInformation();

        /// <summary>
        /// Opens an empty form; a package is loaded later through the Browse button.
        /// </summary>
        public BELTARIACustomizeSolutionForm()
        {
            InitializeComponent();

            // DataContext binding
            this.DataContext = this;
        }

        /// <summary>
        /// DataContext is set before the package is loaded, so the bindings are already attached
        /// when InitializeCustomizeSolution assigns PackageInformation.
        /// </summary>
        public BELTARIACustomizeSolutionForm(string path)
        {
            InitializeComponent();

            // DataContext binding
            this.DataContext = this;

            InitializeCustomizeSolution(path);

        }

        /// <summary>
        /// A null or empty path returns at once and keeps whatever package is shown. Any other path
        /// first clears the shown package, so a failed load leaves the form empty rather than
        /// showing the previous package.
        /// </summary>
        private void InitializeCustomizeSolution(string localPath)
        {
            if (string.IsNullOrEmpty(localPath)) return;
            this.PackageInformation = new UICustomizedSolutionPackageInformation();

            // The comparison ignores case, so ".BELTARIA" is accepted. The browse dialog also
            // offers all files, so this is the only extension check.
            if (!localPath.EndsWith(".beltaria", StringComparison.InvariantCultureIgnoreCase))
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Custom_Solution_OpenError);
            }
            else
            {
                this.customSolutionFilePath.Text = localPath;
                string fileNameOnServer = string.Empty;
                // The upload does not overwrite an existing server file, and fileNameOnServer
                // receives the name the service uses for the copy. If the upload fails, UploadFile
                // has already logged why and no message box is shown; the form keeps the empty
                // package.
                if (this.UploadFile(FileCategory.Task, localPath, ref fileNameOnServer, false))
                {
                    try
                    {
                        // The password dialog is modal, so parsing waits until the user closes it.
                        RSPZIPPasswordForm dlg = new RSPZIPPasswordForm();
                        dlg.ShowDialog();

                        string zipPassword = dlg.ZiPPassword;
                        // A null password sends nothing to the service and is reported with the
                        // same parse error as a failed parse.
                        if (zipPassword != null)
                        {
                            // Parsing works on the server-side file name returned by the upload,
                            // not on the local path.
                            CustomizedSolutionPackageInformation packageInformation = AgentConsoleController.Instance.TaskService.ParseCustomizedSolutionPackage(fileNameOnServer, zipPassword);
                            if (packageInformation != null)
                            {
                                PackageInformation = new UICustomizedSolutionPackageInformation
                                {
                                    CustomizedSolutionPackageInformation = packageInformation
                                };

                            }
                            else
                            {
                                BELTARIAMessageBox.ShowError(GeneralResources.Custom_Solution_ParseError);
                            }
                        }
                        else
                        {
                            BELTARIAMessageBox.ShowError(GeneralResources.Custom_Solution_ParseError);
                        }
                    }
                    catch (FaultException<RSPFault> ex)
                    {
                        LogManager.Logger.Error(ex.Message);
                        BELTARIAMessageBox.ShowError(GeneralResources.Custom_Solution_ParseError);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error(ex.Message);
                        BELTARIAMessageBox.ShowError(GeneralResources.Custom_Solution_ParseError);
                    }
                }
            }

        }

        /// <summary>
        /// Sends the file in pieces of Utility.MaximumBufferSize bytes, each tagged with its start
        /// offset. The loop always ends with one call carrying null data at the end offset. With a
        /// buffer size of 4096, for example, a 10000-byte file gives calls at offsets 0, 4096 and
        /// 8192 (the last with 1808 bytes), then a null call at 10000. An empty file gives a single
        /// null call at 0. The same fileNameOnServer variable is passed by ref on every call, so a
        /// value the service sets for one piece is sent with the next.
        /// </summary>
        private bool UploadFile(FileCategory category, string consoleFileName, ref string fileNameOnServer, bool overwriteExistingFile)
        {
            IFileServiceChannel fileClient = null;

            try
            {
                // A fresh channel with its own callback listener is created for each upload and
                // closed in the finally block.
                fileClient = AgentConsoleController.Instance.CreateFileClient(new FileCallbackListener());

                FileInfo fileInfo = new FileInfo(consoleFileName);
                // A missing local file returns false without logging.
                if (!fileInfo.Exists)
                {
                    return false;
                }

                long startPos = 0;
                int count = 0;

                using (FileStream stream1 = new FileStream(consoleFileName, FileMode.Open, FileAccess.Read))
                {
                    do
                    {
                        // A new buffer is allocated on every pass, so a trimmed array from the
                        // previous pass is never reused.
                        byte[] data = new byte[BELTARIA.Agent.Common.Utilities.Utility.MaximumBufferSize];
                        count = stream1.Read(data, 0, BELTARIA.Agent.Common.Utilities.Utility.MaximumBufferSize);

                        // Zero bytes read means end of file; the null payload is sent and then
                        // ends the loop.
                        if (count == 0)
                        {
                            data = null;
                        }
                        else if (count < data.Length)
                        {
                            // Copies only the bytes actually read, so the service never receives
                            // stale bytes from the tail of the buffer.
                            byte[] newData = new byte[count];
                            for (int i = 0; i < count; i++)
                            {
                                newData[i] = data[i];
                            }

                            data = newData;
                        }

                        // The first rejected piece stops the upload and returns false, logging the
                        // offset and length of that piece.
                        if (!fileClient.UploadFile(category, data, startPos, fileInfo.Name, ref fileNameOnServer, overwriteExistingFile))
                        {
                            LogManager.Logger.Error(string.Format("Failed to upload data chunk to service side, file Name:{0}, Start Position = {1}, Data Length = {2}",
                                consoleFileName, startPos, count));
                            return false;
                        }

                        // Advancing by the bytes read keeps each offset equal to the file position
                        // of the next piece.
                        startPos += count;
                    } while (count > 0);

                    LogManager.Logger.Info(string.Format("File {0} uploaded", consoleFileName));
                    return true;
                }
            }
            catch (FaultException<RSPFault> ex)
            {
                LogManager.Logger.Error(ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex.Message);
                return false;
            }
            finally
            {
                // Errors while closing the channel are swallowed so they cannot replace the
                // method's return value.
                try
                {
                    if (null != fileClient)
                    {
                        fileClient.Close();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Trims the package's installation and system numbers but compares them as they are to the
        /// agent's values with ordinal, case-sensitive string equality. A match with the
        /// agent-level numbers is checked first. Otherwise any company whose configuration uses a
        /// specific system ID and carries the same numbers is accepted. Any exception yields false,
        /// which the Import handler reports as an invalid ID.
        /// </summary>
        private bool ValidateCustomizeSolutionPackage()
        {
            if (this.PackageInformation == null) return false;

            IConfigurationServiceChannel configurationService = null;
            IGeneralSerivceChannel generalService = null;
            try
            {
                var inputInstallationNumber = this.PackageInformation.CustomizedSolutionPackageInformation.installationNumber.Trim();
                var inputSystemNumber = this.PackageInformation.CustomizedSolutionPackageInformation.systemNumber.Trim();

                configurationService = AgentConsoleController.Instance.ConfigurationService;
                generalService = AgentConsoleController.Instance.GeneralService;

                string agentInstallationNumber = generalService.GetAgentLevelInstallationNumber();
                string agentSystemNumber = generalService.GetAgentLevelSystemNumber();
                if (inputInstallationNumber == agentInstallationNumber && inputSystemNumber == agentSystemNumber)
                {
                    return true;
                }
                else
                {
                    // A null company list falls through to false.
                    ObservableCollection<CompanyEntity> companies = configurationService.GetCompaniesConfig().companies;
                    if (companies != null)
                    {
                        foreach (CompanyEntity company in companies)
                        {
                            if (company.useSpecificSystemID &&
                                inputInstallationNumber == company.installationNumber &&
                                inputSystemNumber == company.systemNumber)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
            catch (FaultException<RSPFault> faultEx)
            {
                LogManager.Logger.Error("Failed to validate system ID", faultEx);

                return false;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to validate system ID", ex);
                return false;
            }
            finally
            {
                // Both channels are disposed even when validation returned early; errors while
                // disposing are ignored.
                try
                {
                    if (configurationService != null)
                    {
                        configurationService.Dispose();
                    }
                    if (generalService != null)
                    {
                        generalService.Dispose();
                    }
                }
                catch { }
            }

        }
        /// <summary>
        /// Returns true or false from the task import when a link was saved, null when the company
        /// branch finds no eligible company, and false when no parsed task file name is present or
        /// any call throws. In the null case the task has already been imported before the lookup
        /// runs.
        /// </summary>
        private bool? ImportCustomizedSolutionPackage()
        {
            if (this.PackageInformation != null && !string.IsNullOrEmpty(this.PackageInformation.CustomizedSolutionPackageInformation.taskFileNameOnService))
            {

                ICompanyServiceChannel companyService = null;
                IGeneralSerivceChannel generalService = null;
                try
                {
                    ITaskServiceChannel taskService = AgentConsoleController.Instance.TaskService;
                    companyService = AgentConsoleController.Instance.CompanyService;
                    generalService = AgentConsoleController.Instance.GeneralService;

                    // The task is imported with the Customized source type; its success flag is
                    // returned only after the company links are written.
                    bool isCreateSuccess = taskService.ImportTaskWithFullPath(PackageInformation.CustomizedSolutionPackageInformation.taskFileNameOnService, TaskSourceType.Customized);

                    // The imported task is looked up by the package GUID to get the id the link
                    // records need.
                    TaskEntity taskEntity = taskService.GetTaskByGuid(PackageInformation.CustomizedSolutionPackageInformation.guid);

                    var currentSystemNumber = generalService.GetAgentLevelSystemNumber();
                    var currentInstallationNumber = generalService.GetAgentLevelInstallationNumber();

                    // These numbers are compared without trimming, unlike in
                    // ValidateCustomizeSolutionPackage.
                    if (currentSystemNumber == PackageInformation.CustomizedSolutionPackageInformation.systemNumber &&
                            currentInstallationNumber == PackageInformation.CustomizedSolutionPackageInformation.installationNumber)
                    {
                        // A match with the agent's own numbers writes one link record, using the
                        // agent's system number.
                        TaskXCompanyEntity taskXCompanyEntity = new TaskXCompanyEntity
                        {
                            isNew = true,
                            taskID = taskEntity.id,
                            createTime = DateTime.Now,
                            systemNumber = currentSystemNumber
                        };
                        companyService.SaveTaskXCompany(taskXCompanyEntity);
                    }
                    else
                    {
                        //Find company , save taskxcompany
                        ObservableCollection<CompanyEntity> companies = companyService.GetAllCompanies();
                        ObservableCollection<TaskXCompanyEntity> taskXCompanyEntityCollection = new ObservableCollection<TaskXCompanyEntity>();

                        foreach (CompanyEntity company in companies)
                        {
                            // This branch also requires IsMonitored, which validation does not
                            // check. A package that validated only against an unmonitored company
                            // therefore gets no link here, and the method returns null.
                            if (company.IsMonitored &&
                                company.useSpecificSystemID &&
                                company.systemNumber == PackageInformation.CustomizedSolutionPackageInformation.systemNumber &&
                                company.installationNumber == PackageInformation.CustomizedSolutionPackageInformation.installationNumber)
                            {
                                taskXCompanyEntityCollection.Add(new TaskXCompanyEntity
                                {
                                    isNew = true,
                                    taskID = taskEntity.id,
                                    systemNumber = company.systemNumber,
                                    createTime = DateTime.Now
                                });
                            }
                        }

                        // No eligible company means nothing is saved and the caller shows the
                        // invalid-ID message.
                        if ( taskXCompanyEntityCollection.Count == 0)
                        {
                            return null;
                        }
                        else
                        {
                            // Links are saved one at a time; a failure partway leaves the earlier
                            // links saved and is reported as false by the catch blocks.
                            foreach (TaskXCompanyEntity taskXCompanyEntity in taskXCompanyEntityCollection)
                            {
                                companyService.SaveTaskXCompany(taskXCompanyEntity);
                            }
                        }

                    }


                    return isCreateSuccess;

                }
                catch (FaultException<RSPFault> faultEx)
                {
                    LogManager.Logger.Error(faultEx.Message);
                    return false;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error(ex.Message);
                    return false;
                }
                finally
                {
                    // Only the company and general channels are disposed here; the task service
                    // channel is used without disposal.
                    try
                    {
                        if (companyService != null)
                        {
                            companyService.Dispose();
                        }
                        if (generalService != null)
                        {
                            generalService.Dispose();
                        }
                    }
                    catch { }
                }
            }
            return false;
        }

        /// <summary>
        /// Maps outcomes to messages: failed validation or a null import result shows the
        /// invalid-ID error, false shows the import failure, and true shows success and closes the
        /// window.
        /// </summary>
        void Button_Click_Import(object sender, RoutedEventArgs e)
        {

            if (ValidateCustomizeSolutionPackage())
            {

                bool? isImport = ImportCustomizedSolutionPackage();

                if (isImport == true)
                {
                    BELTARIAMessageBox.ShowInfo(GeneralResources.Custom_Solution_Import_T);
                    this.Close();
                }
                else
                {
                    if (isImport == false)
                    {
                        BELTARIAMessageBox.ShowError(GeneralResources.Custom_Solution_Import_F);
                    }
                    else
                    {
                        BELTARIAMessageBox.ShowError(GeneralResources.Custom_Solution_InvalidID);
                    }

                }

            }
            else
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Custom_Solution_InvalidID);
            }

        }


        /// <summary>
        /// Closes the window without importing; anything already uploaded or parsed stays as it is.
        /// </summary>
        void Button_Click_Cancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The filter lists the package extension first and all files second. Choosing a file with
        /// another extension is allowed here and rejected by InitializeCustomizeSolution.
        /// </summary>
        void Button_Click_Browse(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fileDialog = RSPFolderBrowserForm.CreateLocalOpenFileDialog();
            fileDialog.Filter = string.Format("{0} (*.beltaria)|*.beltaria|{1} (*.*)|*.*", GeneralResources.Custom_Solution_File, GeneralResources.FileFilter_AllFiles);

            // Nothing changes if the dialog is cancelled.
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.customSolutionFilePath.Text = fileDialog.FileName;
                this.InitializeCustomizeSolution(fileDialog.FileName);
            }
        }

        /// <summary>
        /// Raised by the PackageInformation setter so the bindings that use this window as
        /// DataContext refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string info)
        {
            // When no handler is attached, the notification is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

    }
}
