/*
 * SMTP transport security choice; None has value 0 and is therefore the default.
 */
namespace BELTARIA.Agent.Common.NetMail
{
    public enum SmtpSecurityLevel
    {
        None,
        SSL,
        TLS
    }
}
