/*
 * Enum of configuration kinds with fixed integer values: database, WebDAV and reporting.
 */
namespace SyveTia
{
    public enum ConfigType : int
    {
        Database = 0,
        WebDAV = 1,
        Reporting = 2
    }
}
