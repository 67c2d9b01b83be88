/*
 * Drives a wizard that installs a certificate task on databases, calling the agent's certificate
 * transfer service over WCF. The steps run in order: ImportCertificateTask (only when no task was
 * passed in), then GetCertificateDetailInformation, which needs Task.guid, then
 * GetAllMatchedDatabase, which needs the task's LawsSet parameter and CertificationInformation,
 * and last InstallCertificateOnDatabase, which needs Databases. All methods share one service
 * field. Each one fetches the service from the controller before using it and disposes it in a
 * finally block. Installation runs on a background thread, updates one status row per company and
 * sets IsFinished when done.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Data;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Certificate wizard view model.
    /// </summary>
    public class RSPCertificateWizardViewModel : RSPAbstractTaskWizardViewModel
    {
        /// <summary>
        /// Shared by every service-calling method below, including the install thread. Each use
        /// assigns it from AgentConsoleController.Instance.CertificateTransferService and then
        /// disposes it in finally.
        /// </summary>
        private RSPAgentServiceClient.ICertificateTransferServiceChannel certificateTransferService;

        private RSPAgentServiceClient.B1CertificationInformation certificateInformation = null;
        private ListCollectionView databases = null;
        /// <summary>
        /// Filled by GetAllMatchedDatabase and wrapped by Databases. The select-all handlers and
        /// the per-company change handler use it. It stays null until GetAllMatchedDatabase
        /// succeeds, so the select-all overrides do nothing before then.
        /// </summary>
        private ObservableCollection<B1InstanceCompanyEntity> AvailableCompanies = null;
        private ListCollectionView certificateInstallStatus = null;

        /// <summary>
        /// Starts collapsed. Only the task-taking constructor makes it visible, and only when it
        /// receives a null task.
        /// </summary>
        private System.Windows.Visibility showChooseFile = System.Windows.Visibility.Collapsed;
        private string chooseFilePath = string.Empty;
        private string displayedIssuedTo = string.Empty;

        /// <summary>
        /// Leaves Task null but keeps the file chooser collapsed.
        /// </summary>
        public RSPCertificateWizardViewModel() : base(null)
        {
        }

        public RSPCertificateWizardViewModel(RSPAgentServiceClient.TaskEntity taskEntity) : base(taskEntity)
        {
            this.Task = taskEntity;
            // With no task supplied, the user must pick a file, which ImportCertificateTask then
            // turns into Task.
            if (this.Task == null)
            {
                this.ShowChooseFile = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Get ChooseFilePath by FileDialog
        /// </summary>
        public System.Windows.Visibility ShowChooseFile
        {
            get { return showChooseFile; }
            set
            {
                showChooseFile = value;
                OnPropertyChanged("ShowChooseFile");
            }
        }

        public string ChooseFilePath
        {
            get { return chooseFilePath; }
            set
            {
                chooseFilePath = value;
                OnPropertyChanged("ChooseFilePath");
            }
        }

        public RSPAgentServiceClient.B1CertificationInformation CertificationInformation
        {
            get { return certificateInformation; }
            set
            {
                certificateInformation = value;
                OnPropertyChanged("CertificationInformation");
                // DisplayedIssuedTo is computed from this object, so its bindings are refreshed
                // here as well.
                OnPropertyChanged("DisplayedIssuedTo");
            }
        }

        public string DisplayedIssuedTo
        {
            get
            {
                // For example, issuedTo "X" with systemNumber "42" gives "X(42)". An empty or null
                // systemNumber gives just "X".
                if (CertificationInformation == null)
                {
                    return string.Empty;
                }
                if(!string.IsNullOrEmpty(CertificationInformation.systemNumber))
                {
                    return string.Format("{0}({1})", CertificationInformation.issuedTo, CertificationInformation.systemNumber);
                }
                else
                {
                    return CertificationInformation.issuedTo;
                }          
            }
            set
            {
                // The stored value is never read, because the getter always recomputes from
                // CertificationInformation. Assigning only re-notifies bindings.
                displayedIssuedTo = value; 
                OnPropertyChanged("DisplayedIssuedTo");
            }
        }

        public bool IsSelectedDatabase
        {
            get
            {
                // Returns true as soon as one company is monitored. Databases must already be set
                // by GetAllMatchedDatabase.
                foreach (var item in Databases)
                {
                    if (((B1InstanceCompanyEntity)item).IsMonitored)
                    {
                        return true;
                    }
                }
                return false;
            }
            set
            {
                // The assigned value is ignored. Setting the property only tells bindings to
                // re-read the getter.
                OnPropertyChanged("IsSelectedDatabase");
            }
        }

        /// <summary>
        /// List of instance server.
        /// </summary>
        public ListCollectionView Databases
        {
            get { return databases; }
            set
            {
                databases = value;
                OnPropertyChanged("Databases");
            }
        }

        /// <summary>
        /// List of certificate install on database status.
        /// </summary>
        public ListCollectionView CertificateInstallStatus
        {
            get { return certificateInstallStatus; }
            set
            {
                certificateInstallStatus = value;
                OnPropertyChanged("CertificateInstallStatus");
            }
        }

        /// <summary>
        /// Uploads the chosen file to the agent, has the task service parse it into Task, and then
        /// sends the file text to ImportCertificateTask. Returns false if parsing yields nothing,
        /// if the task is not a Certificate task, if the service rejects the import, or if it
        /// raises an RSPFault. Other exceptions propagate to the caller.
        /// </summary>
        public bool ImportCertificateTask()
        {
            try
            {
                string certificateName = Path.GetFileNameWithoutExtension(ChooseFilePath).ToString();
                string localTaskFilePath = string.Empty;
                certificateTransferService = AgentConsoleController.Instance.CertificateTransferService;
                // localTaskFilePath receives the agent-side path. A failed upload is only logged,
                // and the method carries on.
                if (!UploadFile(RSPAgentServiceClient.FileCategory.Task, ChooseFilePath, ref localTaskFilePath, true))
                {
                    LogManager.Logger.Error("Failed to certificate file to agent side" + certificateName);
                }
                // Keeps only the file name after the last directory separator. For example,
                // "C:\tasks\cert.xml" gives "cert.xml", which is the name ParseTask receives.
                string taskName = localTaskFilePath.Substring(localTaskFilePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                this.Task = AgentConsoleController.Instance.TaskService.ParseTask(taskName);
                if (this.Task == null)
                {
                    return false;
                }

                if (this.Task.category != RSPAgentServiceClient.TaskCategory.Certificate)
                {
                    return false;
                }
                // The local file is read as UTF-8 text, and that text, not the path, is what the
                // service imports.
                string fileContent = File.ReadAllText(ChooseFilePath, Encoding.UTF8);
                if (!certificateTransferService.ImportCertificateTask(fileContent))
                {
                    return false;
                }
            }
            catch (System.ServiceModel.FaultException<BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault> fex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(fex);
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (certificateTransferService != null) { certificateTransferService.Dispose(); }
            }
            LogManager.Logger.Info("Import certificate task file success.");
            return true;
        }

        /// <summary>
        /// Loads the certificate details for Task.guid into CertificationInformation. Returns false
        /// on a service fault, on any other exception (shown through the UI handler), or when the
        /// service returns null.
        /// </summary>
        public bool GetCertificateDetailInformation()
        {
            try
            {
                certificateTransferService = AgentConsoleController.Instance.CertificateTransferService;
                this.CertificationInformation = certificateTransferService.GetCertificationInformation(this.Task.guid);
            }
            catch (System.ServiceModel.FaultException<BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault> fex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(fex);
                return false;
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return false;
            }
            finally
            {
                if (certificateTransferService != null) { certificateTransferService.Dispose(); }
            }
            if (CertificationInformation == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the companies for the task's law set and the certificate's system number, then
        /// exposes them through Databases. Returns false if LawsSet is missing or the certificate
        /// details are incomplete, without calling the service.
        /// </summary>
        public bool GetAllMatchedDatabase()
        {
            try
            {
                certificateTransferService = AgentConsoleController.Instance.CertificateTransferService;
                string lawsetName = string.Empty;
                // Every parameter is scanned, so if LawsSet appears twice, the last value wins.
                foreach (var parameter in this.Task.parameters)
                {
                    if (parameter.name == "LawsSet")
                    {
                        lawsetName = parameter.value;
                    }
                }
                if (string.IsNullOrEmpty(lawsetName))
                {
                    LogManager.Logger.Error("Get LawsSet parameter from task entity failed.");
                    return false;
                }

                // installationNumber is required here, although only systemNumber is sent to the
                // service.
                if (CertificationInformation == null || string.IsNullOrEmpty(CertificationInformation.systemNumber) ||
                     string.IsNullOrEmpty(CertificationInformation.installationNumber))
                {
                    LogManager.Logger.Error("The Certificate Informationis wrong or empty");
                    return false;
                }

                ObservableCollection<B1ConnectionEntity> companies = certificateTransferService.GetCompanyByLawsset(lawsetName, CertificationInformation.systemNumber);

                AvailableCompanies = RSPData.ExchangeToB1InstanceCompanyEntity(companies);
                // The select-all checkbox starts checked whenever at least one company came back,
                // and unchecked for an empty list.
                SelectedAllViewModel.Instance.CertificateDatabasesSelectedAll = (AvailableCompanies.Count == 0) ? false : true;
                foreach (var db in AvailableCompanies)
                {
                    // Every row reports selection changes, so the tri-state select-all checkbox
                    // stays in step with individual checks.
                    db.ComanyMonitioredChanged += this.company_ComanyMonitioredChanged;
                }

                this.Databases = new ListCollectionView(AvailableCompanies);
            }
            catch (System.ServiceModel.FaultException<BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault> fex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(fex);
                return false;
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return false;
            }
            finally
            {
                if (certificateTransferService != null) { certificateTransferService.Dispose(); }
            }
            return true;
        }

        /// <summary>
        /// Builds one Executing status row per monitored company and starts the background install.
        /// Returns true once the thread has started, not when installing is done. Callers learn of
        /// completion through IsFinished.
        /// </summary>
        public bool InstallCertificateOnDatabase()
        {
            try
            {
                //Init installation status result list
                ObservableCollection<UICertificateInstallItem> certStatus = new ObservableCollection<UICertificateInstallItem>();
                foreach (B1InstanceCompanyEntity instance in this.Databases)
                {
                    if (instance.IsMonitored == true)
                    {
                        certStatus.Add(new UICertificateInstallItem() {
                            B1InstanceCompanyEntity = instance,
                            ExecutionStatus = InstallationStatus.Executing
                        });
                    }
                }
                // The status view must be assigned before BeginInstallCertificate, because the
                // thread reads its rows from CertificateInstallStatus.
                CertificateInstallStatus = new ListCollectionView(certStatus);

                //Call install certificate on each database.
                BeginInstallCertificate();
               
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return false;               
            }
            return true;    
        }

        private void BeginInstallCertificate()
        {
            // Companies are installed one after another on a single new thread. A call that throws
            // is reported, leaves its row at Executing, and the loop goes on to the next company.
            Thread installCertThread = new Thread(new ThreadStart(() =>
            {
                //Install certificate on selected database
                List<UICertificateInstallItem> certstatus = CertificateInstallStatus.Cast<UICertificateInstallItem>().ToList();
                for (int index = 0; index < certstatus.Count(); index++)
                {
                    // Without a task guid, no service call is made and every row is marked Error.
                    if (Task != null && !string.IsNullOrEmpty(Task.guid))
                    {
                        try
                        {
                            certificateTransferService = AgentConsoleController.Instance.CertificateTransferService;
                            bool result = certificateTransferService.InstallCertificate(Task.guid, certstatus[index].B1InstanceCompanyEntity.ID);
                            UpdateInstallCertificateStatus(certstatus[index].B1InstanceCompanyEntity.ID, result ? InstallationStatus.Successful : InstallationStatus.Error);
                        }
                        catch (System.ServiceModel.FaultException<BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault> fex)
                        {
                            UIExceptionHandler.HandleRSPServiceFaultException(fex);
                        }
                        catch (Exception ex)
                        {
                            UIExceptionHandler.HandleUIException(ex);
                        }
                        finally
                        {
                            if (certificateTransferService != null) { certificateTransferService.Dispose(); }
                        }
                    }
                    else
                    {
                        UpdateInstallCertificateStatus(certstatus[index].B1InstanceCompanyEntity.ID, InstallationStatus.Error);
                    }
                }

                // After the loop, a task still in New status is approved, whatever the per-company
                // results were.
                if (Task != null && Task.status == TaskStatus.New)
                {
                    try
                    {
                        AgentConsoleController.Instance.TaskService.ApproveTask(Task.guid);
                    }
                    catch (System.ServiceModel.FaultException<BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault> fex)
                    {
                        UIExceptionHandler.HandleRSPServiceFaultException(fex);
                    }
                    catch (Exception ex)
                    {
                        UIExceptionHandler.HandleUIException(ex);
                    }
                }

                // Always reached once the loop and approval are done, because every failure above
                // is caught.
                FinishInstallCertificate();
            }));
            installCertThread.Start();
            LogManager.Logger.Info("Install certificate on database started.");
        }

        private void FinishInstallCertificate()
        {
            IsFinished = true;
            LogManager.Logger.Info("Install certificate on database finished.");
        }

        private void UpdateInstallCertificateStatus(int companyId, InstallationStatus status)
        {
            // Every row with a matching company ID is updated, not just the first one.
            foreach (UICertificateInstallItem item in CertificateInstallStatus)
            {
                if (item.B1InstanceCompanyEntity.ID == companyId)
                {
                    item.ExecutionStatus = status;
                }
            }   
        }

        /// <summary>
        /// Only Online companies are checked. Offline ones keep their current selection.
        /// </summary>
        public override void OnSelectedAll()
        {
            if (AvailableCompanies != null)
            {
                foreach (var item in AvailableCompanies.Where(it => it.ServerStatus == ServerStatus.Online))
                {
                    item.IsMonitored = true;
                }
            }
        }

        /// <summary>
        /// Mirrors OnSelectedAll: only Online companies are unchecked.
        /// </summary>
        public override void OnUnSelectedAll()
        {
            if (AvailableCompanies != null)
            {
                foreach (var item in AvailableCompanies.Where(it => it.ServerStatus == ServerStatus.Online))
                {
                    item.IsMonitored = false;
                }
            }
        }

        /// <summary>
        /// The event arguments are not used. The select-all state is recomputed from all Online
        /// companies: all checked gives true, none checked gives false, and a mix gives null
        /// (indeterminate). With no Online companies, the first All is vacuously true, so the
        /// result is true.
        /// </summary>
        private void company_ComanyMonitioredChanged(int id, int commonDBId, string b1CommonVersion, bool isMonitiored)
        {
            if (AvailableCompanies.Where(it => it.ServerStatus == ServerStatus.Online).All(it => it.IsMonitored == true))
            {
                SelectedAllViewModel.Instance.CertificateDatabasesSelectedAll = true;
            }
            else if (AvailableCompanies.Where(it => it.ServerStatus == ServerStatus.Online).All(it => it.IsMonitored == false))
            {
                SelectedAllViewModel.Instance.CertificateDatabasesSelectedAll = false;
            }
            else
            {
                SelectedAllViewModel.Instance.CertificateDatabasesSelectedAll = null;
            }
        }
    }
}
