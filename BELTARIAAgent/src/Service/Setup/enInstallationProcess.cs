/*
 * Setup run kinds as uint values, where None (zero) is the default.
 */
namespace BELTARIA.Agent.Service.Setup
{
    public enum enInstallationProcess :uint
    {
        None        = 0x00,
        NewInstall  = 0x01,
        Upgrade     = 0x02
    }

}
