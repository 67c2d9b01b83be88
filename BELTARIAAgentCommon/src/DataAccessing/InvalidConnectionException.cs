/*
 * Exception for a database connection that could not be set up, with a fixed message and the name
 * of the affected database; DataAccesser.Initialize throws it around whatever failure it caught.
 */
using System;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.DataAccessing
{
    public class InvalidConnectionException : CommonException
    {
        private string dbName = null;
        public InvalidConnectionException(string dbName, Exception innerException) : base("DB connection is broken", innerException)
        {
            this.dbName = dbName;
        }

        public string DbName
        {
            get
            {
                return this.dbName;
            }
            set
            {
                this.dbName = value;
            }
        }
    }
}
