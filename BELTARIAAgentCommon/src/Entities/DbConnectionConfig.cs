/*
 * Holds the agent's database connection settings and moves them between its fields and a
 * configuration section. ConfigToObject fills the fields from Section and decrypts the user name
 * and password. ObjectToConfig writes back only the properties that IsPropertyChanged reports, and
 * encrypts the credentials on the way out. Property setters never assign fields directly; they go
 * through the base's UpdateProperty, or UpdateSensitiveProperty for the password and the
 * trusted-connection flag. ProviderType is not stored but is derived from Type on every read.
 */
using System;

using BELTARIA.Agent.Common.Utilities.Inheritance;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public class DbConnectionConfig : ConfigEntity
	{
        public DbServerType Type
        {
            get { return this.type; }
            set { UpdateProperty("type", value); }
        }

        public string ProviderType
        {
            // Computed on each read from the current type, so with the default type MSSQL it
            // returns "System.Data.SqlClient".
            get { return this.ParseProviderType(this.type); }
        }

        public string Server
        {
            get { return this.server; }
            set { UpdateProperty("server", value); }
        }

        public bool UseTrustedConnection
        {
            get { return this.useTrustedConnection; }
            set { UpdateSensitiveProperty("useTrustedConnection", value); }
        }

        public string UserName
        {
            get { return this.userName; }
            set { UpdateProperty("userName", value); }
        }

        public string Password
        {
            get { return this.password; }
            set { UpdateSensitiveProperty("password", value); }
        }

        public string Tenant
        {
            get { return this.tenant; }
            set { UpdateProperty("tenant", value); }
        }
        public string SslHostName
        {
            get { return this.sslHostName; }
            set { UpdateProperty("sslHostName", value); }
        }

        public string HanaInstance
        {
            get { return this.hanaInstance; }
            set { UpdateProperty("hanaInstance", value); }
        }
        
        public bool TlsEnabled
        {
            get { return tlsEnabled; }
            set { UpdateProperty("tlsEnabled", value); }
        }

        public string Keystore
		{
			get { return keystore; }
			set { UpdateProperty("keystore", value); }
		}
		
		public string TlsKey
		{
			get { return tlsKey; }
			set { UpdateProperty("tlsKey", value); }
		}


        /// <summary>
        /// Maps a server type to an ADO.NET provider name. HANA gives "System.Data.Odbc" and MSSQL
        /// gives "System.Data.SqlClient"; any other value falls through the switch and returns "No
        /// provider".
        /// </summary>
        private string ParseProviderType(DbServerType serverType)
        {
            // Default value if no match found in below switch statement
            string type = "No provider";

            switch(serverType)
            {
                case DbServerType.HANA:
                    type = "System.Data.Odbc";
                    break;
                case DbServerType.MSSQL:
                    type = "System.Data.SqlClient";
                    break;
            }

            return type;
        }

        protected override string ConfigName
        {
            get { return "System"; }
        }

        protected override string ConfigSectionName
        {
            get { return "dbConnection"; }
        }

        protected override string ConfigPrefixName
        {
            get { return "RSP.Agent.Common"; }
        }

        /// <summary>
        /// Reads every setting from Section. Enum.Parse and Boolean.Parse throw if DbType or
        /// UseTrustedConnection is missing or is not a valid name, so those two keys must be
        /// present; only TlsEnabled is guarded.
        /// </summary>
        protected override void ConfigToObject()
        {
            type = (DbServerType)Enum.Parse(typeof(DbServerType), this.Section["DbType"]);
            server = this.Section["Server"];
            useTrustedConnection = Boolean.Parse(this.Section["UseTrustedConnection"]);
            // If decrypting User ID yields null or empty, the raw stored value is taken as the
            // user name, so a user name stored as plain text still loads; the password has no such
            // fallback.
            var decryptedUsername = ProtectedDataCryptographer.Decrypt(this.Section["User ID"]);
            userName = string.IsNullOrEmpty(decryptedUsername) ? this.Section["User ID"] : decryptedUsername;
            password = ProtectedDataCryptographer.Decrypt(this.Section["Password"]);
            hanaInstance = this.Section["Instance"];
            tenant = this.Section["Tenant"];
            sslHostName = this.Section["SslHostName"];
            // Any exception here, for example from a missing key or a value like "yes", leaves TLS
            // disabled instead of aborting the whole load.
            try
            {
                tlsEnabled = Boolean.Parse(this.Section["TlsEnabled"]);
            }
            catch (Exception)
            {
                tlsEnabled = false;
            }
        }

        /// <summary>
        /// Writes back only the properties reported as changed, so untouched keys in the section
        /// keep their existing text.
        /// </summary>
        protected override void ObjectToConfig()
        {
            if (IsPropertyChanged("Type"))
                this.Section["DbType"] = type.ToString();

            if (IsPropertyChanged("ProviderType"))
                this.Section["ProviderType"] = ParseProviderType(type);

            if (IsPropertyChanged("Server"))
                this.Section["Server"] = server;

            if (IsPropertyChanged("UseTrustedConnection"))
                this.Section["UseTrustedConnection"] = this.useTrustedConnection.ToString();

            // A null or empty user name is written as an empty string; any other value is
            // encrypted first.
            if (IsPropertyChanged("UserName"))
                this.Section["User ID"] = string.IsNullOrEmpty(this.userName) ? string.Empty : ProtectedDataCryptographer.Encrypt(userName);

            if (IsPropertyChanged("Password"))
                this.Section["Password"] = ProtectedDataCryptographer.Encrypt(password);

            if (IsPropertyChanged("HanaInstance"))
                this.Section["Instance"] = hanaInstance;

            if (IsPropertyChanged("Tenant"))
                this.Section["Tenant"] = tenant;

            if (IsPropertyChanged("SslHostName"))
                this.Section["SslHostName"] = sslHostName;
            
            if (IsPropertyChanged("TlsEnabled"))
                this.Section["TlsEnabled"] = tlsEnabled.ToString();
        }

        /// <summary>
        /// Builds the copy by assigning the listed private fields directly, bypassing the property
        /// setters and their UpdateProperty calls.
        /// </summary>
        public override object Clone()
        {
            DbConnectionConfig config = new DbConnectionConfig();

            config.type = this.type;
            config.server = this.server;
            config.useTrustedConnection = this.useTrustedConnection;
            config.userName = this.userName;
            config.tenant = this.tenant;
            config.hanaInstance = this.hanaInstance;
            config.sslHostName = this.sslHostName;
            return config;
        }

        #region private attributes

        /// <summary>
        /// Defaults for a fresh instance: MSSQL, no server or credentials, trusted connection off
        /// and TLS off.
        /// </summary>
        private DbServerType type = DbServerType.MSSQL;
        private string server = null;
        private bool useTrustedConnection = false;
        private string userName = null;
        private string password = null;
        private string tenant = string.Empty;
        private string sslHostName = string.Empty;
        private string hanaInstance = string.Empty;
        private bool tlsEnabled = false;
		private string keystore = string.Empty;
		private string tlsKey = string.Empty;
		#endregion
    }
}
