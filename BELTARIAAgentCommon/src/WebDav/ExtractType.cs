/*
 * Two-member enum: LIST is 0 and therefore the default, and SPECIFY is 1.
 */
namespace BELTARIA.Agent.Common.WebDav
{
    public enum ExtractType
    {
        LIST,
        SPECIFY
    }
}
