/*
 * Maps a database server type to a new file-system helper for that server, creating a fresh
 * instance on each call.
 */
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    class DatabaseServerFileSystemHelperFactory
    {
        public static DatabaseServerFileSystemHelper DatabaseServerFileSystemHelper(DbServerType dbServerType)
        {
            switch (dbServerType)
            {
                case DbServerType.MSSQL:
                    return new SQLDatabaseServerFileSystemHelper();
                case DbServerType.HANA:
                    return new HanaDatabaseServerFileSystemHelper();
                // Any server type other than MSSQL or HANA yields null, so callers must check the
                // result before using it.
                default:
                    return null;
            }
        }
    }
}
