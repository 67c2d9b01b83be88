/*
 * Authentication methods, each with an upper-case Description text: PASSWORD for 0 and CERTIFICATE
 * for 1.
 */
using System;
using System.ComponentModel;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum AuthenticationType
    {
        [Description("PASSWORD")]
        Password = 0,
        [Description("CERTIFICATE")]
        Certificate = 1
    }
}
