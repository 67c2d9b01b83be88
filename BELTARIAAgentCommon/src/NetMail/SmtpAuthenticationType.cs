/*
 * Public choice between Basic and OAuth2 SMTP authentication; Basic is the zero default.
 */
namespace BELTARIA.Agent.Common.NetMail
{
    public enum SmtpAuthenticationType
    {
        Basic,
        OAuth2        
    }
}
