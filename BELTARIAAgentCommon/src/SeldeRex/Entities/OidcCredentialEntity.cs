/*
 * Maps the OidcCredential row: a client id, a key password, a store password and a JWT credential,
 * all string columns. The client id setter goes through UpdateProperty. The two passwords and the
 * JWT credential go through UpdateSensitiveProperty, so those three values take a separate
 * base-class path from the client id.
 */
namespace SeldeRex.Entities
{
    using System;
    using System.Data;
    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.ORMapping;

    [Serializable]
    [EntityMapping("[OidcCredential]")]
    public class OidcCredentialEntity : DBEntity
    {
        /// <summary>
        /// The field keeps its underscore, and the ClientId setter refers to it by the exact text
        /// "client_Id", not by the property name.
        /// </summary>
        private string client_Id = null;
        private string keyPassword = null;
        private string storePassword = null;
        private string jwtCredential = null;

        [PropertyMapping("[ClientId]", DbType.String)]
        public string ClientId
        {
            get
            {
                return this.client_Id;
            }

            set
            {
                this.UpdateProperty<string>("client_Id", value);
            }
        }

        [PropertyMapping("[KeyPassword]", DbType.String)]
        public string KeyPassword
        {
            get
            {
                return this.keyPassword;
            }

            set
            {
                // Secret values use UpdateSensitiveProperty rather than UpdateProperty.
                this.UpdateSensitiveProperty<string>("keyPassword", value);
            }
        }

        [PropertyMapping("[StorePassword]", DbType.String)]
        public string StorePassword
        {
            get
            {
                return this.storePassword;
            }

            set
            {
                this.UpdateSensitiveProperty<string>("storePassword", value);
            }
        }

        [PropertyMapping("[JwtCredential]", DbType.String)]
        public string JwtCredential
        {
            get
            {
                return this.jwtCredential;
            }

            set
            {
                this.UpdateSensitiveProperty<string>("jwtCredential", value);
            }
        }
    }
}
