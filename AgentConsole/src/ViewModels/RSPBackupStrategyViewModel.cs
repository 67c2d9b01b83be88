/*
 * Builds the backup strategy rows from the server connections held in the console data. The
 * private constructor hands RefreshAllDatabaseSetting out as a delegate, so the list is rebuilt
 * whenever the console data reloads and calls it. The instance is created once on first use. Each
 * rebuild fills a new collection, swaps it in whole and announces it.
 * CurrentUIBackupDatabaseEntity is not cleared by a rebuild.
 */
using System.Collections.ObjectModel;
using System.Linq;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// The backup strategy list: one row per agent database, common database and company database
    /// of every configured server, and the row whose settings dialog is open.
    /// </summary>
    public class RSPBackupStrategyViewModel : RSPBasicViewModel
    {
        private static readonly object lockFlag = new object();
        private static RSPBackupStrategyViewModel instance;
        private UIBackupDatabaseEntity currentUIBackupDatabaseEntity;

        public static RSPBackupStrategyViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        if (instance == null)
                        {
                            instance = new RSPBackupStrategyViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        private RSPBackupStrategyViewModel()
        {
            // The refresh method is private; this delegate is the only way outside code can run
            // it.
            RefreshAllDatabaseSettingDelegate = RefreshAllDatabaseSetting;
        }

        /// <summary>
        /// Called by the console data after every reload.
        /// </summary>
        public RefreshDataHandler RefreshAllDatabaseSettingDelegate { get; private set; }

        /// <summary>
        /// The collection is replaced rather than edited, so bindings see new rows only through the
        /// PropertyChanged raised after the swap.
        /// </summary>
        public ObservableCollection<UIBackupDatabaseEntity> BackupDatabaseEntities { get; private set; } = new ObservableCollection<UIBackupDatabaseEntity>();

        public UIBackupDatabaseEntity CurrentUIBackupDatabaseEntity
        {
            get { return currentUIBackupDatabaseEntity; }
            set
            {
                currentUIBackupDatabaseEntity = value;
                OnPropertyChanged("CurrentUIBackupDatabaseEntity");
            }
        }

        private void RefreshAllDatabaseSetting()
        {
            var rows = new ObservableCollection<UIBackupDatabaseEntity>();
            foreach (B1ConnectionEntity connection in RSPAgentConsoleData.Instance.B1ConnectionEntities)
            {
                // Availability is per server: every row of a server carries the same flag, taken
                // from its serverStatus.
                bool available = connection.serverStatus == ServerStatus.Online;
                // Null lists count as empty. Agent database rows come first, then each common
                // database followed by its companies.
                foreach (RSPInfoEntity rsp in connection.rspInstances ?? new ObservableCollection<RSPInfoEntity>())
                {
                    rows.Add(new UIBackupDatabaseEntity(rsp, connection, available));
                }
                foreach (B1CommonDBEntity common in connection.b1Instances ?? new ObservableCollection<B1CommonDBEntity>())
                {
                    rows.Add(new UIBackupDatabaseEntity(common, connection, available));
                    // Only monitored companies get a row. For example, a common database with
                    // companies A (monitored) and B (not) yields two rows: the common database and
                    // A.
                    foreach (CompanyEntity company in (common.b1Commpanies ?? new ObservableCollection<CompanyEntity>()).Where(c => c.IsMonitored))
                    {
                        rows.Add(new UIBackupDatabaseEntity(company, connection, available));
                    }
                }
            }
            // Building aside and assigning once means the bound list never shows a half-built set
            // of rows.
            BackupDatabaseEntities = rows;
            OnPropertyChanged("BackupDatabaseEntities");
        }
    }
}
