/*
 * Shared string constants for database names. The system and common names each come in two
 * spellings, and USE_RSP is a ready statement text that switches the connection to the RSP
 * database.
 */
namespace BELTARIA.Agent.Common.Utilities
{
    public static class DatabaseConstants
    {
        public const string SYSTEM_DATABASE_NAME = "master";
        public const string SYSTEM_DATABASE_NAME_HANA = "SYSTEM";
        public const string COMMON_DATABASE_NAME = "SBO-COMMON";
        public const string COMMON_DATABASE_NAME_HANA = "SBOCOMMON";
        public const string RSP_DATABASE_NAME = "RSP";
        public const string RSPStudio_Database_Name = "RSPSrv";
        public const string USE_RSP = "USE RSP";
    }
}
