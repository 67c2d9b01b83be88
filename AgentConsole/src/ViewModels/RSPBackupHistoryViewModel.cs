/*
 * Lists backup history rows from the backup/restore service, filtered by server, database and
 * date, one page at a time. Bindings drive the reloads through a chain of property notifications.
 * Refresh raises DatabaseServers, and reading it fetches the servers and raises
 * DatabasesOfSpecifiedServer. Reading that fetches the databases and resets SelectedDbName, whose
 * setter runs the history query. A single service-channel field is shared by all queries: each
 * query takes a fresh channel from the controller into it and closes it afterwards. The "all"
 * choices are kept as display strings and turned into null filters only when a query is built.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Windows;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Singleton view model for the paged backup-history screen; changing the database, page size
    /// or page re-queries the service at once, on the calling thread.
    /// </summary>
    public class RSPBackupHistoryViewModel : RSPBasicViewModel
    {
        #region Fields
        /// <summary>
        /// Used only by the Instance getter.
        /// </summary>
        private readonly static object lockFlag = new object();

        private static RSPBackupHistoryViewModel instance;

        /// <summary>
        /// Not cleared in place. Each query builds a new collection and assigns it through
        /// BackupHistoryList, so the binding is notified.
        /// </summary>
        private ObservableCollection<UIBackupHistoryItem> bkHistoryList = new ObservableCollection<UIBackupHistoryItem>();

        /// <summary>
        /// The initial server and database values are the "all" resource strings, which
        /// GetSelectedServer and GetSelectedDatabase send as null.
        /// </summary>
        private string selectedSever = GeneralResources.BKHistoryQuery_AllServer;

        private string selectedDbName = GeneralResources.BKHistoryQuery_AllDatabase;

        /// <summary>
        /// Two nullable dates, both null at first, which UIDateUtility.ExchangeStartEndDateWithTime
        /// turns into the string list sent with each query.
        /// </summary>
        private ObservableCollection<DateTime?> selectedDate = new ObservableCollection<DateTime?>() { null, null };

        /// <summary>
        /// Passed to both service queries together with the converted dates.
        /// </summary>
        private bool isAllDate = true;

        private DateQueryType dateQueryType;

        private DateTime? startDate;

        private DateTime? endDate;

        /// <summary>
        /// Page sizes are kept as strings, and PageSize is parsed with int.Parse on every query.
        /// </summary>
        private ObservableCollection<string> pageSizeList = new ObservableCollection<string>() { "10", "20", "30", "40", "50", "100" };

        private string pageSize = "20";

        /// <summary>
        /// Page numbers start at 1. The page goes back to 1 whenever the database filter or the
        /// page size changes.
        /// </summary>
        private int currentPage = 1;

        /// <summary>
        /// Recomputed from the record count on every query.
        /// </summary>
        private int totalPage = 1;

        private Visibility loadingVisibility;

        private IBackupRestoreServiceChannel backupRestoreService;

        #endregion

        #region Properties
        public static RSPBackupHistoryViewModel Instance
        {
            get
            {
                // The null check is not repeated inside the lock, so two threads arriving together
                // can each create an instance.
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        instance = new RSPBackupHistoryViewModel();
                    }
                }

                return instance;
            }
        }

        public ObservableCollection<UIBackupHistoryItem> BackupHistoryList
        {
            get
            {
                return this.bkHistoryList;
            }
            set
            {
                this.bkHistoryList = value;
                OnPropertyChanged("BackupHistoryList");
            }
        }

        /// <summary>
        /// Every read of this property calls the service and starts the reload chain, so any
        /// binding re-read causes network calls.
        /// </summary>
        public IEnumerable<string> DatabaseServers
        {
            get
            {
                return RefreshDatabaseServers();
            }
        }

        /// <summary>
        /// The getter has a side effect: RefreshDatabases sets SelectedDbName, and that setter
        /// reloads the history.
        /// </summary>
        public IEnumerable<string> DatabasesOfSpecifiedServer
        {
            get
            {
                return RefreshDatabases(GetSelectedServer());
            }
        }

        public string SelectedSever
        {
            get
            {
                return this.selectedSever;
            }
            set
            {
                this.selectedSever = value;
                OnPropertyChanged("SelectedSever");
                // Raising this makes the binding re-read DatabasesOfSpecifiedServer, which fetches
                // the database list, resets SelectedDbName and thereby reloads the history.
                OnPropertyChanged("DatabasesOfSpecifiedServer");
            }
        }

        public string SelectedDbName
        {
            get
            {
                return this.selectedDbName;
            }
            set
            {
                this.selectedDbName = value;
                OnPropertyChanged("SelectedDbName");
                // The field is written instead of the CurrentPage property because that setter
                // would start a second query. This way only the query below runs.
                this.currentPage = 1;
                OnPropertyChanged("CurrentPage");
                BeginUpdateBackupHistoryRecords();
            }
        }


        /// <summary>
        /// A change to the dates, QueryAllDate, StartDate, EndDate or DateQueryType starts no
        /// query. The date filters take effect at the next reload, caused by a change of server,
        /// database, page size or page.
        /// </summary>
        public ObservableCollection<Nullable<DateTime>> SelectedDate
        {
            get
            {
                return this.selectedDate;
            }
            set
            {
                this.selectedDate = value;
                OnPropertyChanged("SelectedDate");
            }
        }

        public bool QueryAllDate
        {
            get
            {
                return this.isAllDate;
            }
            set
            {
                this.isAllDate = value;
                OnPropertyChanged("QueryAllDate");
            }
        }

        public DateQueryType DateQueryType
        {
            get
            {
                return this.dateQueryType;
            }
            set
            {
                this.dateQueryType = value;
                OnPropertyChanged("DateQueryType");
            }
        }

        public DateTime? StartDate
        {
            get
            {
                return this.startDate;
            }
            set
            {
                this.startDate = value;
                OnPropertyChanged("StartDate");
            }
        }

        public DateTime? EndDate
        {
            get
            {
                return this.endDate;
            }
            set
            {
                this.endDate = value;
                OnPropertyChanged("EndDate");
            }
        }

        public ObservableCollection<string> PageSizeList
        {
            get { return this.pageSizeList; }

            set
            {
                this.pageSizeList = value;
                OnPropertyChanged("PageSizeList");
            }
        }

        public string PageSize
        {
            get
            {
                return this.pageSize;
            }
            set
            {
                this.pageSize = value;
                OnPropertyChanged("PageSize");
                // As in SelectedDbName, the field is written directly so that only one query runs.
                this.currentPage = 1;
                OnPropertyChanged("CurrentPage");
                BeginUpdateBackupHistoryRecords();
            }
        }

        public int CurrentPage
        {
            get
            {
                return this.currentPage;
            }
            set
            {
                // The value is not checked against 1 or TotalPage. It is sent to the service
                // unchanged as the page number.
                this.currentPage = value;
                OnPropertyChanged("CurrentPage");
                BeginUpdateBackupHistoryRecords();
            }
        }

        public int TotalPage
        {
            get
            {
                return this.totalPage;
            }
            set
            {
                this.totalPage = value;
                OnPropertyChanged("TotalPage");
                // The CurrentPage setter does not raise TotalPageString. The "current/total" label
                // updates because each reload sets TotalPage here.
                OnPropertyChanged("TotalPageString");
            }
        }

        public string TotalPageString
        {
            get
            {
                // For example, page 2 of 5 gives "2/5".
                return string.Format("{0}/{1}", this.CurrentPage, this.TotalPage);
            }
            set
            {
                // The assigned value is ignored. Setting this property only makes the binding read
                // the text again.
                OnPropertyChanged("TotalPageString");
            }
        }

        public Visibility LoadingVisibility
        {
            get
            {
                return this.loadingVisibility;
            }
            set
            {
                this.loadingVisibility = value;
                OnPropertyChanged("LoadingVisibility");
            }
        }
        #endregion

        #region public function

        public void ProcessAction(int dbccResultID)
        {
            ResultUtility.ShowResultByID(dbccResultID);
        }

        public void Refresh()
        {
            // Makes the bound server list read DatabaseServers again, which starts the whole chain
            // down to a history reload.
            OnPropertyChanged("DatabaseServers");
        }

        #endregion

        #region private function
        private void BeginUpdateBackupHistoryRecords()
        {
            GetDatabaseBackupItems();
        }

        private void EndUpdateBackupHistoryRecords()
        {
            LoadingVisibility = Visibility.Collapsed;
        }

        private void GetDatabaseBackupItems()
        {
            LoadingVisibility = Visibility.Visible;
            this.backupRestoreService = AgentConsoleController.Instance.BackupRestoreService;
            ObservableCollection<UIBackupHistoryItem> operationHistoryRecords = new ObservableCollection<UIBackupHistoryItem>();
            try
            {
                if (this.backupRestoreService != null)
                {
                    // The same converted dates go to both the count query and the page query, so
                    // TotalPage matches the pages returned.
                    ObservableCollection<string> queryDates = UIDateUtility.ExchangeStartEndDateWithTime(this.selectedDate);
                    long totalSameFilterCount = this.backupRestoreService.GetBackupHistoryCountByServerDatabaseDate(
                                                                                                                    GetSelectedServer(),
                                                                                                                    GetSelectedDatabase(),
                                                                                                                    this.isAllDate,
                                                                                                                    queryDates);
                    // Integer division plus one, e.g. 40 records at page size 20 gives 3 pages,
                    // and 0 records gives 1; a PageSize that is not a number throws here and the
                    // list ends up empty.
                    this.TotalPage = ((int)totalSameFilterCount / (int.Parse(this.PageSize))) + 1;
                    // Asks for page CurrentPage with PageSize rows, using "Time" as the sort key
                    // and the flag false, with the same server, database and date filters as the
                    // count.
                    BackupStatisticEntity[] backuptory = this.backupRestoreService.GetPagedBackupHistoriesByServerDatabaseDate(
                                                                                                                                    int.Parse(this.PageSize),
                                                                                                                                    this.CurrentPage,
                                                                                                                                    "Time",
                                                                                                                                    false,
                                                                                                                                    GetSelectedServer(),
                                                                                                                                    GetSelectedDatabase(),
                                                                                                                                    this.isAllDate,
                                                                                                                                    queryDates).ToArray();

                    foreach (BackupStatisticEntity entity in backuptory)
                    {
                        operationHistoryRecords.Add(new UIBackupHistoryItem() { BackupHistory = entity });
                    }
                }
            }
            catch (FaultException<RSPFault> fe)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(fe);
            }
            catch (Exception e)
            {
                UIExceptionHandler.HandleUIException(e);
            }
            finally
            {
                if (this.backupRestoreService != null)
                {
                    try
                    {
                        // If Close throws, Abort tears the channel down instead, so it is not left
                        // open.
                        this.backupRestoreService.Close();
                    }
                    catch (Exception)
                    {
                        this.backupRestoreService.Abort();
                    }
                }
            }

            // After a fault or with no service the list is replaced by an empty one, so stale rows
            // are never left showing.
            this.BackupHistoryList = operationHistoryRecords;

            LoadingVisibility = Visibility.Collapsed;
        }

        private IEnumerable<string> RefreshDatabaseServers()
        {
            ObservableCollection<string> dbServers = new ObservableCollection<string>();
            // Each call takes a channel from the controller and closes it in finally, so the field
            // holds only the channel of the latest call.
            this.backupRestoreService = AgentConsoleController.Instance.BackupRestoreService;

            try
            {
                if (this.backupRestoreService != null)
                {
                    // The "all servers" entry is added first, and only when a channel exists.
                    // Otherwise the returned list is empty.
                    dbServers.Add(GeneralResources.BKHistoryQuery_AllServer);
                    string[] servers = this.backupRestoreService.GetAllServers().ToArray();

                    foreach (string server in servers)
                    {
                        dbServers.Add(server);
                    }
                }
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                if (this.backupRestoreService != null)
                {
                    try
                    {
                        this.backupRestoreService.Close();
                    }
                    catch (Exception)
                    {
                        this.backupRestoreService.Abort();
                    }
                }
            }

            // Setting the server list also makes the database list reload, which in turn reloads
            // the history.
            OnPropertyChanged("DatabasesOfSpecifiedServer");
            return dbServers;
        }

        private IEnumerable<string> RefreshDatabases(string serverName)
        {
            ObservableCollection<string> databaseNames = null;
            this.backupRestoreService = AgentConsoleController.Instance.BackupRestoreService;
            try
            {
                if (this.backupRestoreService != null)
                {
                    // The list returned by the service is changed in place by adding the "all"
                    // entry at position 0.
                    databaseNames = this.backupRestoreService.GetAllDbNames(serverName);
                    // With no service, or if the call fails, null is returned and no "all
                    // databases" entry is added.
                    databaseNames.Insert(0, GeneralResources.BKHistoryQuery_AllDatabase);
                }
            }
            catch (Exception e)
            {
                UIExceptionHandler.HandleUIException(e);
            }
            finally
            {
                if (this.backupRestoreService != null)
                {
                    try
                    {
                        // Unlike the other two queries, a failing Close here is ignored and not
                        // followed by Abort.
                        this.backupRestoreService.Close();//netTcp cannot be closed twice. 
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // The database filter goes back to "all" after every server change, which triggers a
            // history reload.
            SelectedDbName = GeneralResources.BKHistoryQuery_AllDatabase;
            return databaseNames;
        }

        private string GetSelectedServer()
        {
            // The "all" entries are sent to the service as null, meaning no filter.
            return this.SelectedSever.Equals(GeneralResources.BKHistoryQuery_AllServer) ? null : this.SelectedSever;
        }

        private string GetSelectedDatabase()
        {
            // This reads the field, not the property, but both hold the same value.
            return this.selectedDbName.Equals(GeneralResources.BKHistoryQuery_AllDatabase) ? null : this.selectedDbName;
        }
        #endregion
    }
}
