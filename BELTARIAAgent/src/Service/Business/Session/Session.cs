/*
 * Represents one client logon. A new GUID, the client's IP address, user name and client type are
 * fixed at creation. A lifetime in seconds counts from construction, and Expired compares creation
 * time plus lifetime with the current local time. A lifetime of zero means the session never
 * expires.
 */
using System;
using System.Net;
using BELTARIA.Agent.Services.DataContracts;

namespace BELTARIA.Agent.Service.Business.Session
{
    public class Session
    {
        private string guid = null;
        private IPAddress ipAddress = null;
        private string userName = null;
        private ClientType clientType = ClientType.Console;
        /// <summary>
        /// Set when the object is built, so the lifetime counts from creation, not from last use.
        /// </summary>
        private DateTime createdTime = DateTime.Now;
        //by default the session expires after 10 seconds
        private uint expire = 10;
        
        internal Session(IPAddress ipAddress, string userName, ClientType clientType)
        {
            guid = System.Guid.NewGuid().ToString();
            this.ipAddress = ipAddress;
            this.userName = userName;
            this.clientType = clientType;
        }

        public string Guid => guid;

        public IPAddress IPAddress => ipAddress;

        public string UserName => userName;

        public ClientType ClientType => clientType;

        /// <summary>
        /// A new value is still measured from createdTime, so a session can become expired
        /// immediately after this is set.
        /// </summary>
        public uint Expire
        {
            get { return expire; }
            set { expire = value; }
        }

        public bool Expired
        {
            get 
            {
                // Example: with the default 10, a session created at 12:00:00 reports expired from
                // just after 12:00:10.
                return (expire != 0)? (createdTime.AddSeconds(expire) < DateTime.Now) : false;
            }
        }
    }
}
