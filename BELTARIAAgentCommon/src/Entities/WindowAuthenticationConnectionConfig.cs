/*
 * Holds a domain, user name and password and moves them between its fields and a configuration
 * section. Loading decrypts both credentials, and the user name falls back to its raw stored text
 * when decryption yields null or empty. Saving writes only the properties that IsPropertyChanged
 * reports and encrypts the credentials again. Clone copies all three fields.
 */
using System;

using BELTARIA.Agent.Common.Utilities.Inheritance;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public class WindowAuthenticationConnectionConfig : ConfigEntity
    {
        public string Domain
        {
            get { return this.domain; }
            set { UpdateProperty("domain", value); }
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
            get { return "WindowAuthenticationConnection"; }
        }

        protected override string ConfigPrefixName
        {
            get { return "RSP.Agent.Common"; }
        }

        protected override void ConfigToObject()
        {
            // The domain is kept as plain text; only the user name and password pass through
            // ProtectedDataCryptographer.
            this.domain = this.Section["Domain"];
            var decryptedUsername = ProtectedDataCryptographer.Decrypt(this.Section["User ID"]);
            userName = string.IsNullOrEmpty(decryptedUsername) ? this.Section["User ID"] : decryptedUsername;
            password = ProtectedDataCryptographer.Decrypt(this.Section["Password"]);
        }

        protected override void ObjectToConfig()
        {
            if (IsPropertyChanged("Domain"))
                this.Section["Domain"] = domain;

            // Null or empty user names are stored as an empty string; other values are encrypted.
            if (IsPropertyChanged("UserName"))
                this.Section["User ID"] = string.IsNullOrEmpty(this.userName) ? string.Empty : ProtectedDataCryptographer.Encrypt(userName);

            if (IsPropertyChanged("Password"))
                this.Section["Password"] = ProtectedDataCryptographer.Encrypt(password);
        }

        /// <summary>
        /// Fields are assigned directly rather than through the setters.
        /// </summary>
        public override object Clone()
        {
            WindowAuthenticationConnectionConfig config = new WindowAuthenticationConnectionConfig();
            config.domain = this.domain;
            config.userName = this.userName;
            config.password = this.password;
            return config;
        }

        #region private attributes

        private string domain = null;
        private string userName = null;
        private string password = null;

        #endregion
    }
}
