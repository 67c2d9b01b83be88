using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace BELTARIA.Agent.Console.RSPAgentServiceClient
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BackupRestoreServiceClient : System.ServiceModel.ClientBase<IBackupRestoreService>, IBackupRestoreService
    {
        
        public BackupRestoreServiceClient()
        {
        }
        
        public BackupRestoreServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public BackupRestoreServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public BackupRestoreServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public BackupRestoreServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public long GetBackupHistoryCountByServerDatabaseDate(string server, string dbName, bool allDate, ObservableCollection<string> dateList)
        {
            return base.Channel.GetBackupHistoryCountByServerDatabaseDate(server, dbName, allDate, dateList);
        }

        public ObservableCollection<string> GetAllServers()
        {
            return base.Channel.GetAllServers();
        }

        public ObservableCollection<BackupStatisticEntity> GetPagedBackupHistoriesByServerDatabaseDate(int pageSize, int pageIndex, string sortColumn, bool ascending, string server, string dbName, bool allDate, ObservableCollection<string> dateList)
        {
            return base.Channel.GetPagedBackupHistoriesByServerDatabaseDate(pageSize, pageIndex, sortColumn, ascending, server, dbName, allDate, dateList);
        }

        public ObservableCollection<string> GetAllDbNames(string server)
        {
            return base.Channel.GetAllDbNames(server);
        }

        public bool UpdateCompanyDBBackupStrategy(CompanyEntity dbBackupEntity)
        {
            return base.Channel.UpdateCompanyDBBackupStrategy(dbBackupEntity);
        }
        
        public bool UpdateCommonDBBackupStrategy(B1CommonDBEntity dbBackupEntity)
        {
            return base.Channel.UpdateCommonDBBackupStrategy(dbBackupEntity);
        }
        
        public bool UpdateRSPDBBackupStrategy(RSPInfoEntity dbBackupEntity)
        {
            return base.Channel.UpdateRSPDBBackupStrategy(dbBackupEntity);
        }
        
        public bool UpdateInstanceBackupStrategy(B1ConnectionEntity dbBackupEntity)
        {
            return base.Channel.UpdateInstanceBackupStrategy(dbBackupEntity);
        }

        public bool UpdateConnectionBackupStrategy(B1ConnectionEntity dbBackupEntity)
        {
            return base.Channel.UpdateConnectionBackupStrategy(dbBackupEntity);
        }

        public bool RunCompanyBackupStrategy(CompanyEntity dbBackupEntity)
        {
            return base.Channel.RunCompanyBackupStrategy(dbBackupEntity);
        }
        
        public bool RunB1CommonDBBackupStrategy(B1CommonDBEntity dbBackupEntity)
        {
            return base.Channel.RunB1CommonDBBackupStrategy(dbBackupEntity);
        }
        
        public bool RunRSPDBBackupStrategy(RSPInfoEntity dbBackupEntity)
        {
            return base.Channel.RunRSPDBBackupStrategy(dbBackupEntity);
        }
        
        public bool RunInstanceBackupStrategy(B1ConnectionEntity dbBackupEntity)
        {
            return base.Channel.RunInstanceBackupStrategy(dbBackupEntity);
        }

        public int GetRSPSLDInterfaceVersion()
        {
            return base.Channel.GetRSPSLDInterfaceVersion();
        }

        public string CheckHANABackupAvailability(B1ConnectionEntity dbConnection)
        {
            return base.Channel.CheckHANABackupAvailability(dbConnection);
        }
    }
}
