/*
 * Holds the server, port and credentials used to connect to the agent service, and loads them from
 * and saves them to a configuration section. ConfigToObject fills the fields and decrypts the user
 * name and password. ObjectToConfig writes back only the properties that IsPropertyChanged
 * reports, and encrypts the credentials. The port is kept as a string and copied to and from the
 * section without parsing.
 */
using System;

using BELTARIA.Agent.Common.Utilities.Inheritance;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public class RspAgentServiceConnectionConfig : ConfigEntity
	{
        public string Server
        {
            get { return this.server; }
            set { UpdateProperty("server", value); }
        }

        public string Port
        {
            get { return this.port; }
            set { UpdateProperty("port", value); }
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

        protected override string ConfigName
        {
            get { return "System"; }
        }

        protected override string ConfigSectionName
        {
            get { return "RspAgentServiceConnection"; }
        }

        protected override string ConfigPrefixName
        {
            get { return "RSP.Agent.Common"; }
        }

        protected override void ConfigToObject()
        {
           this.server = this.Section["Server"];
            this.port = this.Section["Port"];
            // A User ID that decrypts to null or empty is taken as stored, so a plain-text user
            // name still loads; the password is always passed through Decrypt.
            var decryptedUsername = ProtectedDataCryptographer.Decrypt(this.Section["User ID"]);
            userName = string.IsNullOrEmpty(decryptedUsername) ? this.Section["User ID"] : decryptedUsername;
            password = ProtectedDataCryptographer.Decrypt(this.Section["Password"]);
        }

        protected override void ObjectToConfig()
        {
            if (IsPropertyChanged("Server"))
                this.Section["Server"] = server;

            // Port is written verbatim, so any text, whether or not it is a valid number, reaches
            // the section.
            if (IsPropertyChanged("Port"))
                this.Section["Port"] = port;

            // A null or empty user name is stored as an empty string rather than being encrypted.
            if (IsPropertyChanged("UserName"))
                this.Section["User ID"] = string.IsNullOrEmpty(this.userName) ? string.Empty : ProtectedDataCryptographer.Encrypt(userName);

            if (IsPropertyChanged("Password"))
                this.Section["Password"] = ProtectedDataCryptographer.Encrypt(password);
        }

        /// <summary>
        /// Unlike DbConnectionConfig, this copy includes the password; all four fields are assigned
        /// directly rather than through the setters.
        /// </summary>
        public override object Clone()
        {
            RspAgentServiceConnectionConfig config = new RspAgentServiceConnectionConfig();
            config.server = this.server;
            config.port = this.port;
            config.userName = this.userName;
            config.password = this.password;
            return config;
        }
        
        #region private attributes

        private string server = null;
        private string port = null;
        private string userName = null;
        private string password = null;
        
		#endregion
    }
}
