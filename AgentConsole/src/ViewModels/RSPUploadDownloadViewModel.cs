/*
 * Backs the download/upload tab with two view-model types. UIDownloadItem wraps one package entity
 * and its pretest package of the same version, and asks the agent's file service for the package
 * file path only when that path is first read. The singleton RSPUploadDownloadViewModel holds the
 * package, pretest and upload collections. Outside design mode its constructor subscribes to the
 * package and upload change callbacks, and each notification is queued on the UI dispatcher to
 * reload the affected list. A reload builds new collections, raises their change notifications,
 * restores the previous selection by entity id and then raises Reloaded.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.Commands.ContentUpload;
using BELTARIA.Agent.Console.ViewModels.Commands.SoftwareDownload;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// A package offered for download, with the pretest package of the same version when there is
    /// one (its state decides the text shown while the package waits for approval).
    /// </summary>
    public class UIDownloadItem : RSPData
    {
        private PackageEntity entity;
        private PackageEntity preTestPackage;

        /// <summary>
        /// preTestPackage may be null; PreTestPackageId then returns null and PreTestPackageStatus
        /// returns WaitForPretest.
        /// </summary>
        public UIDownloadItem(PackageEntity entity, PackageEntity preTestPackage)
        {
            this.entity = entity;
            this.preTestPackage = preTestPackage;
        }

        public PackageEntity Entity
        {
            get { return entity; }
            // PackageStatus and StatusString are computed from the entity, so the setter raises
            // their notifications as well and bindings re-read them.
            set
            {
                entity = value;
                OnPropertyChanged("Entity");
                OnPropertyChanged("PackageStatus");
                OnPropertyChanged("StatusString");
            }
        }

        public PackageStatus PackageStatus
        {
            get { return entity.packageStatus; }
        }

        public int? PreTestPackageId
        {
            get { return preTestPackage == null ? (int?)null : preTestPackage.id; }
        }

        public PackageStatus PreTestPackageStatus
        {
            // A package that has no pretest package of its version reports WaitForPretest here,
            // the same status as one still waiting.
            get { return preTestPackage == null ? PackageStatus.WaitForPretest : preTestPackage.packageStatus; }
        }

        public int ErrorCodeInt
        {
            get { return entity.ErrorCodeInt; }
        }

        public string ErrorMsg
        {
            get { return entity.ErrorMsg; }
        }

        /// <summary>
        /// Cache for PackageFullName. Null means the service has not answered yet. A null answer
        /// from the service is stored as string.Empty, so a package without a file is not looked up
        /// again.
        /// </summary>
        private string packageFullName;

        /// <summary>
        /// The package file on the agent (asked once from IFileService).
        /// </summary>
        private string PackageFullName
        {
            get
            {
                // If the service call throws, the cache stays null. The next read then asks again,
                // and each failed read goes to UIExceptionHandler and yields an empty path.
                if (packageFullName == null)
                {
                    try
                    {
                        packageFullName = AgentConsoleController.Instance.FileService.GetPackageFileNameByPackage(entity) ?? string.Empty;
                    }
                    catch (Exception ex)
                    {
                        UIExceptionHandler.HandleUIException(ex);
                        return string.Empty;
                    }
                }
                return packageFullName;
            }
        }

        public string PackageFile
        {
            // Example: a full name of C:\pkg\a.zip gives a.zip here and C:\pkg from
            // PackageFilePath. An empty full name gives an empty string in both.
            get { return System.IO.Path.GetFileName(PackageFullName); }
        }

        public string PackageFilePath
        {
            // For an empty full name the guard returns an empty string instead of calling
            // GetDirectoryName.
            get { return string.IsNullOrEmpty(PackageFullName) ? string.Empty : System.IO.Path.GetDirectoryName(PackageFullName); }
        }

        public string StatusString
        {
            // The formatter gets the whole item, so it can combine this package's status with its
            // pretest package's status.
            get { return PackageFormatter.FormatStatus(this); }
        }
    }

    /// <summary>
    /// The download/upload tab: agent and application packages offered for download (with their
    /// pretest packages) and the content upload requests, kept current through the package and
    /// upload callbacks.
    /// </summary>
    public class RSPUploadDownloadViewModel : RSPBasicViewModel
    {
        private static readonly object lockFlag = new object();
        private static RSPUploadDownloadViewModel instance;

        private UIDownloadItem selectedDownloadItem;
        private UIUploadItem selectedUploadItem;

        public static RSPUploadDownloadViewModel Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops
                // two threads that both passed the outer check from building two instances, and
                // with them two sets of callback subscriptions.
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        if (instance == null)
                        {
                            instance = new RSPUploadDownloadViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        private RSPUploadDownloadViewModel()
        {
            // In design mode the constructor makes no controller calls, so the designer can create
            // the view model.
            if (!IsInDesignMode)
            {
                AgentConsoleController controller = AgentConsoleController.Instance;
                // When the controller has no callback object, no subscription is made and the
                // lists change only through explicit refresh calls.
                if (controller.PackageDownloadCallBack != null)
                {
                    // The callback's arguments are ignored: any package change reloads the whole
                    // download list. Dispatch moves the reload onto the UI thread, where the bound
                    // collections live.
                    controller.PackageDownloadCallBack.PackageChanged += (package, operation) => Dispatch(RefreshDownloadPage);
                }
                if (controller.ContentUoloadCallBack != null)
                {
                    controller.ContentUoloadCallBack.UploadRequestChanged += (request, operation) => Dispatch(RefreshUploadPage);
                }
                // The upload requests load at start as well; the packages load with the console data.
                RefreshUploadPage();
            }
        }

        /// <summary>
        /// Raised after the lists were reloaded.
        /// </summary>
        public event LoadUIHandler Reloaded;

        /// <summary>
        /// The setters are private, and each refresh replaces the whole collection. Views see the
        /// new collection only through the OnPropertyChanged the refresh raises afterwards.
        /// </summary>
        public ObservableCollection<UIDownloadItem> DownloadItems { get; private set; } = new ObservableCollection<UIDownloadItem>();

        public ObservableCollection<UIDownloadItem> PreTestPackages { get; private set; } = new ObservableCollection<UIDownloadItem>();

        public ObservableCollection<UIUploadItem> UploadItems { get; private set; } = new ObservableCollection<UIUploadItem>();

        public UIDownloadItem SelectedDownloadItem
        {
            get { return selectedDownloadItem; }
            set
            {
                selectedDownloadItem = value;
                OnPropertyChanged("SelectedDownloadItem");
            }
        }

        public UIUploadItem SelectedUploadItem
        {
            get { return selectedUploadItem; }
            set
            {
                selectedUploadItem = value;
                OnPropertyChanged("SelectedUploadItem");
            }
        }

        /// <summary>
        /// Each command object is created once with the view model and kept for its lifetime.
        /// </summary>
        public CheckUpdateCommand CheckUpdateCommand { get; } = new CheckUpdateCommand();
        public RejectDownload RejectDownload { get; } = new RejectDownload();
        public ShowDetailCommand ShowDetailCommand { get; } = new ShowDetailCommand();
        public StartDownloadCommand StartDownloadCommand { get; } = new StartDownloadCommand();
        public StopDownloadCommand StopDownloadCommand { get; } = new StopDownloadCommand();
        public PreTestCommand PreTestCommand { get; } = new PreTestCommand();
        public RSPUpgradeCommand RSPUpgradeCommand { get; } = new RSPUpgradeCommand();
        public ImportContentUploadRequestCommand ImportContentUploadRequestCommand { get; } = new ImportContentUploadRequestCommand();
        public EditContentUploadRequestCommand EditContentUploadRequestCommand { get; } = new EditContentUploadRequestCommand();
        public StartContentUploadRequestCommand StartContentUploadRequestCommand { get; } = new StartContentUploadRequestCommand();
        public PauseContentUploadRequestCommand PauseContentUploadRequestCommand { get; } = new PauseContentUploadRequestCommand();
        public RejectContentUploadRequestCommand RejectContentUploadRequestCommand { get; } = new RejectContentUploadRequestCommand();

        /// <summary>
        /// BeginInvoke queues the action and returns at once. When Application.Current is null, the
        /// action is dropped without running.
        /// </summary>
        private static void Dispatch(Action action)
        {
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.BeginInvoke(action);
            }
        }

        /// <summary>
        /// Reloads the packages: each agent or application package is paired with the pretest
        /// package of its version.
        /// </summary>
        public void RefreshDownloadPage()
        {
            try
            {
                IPackageDownloadServiceChannel service = AgentConsoleController.Instance.PackageDownloadService;
                // The pretest list is read once and used twice: for PreTestPackages and for
                // pairing each package with a pretest package.
                var preTests = service.GetAllPreTestPackages();
                // The selection is captured by id before the items are rebuilt, because the
                // rebuilt list holds new UIDownloadItem objects.
                int? selectedId = SelectedDownloadItem == null ? (int?)null : SelectedDownloadItem.Entity.id;

                PreTestPackages = new ObservableCollection<UIDownloadItem>(preTests.Select(p => new UIDownloadItem(p, null)));
                // RSP packages come first, then B1 packages. Pairing takes the first pretest
                // package with an equal versionNumber. Example: a version-5 package with pretests
                // id 7 (v5) and id 9 (v5) pairs with id 7.
                DownloadItems = new ObservableCollection<UIDownloadItem>(service.GetAllRSPPackages().Concat(service.GetAllB1Packages())
                    .Select(p => new UIDownloadItem(p, preTests.FirstOrDefault(t => t.versionNumber == p.versionNumber))));
                // If nothing was selected, selectedId is null and no int id equals it, so the
                // selection becomes null. The selection is also cleared when the selected package
                // is gone.
                SelectedDownloadItem = DownloadItems.FirstOrDefault(i => i.Entity.id == selectedId);
                OnPropertyChanged("PreTestPackages");
                OnPropertyChanged("DownloadItems");
                // Both refresh methods raise the same event, so a handler cannot tell which list
                // was reloaded. Reloaded is not raised when a refresh fails.
                Reloaded?.Invoke();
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

        /// <summary>
        /// Reloads the content upload requests.
        /// </summary>
        public void RefreshUploadPage()
        {
            try
            {
                // As in RefreshDownloadPage, the selection is restored by entity id because every
                // UIUploadItem is newly created.
                int? selectedId = SelectedUploadItem == null ? (int?)null : SelectedUploadItem.Entity.id;
                UploadItems = new ObservableCollection<UIUploadItem>(AgentConsoleController.Instance.ContentUploadService.GetAllRequests()
                    .Select(r => new UIUploadItem() { Entity = r }));
                SelectedUploadItem = UploadItems.FirstOrDefault(i => i.Entity.id == selectedId);
                OnPropertyChanged("UploadItems");
                Reloaded?.Invoke();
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
    }
}
