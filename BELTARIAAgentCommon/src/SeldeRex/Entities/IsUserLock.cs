/*
 * User lock state: Active is 0 and Disabled is 1.
 */
namespace SeldeRex.Entities
{
    public enum IsUserLock
    {
        Active = 0,
        Disabled = 1,


    }

}
