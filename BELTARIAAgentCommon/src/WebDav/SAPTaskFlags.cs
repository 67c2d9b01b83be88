/*
 * Values 0x1 and 0x2 are distinct bits, so they can be combined with | and tested with &.
 */
namespace BELTARIA.Agent.Common.WebDav
{
    public enum SAPTaskFlags
    {
        IsSchedulable = 0x1,
        IsPackage = 0x2,
    }
}
