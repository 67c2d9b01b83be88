using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Windows;
using System.Windows.Threading;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.Commands.Result;
using BELTARIA.Agent.Console.ViewModels.Overview;
using BELTARIA.Agent.Console.Globalization;


namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Singleton view model for the result list: category counts, the current page of results,
    /// paging and the result commands.
    /// </summary>
    public class BELTARIAResultsListViewModel : RSPBasicViewModel
    {
        private ObservableCollection<UITaskResultCategoryItem> uiTaskResultsCategoryItems = new ObservableCollection<UITaskResultCategoryItem>();
        private ObservableCollection<string> pageSizeList = new ObservableCollection<string>() { "10", "20", "30", "40", "50", "100" };
        private string pageSize = "30";
        private int currentPage = 1;
        private int totalPage = 1;
        private string orderBy = "ID";
        private bool isAscending = true;
        private static readonly object lockFlag = new object();

        private BELTARIAResultsListViewModel()
        {
            InitializeUI();

            if (!IsInDesignMode)
            {
                // The first load is queued rather than run in the constructor, so counts start at
                // zero until it completes.
                RefreshResultList();
            }
        }

        private void InitializeUI()
        {

            // Each item is both stored in its property and added to the list, so the same objects
            // are shown in the UI and updated by RefreshResultList.
            UITaskResultsCategoryItems.Add(AllItem = new UITaskResultCategoryItem(GeneralResources.Result_Status_All, UITaskResultTag.All));
            UITaskResultsCategoryItems.Add(ToBeApprovedItem = new UITaskResultCategoryItem(GeneralResources.Result_Status_ToBeApproved, UITaskResultTag.ToBeApproved));
            UITaskResultsCategoryItems.Add(ToBeUploadedItem = new UITaskResultCategoryItem(GeneralResources.Result_Status_Outbox, UITaskResultTag.ToBeUploaded));
            UITaskResultsCategoryItems.Add(RejectedItem = new UITaskResultCategoryItem(GeneralResources.Result_Status_Rejected, UITaskResultTag.Rejected));
            UITaskResultsCategoryItems.Add(UploadedItem = new UITaskResultCategoryItem(GeneralResources.Result_Status_Uploaded, UITaskResultTag.Uploaded));
            UITaskResultsCategoryItems.Add(OutdatedItem = new UITaskResultCategoryItem(GeneralResources.Result_Status_Outdated, UITaskResultTag.Outdated));

            // Assigning the selection runs OnSelectedChanged, which queues a refresh and resets to
            // page 1.
            SelectedResultCategoryItem = ToBeApprovedItem;
        }

        public void ReloadUI()
        {
            // The items are rebuilt so their names pick up the current language's resources.
            UITaskResultsCategoryItems.Clear();
            InitializeUI();
            RefreshResultList();
        }

        /// <summary>
        /// This function specifies that the data should not be retrieved from event handler directly.
        /// Refreshing the List should be called asyn to avoid crash since it is impossible to get  response that fast if WCF service is called between event handlers.
        /// </summary>
        private void AsynLoadData()
        {
            // Background priority defers the WCF calls until the dispatcher is idle, so they do
            // not run inside the event handler that triggered them.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                RefreshResultList(this.OrderBy, this.IsAscending);
            }));
        }

        /// <summary>
        /// This method is used to initialize result list view when currently selected category item changed, not including page size change or current page change.
        /// </summary>
        private void OnSelectedChanged()
        {
            // The refresh is only queued, so it still sees CurrentPage = 1 set on the next line;
            // setting CurrentPage queues a second refresh.
            RefreshResultList();
            CurrentPage = 1;
        }

        /// <summary>
        /// this method is used to calculate the total number of pages
        /// </summary>
        private void CalcPageNumber()
        {
            // Example: 45 results at page size 20 gives ceiling(2.25) = 3 pages. PageSize must
            // parse as a number; the values in PageSizeList all do.
            TotalPage = (int)Math.Ceiling(SelectedResultCategoryItem.Count / double.Parse(this.PageSize));

            // An empty category still counts as one page so the display never reads "1/0".
            if (TotalPage == 0)
            {
                TotalPage = 1;
            }
            // Clamps the page after a count drop; each decrement goes through the CurrentPage
            // setter and queues another refresh.
            while (this.CurrentPage > TotalPage)
            {
                CurrentPage--;
            }
        }

        /// <summary>
        /// Refresh the interface state.
        /// </summary>
        private void RefreshResultList(string orderBy, bool isAscending)
        {
            // The channel is closed in finally, so each call works on one channel from the
            // controller.
            IResultServiceChannel resultService = AgentConsoleController.Instance.ResultService;

            try
            {
                if (resultService != null)
                {
                    ToBeApprovedItem.Count = resultService.GetResultCountByStatus(ResultStatus.New);
                    // This category covers two statuses, matching GetResultStatusList, so its
                    // count is the sum of both.
                    ToBeUploadedItem.Count = resultService.GetResultCountByStatus(ResultStatus.Approved) + resultService.GetResultCountByStatus(ResultStatus.UploadFailed);
                    RejectedItem.Count = resultService.GetResultCountByStatus(ResultStatus.Rejected);
                    OutdatedItem.Count = resultService.GetResultCountByStatus(ResultStatus.Outdated);
                    UploadedItem.Count = resultService.GetResultCountByStatus(ResultStatus.Uploaded);

                    // The "All" count is the sum of the categories rather than a separate call, so
                    // it includes exactly the statuses the categories query.
                    AllItem.Count = ToBeApprovedItem.Count + ToBeUploadedItem.Count + RejectedItem.Count + OutdatedItem.Count + UploadedItem.Count;
                    UITasksAndResultsStatusViewModel.Instance.WaittingApproveResults.Count = this.ToBeApprovedItem.Count;

                    if (SelectedResultCategoryItem != null)
                    {

                        // Pages are recomputed before the fetch so CurrentPage is in range for the
                        // request below.
                        CalcPageNumber();

                        ObservableCollection<ResultEntity> results = resultService.GetPagedResultsByStatus(int.Parse(this.PageSize), CurrentPage, orderBy, isAscending, GetResultStatusList(SelectedResultCategoryItem.Tag));

                        ResultList.Clear();
                        foreach (ResultEntity result in results)
                        {
                            // A zero company id means no database is attached, so the row shows
                            // the "Default" text; other rows show the database name, with its
                            // address in brackets when known.
                            if (result.comapanyID == 0)
                            {
                                ResultList.Add(new UIResultItem() { Result = result, ServiceString = GeneralResources.General_Text_Default });
                            }
                            else
                            {
                                // One extra service call for each such row on the page.
                                string databaseAddress = resultService.GetDatabaseAddress(result);
                                this.ResultList.Add(string.IsNullOrEmpty(databaseAddress) ? new UIResultItem { Result = result, ServiceString = string.Format("{0}", result.dbName) } : new UIResultItem { Result = result, ServiceString = string.Format("{0} [{1}]", result.dbName, databaseAddress) });
                            }
                        }

                        // The first row is selected after each reload, so the previous selection
                        // is not kept.
                        if (ResultList != null && ResultList.Count > 0)
                        {
                            SelectedResultItem = ResultList[0];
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
            finally
            {
                if (resultService != null)
                {
                    if (resultService.State == CommunicationState.Faulted)
                    {
                        resultService.Abort();
                    }
                    else
                    {
                        resultService.Close();
                    }
                }
            }
        }

        public void RefreshResultList()
        {
            if (!IsInDesignMode)
            {
                // Two hops: the refresh is started through AsyncExecute and the actual load is
                // queued back onto the UI dispatcher, where the WCF calls and collection updates
                // run.
                Models.DelegateMethod.AsyncExecute(this.AsynLoadData);
            }
        }

        private ObservableCollection<ResultStatus> GetResultStatusList(UITaskResultTag taskResultTag)
        {
            switch (taskResultTag)
            {
                case UITaskResultTag.ToBeApproved:
                    return new ObservableCollection<ResultStatus>() { ResultStatus.New };
                case UITaskResultTag.ToBeUploaded:
                    return new ObservableCollection<ResultStatus>() { ResultStatus.Approved, ResultStatus.UploadFailed };
                case UITaskResultTag.Rejected:
                    return new ObservableCollection<ResultStatus>() { ResultStatus.Rejected };
                case UITaskResultTag.Outdated:
                    return new ObservableCollection<ResultStatus>() { ResultStatus.Outdated };
                case UITaskResultTag.Uploaded:
                    return new ObservableCollection<ResultStatus>() { ResultStatus.Uploaded };
                // "All" and any unknown tag ask for every status.
                default:
                    return new ObservableCollection<ResultStatus>() { ResultStatus.New, ResultStatus.Approved, ResultStatus.Rejected, ResultStatus.Outdated, ResultStatus.Uploaded, ResultStatus.UploadFailed };
            }
        }
        
        public static BELTARIAResultsListViewModel Instance
        {
            get
            {
                // The null check sits outside the lock and is not repeated inside it, so two
                // threads arriving together can each construct an instance.
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        instance = new BELTARIAResultsListViewModel();
                    }
                }

                return instance;
            }
        }

        private static BELTARIAResultsListViewModel instance = null;

        /// <summary>
        /// Available result catetory items
        /// </summary>
        private UITaskResultCategoryItem allItem;
        
        private UITaskResultCategoryItem toBeApprovedItem;

        private UITaskResultCategoryItem toBeUploadedItem;

        private UITaskResultCategoryItem rejectedItem;

        private UITaskResultCategoryItem outdatedItem;

        private UITaskResultCategoryItem uploadedItem;

        /// <summary>
        /// Gets or sets all Result Category Items
        /// </summary>
        public UITaskResultCategoryItem AllItem
        {
            get { return allItem; }
            set
            {
                allItem = value;
                OnPropertyChanged("AllItem");
            }
        }

        /// <summary>
        /// Gets or sets the to be approved category item.
        /// </summary>
        public UITaskResultCategoryItem ToBeApprovedItem
        {
            get { return toBeApprovedItem; }
            set
            {
                toBeApprovedItem = value;
                OnPropertyChanged("ToBeApprovedItem");
            }
        }

        /// <summary>
        /// Gets or sets the to be uploaded category item.
        /// </summary>
        public UITaskResultCategoryItem ToBeUploadedItem
        {
            get { return toBeUploadedItem; }
            set
            {
                toBeUploadedItem = value;
                OnPropertyChanged("ToBeUploadedItem");
            }
        }

        /// <summary>
        /// Gets or sets the rejected category item.
        /// </summary>
        public UITaskResultCategoryItem RejectedItem
        {
            get { return rejectedItem; }
            set
            {
                rejectedItem = value;
                OnPropertyChanged("RejectedItem");
            }
        }

        /// <summary>
        /// Gets or sets the outdated category item.
        /// </summary>
        public UITaskResultCategoryItem OutdatedItem
        {
            get { return outdatedItem; }
            set
            {
                outdatedItem = value;
                OnPropertyChanged("OutdatedItem");
            }
        }

        /// <summary>
        /// Gets or sets the uploaded category item.
        /// </summary>
        public UITaskResultCategoryItem UploadedItem
        {
            get { return uploadedItem; }
            set
            {
                uploadedItem = value;
                OnPropertyChanged("UploadedItem");
            }
        }

        /// <summary>
        /// Gets or sets task results category list for UI binding
        /// </summary>
        public ObservableCollection<UITaskResultCategoryItem> UITaskResultsCategoryItems
        {
            get { return uiTaskResultsCategoryItems; }

            set
            {
                uiTaskResultsCategoryItems = value;
                OnPropertyChanged("UITaskResultsCategoryItems");
            }
        }

        /// <summary>
        /// Gets or sets page size candidate list
        /// </summary>
        public ObservableCollection<string> PageSizeList
        {
            get { return pageSizeList; }
            set
            {
                pageSizeList = value;
                OnPropertyChanged("PageSizeList");
            }
        }

        /// <summary>
        /// Gets or sets page size
        /// </summary>
        public string PageSize
        {
            get { return pageSize; }
            set
            {
                this.pageSize = value;
                OnPropertyChanged("PageSize");
                // Each page size change queues a full refresh; CalcPageNumber then clamps the
                // current page.
                this.RefreshResultList();
            }
        }

        /// <summary>
        /// Gets or sets current page number
        /// </summary>
        public int CurrentPage
        {
            get { return currentPage; }

            set
            {
                // Setting the page always queues a refresh, even when the value is unchanged.
                this.currentPage = value;
                OnPropertyChanged("CurrentPage");
                this.RefreshResultList();
            }
        }

        /// <summary>
        /// Gets or sets total page number
        /// </summary>
        public int TotalPage
        {
            get { return totalPage; }
            set
            {
                // TotalPageString is derived from both page values, so it is notified here as
                // well.
                this.totalPage = value;
                OnPropertyChanged("TotalPage");
                OnPropertyChanged("TotalPageString");
            }
        }

        /// <summary>
        /// Gets total page progress string for UI display.
        /// </summary>
        public string TotalPageString
        {
            get
            {
               // For example page 2 of 3 gives "2/3". CurrentPage does not notify this property,
               // so the text updates only when TotalPage is set.
               return string.Format("{0}/{1}", CurrentPage, TotalPage);
            }
            set
            {
                OnPropertyChanged("TotalPageString");
            }
        }

        private UITaskResultCategoryItem selectedResultCategoryItem;
        /// <summary>
        /// Gets or sets currently selected result category item
        /// </summary>
        public UITaskResultCategoryItem SelectedResultCategoryItem
        {
            get { return selectedResultCategoryItem; }

            set
            {
                // The refresh is queued before the change notification; the queued load uses this
                // new value.
                selectedResultCategoryItem = value;
                OnSelectedChanged();
                OnPropertyChanged("SelectedResultCategoryItem");
            }
        }

        /// <summary>
        /// Result list for UI binding
        /// </summary>
        private ObservableCollection<UIResultItem> resultList = new ObservableCollection<UIResultItem>();

        /// <summary>
        /// Gets or sets result item list
        /// </summary>
        public ObservableCollection<UIResultItem> ResultList
        {
            get
            {
                return resultList;
            }

            set
            {
                resultList = value;
                OnPropertyChanged("ResultList");
            }
        }
        
        private UIResultItem _selectedResultItem;
        /// <summary>
        /// Gets or sets result being selected in result list.
        /// </summary>
        public UIResultItem SelectedResultItem
        {
            get
            {
                return _selectedResultItem;
            }

            set
            {
                _selectedResultItem = value;
                OnPropertyChanged("SelectedResultItem");
            }
        }
        /// <summary>
        /// Specifies which column is Order By. default is ID.
        /// </summary>
        public string OrderBy
        {
            get { return orderBy; }

            // Changing the sort order does not refresh on its own; the next refresh uses the
            // stored value.
            set { orderBy = value; }
        }

        /// <summary>
        /// Specifies sorting is ascent or not.
        /// </summary>
        public bool IsAscending
        {
            get { return isAscending; }

            set { isAscending = value; }
        }

        /// <summary>
        /// Gets or sets approve reuslt command.
        /// </summary>
        ApproveResultCommand approveCommand = new ApproveResultCommand();

        /// <summary>
        /// Gets or sets approve single result command.
        /// </summary>
        public ApproveResultCommand ApproveCommand
        {
            get
            {
                return approveCommand;
            }

            set
            {
                approveCommand = value;
                OnPropertyChanged("ApproveCommand");
            }
        }

        /// <summary>
        /// Gets or sets approve all results command.
        /// </summary>
        ApproveAllResultCommand approveAllCommand = new ApproveAllResultCommand();

        /// <summary>
        /// Gets or sets approve all reuslts command.
        /// </summary>
        public ApproveAllResultCommand ApproveAllCommand
        {
            get
            {
                return approveAllCommand;
            }

            set
            {
                approveAllCommand = value;
                OnPropertyChanged("ApproveAllCommand");
            }
        }

        /// <summary>
        /// Gets or sets reject result command.
        /// </summary>
        RejectResultCommand rejectCommand = new RejectResultCommand();

        /// <summary>
        /// Gets or sets reject single result command.
        /// </summary>
        public RejectResultCommand RejectCommand
        {
            get
            {
                return rejectCommand;
            }

            set
            {
                rejectCommand = value;
                OnPropertyChanged("RejectCommand");
            }
        }
        
        /// <summary>
        /// Gets or sets upload all results command.
        /// </summary>
        UploadAllResultCommand uploadAllCommand = new UploadAllResultCommand();

        /// <summary>
        /// Gets or sets upload all reuslts command.
        /// </summary>
        public UploadAllResultCommand UploadAllCommand
        {
            get
            {
                return uploadAllCommand;
            }

            set
            {
                uploadAllCommand = value;
                OnPropertyChanged("UploadAllCommand");
            }
        }

        /// <summary>
        /// Gets or sets upload result command.
        /// </summary>
        UploadResultCommand uploadCommand = new UploadResultCommand();

        /// <summary>
        /// Gets or sets upload single result command.
        /// </summary>
        public UploadResultCommand UploadCommand
        {
            get
            {
                return uploadCommand;
            }

            set
            {
                uploadCommand = value;
                OnPropertyChanged("UploadCommand");
            }
        }

        /// <summary>
        /// Gets or sets view result command.
        /// </summary>
        ViewResultCommand viewCommand = new ViewResultCommand();

        /// <summary>
        /// Gets or sets view single result command.
        /// </summary>
        public ViewResultCommand ViewCommand
        {
            get
            {
                return viewCommand;
            }

            set
            {
                viewCommand = value;
                OnPropertyChanged("ViewCommand");
            }
        }
    }

}
