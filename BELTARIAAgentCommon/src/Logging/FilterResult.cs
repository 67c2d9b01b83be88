/*
 * Internal two-value result: Ingore is the zero default and Continue is 1.
 */
namespace BELTARIA.Agent.Common.Logging
{
    enum FilterResult
    {
        Ingore = 0,
        Continue = 1
    }
}
