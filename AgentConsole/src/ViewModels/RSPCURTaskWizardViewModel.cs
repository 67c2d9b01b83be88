/*
 * Runs the content upload request wizard: it loads a request either from the task it was opened
 * for or from a request file uploaded to and parsed by the agent, then checks the typed key
 * against it. The user's picks (monitored companies, console or service files, log rows) are
 * written into the request by FinishedChooseContent. RefreshCanFinish, UploadConsoleFile and
 * FinishedRequestWizard then read that content, so they depend on it having run first. Service
 * faults and other exceptions are reported through UIExceptionHandler and turned into a false
 * result, an empty list or an unchanged state rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Data;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// The content upload request wizard: opens a request (from a request file and its key, or the
    /// one of an existing task), lets the user choose the databases, files and logs it sends,
    /// uploads the local files and saves the request on the agent through IContentUploadService.
    /// </summary>
    public class RSPCURTaskWizardViewModel : RSPAbstractTaskWizardViewModel
    {
        private CurUploadRequestEntity curEntity;
        private string chooseFilePath;
        private string chooseFileKey;
        private UICURSelectedFileItem selectedFileItem;
        private UICURSelectedLogItem selectedLogItem;
        private bool canFinish;

        public RSPCURTaskWizardViewModel(TaskEntity taskEntity)
            : base(taskEntity)
        {
            // Every known company is listed, not only the monitored ones; IsMonitored on these
            // copies serves as the wizard's own selection flag, read by SelectedDatabases.
            TaskExecutionB1InstanceCompanyList = RSPData.ExchangeToB1InstanceCompanyEntity(RSPAgentConsoleData.Instance.B1ConnectionEntities);
            TaskExecutionB1InstanceCompanyView = new ListCollectionView(TaskExecutionB1InstanceCompanyList);
            // Groups the rows by their GroupName, so companies on one server appear under one
            // header.
            TaskExecutionB1InstanceCompanyView.GroupDescriptions.Add(new PropertyGroupDescription("GroupName"));
        }

        public CurUploadRequestEntity CUREntity
        {
            get { return curEntity; }
            // Raises the change on every assignment, even when the same request is set again.
            set
            {
                curEntity = value;
                OnPropertyChanged("CUREntity");
            }
        }

        /// <summary>
        /// The request file chosen on the console (only when the wizard was opened without a task).
        /// </summary>
        public string ChooseFilePath
        {
            get { return chooseFilePath; }
            set
            {
                chooseFilePath = value;
                OnPropertyChanged("ChooseFilePath");
            }
        }

        public string ChooseFileKey
        {
            get { return chooseFileKey; }
            set
            {
                chooseFileKey = value;
                OnPropertyChanged("ChooseFileKey");
            }
        }

        /// <summary>
        /// Files the user added in the content step; FinishedChooseContent turns each into a File
        /// content of the request.
        /// </summary>
        public ObservableCollection<UICURSelectedFileItem> CURSelectedFileItems { get; } = new ObservableCollection<UICURSelectedFileItem>();

        /// <summary>
        /// Log rows the user added; FinishedChooseContent turns each into a B1Log content of the
        /// request.
        /// </summary>
        public ObservableCollection<UICURSelectedLogItem> CURSelectedLogItems { get; } = new ObservableCollection<UICURSelectedLogItem>();

        public ObservableCollection<UICUROpenDBConnectionItem> OpenDBConnections { get; } = new ObservableCollection<UICUROpenDBConnectionItem>();

        public UICURSelectedFileItem SelectedFileItem
        {
            get { return selectedFileItem; }
            set
            {
                selectedFileItem = value;
                OnPropertyChanged("SelectedFileItem");
            }
        }

        public UICURSelectedLogItem SelectedLogItem
        {
            get { return selectedLogItem; }
            set
            {
                selectedLogItem = value;
                OnPropertyChanged("SelectedLogItem");
            }
        }

        /// <summary>
        /// Set only by RefreshCanFinish; nothing here recomputes it when the lists change.
        /// </summary>
        public bool CanFinish
        {
            get { return canFinish; }
            set
            {
                canFinish = value;
                OnPropertyChanged("CanFinish");
            }
        }

        /// <summary>
        /// The key the user typed must be the request's encryption key.
        /// </summary>
        public bool ValidateRequestKey(string key)
        {
            // Case-sensitive ordinal match; an empty or null key is refused whatever the request
            // holds, and so is any key while no request is loaded.
            return CUREntity != null && !string.IsNullOrEmpty(key) && string.Equals(CUREntity.encryptionKey, key, StringComparison.Ordinal);
        }

        /// <summary>
        /// Loads the request: the task's own request, or the request file uploaded to and parsed by
        /// the agent. False (with a message) when it cannot be read or the key does not match.
        /// </summary>
        public bool InitialCURTask(string key)
        {
            try
            {
                IContentUploadServiceChannel service = AgentConsoleController.Instance.ContentUploadService;
                // A task-based request is fetched only once; later calls reuse the loaded request
                // and only re-check the key.
                if (this.Task != null && CUREntity == null)
                {
                    CUREntity = service.GetRequestByGuid(this.Task.guid);
                }
                else if (this.Task == null)
                {
                    // The chosen file is read on every try, so a file chosen after a refused one
                    // is the request loaded.
                    string fileNameOnServer = string.Empty;
                    // Without a task, a missing path or a failed upload ends with the
                    // invalid-request message before the agent is asked to parse anything.
                    if (string.IsNullOrEmpty(ChooseFilePath) || !UploadFile(FileCategory.Task, ChooseFilePath, ref fileNameOnServer, true))
                    {
                        BELTARIAMessageBox.ShowError(string.Format(GeneralResources.CUR_Error_InvalidRequest, ChooseFilePath));
                        return false;
                    }
                    // The agent parses the uploaded copy under its server name; the local file
                    // name is passed along with it.
                    CUREntity = service.ParseRequest(fileNameOnServer, Path.GetFileName(ChooseFilePath));
                }

                if (CUREntity == null)
                {
                    BELTARIAMessageBox.ShowError(string.Format(GeneralResources.CUR_Error_InvalidRequest, ChooseFilePath));
                    return false;
                }
                // The key is checked after loading, so a wrong key still leaves the parsed request
                // in CUREntity.
                if (!ValidateRequestKey(key))
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.CUR_Error_PasswordNotMatch);
                    return false;
                }
                return true;
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            // Reached only after a handled exception, so a caller cannot tell a service failure
            // from a refused file or key.
            return false;
        }

        public void OnDatabaseSelectedAll()
        {
            OnSelectedAll();
        }

        public void OnDatabaseUnSelectedAll()
        {
            OnUnSelectedAll();
        }

        private IEnumerable<B1InstanceCompanyEntity> SelectedDatabases
        {
            // Lazy query: each enumeration reads the current IsMonitored flags, so it always
            // reflects the latest checkbox state.
            get { return TaskExecutionB1InstanceCompanyList.Where(c => c.IsMonitored); }
        }

        /// <summary>
        /// Lists the sessions open on the chosen databases; a database upload needs them closed.
        /// </summary>
        public void RefreshOpenDBConnections()
        {
            // Cleared outside the try block, so after a failure the list keeps whatever sessions
            // were added before it.
            OpenDBConnections.Clear();
            try
            {
                // The channel is disposed when the loop ends or throws.
                using (IDatabaseServiceChannel service = AgentConsoleController.Instance.DatabaseService)
                {
                    foreach (B1InstanceCompanyEntity database in SelectedDatabases)
                    {
                        CompanyEntity company = RSPAgentConsoleData.Instance.CompanyEntities.FirstOrDefault(c => c.id == database.ID);
                        // A selected company with no matching id in the console's company list is
                        // skipped silently and shows no sessions.
                        if (company == null)
                        {
                            continue;
                        }
                        var item = new UICURSelectedDatabaseItem(company, database.GroupName);
                        foreach (DbSessionMemoryEntity session in service.GetDatabaseConnections(company))
                        {
                            // Each session gets its own row that shares the one database item
                            // built for its company.
                            OpenDBConnections.Add(new UICUROpenDBConnectionItem(item, session));
                        }
                    }
                }
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        public void ClearOpenDBconnections()
        {
            OpenDBConnections.Clear();
        }

        /// <summary>
        /// Writes the chosen databases, files and logs into the request.
        /// </summary>
        public void FinishedChooseContent()
        {
            if (CUREntity == null)
            {
                return;
            }
            // Database names are written only when the request asks for database uploads;
            // otherwise the checked companies are ignored.
            if (CUREntity.databaseUploadInformation != null)
            {
                CUREntity.databaseUploadInformation.databaseNameList = new ObservableCollection<string>(SelectedDatabases.Select(d => d.DbName));
            }

            // A fresh collection replaces the request's contents entirely, so contents held before
            // this call are dropped and rebuilt from the two lists.
            var contents = new ObservableCollection<CurContentEntity>();
            foreach (UICURSelectedFileItem file in CURSelectedFileItems)
            {
                contents.Add(new CurContentEntity()
                {
                    type = CurContentType.File,
                    fileName = file.Name,
                    size = file.Size,
                    requestID = CUREntity.id,
                    contentDetails = new FileContentDetails() { type = file.Location }
                });
            }
            foreach (UICURSelectedLogItem log in CURSelectedLogItems)
            {
                contents.Add(new CurContentEntity()
                {
                    type = CurContentType.B1Log,
                    fileName = log.ServerCommonDbName + "_" + log.LogID,
                    size = log.Size,
                    requestID = CUREntity.id,
                    contentDetails = new B1LogContentDetails() { commonDbName = log.CommonDbName, createTime = log.CreateTime, dbConnectionConfig = log.DbConnectionConfig }
                });
            }
            CUREntity.contents = contents;
        }

        /// <summary>
        /// The wizard can finish once the request holds at least one database, file or log.
        /// </summary>
        public void RefreshCanFinish()
        {
            // For example, with no contents and a database name list of two entries, CanFinish
            // becomes true; with an empty list and no contents it becomes false.
            CanFinish = CUREntity != null
                && ((CUREntity.contents != null && CUREntity.contents.Count > 0)
                    || (CUREntity.databaseUploadInformation != null && CUREntity.databaseUploadInformation.databaseNameList != null && CUREntity.databaseUploadInformation.databaseNameList.Count > 0));
        }

        /// <summary>
        /// Uploads the files chosen on the console to the agent; their content then names the file
        /// on the agent.
        /// </summary>
        public bool UploadConsoleFile()
        {
            if (CUREntity == null || CUREntity.contents == null)
            {
                // Nothing to upload counts as success.
                return true;
            }
            foreach (CurContentEntity content in CUREntity.contents.Where(c => c.type == CurContentType.File))
            {
                FileContentDetails details = content.contentDetails as FileContentDetails;
                // Service-side files and contents whose details are not FileContentDetails are
                // left as they are; after a successful upload a content is switched to Service, so
                // calling this again does not upload it twice.
                if (details == null || details.type != FileContentLocationType.Console)
                {
                    continue;
                }
                string fileNameOnServer = string.Empty;
                // Uses the content's fileName as the local path to upload.
                if (!UploadFile(FileCategory.Task, content.fileName, ref fileNameOnServer, true))
                {
                    BELTARIAMessageBox.ShowError(string.Format(GeneralResources.CUR_Error_RemoteFileNotExist, content.fileName));
                    // Stops at the first failure; contents uploaded before it keep their server
                    // names and Service location.
                    return false;
                }
                // From here on the request refers to the agent's copy, not the console path.
                content.fileName = fileNameOnServer;
                details.type = FileContentLocationType.Service;
            }
            return true;
        }

        /// <summary>
        /// Saves the completed request on the agent (imported when it is new) and ends the wizard.
        /// </summary>
        public void FinishedRequestWizard()
        {
            try
            {
                IContentUploadServiceChannel service = AgentConsoleController.Instance.ContentUploadService;
                // An id of 0 marks a request that the agent does not yet store, so it is imported;
                // any other id saves over the stored one.
                if (CUREntity.id == 0)
                {
                    service.ImportCurRequest(CUREntity);
                }
                else
                {
                    service.SaveRequest(CUREntity);
                }
                // Set only when the save call returns, since any exception skips this line.
                IsFinished = true;
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        public ObservableCollection<string> GetAllPcNames(B1CommonDBEntity commonDb)
        {
            try
            {
                // Any exception, a service fault included, goes to the general UI handler and
                // yields an empty collection, so a caller sees the same result for no PC names as
                // for a failed call.
                return AgentConsoleController.Instance.ContentUploadService.GetAllPcNamesFromB1LogTable(commonDb);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return new ObservableCollection<string>();
            }
        }

        public List<B1LogItemMemoryEntity> GetB1LogItems(B1CommonDBEntity commonDb, string pcName, DateTime from, DateTime to)
        {
            try
            {
                // Copies the returned items into a List; a failure returns an empty List after the
                // exception is handled.
                return AgentConsoleController.Instance.ContentUploadService.GetB1LogItems(commonDb, pcName, from, to).ToList();
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return new List<B1LogItemMemoryEntity>();
            }
        }
    }
}
