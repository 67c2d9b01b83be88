/*
 * Describes one database by its connection settings, name, size and server status, held as plain
 * properties on a serializable MemoryEntity subclass.
 */
using System;
using System.Xml.Serialization;
using BELTARIA.Agent.Common.Constants;
using BELTARIA.Agent.Common.Utilities;


namespace BELTARIA.Agent.Common.Entities.MemoryEntities
{
    /// <summary>
    /// DatabaseMemoryEntity
    /// </summary>

    [Serializable()]
    public class DatabaseMemoryEntity : MemoryEntity
    {
        #region Class Members

        /// <summary>
        /// This stays null until assigned, because nothing here creates a config.
        /// </summary>
        private DbConnectionConfig dbConnConfig;

        /// <summary>
        /// The name starts as an empty string rather than null, though the setter accepts null.
        /// </summary>
        private String databaseName = "";

        /// <summary>
        /// The size is 64-bit, so values beyond the Int32 range fit; it starts at 0.
        /// </summary>
        private Int64 size = 0;

        /// <summary>
        /// The status is left at its type's default value until set.
        /// </summary>
        private ServerStatus status;
        #endregion

        #region Constructors

        public DatabaseMemoryEntity()
        {

        }


        #endregion

        #region Public Methods

        #endregion

        #region Properties

        public DbConnectionConfig DbConnectionConfig
        {
            get { return dbConnConfig; }
            set { dbConnConfig = value; }
        }

        public String DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }

        public Int64 Size
        {
            get { return size; }
            set { size = value; }
        }

        public ServerStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        #endregion

     
    }
}
