/*
 * Persistence scopes backed by uint, starting at 1 for Session, so 0 has no member.
 */
namespace BELTARIA.Agent.Common.Entities.CredentialManagement
{
    public enum PersistanceType : uint
    {
        Session = 1,
        LocalComputer,
        Enterprise
    }
}
