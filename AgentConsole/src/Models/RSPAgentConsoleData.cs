/*
 * Keeps one shared in-memory copy of the B1 connections, their common databases and their
 * companies, and keeps the console's view models in step with it. InitializeData runs Initialize
 * on a new thread. Initialize creates the three collections, binds the public handler fields to
 * the private add, delete, reload and load methods, and queues RefreshData on the WPF dispatcher.
 * Loading, reloading, adding, deleting or updating a connection each ends in
 * RefreshCommonEntitiesAndCompanyEntities. That method rebuilds the two derived collections from
 * the connections, tells several view models to refresh, and starts a package refresh on another
 * thread. Lookups follow ids from company to common database to connection. DelegateMethod runs
 * actions on new threads and logs their exceptions.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.ViewModels.Overview;

namespace BELTARIA.Agent.Console.Models
{
    public class RSPAgentConsoleData
    {
        #region Singleton
        /// <summary>
        /// Guards only the creation of the single instance.
        /// </summary>
        private static readonly object lockobject = new object();

        private static RSPAgentConsoleData instance = null;

        public static RSPAgentConsoleData Instance
        {
            get
            {
                // Double-checked creation: the outer check avoids taking the lock once the
                // instance exists, and the inner check stops two threads that both passed the
                // outer check from each creating an instance.
                if (instance == null)
                {
                    lock (lockobject)
                    {
                        if (instance == null)
                        {
                            instance = new RSPAgentConsoleData();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Load and reload replace this collection with the one returned by the service, so code
        /// holding an earlier reference keeps the old collection.
        /// </summary>
        public ObservableCollection<B1ConnectionEntity> B1ConnectionEntities { get; private set; }

        public ObservableCollection<B1CommonDBEntity> B1CommonDbEntities { get; private set; }

        public ObservableCollection<CompanyEntity> CompanyEntities { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns immediately. The collections and handler bindings exist only after Initialize
        /// has run on the new thread, so the lookups and handler fields need that to happen first.
        /// </summary>
        public void InitializeData()
        {
            DelegateMethod.AsyncExecute(Initialize);
        }

        private void Initialize()
        {
            B1ConnectionEntities = new ObservableCollection<B1ConnectionEntity>();
            B1CommonDbEntities = new ObservableCollection<B1CommonDBEntity>();
            CompanyEntities = new ObservableCollection<CompanyEntity>();

            // Handlers are attached with +=, so calling InitializeData more than once would attach
            // each method again and run it once per attachment.
            OnReloadB1Connection += RefreshAllB1Instances;
            OnB1ConnectionAddEvent += AddB1ConnectionEntity;
            OnB1ConnectionDeleteEvent += DeleteB1ConnectionEntity;
            RefreshData += LoadAllB1Instances;

            // Queuing RefreshData on the dispatcher makes the initial load, and the view model
            // refreshes it triggers, run on the UI thread instead of the worker thread.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, RefreshData);
        }

        public B1ConnectionEntity GetB1ConnectionEntityByCompanyId(int id)
        {
            // Resolves in two steps: company id to company, then company to common database to
            // connection. A miss at any step gives null.
            return GetB1ConnectionEntity(CompanyEntities.FirstOrDefault(it => it.id == id));
        }

        public B1ConnectionEntity GetB1ConnectionEntityByConnectionId(int id)
        {
            return B1ConnectionEntities.FirstOrDefault(it => it.id == id);
        }
        
        public B1ConnectionEntity GetB1ConnectionEntityByAddress(string addree, string instanceName)
        {
            // Matches the exact address and an equal instance name, with null and empty names
            // treated as the same. For example, a stored null instance name matches the argument
            // "", but "A" does not match "a".
            return B1ConnectionEntities.FirstOrDefault(it => it.address == addree && (it.instanceName == instanceName || (string.IsNullOrEmpty(it.instanceName) && string.IsNullOrEmpty(instanceName))));
        }

        public B1ConnectionEntity GetB1ConnectionEntity(CompanyEntity companyEntity)
        {
            if (companyEntity != null)
            {
                return GetB1ConnectionEntity(B1CommonDbEntities.FirstOrDefault(it => it.id == companyEntity.b1CommonDBID));
            }
            return null;
        }

        public B1ConnectionEntity GetB1ConnectionEntity(B1CommonDBEntity b1CommonDbEntity)
        {
            if (b1CommonDbEntity != null)
            {
                return B1ConnectionEntities.FirstOrDefault(it => it.id == b1CommonDbEntity.b1ConnectionID);
            }
            return null;
        }

        public B1ConnectionEntity GetB1ConnectionEntity(RSPInfoEntity rspInfoEntity)
        {
            if (rspInfoEntity != null)
            {
                return B1ConnectionEntities.FirstOrDefault(it => it.id == rspInfoEntity.b1ConnectionID);
            }
            return null;
        }

        public B1CommonDBEntity GetCommonDatabase(CompanyEntity companyEntity)
        {
            // Unlike the GetB1ConnectionEntity overloads, this does not check companyEntity for
            // null. It returns null when no common database has the matching id.
            return B1CommonDbEntities.FirstOrDefault(it => it.id == companyEntity.b1CommonDBID);
        }

        public void UpdateB1ConnectionEntity(B1ConnectionEntity b1ConnectionEntity)
        {
            // Replaces the entry by id by removing the old one and appending the new one at the
            // end, so its position changes. An unknown id is ignored and nothing is refreshed.
            var item = B1ConnectionEntities.FirstOrDefault(it => it.id == b1ConnectionEntity.id);
            if (item != null)
            {
                B1ConnectionEntities.Remove(item);
                B1ConnectionEntities.Add(b1ConnectionEntity);
                RefreshCommonEntitiesAndCompanyEntities();
            }
        }

        /// <summary>
        /// When modify an B1 Connection entity, detect if the entity exist B1 database instances, if has will use the exist connection to get database information
        /// </summary>
        public B1ConnectionEntity DetectB1ConnectionEntity(B1ConnectionEntity b1ConnectionEntity)
        {
            try
            {
                // The same parameter carries the trusted flag for MSSQL and the TLS flag for every
                // other server type.
                bool isTrusted = b1ConnectionEntity.dbServerType == DbServerType.MSSQL ? b1ConnectionEntity.trusted : b1ConnectionEntity.tlsEnabled;
                // The using block disposes the channel after the call. Service faults and other
                // exceptions go to UIExceptionHandler, and the method then returns null.
                using (var channel = AgentConsoleController.Instance.CompanyService)
                {
                    return channel.DetectExistB1Instances(b1ConnectionEntity.id, b1ConnectionEntity.dbServerType, b1ConnectionEntity.address,
                        b1ConnectionEntity.instanceName, isTrusted,
                        b1ConnectionEntity.userName, b1ConnectionEntity.password,
                        b1ConnectionEntity.tenant, b1ConnectionEntity.sslHostName);
                }
            }
            catch (System.ServiceModel.FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (System.Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            return null;
        }

        /// <summary>
        /// Public delegate fields that Initialize binds to the private methods; callers invoke
        /// them, for example OnB1ConnectionAddEvent(entity). They stay null until Initialize runs.
        /// </summary>
        public RefreshDataHandler OnReloadB1Connection;

        public DeleteB1ConnectionHandler OnB1ConnectionDeleteEvent;

        public AddB1ConnectionHandler OnB1ConnectionAddEvent;

        public RefreshDataHandler RefreshData;

        #endregion

        #region Private Methods

        private void DeleteB1ConnectionEntity(int b1ConnectionId)
        {
            var item = B1ConnectionEntities.FirstOrDefault(it => it.id == b1ConnectionId);
            if (item != null)
            {
                B1ConnectionEntities.Remove(item);
                RefreshCommonEntitiesAndCompanyEntities();
            }
        }
        private void AddB1ConnectionEntity(B1ConnectionEntity b1ConnectionEntity)
        {
            // A connection whose id is already present is ignored, and no refresh happens.
            if (B1ConnectionEntities.All(it => it.id != b1ConnectionEntity.id))
            {
                B1ConnectionEntities.Add(b1ConnectionEntity);
                RefreshCommonEntitiesAndCompanyEntities();
            }
        }

        private void RefreshCommonEntitiesAndCompanyEntities()
        {
            // Both derived collections are cleared and refilled in order: common databases from
            // each connection's b1Instances, then companies from each common database. The view
            // model refreshes below read this rebuilt state, so they must come after it.
            B1CommonDbEntities.Clear();
            CompanyEntities.Clear();
            foreach (var b1Common in B1ConnectionEntities.SelectMany(it => it.b1Instances))
            {
                B1CommonDbEntities.Add(b1Common);
            }
            foreach (var item in B1CommonDbEntities.SelectMany(it => it.b1Commpanies))
            {
                CompanyEntities.Add(item);
            }

            UISystemStatusViewModel.Instance.RefreshSystemStatus();
            UIConnectionStatusViewModel.Instance.RefreshConnectionsStatus();
            RSPConfigurationViewModel.Instance.RSPDatabaseConfiguration.RefreshAllCompanies();
            RSPBackupStrategyViewModel.Instance.RefreshAllDatabaseSettingDelegate.Invoke();
            RSPUploadDownloadViewModel.Instance.RefreshDownloadPage();
            RSPTasksListViewModel.Instance.RefreshB1InstanceCompanies();

            // The package refresh runs on its own thread so this method does not wait for it;
            // RefreshPackages handles its own errors.
            DelegateMethod.AsyncExecute(RefreshPackages);
        }

        private void RefreshAllB1Instances()
        {
            try
            {
                using (var channel = AgentConsoleController.Instance.CompanyService)
                {
                    // Reload calls the service's RefreshAllB1Instances, while the initial load
                    // uses GetAllB1Connections.
                    B1ConnectionEntities = channel.RefreshAllB1Instances();
                }

                RefreshCommonEntitiesAndCompanyEntities();
            }
            catch (System.ServiceModel.FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (System.Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        private void LoadAllB1Instances()
        {
            try
            {
                using (var channel = AgentConsoleController.Instance.CompanyService)
                {
                    B1ConnectionEntities = channel.GetAllB1Connections();
                }
                RefreshCommonEntitiesAndCompanyEntities();
            }
            catch (System.ServiceModel.FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (System.Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        private void RefreshPackages()
        {
            try
            {
                AgentConsoleController.Instance.PackageDownloadService.RefreshB1Packages();
            }
            catch (System.ServiceModel.FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (System.Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }
        #endregion
    }


    #region AsyncDelegate
    public static class DelegateMethod
    {
        /// <summary>
        /// Starts a new foreground thread for each call and returns without waiting or giving a
        /// result. Any exception from the action is logged at Error level instead of escaping the
        /// thread.
        /// </summary>
        public static void AsyncExecute(System.Action action)
        {
            new System.Threading.Thread(() => {
                try {
                    action(); 
                }
                catch (System.Exception ex)
                {
                    Common.Logging.LogManager.Logger.Error(ex);
                }
            }).Start();
        }
    }

    #endregion
}
