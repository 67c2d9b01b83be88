/*
 * Records one logon attempt: its outcome, application and Windows user names, IP address, time and
 * a message. It is a serializable class with public get/set properties. It does not derive from
 * XmlFileEntity; it only carries the values.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using BELTARIA.Agent.Common.Constants;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Entities.Xml;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.Entities.Xml
{
    [Serializable]
    public class LogonHistory
    {
        #region Private Members

        /// <summary>
        /// The status defaults to Success, so a record whose status is never set reads as a
        /// successful logon.
        /// </summary>
        private LogonStatus status = LogonStatus.Success;
        /// <summary>
        /// The string fields start empty rather than null.
        /// </summary>
        private String userName = "";
        private String windowsUserName = "";
        private String ipAddress = "";
        /// <summary>
        /// The time is taken from local DateTime.Now when the object is built, not when the logon
        /// happened, unless the setter overwrites it.
        /// </summary>
        private DateTime createTime = DateTime.Now;
        private String message = "";
        #endregion

        #region Constructors

        public LogonHistory()
        {

        }

        #endregion

        #region Public Properties

        public LogonStatus Status
        {
            get
            {
                return status;
            }

            set
            {
                status = value;
            }
        }

        public String UserName
        {
            get
            {
                return userName;
            }

            set
            {
                userName = value;
            }
        }

        public String WindowsUserName
        {
            get
            {
                return windowsUserName;
            }

            set
            {
                windowsUserName = value;
            }
        }

        /// <summary>
        /// The address is stored as given; the setter does no format check.
        /// </summary>
        public String IPAddress
        {
            get
            {
                return ipAddress;
            }

            set
            {
                ipAddress = value;
            }
        }

        public DateTime CreateTime
        {
            get
            {
                return createTime;
            }

            set
            {
                createTime = value;
            }
        }

        public String Message
        {
            get
            {
                return message;
            }

            set
            {
                message = value;
            }
        }

        #endregion

      
    }
}
