/*
 * Internal severity order Debug < Info < Warning < Error, with Audit = 1001 ranking above all of
 * them in numeric comparisons.
 */
namespace BELTARIA.Agent.Common.Logging
{
    internal enum LogLevel
    {        
        Debug = 0,        
        Info = 1,        
        Warning=2,        
        Error=3,
        Audit = 1001
    }
}
