/*
 * Describes one database session by program, host, login user and status text, all held as strings
 * on a serializable MemoryEntity subclass.
 */
using System;
using System.Xml.Serialization;
using BELTARIA.Agent.Common.Constants;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.Entities.MemoryEntities
{
    /// <summary>
    /// DbSessionMemoryEntity
    /// </summary>

    [Serializable()]
    public class DbSessionMemoryEntity : MemoryEntity
    {
        #region Class Members

        /// <summary>
        /// All four fields start as empty strings, so a fresh instance gives "" rather than null;
        /// the setters still accept null.
        /// </summary>
        private String programName = "";

        private String hostName = "";

        private String loginUserName = "";

        /// <summary>
        /// The status is free text, not an enum, so any string can be stored and nothing checks its
        /// value.
        /// </summary>
        private String status = "";


        #endregion

        #region Constructors

        public DbSessionMemoryEntity()
        {

        }


        #endregion

        #region Public Methods

        #endregion

        #region Properties

        public String ProgramName
        {
            get { return programName; }
            set { programName = value; }
        }

        public String HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }

        public String LoginUserName
        {
            get { return loginUserName; }
            set { loginUserName = value; }
        }

        public String Status
        {
            get { return status; }
            set { status = value; }
        }

        #endregion

       
    }
}
