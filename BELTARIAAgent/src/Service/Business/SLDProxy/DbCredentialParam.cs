/*
 * An internal holder for a user name, a password and a read-only flag; unlike the types beside it,
 * it carries no XML mapping attributes.
 */
using System;
using System.Xml.Serialization;
using System.Web;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    class DbCredentialParam
    {
        #region Properties
        public string UserName { get; set; }
        public string Password { get; set; }
        public Boolean Readonly { get; set; }
        #endregion Properties
    }
}
