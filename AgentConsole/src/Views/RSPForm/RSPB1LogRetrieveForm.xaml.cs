/*
 * Lets the user pick a common database and a PC, fetch B1 log entries for a date range, and
 * collect them into a checkable list. The window is its own DataContext, so its properties are the
 * binding surface and raise PropertyChanged through OnMyPropertyChanged. The constructor keeps
 * only online connections and flattens their common databases into a dictionary keyed by name and
 * server. Retrieve calls the wizard view model and turns each entry into a selected
 * UICURSelectedLogItem. Each item's selection change recomputes the shared select-all flag as
 * true, false or mixed (null).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System.Windows;
using System.Windows.Data;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// RSPB1LogRetrieveForm.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RSPB1LogRetrieveForm : FixedWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Both range ends default to the moment the window is created.
        /// </summary>
        private DateTime dateStart = DateTime.Now;
        private DateTime dateEnd = DateTime.Now;
        private string pcName;
        private ObservableCollection<string> pcNameList = new ObservableCollection<string>();
        private ObservableCollection<UICURSelectedLogItem> b1LogItems = new ObservableCollection<UICURSelectedLogItem>();
        /// <summary>
        /// Keys have the form "commonDBName|WholeDbServer"; Retrieve splits them back apart on '|'.
        /// </summary>
        private Dictionary<string, B1CommonDBEntity> commonDbEntities = new Dictionary<string, B1CommonDBEntity>();
        /// <summary>
        /// Null means no database has been chosen; the getter then falls back to the first entry.
        /// </summary>
        private KeyValuePair<string, B1CommonDBEntity>? selectedCommonDb;
        private RSPCURTaskWizardViewModel rspCURTaskWizardViewModel;
        /// <summary>
        /// Filled once in the constructor with the connections that were online at that moment;
        /// later status changes are not picked up.
        /// </summary>
        private ObservableCollection<B1ConnectionEntity> connections;

        public string PCName
        {
            get
            {
                // The first list entry is always the localized "All" text added by GetAllPcNames,
                // so an untouched PC choice means all PCs.
                if (string.IsNullOrEmpty(pcName) && PCNameList != null && PCNameList.Count > 0)
                {
                    pcName = PCNameList[0];
                }
                return pcName;
            }
            set
            {
                pcName = value;
                OnMyPropertyChanged("PCName");
            }
        }
        public DateTime DateStart
        {
            get { return dateStart; }
            set
            {
                dateStart = value;
                OnMyPropertyChanged("DateStart");
            }
        }
        public DateTime DateEnd
        {
            get { return dateEnd; }
            set
            {
                dateEnd = value;
                OnMyPropertyChanged("DateEnd");
            }
        }
        public ObservableCollection<string> PCNameList
        {
            get { return pcNameList; }
            set
            {
                pcNameList = value;
                OnMyPropertyChanged("PCNameList");
            }
        }
        public ObservableCollection<UICURSelectedLogItem> B1LogItems
        {
            get { return b1LogItems; }
            set
            {
                b1LogItems = value;
                OnMyPropertyChanged("B1LogItems");
                OnMyPropertyChanged("B1LogItemsView");
            }
        }
        /// <summary>
        /// Each read wraps B1LogItems in a new ListCollectionView; the setter ignores its value and
        /// only tells bindings to read again.
        /// </summary>
        public ListCollectionView B1LogItemsView
        {
            get
            {
                if (B1LogItems == null)
                {
                    return null;
                }
                return new ListCollectionView(B1LogItems);
            }
            set
            {
                OnMyPropertyChanged("B1LogItemsView");
            }
        }
        public Dictionary<string, B1CommonDBEntity> CommonDbEntities
        {
            get { return commonDbEntities; }
            set
            {
                commonDbEntities = value;
                OnMyPropertyChanged("CommonDbEntities");
            }
        }
        public KeyValuePair<string, B1CommonDBEntity>? SelectedCommonDb
        {
            get
            {
                // Picks the first entry the dictionary enumerates, so a database is chosen by
                // default whenever any exist.
                if (selectedCommonDb == null && CommonDbEntities != null && CommonDbEntities.Count > 0)
                {
                    selectedCommonDb = CommonDbEntities.ElementAt(0);
                }
                return selectedCommonDb;
            }
            set
            {
                selectedCommonDb = value;
                // Changing the database rebuilds the PC list, but pcName is kept, so a name from
                // the previous database can stay selected.
                PCNameList = GetAllPcNames();
                OnMyPropertyChanged("SelectedCommonDb");
            }
        }

        public RSPB1LogRetrieveForm(RSPCURTaskWizardViewModel viewModel)
        {
            InitializeComponent();
            // The select-all flag lives on a shared singleton, so it is reset here or it keeps the
            // value an earlier window left.
            SelectedAllViewModel.Instance.B1LogsSelectedAll = false;
            DataContext = this;
            rspCURTaskWizardViewModel = viewModel;
            try
            {
                connections = new ObservableCollection<B1ConnectionEntity>();
                // Only servers reported Online contribute databases.
                foreach (B1ConnectionEntity b1ConnectionEntity in RSPAgentConsoleData.Instance.B1ConnectionEntities.Where(it => it.serverStatus == ServerStatus.Online))
                {
                    connections.Add(b1ConnectionEntity);
                }

                // Dictionary.Add throws when two connections give the same name and server; the
                // catch below then runs and CommonDbEntities stays the empty initial dictionary.
                CommonDbEntities = GetAllCommonDBs(connections);

                if (rspCURTaskWizardViewModel != null)
                {
                    // Writes the field directly, so no PropertyChanged is raised for PCNameList
                    // here.
                    pcNameList = GetAllPcNames();
                }
            }
            catch (Exception exception)
            {
                UIExceptionHandler.HandleUIException(exception);
            }
        }
        /// <summary>
        /// Builds the PC choices: the localized "All" entry first, then the names the view model
        /// reports for the selected database (none if no database is selected).
        /// </summary>
        private ObservableCollection<string> GetAllPcNames()
        {
            ObservableCollection<string> names = new ObservableCollection<string>();
            names.Add(GeneralResources.General_Text_All);
            if (SelectedCommonDb != null)
            {
                foreach (string pcName in rspCURTaskWizardViewModel.GetAllPcNames(SelectedCommonDb == null ? null : SelectedCommonDb.Value.Value))
                {
                    names.Add(pcName);
                }
            }
            return names;
        }
        /// <summary>
        /// Flattens every instance of every connection into one dictionary, e.g. common database
        /// "COMMON1" on server "DBHOST" becomes key "COMMON1|DBHOST".
        /// </summary>
        private Dictionary<string, B1CommonDBEntity> GetAllCommonDBs(ObservableCollection<B1ConnectionEntity> connectionEntities)
        {
            Dictionary<string, B1CommonDBEntity> commonDbEntitiesForMatch = new Dictionary<string, B1CommonDBEntity>();
            foreach (B1ConnectionEntity b1ConnectionEntity in connectionEntities)
            {
                foreach (B1CommonDBEntity b1CommonDbEntity in b1ConnectionEntity.b1Instances)
                {
                    commonDbEntitiesForMatch.Add(string.Format("{0}|{1}", b1CommonDbEntity.commonDBName, b1ConnectionEntity.WholeDbServer), b1CommonDbEntity);
                }
            }
            return commonDbEntitiesForMatch;
        }
        private void Button_Click_Retrieve(object sender, RoutedEventArgs e)
        {
            // Nothing is fetched until both a PC choice and a database exist.
            if (string.IsNullOrEmpty(PCName) || SelectedCommonDb == null)
            {
                return;
            }

            List<B1LogItemMemoryEntity> b1LogItemMemoryEntities =
                rspCURTaskWizardViewModel.GetB1LogItems(SelectedCommonDb.Value.Value, PCName == GeneralResources.General_Text_All ? "*" : PCName, DateStart, DateEnd);

            foreach (B1LogItemMemoryEntity b1LogItemMemoryEntity in b1LogItemMemoryEntities)
            {
                // The lookup does not depend on the loop item, so every entry gets the same server
                // credentials; SingleOrDefault throws if several online connections hold that
                // connection ID.
                B1ConnectionEntity serverEntity =
                    connections.SingleOrDefault(o => o.b1Instances.Any(c => c.b1ConnectionID == SelectedCommonDb.Value.Value.b1ConnectionID));

                // db[0] is the common database name and db[1] the server, as built in
                // GetAllCommonDBs.
                string[] db = SelectedCommonDb.Value.Key.Split('|');

                UICURSelectedLogItem selectedLogItem = new UICURSelectedLogItem
                {
                    CommonDbName = db[0],
                    Server = db[1],
                    LogID = b1LogItemMemoryEntity.id,
                    Entity = b1LogItemMemoryEntity,
                    PcName = b1LogItemMemoryEntity.pcName,
                    DbConnectionConfig = new DbConnectionConfig()
                    {
                        server = db[1],
                        useTrustedConnection = serverEntity.trusted,
                        userName = serverEntity.userName,
                        password = serverEntity.password,
                    }
                };

                // Items are matched on server, database and log ID, so pressing Retrieve again
                // only appends entries not already listed.
                if (B1LogItems.Any(o => o.Server == selectedLogItem.Server && o.CommonDbName == selectedLogItem.CommonDbName && o.LogID == selectedLogItem.LogID) == false)
                {
                    // The handler is attached before IsSelected is set, so any change event raised
                    // by that setter already updates the select-all flag.
                    selectedLogItem.OnSelectedChanged += B1Log_OnSelectedChanged;
                    selectedLogItem.IsSelected = true;
                    B1LogItems.Add(selectedLogItem);
                }
            }
        }

        private void Button_Click_OK(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void Button_Click_Cancel(object sender, RoutedEventArgs e)
        {
            // Cancel empties the collected items and closes without setting DialogResult.
            B1LogItems.Clear();
            Close();
        }


        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnMyPropertyChanged(string info)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(info));
        }


        private void OnB1LogSelectedAll()
        {
            if (B1LogItems != null)
            {
                foreach (UICURSelectedLogItem b1LogItem in B1LogItems)
                {
                    b1LogItem.IsSelected = true;
                }
            }
        }

        private void OnB1LogUnSelectedAll()
        {
            if (B1LogItems != null)
            {
                foreach (UICURSelectedLogItem b1LogItem in B1LogItems)
                {
                    b1LogItem.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Maps item selection to a tri-state flag: all checked gives true, none checked gives
        /// false, e.g. 2 of 3 checked gives null.
        /// </summary>
        void B1Log_OnSelectedChanged()
        {
            if (B1LogItems.All(it => it.IsSelected))
            {
                SelectedAllViewModel.Instance.B1LogsSelectedAll = true;
            }
            else if (B1LogItems.All(it => it.IsSelected == false))
            {
                SelectedAllViewModel.Instance.B1LogsSelectedAll = false;
            }
            else
            {
                SelectedAllViewModel.Instance.B1LogsSelectedAll = null;
            }
        }

        private void OnSelectedAll_Checked(object sender, RoutedEventArgs e)
        {
            OnB1LogSelectedAll();
        }

        private void OnUnSelectedAll_Checked(object sender, RoutedEventArgs e)
        {
            OnB1LogUnSelectedAll();
        }

    }
}
