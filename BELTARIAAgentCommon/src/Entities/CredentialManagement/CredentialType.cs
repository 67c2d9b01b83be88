/*
 * Credential kinds backed by uint, numbered implicitly from None at 0 to 4.
 */
namespace BELTARIA.Agent.Common.Entities.CredentialManagement
{
    public enum CredentialType : uint
    {
        None,
        Generic,
        DomainPassword,
        DomainCertificate,
        DomainVisiblePassword
    }
}
