/*
 * Records the last known status, and the time it was recorded, for four connections: database,
 * SMTP, SAP and partner. These are plain get/set pairs on a serializable MemoryEntity subclass.
 * Nothing here checks a connection; other code writes these values and reads them back.
 */
using System;
using System.Xml.Serialization;
using BELTARIA.Agent.Common.Constants;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.Entities.MemoryEntities
{
    /// <summary>                                         
    /// ConnectionStatusMemoryEntity
    /// </summary>

    [Serializable()]
    public class ConnectionStatusMemoryEntity : MemoryEntity
    {
        #region Class Members

        /// <summary>
        /// Each status starts as Unavailable, so a fresh instance reports every connection as down
        /// until something sets it.
        /// </summary>
        private ConnectionStatus lastDatabaseConnectionStatus = ConnectionStatus.Unavailable;

        /// <summary>
        /// Each time field takes local DateTime.Now when the instance is built, so before any
        /// update it holds the creation moment rather than a real check time.
        /// </summary>
        private DateTime lastDatabaseConnectionTime = DateTime.Now;

        private ConnectionStatus lastSmtpConnectionStatus = ConnectionStatus.Unavailable;

        private DateTime lastSmtpConnectionTime = DateTime.Now;

        private ConnectionStatus lastSapConnectionStatus = ConnectionStatus.Unavailable;

        private DateTime lastSapConnectionTime = DateTime.Now;

        private ConnectionStatus lastPartnerConnectionStatus = ConnectionStatus.Unavailable;

        private DateTime lastPartnerConnectionTime = DateTime.Now;

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor body is empty; defaults come from the field initializers above, which
        /// run before this body.
        /// </summary>
        public ConnectionStatusMemoryEntity()
        {

        }


        #endregion

        #region Public Methods

        #endregion

        #region Properties

        /// <summary>
        /// Status and time are separate properties, so setting one leaves its paired value
        /// unchanged; callers must set both to keep them consistent.
        /// </summary>
        public ConnectionStatus LastDatabaseConnectionStatus
        {
            get { return lastDatabaseConnectionStatus; }
            set { lastDatabaseConnectionStatus = value; }
        }

        public DateTime LastDatabaseConnectionTime
        {
            get { return lastDatabaseConnectionTime; }
            set { lastDatabaseConnectionTime = value; }
        }

        public ConnectionStatus LastSmtpConnectionStatus
        {
            get { return lastSmtpConnectionStatus; }
            set { lastSmtpConnectionStatus = value; }
        }

        public DateTime LastSmtpConnectionTime
        {
            get { return lastSmtpConnectionTime; }
            set { lastSmtpConnectionTime = value; }
        }

        public ConnectionStatus LastSapConnectionStatus
        {
            get { return lastSapConnectionStatus; }
            set { lastSapConnectionStatus = value; }
        }

        public DateTime LastSapConnectionTime
        {
            get { return lastSapConnectionTime; }
            set { lastSapConnectionTime = value; }
        }

        public ConnectionStatus LastPartnerConnectionStatus
        {
            get { return lastPartnerConnectionStatus; }
            set { lastPartnerConnectionStatus = value; }
        }

        public DateTime LastPartnerConnectionTime
        {
            get { return lastPartnerConnectionTime; }
            set { lastPartnerConnectionTime = value; }
        }

        #endregion

     
    }
}
