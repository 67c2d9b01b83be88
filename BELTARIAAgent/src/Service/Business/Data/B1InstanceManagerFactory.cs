/*
 * Builds an instance manager for SQL Server or HANA. A given connection entity's DbServerType
 * decides the implementation. A null entity falls back to DbConnectionHelperFactory's current
 * database type and is still passed to the constructor. An unsupported type throws
 * DataAccessException, so callers never receive null.
 */
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Data.Hana;
using BELTARIA.Agent.Service.Business.Data.Sql;

namespace BELTARIA.Agent.Service.Business.Data
{
    internal static class B1InstanceManagerFactory
    {
        public static IB1InstanceManager CreateB1InstanceManager(B1ConnectionEntity connectInfo)
        {
            // Stays null unless a supported type matches; the final check relies on this.
            IB1InstanceManager versionManager = null;

            if (connectInfo != null)
            {
                switch (connectInfo.DbServerType)
                {
                    case DbServerType.MSSQL:
                        versionManager = new SqlB1InstanceManager(connectInfo);
                        break;
                    case DbServerType.HANA:
                        versionManager = new HanaB1InstanceManager(connectInfo);
                        break;
                }
            }
            else
            {
                switch (DbConnectionHelperFactory.CurrentDatabaseType)
                {
                    case DbServerType.MSSQL:
                        versionManager = new SqlB1InstanceManager(connectInfo);
                        break;
                    case DbServerType.HANA:
                        versionManager = new HanaB1InstanceManager(connectInfo);
                        break;
                }
            }

            // Catches an unsupported type from either branch, e.g. a connection whose DbServerType
            // is neither MSSQL nor HANA.
            if (null == versionManager)
            {
                throw new DataAccessException("Unsupported database server type: " + DbConnectionHelperFactory.CurrentDatabaseType);
            }
            return versionManager;
        }
    }
}
