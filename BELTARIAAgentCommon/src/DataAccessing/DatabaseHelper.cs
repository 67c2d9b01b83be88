namespace BELTARIA.Agent.Common.DataAccessing
{
    /// <summary>
    /// Facts about the agent's own (system) database from its connection settings.
    /// </summary>
    public static class DatabaseHelper
    {
        /// <summary>
        /// The "Database" of Config/RSP.Agent.Common.System.config.
        /// </summary>
        public static string RSPDatabaseName
        {
            get { return DbConnectionHelperFactory.GetHelper().RSPDBName; }
        }
    }
}
