/*
 * Shared constants for the agent: application names, size defaults, SQL Server backup type codes
 * and their descriptions, placeholder tokens for backup commands, labels used as keys in imported
 * XML, message templates that take a database name, step error messages, and the default TLS
 * protocol set. System.Net is imported only for SecurityProtocolType.
 */
using System.Net;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// Every member is a compile-time constant except NA, which is a public static field, so its
    /// value can be reassigned at runtime, unlike the others.
    /// </summary>
    public class RSPConstants
    {
        /// <summary>
        /// application name
        /// </summary>
        public const string APPLICATION_NAME = "remote support platform for SAP JalbeVio Agent";
        /// <summary>
        /// Short form of the application name above.
        /// </summary>
        public const string APPLICATION_SHORT_NAME = "RSP";

        /// <summary>
        /// default max of the result rejection
        /// </summary>
        public const int RejectedResultMaxSizeDefault = 10;

        /// <summary>
        /// default percentage of max size to free
        /// </summary>
        public const int DefaultPercentageOfMaxSizeToFree = 30;

        /// <summary>
        /// megabyte convertion value
        /// </summary>
        public const int MEGABYTE = 1024*1024;

        /// <summary>
        /// defines no size limitation
        /// </summary>
        public const long NO_SIZE_LIMITATION = 0;

        /// <summary>
        /// Email server parameters
        /// </summary>
        public const string MAIL_SEPARATOR = ";";
     
     
        /// <summary>
        /// SQLServer Backup Name
        /// </summary>
        public const string SQL_BACKUP_NAME = "RSP Backup";
        /// <summary>
        /// Backup set name distinct from SQL_BACKUP_NAME, so backups taken for a restore carry a
        /// different name.
        /// </summary>
        public const string SQL_BACKUP_NAME_FOR_RESTORE = "RSP Backup For Restore";
        
        /// <summary>
        /// SQLServer Backup Type
        /// </summary>
        public const string SQL_BACKUP_TYPE_FULL = "D";
        public const string SQL_BACKUP_TYPE_DIFFERENTIAL = "I";
        public const string SQL_BACKUP_TYPE_TRANSACTION_LOG = "L";

        /// <summary>
        /// SQLServer Backup Type Description
        /// </summary>
        public const string SQL_BACKUP_TYPE_FULL_DESC = "Full";
        /// <summary>
        /// Each description pairs with the type code of the same kind above; the transaction log
        /// one uses an underscore rather than a space.
        /// </summary>
        public const string SQL_BACKUP_TYPE_DIFFERENTIAL_DESC = "Differential";
        public const string SQL_BACKUP_TYPE_TRANSACTION_LOG_DESC = "Transaction_Log";

        /// <summary>
        /// Backup Commands - Backup Path
        /// </summary>
        public const string BACKUP_PARAMETER_DATABASE_NAME = "${database_name}";
        /// <summary>
        /// Tokens in ${name} form stand for values to be filled into backup command text; each is a
        /// literal string, with its mixed casing exactly as written.
        /// </summary>
        public const string BACKUP_PARAMETER_FULL_PATH = "${backup_file_fullpath}";
        public const string BACKUP_PARAMETER_BACKUP_NAME = "${backup_name}";
        public const string BACKUP_PARAMETER_POSITION = "${position}";
        public const string BACKUP_PARAMETER_PASSWORD = "${backup_Password}";
        public const string BACKUP_PARAMETER_USERNAME = "${backup_Username}";
        public const string BACKUP_PARAMETER_DRIVE = "${backup_drive}";

        /// <summary>
        /// Special keys in Importing XML
        /// </summary>
        public const string CONST_B1_VERSION = "SAP JalbeVio software version";
        /// <summary>
        /// As the section comment says, these strings act as keys rather than display text, so each
        /// must stay spelled exactly as it is here.
        /// </summary>
        public const string CONST_RSP_VERSION = "RSP Version";
        public const string CONST_DB_INFO = "Database Information";
        public const string CONST_DB_RELEASE = "Database Release";
        public const string CONST_DB_TYPE = "System Database Type";
        public const string CONST_DB_VERSION = "System Database Version";
        public const string CONST_DB_NAME = "Database Name";
        public const string CONST_COMMON_OR_COMPANY_DB = "Common or Compnay DB";
        public const string CONST_DB_PATH = "Database Full Path";
        public const string CONST_DB_SIZE = "Database Size [MB]";
        /// <summary>
        /// Matches the column label that follows the database size.
        /// </summary>
        public const string CONST_DB_GROWTH_PERC = "Delta Growth [%]"; // fixed gap with database size 
        public const string CONST_DB_RECOVERY_MODEL = "Recovery Model";
        public const string CONST_PRODUCT = "Product";
        /// <summary>
        /// These three values are the recovery model names SQL Server reports: SIMPLE, FULL and
        /// BULK_LOGGED.
        /// </summary>
        public const string CONST_DB_SIMPLE_RECOVERY_MODEL = "SIMPLE";
        public const string CONST_DB_FULL_RECOVERY_MODEL = "FULL";
        public const string CONST_DB_BULK_LOGGED_RECOVERY_MODEL = "BULK_LOGGED";

        /// <summary>
        /// Section label for company database backup statistics, followed by its start, finish and
        /// size fields.
        /// </summary>
        public const string CONST_CMP_BACKUP = "Company Database Backup Statistic";
        public const string CONST_CMP_BACK_START_DATE = "Backup Start Date";
        public const string CONST_CMP_BACK_FINI_DATE = "Backup Finish Date";
        public const string CONST_CMP_BACK_SIZE = "Backup Size [MB]";

        /// <summary>
        /// Field names of a log item: key, computer name, date, size and file.
        /// </summary>
        public const string CONST_B1_LOGITEM_ID = "LogKey";
        public const string CONST_B1_LOGITEM_PCNAME = "CompName";
        public const string CONST_B1_LOGITEM_LOGDATE = "LogDate";
        public const string CONST_B1_LOGITEM_LOGSIZE = "LogSize";
        public const string CONST_B1_LOGITEM_LOGFILE = "LogFile";

        public const string MSSQL_B1_SOLUTIONPACKAGE_KEY = "*&^as???d9*&2?a!@#4B4?";

        // company history #Version 4.0 SR5
        public const string COMPANY_HISTORY_PATTERN = @"
([\s]+)?(New([\s]+)Company|Upgrading)([\s]+)?Process;
([\s]+)?(?<TYPE>Creation|Upgrade)([\s]+)?Date:([\s]+)?(?<DATE>[\d,/]+);
([\s]+)?Build([\s]+)?(?<BUILD>[\d]+)([\s]+)?(;)?
(([\s]+)?PL:([\s]+)?(?<PATCHLEVEL>[\d]+)([\s]+)?(;)?)?
((([\s]+)?Algorithm([\s]+)?(?<ALGORITHM>[\d]+)([\s]+)?)?)?
--
";

        // Addon Information
        public const string CONST_INSTALLED_ADDONS = "Installed AddOns";
        /// <summary>
        /// Labels for the installed add-ons section and the fields of each add-on; CONST_VERSION is
        /// the plain word Version.
        /// </summary>
        public const string CONST_ADDON_NAME = "AddOn Name";
        public const string CONST_ADDON_ID = "AddOn ID";
        public const string CONST_NAME_SPACE= "Name Space";
        public const string CONST_VERSION= "Version";

        // Customer Information
        public const string CONST_CUSTOMER_INFO = "Customer Information";
        /// <summary>
        /// Customer section labels; several items have two forms, a readable label and an
        /// upper-case key, such as System Number and SYSTEM-NR, or Installation Number and INSTNO.
        /// </summary>
        public const string CONST_CUSTOMER_NAME = "Customer Name";
        public const string CONST_CUSTOMER_ADDRESS = "Customer Address";
        public const string CONST_HARDWARE_KEY = "HARDWARE-KEY";
        public const string CONST_INSTALLTION_NUMBER = "Installation Number";
        public const string CONST_INST_NO = "INSTNO";
        public const string CONST_SYSTEM_NUMBER_EX = "System Number";
        public const string CONST_SYSTEM_NUMBER = "SYSTEM-NR";

        /// <summary>
        /// Database and Server Information
        /// </summary>
        public const string UPDATE_FLAG_SET = "Update of [{0}] database is necessary.";
        /// <summary>
        /// Each template has one {0} slot for a database name, for use with string.Format; for
        /// example, formatting with "DB1" gives "Database [DB1] updated.".
        /// </summary>
        public const string UPDATE_FLAG_RESET = "Database [{0}] updated.";
        public const string UPDATE_FLAG_EXIST = "The issue has been detected on database [{0}].";
        public const string UPDATE_FLAG_NO_ISSUE = "Update of [{0}] database is not necessary.";

        // NA
        public static string NA = "N/A";

        /// <summary>
        /// Text for a general step failure, kept apart from the parameter-specific message that
        /// follows.
        /// </summary>
        public const string STEP_EXCEPTION_GENERAL = "General step exception";
        public const string STEP_EXCEPTION_PARAMETER = "Invalid step parameter";

        // TLS
        public const SecurityProtocolType DefaultSecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12; // For .NET framework <v4.7 Tls12 doesn't included by default
    }

}
