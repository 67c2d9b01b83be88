/*
 * Holds string.Format templates that build task result XML and report text, plus fixed keys,
 * identifiers and limits. The task template takes the special-info, step and message pieces as
 * already formatted text. Result, Row and Column pieces nest inside Step, and Step nests inside
 * Task. Values go into the markup as given, so any XML escaping belongs to whoever formats them.
 */
using System;
using System.ServiceModel.Channels;

namespace BELTARIA.Agent.Common.Utilities
{
    public class CommonConstants
    {
        /// <summary>
        /// Takes seventeen arguments. {13} is a formatted special-info block and {15} the joined
        /// step elements. {16} sits inside the Task start tag right after Result, so it must be
        /// empty or begin with a space, as in ' Extra="x"'. Literal braces would need doubling
        /// because the text goes through string.Format.
        /// </summary>
        public const string CONST_TASK_RESULT = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<Task GUID=""{0}"" ReferredTaskID=""{1}"" Name=""{2}"" Category=""{3}"" TechnicalType=""{4}"" 
PublishDate=""{5}"" Priority=""{6}"" Status=""{7}"" Version=""{8}"" 
SystemNumber=""{9}"" RSPVersion=""{10}"" RSPBuildVersion=""{11}"" Result=""{12}""{16}>
   <SpecialInfo>
{13}
   </SpecialInfo>
   <Description>{14}</Description>	
   <Steps>
       {15}
   </Steps>
</Task>";

        /// <summary>
        /// The SPECIAL_INFO templates are element lists without a root element, shaped for the
        /// SpecialInfo slot {13} of CONST_TASK_RESULT.
        /// </summary>
        public const string CONST_SPECIAL_INFO_TASK =
    @"<BeginTime>{0}</BeginTime>
<EndTime>{1}</EndTime>
<ScheduleInfo>{2}</ScheduleInfo>
<Recurence>{3}</Recurence>
<LastReportUpload>{4}</LastReportUpload>
<GenerateTime>{5}</GenerateTime>";

        public const string CONST_SPECIAL_INFO_DATABASE_TASK =
     @"<CustomerName>{0}</CustomerName>
<DBName>{1}</DBName>
<B1Version>{2}</B1Version>
<DBVersion>{3}</DBVersion>
<InstallationNumber>{4}</InstallationNumber>
<HardwareKey>{5}</HardwareKey>
<SystemType>{6}</SystemType>
";

        public const string CONST_SPECIAL_INFO_SYSTEM_RECORDING_TASK =
     @"<CustomerName>{0}</CustomerName>
<DBName>{1}</DBName>
<B1Version>{2}</B1Version>
<DBVersion>{3}</DBVersion>
<InstallationNumber>{4}</InstallationNumber>
<HardwareKey>{5}</HardwareKey>
<LastReportUpload>{6}</LastReportUpload>
<RecordingFileName>{7}</RecordingFileName>
";

        public const string CONST_SPECIAL_INFO_CONTENT_UPLOAD_TASK =
   @"<InstallationNumber>{0}</InstallationNumber>
<IncidentNumber>{1}</IncidentNumber>
<IncidentUrl>{2}</IncidentUrl>
<BeginTime>{3}</BeginTime>
<EndTime>{4}</EndTime>
<GenerateTime>{5}</GenerateTime>
<DBName>{6}</DBName>
<SystemType>{7}</SystemType>";

        public const string CONST_SPECIAL_INFO_SIMPLEPOWERSHELL_TASK =
   @"<InstallationNumber>{0}</InstallationNumber>";


        /// <summary>
        /// Seven placeholders. {4} and {5} are attribute values, and {6} is raw inner markup placed
        /// between the Step tags.
        /// </summary>
        public const string CONST_STEP_RESULT =
            @"
<Step Name=""{0}"" Group=""{1}"" Type=""{2}"" Url=""{3}"" BeginTime=""{4}"" EndTime=""{5}"">    
	{6}
</Step>";

        public const string CONST_MSG_ROW = @"<Message>{0}</Message>";
        public const string CONST_MSG_OUTPUT_ROW = @"<Message IsOutput=""{0}"">{1}</Message>";


        /// <summary>
        /// Type is joined from a regular string literal, yet the constant expression still yields
        /// one compile-time string with Type="Data".
        /// </summary>
        public const string CONST_RESULT =
            @"
<Result Status=""{0}"" Type="+"\"Data\""+@">    
	{1}
</Result>";

        /// <summary>
        /// Four placeholders: status, rating, message text and affected row count. The IsOutput
        /// variant below adds the flag as {2} and shifts the rest by one.
        /// </summary>
        public const string CONST_MSG_RESULT =
            @"
<Result Status=""{0}"" Rating=""{1}"" Type=""Message"">
    <Message>{2}</Message>
    <AffectedRows>{3}</AffectedRows>
</Result>";

        public const string CONST_MSG_OUTPUT_RESULT =
            @"
<Result Status=""{0}"" Rating=""{1}"" Type=""Message"">
    <Message IsOutput=""{2}"">{3}</Message>
    <AffectedRows>{4}</AffectedRows>
</Result>";

        /// <summary>
        /// {0} is the row id and {1} takes raw inner markup, for example several formatted
        /// CONST_COLUMN_RESULT elements.
        /// </summary>
        public const string CONST_ROW_RESULT =
            @"
<Row Id=""{0}"">    
	{1}
</Row>";

        public const string CONST_COLUMN_RESULT = @"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>";

        public const string CONST_COLUMN_RESULT_DEFAULT_TYPE = "String";

        public const string CONST_SUCCESSFUL = "Successful";
        public const string CONST_FAILED = "Failed";

        public const string SPECIAL_RESULT_ID = "SpecialResultID";
        public const string HypeLink = "<a href=\"{0}\" >{1}</a>";

        public const string WCF_HEADER_CLIENT_IP = "ClientAddress";
        public const string WCF_HEADER_CLIENT_IP_NS = "rsp.wcf";

        public const int MIN_PASSWORD_LENGTH = 8;
        public const int MAX_PASSWORD_LENGTH = 150;
        public const int INITIAL_PASSWORD_EXPIRY = 30;
    }

    public class ReportConstants
    {
        /// <summary>
        /// The two backup templates produce aligned label lines. In the body, {2} is followed by "M
        /// Bytes", so the caller supplies the size already in that unit.
        /// </summary>
        public const string REPORT_BACKUP_HEADER = @"{0} to backup.
Database Name:{1}
Backup Path:  {2}";

        public const string REPORT_BACKUP_BODY = @"Begin At:     {0}
End At:       {1}
Backup Size:  {2}M Bytes";

        public const string REPORT_RESTORE_HEADER = @"{0} to restore.
Database Name:{1} .
Restored At: {2}";

        public const string REPORT_EXECUTION_FINISHED_DB_TASK = "Task {0}({1}) finished to execute in database [{2}] on {3}. {4}";
        public const string REPORT_EXECUTION_FINISHED_SYS_TASK = "System task {0}({1}) finished to execute on {2}. {3}";

        public const string REPORT_ALL_STEPS_SUCCEEDED = "All steps succeeded";
        public const string REPORT_ALL_STEPS_FAILED = "All steps failed";
        public const string REPORT_FINISHED_WITH_ERROR_STEPS = "All steps finished, but some steps failed";
        public const string REPORT_ALL_STEPS_CANCELLED = "The execution is cancelled";

        public const string REPORT_ALL_STEPS_ISSUEFOUND = "An issue is found";
        public const string REPORT_ALL_STEPS_ISSUEFIXED = "An issue is fixed";        
    }

    public class DefaultTaskConstants
    {
        /// <summary>
        /// Fixed identifiers kept as ten-digit strings whose leading zeros are significant, so they
        /// only match when compared as text.
        /// </summary>
        public const string SystemStatusTaskGuid = "0001290086";
        public const string BackupTaskGuid = "0001290069";
        public const string RestoreTaskGuid = "0001290022";
        public const string RetrieveTaskGuid = "0001290087";
        public const string UploadResultTaskGuid = "0001290093";
        public const string ResultMaintenaceTaskGuid = "0001290011";
        public const string ConfigTaskGuid = "0001223450";
        public const string PretestTaskGuid = "0001223455";
        public const string DatabaseBackupTask = "0000000001";
        public const string RunningTaskUpload = "0000000002";
        public const string RecordedScenarioUploadTask = "0002578688";
    }

    public class SpecialTaskParameters
    {
        public const string IsManualExec = "IsManualExec";
        public const string RepetitiveEnabled = "RepetitiveEnabled";

        public const string EmailOnlyIfIssueFound = "EmailOnlyIfIssueFound";
        public const string BackendOnlyIfIssueFound = "BackendOnlyIfIssueFound";
        public const string EmailOnlyIfResultChanged = "EmailOnlyIfResultChanged";
        public const string BackendOnlyIfResultChanged = "BackendOnlyIfResultChanged";

        public const string hc_result = "hc_result";

        public const string csp_customized = "sys.customized";
        public const string csp_systemNumber = "sys.systemnumber";
        public const string csp_installationNumber = "sys.installationnumber";
        public const string csp_incidentNumber = "sys.incidentnumber";
        public const string csp_incidentURL = "sys.incidenturl";
        public const string csp_consultants = "sys.consultants";
    }

    public class AlertMessageConstants
    {
        public const string NewBackendSysProperty = "sys.show_new_backend_alert";

        /// <summary>
        /// Only "1" after trimming counts as true: " 1 " gives true, while "true" or "0" give
        /// false. A null strVal throws NullReferenceException from Trim.
        /// </summary>
        public static void FromValue(string strVal, out bool val)
        {
            if (strVal.Trim() == "1")
                val = true;
            else
                val = false;
        }

        /// <summary>
        /// Inverse of FromValue: true becomes "1" and false "0", so ToValue followed by FromValue
        /// returns the original flag.
        /// </summary>
        public static string ToValue(bool val)
        {
            return val ? "1" : "0";
        }
    }

    public class TaskAssignmentConstants
    {
        public const string GENERIC_SYSTEM_NUMBER = "*";
        public const string AGENTLEVEL_SYSTEM_NUMBER_ANOTATION = "";
    }

    public class TaskPropertyConstants
    {
        public const string AP_INVOKE_LOCATION_PROPERTY_NAME = "corrective.AP.location";
        public const int AP_INVOKE_LOCATION_PROPERTY_VALUE_FROMAP = 0;
        public const int AP_INVOKE_LOCATION_PROPERTY_VALUE_BEFOREFIXING = 1;
        public const int AP_INVOKE_LOCATION_PROPERTY_VALUE_AFTERFIXING = 2;

        public const string IVI_PRECHECK_PROPERTY_NAME = "IVI.Precheck";
    }

    public class RecordingConstants
    {
        /// <summary>
        /// Drops the first three characters of str1 and the first two of str2, then joins the rest:
        /// "abcdef" and "xyz" give "defz". Substring throws ArgumentOutOfRangeException when str1
        /// has fewer than three characters or str2 fewer than two.
        /// </summary>
        public static string GeneratePasswordBase(string str1, string str2)
        {
            return str1.Substring(3) + str2.Substring(2);
        }
    }

    public class SLDOidcConstants
    {
        public const string CLIENT_ID_PREFIX = "b1-RSP-0000-Agent-";
        public const int PWD_LENGTH = 10;
        public const int PWD_NONALPHA_MIN = 1;
    }
}
