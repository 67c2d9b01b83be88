/*
 * Public enum whose first three members take 0, 1 and 2, while Unknown is fixed at 128.
 */
namespace BELTARIA.Agent.Common.Utilities
{
    public enum B1Family
    {        
        b12007,
        b18_8,
        b19_0,
        Unknown=128
    }

}
