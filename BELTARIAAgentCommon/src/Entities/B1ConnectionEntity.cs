/*
 * Maps one row of the B1Connection table to a database server: how to reach it, how to log on, its
 * TLS and share settings, and, outside the table, the common and system databases found on it.
 * Setters pass each new value to the base class's update calls instead of assigning the field,
 * while getters read the fields directly. GetFullAddress builds the server name a connection uses.
 * Equals and GetHashCode build on that name, so a saved entry and a freshly detected one compare
 * as the same server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// A database server the agent works with, and the common and system databases found on it.
    /// </summary>
    [Serializable]
    [EntityMapping("[B1Connection]")]
    public class B1ConnectionEntity : SeldeRex.Entities.DBBackupEntity
    {
        private string address;
        private DbServerType dbServerType;
        private string instanceName;
        private string userName;
        private string password;
        private bool trusted;
        private bool tlsEnabled;
        private string tlsKey;
        private string sslHostName;
        private string tenant;
        private bool isFromC3;
        private bool isFromOP;
        private string b1ShrPath;
        private string b1ShrUser;
        private string b1ShrPwd;
        private List<B1CommonDBEntity> b1Instances = new List<B1CommonDBEntity>();
        private List<RSPInfoEntity> rspInstances = new List<RSPInfoEntity>();

        /// <summary>
        /// Each setter names its backing field in a string that the compiler does not check against
        /// the field, so renaming a field means changing that string too.
        /// </summary>
        [PropertyMapping("[Address]", DbType.String)]
        public string Address
        {
            get { return address; }
            set { UpdateProperty("address", value); }
        }

        [PropertyMapping("[DbServerType]", DbType.Int32)]
        public DbServerType DbServerType
        {
            get { return dbServerType; }
            set { UpdateProperty("dbServerType", value); }
        }

        [PropertyMapping("[InstanceName]", DbType.String)]
        public string InstanceName
        {
            get { return instanceName; }
            set { UpdateProperty("instanceName", value); }
        }

        [PropertyMapping("[UserName]", DbType.String)]
        public string UserName
        {
            get { return userName; }
            set { UpdateProperty("userName", value); }
        }

        /// <summary>
        /// Goes through UpdateSensitiveProperty rather than UpdateProperty, as does B1ShrPwd. Any
        /// new secret field would follow the same pattern.
        /// </summary>
        [PropertyMapping("[Password]", DbType.String)]
        public string Password
        {
            get { return password; }
            set { UpdateSensitiveProperty("password", value); }
        }

        /// <summary>
        /// The property is bool but is stored in an Int32 column. TLSEnabled, IsFromC3 and IsFromOP
        /// are mapped the same way.
        /// </summary>
        [PropertyMapping("[Trusted]", DbType.Int32)]
        public bool Trusted
        {
            get { return trusted; }
            set { UpdateProperty("trusted", value); }
        }

        [PropertyMapping("[TLSEnabled]", DbType.Int32)]
        public bool TLSEnabled
        {
            get { return tlsEnabled; }
            set { UpdateProperty("tlsEnabled", value); }
        }

        [PropertyMapping("[TLSKey]", DbType.String)]
        public string TLSKey
        {
            get { return tlsKey; }
            set { UpdateProperty("tlsKey", value); }
        }

        [PropertyMapping("[SslHostName]", DbType.String)]
        public string SslHostName
        {
            get { return sslHostName; }
            set { UpdateProperty("sslHostName", value); }
        }

        [PropertyMapping("[Tenant]", DbType.String)]
        public string Tenant
        {
            get { return tenant; }
            set { UpdateProperty("tenant", value); }
        }

        [PropertyMapping("[IsFromC3]", DbType.Int32)]
        public bool IsFromC3
        {
            get { return isFromC3; }
            set { UpdateProperty("isFromC3", value); }
        }

        [PropertyMapping("[IsFromOP]", DbType.Int32)]
        public bool IsFromOP
        {
            get { return isFromOP; }
            set { UpdateProperty("isFromOP", value); }
        }

        [PropertyMapping("[B1ShrPath]", DbType.String)]
        public string B1ShrPath
        {
            get { return b1ShrPath; }
            set { UpdateProperty("b1ShrPath", value); }
        }

        [PropertyMapping("[B1ShrUser]", DbType.String)]
        public string B1ShrUser
        {
            get { return b1ShrUser; }
            set { UpdateProperty("b1ShrUser", value); }
        }

        [PropertyMapping("[B1ShrPwd]", DbType.String)]
        public string B1ShrPwd
        {
            get { return b1ShrPwd; }
            set { UpdateSensitiveProperty("b1ShrPwd", value); }
        }

        /// <summary>
        /// NonPersist keeps this list out of the table. It starts empty, and the setter passes the
        /// value on as an IList rather than assigning the List field. RSPInstances follows the same
        /// pattern.
        /// </summary>
        [NonPersist]
        public List<B1CommonDBEntity> B1Instances
        {
            get { return b1Instances; }
            set { UpdateProperty("b1Instances", (IList<B1CommonDBEntity>)value); }
        }

        [NonPersist]
        public List<RSPInfoEntity> RSPInstances
        {
            get { return rspInstances; }
            set { UpdateProperty("rspInstances", (IList<RSPInfoEntity>)value); }
        }

        /// <summary>
        /// The server as a connection names it: SQL Server "address[\instance]"; HANA
        /// "host:3NN15/13", with "tenant@" in front when withTenant is set and a tenant is given.
        /// </summary>
        public string GetFullAddress(bool withTenant)
        {
            // A null address is treated as empty, so the Contains checks below never see null.
            string server = address ?? string.Empty;
            if (dbServerType == DbServerType.HANA)
            {
                // An address containing '@', or one with no instance name, is returned unchanged.
                // Otherwise withTenant picks which HanaNameResolver helper builds the name.
                if (server.Contains("@") || string.IsNullOrEmpty(instanceName))
                    return server;
                return withTenant
                    ? BELTARIA.Agent.Common.Utilities.HanaNameResolver.BuildHana2InstanceName(server, tenant, instanceName)
                    : BELTARIA.Agent.Common.Utilities.HanaNameResolver.BuildHana2ServerName(server, tenant, instanceName);
            }
            // Example: address 'srv' with instance 'SQL1' gives 'srv\SQL1'. Address 'srv\SQL1' is
            // returned unchanged whatever the instance field holds, so the instance is never
            // appended twice. An empty instance gives 'srv'. Every non-HANA type takes this path.
            return string.IsNullOrEmpty(instanceName) || server.Contains("\\") ? server : server + "\\" + instanceName;
        }

        /// <summary>
        /// The same server: the same database type and full address (the landscape refresh matches the saved
        /// connections to the detected ones by this).
        /// </summary>
        public override bool Equals(object obj)
        {
            // Compares the tenant-qualified names without regard to case. For example, address
            // 'SRV' with instance 'sql1' equals address 'srv\SQL1' with no instance, since both
            // build the same name when case is ignored. User, password and the other settings play
            // no part.
            B1ConnectionEntity other = obj as B1ConnectionEntity;
            return other != null && other.DbServerType == DbServerType && string.Equals(other.GetFullAddress(true), GetFullAddress(true), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uses only the server type, which Equals also requires to match, so equal entities always
        /// share a hash code whatever the case or form of their addresses.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)dbServerType;
        }
    }
}
