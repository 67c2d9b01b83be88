/*
 * Chooses the script builder for the database type configured in DbConnectionHelperFactory, so
 * Mapper produces HANA or SQL Server syntax without knowing which database is active.
 */
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.ORMapping.Sql;
using BELTARIA.Agent.Common.ORMapping.Hana;

namespace BELTARIA.Agent.Common.ORMapping
{
    /// <summary>
    /// 提供MapScriptHelper实例的工厂
    /// </summary>
    internal static class MapScriptHelperFactory
    {
        /// <summary>
        /// 当前通用SqlHelper
        /// </summary>
        public static IMapScriptHelper Current
        {
            get
            {
                // Each read of Current creates a new helper for the type configured at that
                // moment. Any type other than HANA or MSSQL throws DataAccessException, with the
                // type in the message.
                switch (DbConnectionHelperFactory.CurrentDatabaseType)
                {
                    case DbServerType.HANA:
                        return new HanaMapScriptHelper();

                    case DbServerType.MSSQL:
                        return new SqlMapScriptHelper();

                    default:
                        throw new DataAccessException("Unsupported database server type: " + DbConnectionHelperFactory.CurrentDatabaseType);
                }
            }
        }

    }
}
