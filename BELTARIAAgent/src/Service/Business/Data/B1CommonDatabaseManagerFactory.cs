/*
 * Chooses a SQL Server or HANA implementation of the common-database manager, built from either a
 * common-database entity or log content details. The entity overloads take the server type from
 * the B1 connection that AgentController matches to that database, or from an explicit argument.
 * The log-details overloads default to DbConnectionHelperFactory's current database type. Any
 * other server type raises DataAccessException.
 */
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Data.Hana;
using BELTARIA.Agent.Service.Business.Data.Sql;
using BELTARIA.Agent.Service.Business.TaskManagement;

namespace BELTARIA.Agent.Service.Business.Data
{
    internal static class B1CommonDatabaseManagerFactory
    {
        public static IB1CommonDatabaseManager CreateB1CommonDatabaseManager(DbServerType dbServerType, B1CommonDBEntity commonDB)
        {
            // Only MSSQL and HANA map to a manager; any other enum value throws rather than
            // returning null.
            return dbServerType switch
            {
                DbServerType.MSSQL => new SqlB1CommonDatabaseManager(commonDB),
                DbServerType.HANA => new HanaB1CommonDatabaseManager(commonDB),
                _ => throw new DataAccessException("Unsupported database server type: " + DbConnectionHelperFactory.CurrentDatabaseType)
            };
        }

        public static IB1CommonDatabaseManager CreateB1CommonDatabaseManager(B1CommonDBEntity commonDB)
        {
            // Get the current company db and find its correspond b1 connection.
            var b1ConnEntity = AgentController.Current.GetB1ConnectionEntityByB1CommonDB(commonDB);
            // The type comes from the connection that owns this common database, so databases on
            // different server kinds each get a matching manager.
            var dbServerType = b1ConnEntity.DbServerType;

            return CreateB1CommonDatabaseManager(dbServerType, commonDB);
        }

        public static IB1CommonDatabaseManager CreateB1CommonDatabaseManager(B1LogContentDetails b1LogContentDetails)
        {
            // Uses the process-wide current type, not one tied to the log details.
            return CreateB1CommonDatabaseManager(DbConnectionHelperFactory.CurrentDatabaseType, b1LogContentDetails);
        }

        public static IB1CommonDatabaseManager CreateB1CommonDatabaseManager(DbServerType dbServerType, B1LogContentDetails b1LogContentDetails)
        {
            return dbServerType switch
            {
                DbServerType.MSSQL => new SqlB1CommonDatabaseManager(b1LogContentDetails),
                DbServerType.HANA => new HanaB1CommonDatabaseManager(b1LogContentDetails),
                _ => throw new DataAccessException("Unsupported database server type: " + DbConnectionHelperFactory.CurrentDatabaseType)
            };
        }
    }
}
