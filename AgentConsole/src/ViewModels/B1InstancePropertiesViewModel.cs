using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Windows.Data;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// The database server dialog: a new server, or the server of a selected group in the database
    /// list. Detect reads the server's company databases through ICompanyService; Save stores the
    /// connection in the agent's connection configuration.
    /// </summary>
    public class B1InstancePropertiesViewModel : RSPBasicViewModel
    {
        /// <summary>
        /// In edit mode this is the connection looked up from the console data by id, not a new
        /// entity.
        /// </summary>
        private readonly B1ConnectionEntity connection;
        private readonly string originalSnapshot;

        public B1InstancePropertiesViewModel()
        {
            // A new server starts as MSSQL with empty lists, so detect and save can enumerate them
            // without null checks.
            connection = new B1ConnectionEntity()
            {
                dbServerType = DbServerType.MSSQL,
                b1Instances = new ObservableCollection<B1CommonDBEntity>(),
                rspInstances = new ObservableCollection<RSPInfoEntity>()
            };
            IsEdit = false;
        }

        /// <summary>
        /// The group holds nested groups whose items are the server's company rows; the first row
        /// names the connection.
        /// </summary>
        public B1InstancePropertiesViewModel(CollectionViewGroup group)
        {
            // Assumes two levels of grouping: the group's first item is a subgroup, and that
            // subgroup's first item is a company row. An empty group throws here.
            B1InstanceCompanyEntity row = (B1InstanceCompanyEntity)((CollectionViewGroup)group.Items[0]).Items[0];
            connection = RSPAgentConsoleData.Instance.GetB1ConnectionEntityByConnectionId(row.B1ConnectionID);
            IsEdit = true;
            // Companies is filled before the snapshot so the monitored flags are part of the
            // baseline.
            Companies = RSPData.ExchangeToB1InstanceCompanyEntity(new[] { connection });
            // Taken last so HasChanged compares against the loaded state.
            originalSnapshot = Snapshot();
        }

        public bool IsEdit { get; private set; }

        public B1ConnectionEntity Connection
        {
            get { return connection; }
        }

        public ObservableCollection<B1InstanceCompanyEntity> Companies { get; private set; } = new ObservableCollection<B1InstanceCompanyEntity>();

        /// <summary>
        /// Example: "MSSQL|host|inst|False|sa|pw|...|5:True,7:False". Company rows are added as
        /// id:monitored, so ticking a box counts as a change.
        /// </summary>
        private string Snapshot()
        {
            return string.Join("|", connection.dbServerType, connection.address, connection.instanceName, connection.trusted,
                connection.userName, connection.password, connection.tenant, connection.sslHostName, connection.tlsEnabled, connection.tlsKey,
                string.Join(",", Companies.Select(c => c.ID + ":" + c.IsMonitored)));
        }

        public bool HasChanged()
        {
            // A new server never reports a change, because only the edit constructor sets the
            // baseline.
            return IsEdit && Snapshot() != originalSnapshot;
        }

        /// <summary>
        /// Reads the server's common and company databases with the entered credentials.
        /// </summary>
        public void DetectB1Instances()
        {
            // A null result leaves the lists and status as they were.
            B1ConnectionEntity detected = RSPAgentConsoleData.Instance.DetectB1ConnectionEntity(connection);
            if (detected != null)
            {
                // Only the lists and status are taken; the entered address and credentials stay.
                connection.b1Instances = detected.b1Instances;
                connection.rspInstances = detected.rspInstances;
                connection.serverStatus = detected.serverStatus;
                Companies = RSPData.ExchangeToB1InstanceCompanyEntity(new[] { connection });
                // Companies' setter raises nothing, so bindings need this notification.
                OnPropertyChanged("Companies");
            }
        }

        public void SelectedAll()
        {
            SetMonitored(true);
        }

        public void UnSelectedAll()
        {
            SetMonitored(false);
        }

        private void SetMonitored(bool monitored)
        {
            foreach (B1InstanceCompanyEntity company in Companies)
            {
                company.IsMonitored = monitored;
            }
        }

        /// <summary>
        /// Copies the monitored flags to the connection's companies and stores the connection in
        /// the agent's connection configuration (replacing the one with the same id).
        /// </summary>
        public bool SaveB1Instances()
        {
            try
            {
                // Companies without a matching row keep their current flag.
                foreach (CompanyEntity company in connection.b1Instances.SelectMany(i => i.b1Commpanies))
                {
                    B1InstanceCompanyEntity row = Companies.FirstOrDefault(c => c.ID == company.id);
                    if (row != null)
                    {
                        company.IsMonitored = row.IsMonitored;
                    }
                }

                IConfigurationServiceChannel service = AgentConsoleController.Instance.ConfigurationService;
                B1ConnectionConfig config = service.GetB1ConnectionConfig();
                if (config.connections == null)
                {
                    config.connections = new ObservableCollection<B1ConnectionEntity>();
                }
                // IsEdit in the predicate means a new server is always appended, even when an
                // entry with the same id exists.
                B1ConnectionEntity existing = config.connections.FirstOrDefault(c => IsEdit && c.id == connection.id);
                if (existing != null)
                {
                    // Replaced at the same index, so the list order is kept.
                    config.connections[config.connections.IndexOf(existing)] = connection;
                }
                else
                {
                    config.connections.Add(connection);
                }
                service.SetB1ConnectionConfig(config);
                // Reload after writing, so the console lists show the saved connection.
                RSPAgentConsoleData.Instance.RefreshData();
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
            // Reached only after the handler has shown the error.
            return false;
        }
    }
}
