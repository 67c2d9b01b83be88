/*
 * Holds the value-to-label tables that the console's combo boxes use. Each public static
 * dictionary maps an enum or bool value to a display string taken from GeneralResources. The
 * static constructor creates every dictionary once and then calls Refresh to fill them. Refresh
 * can be called again later: it empties and refills the same dictionary instances, so any code
 * holding a reference to a dictionary sees the new labels without needing to fetch it again.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.Utility
{
    public class ComboBoxUtility
    {
        #region Public data members

        /// <summary>
        /// These fields are public and writable. Refresh works on whatever instance each field
        /// holds at the time it runs.
        /// </summary>
        public static Dictionary<ApprovalType, String> ApprovalActions;
        public static Dictionary<DbServerType, String> DatabaseTypes;
        public static Dictionary<SmtpSecurityLevel, String> EmailSecurityLevels;
        public static Dictionary<DownloadAction, String> RSPDownloadActions;
        /// <summary>
        /// Uses the same DownloadAction enum as RSPDownloadActions but a different set of choices,
        /// so the two must be filled separately.
        /// </summary>
        public static Dictionary<DownloadAction, String> B1DownloadActions;
        public static Dictionary<RecurrenceType, String> RecurrenceTypes;
        public static Dictionary<TaskSourceType, String> TaskSourceTypes;
        public static Dictionary<SystemType, String> CompanyStatusTypes;
        /// <summary>
        /// Keyed by bool rather than an enum: true maps to the enabled label and false to the
        /// disabled label.
        /// </summary>
        public static Dictionary<Boolean, String> ImmediateExecTypes;
        public static Dictionary<AuthenticationType, String> SAPAuthenticationActions;
        public static Dictionary<AuthenticationType, String> PartnerAuthenticationActions;
        public static Dictionary<SmtpAuthenticationType, String> SmtpAuthenticationTypes;

        #endregion

        /// <summary>
        /// Every dictionary must exist before Refresh runs, because Refresh calls Clear and Add on
        /// each one directly.
        /// </summary>
        static ComboBoxUtility()
        {
            ApprovalActions = new Dictionary<ApprovalType, String>();
            DatabaseTypes = new Dictionary<DbServerType, String>();
            EmailSecurityLevels = new Dictionary<SmtpSecurityLevel, String>();
            RSPDownloadActions = new Dictionary<DownloadAction, String>();
            B1DownloadActions = new Dictionary<DownloadAction, String>();
            RecurrenceTypes = new Dictionary<RecurrenceType, String>();
            TaskSourceTypes = new Dictionary<TaskSourceType, String>();
            CompanyStatusTypes = new Dictionary<SystemType, String>();
            ImmediateExecTypes = new Dictionary<Boolean, String>();
            SAPAuthenticationActions = new Dictionary<AuthenticationType, String>();
            PartnerAuthenticationActions = new Dictionary<AuthenticationType, String>();
            SmtpAuthenticationTypes = new Dictionary<SmtpAuthenticationType, String>();
            Refresh();
        }

        #region Public methods

        /// <summary>
        /// Each table is cleared before it is filled. Dictionary.Add throws ArgumentException on a
        /// duplicate key, so without the Clear a second Refresh would fail on its first entry.
        /// Every label is read from GeneralResources again on each call.
        /// </summary>
        public static void Refresh()
        {
            //1. Approval options
            ApprovalActions.Clear();
            ApprovalActions.Add(ApprovalType.Auto, GeneralResources.Approval_Auto);
            ApprovalActions.Add(ApprovalType.Disabled, GeneralResources.Approval_Disabled);
            // The enum member is spelled "Mannual"; the displayed label comes from
            // Approval_Manual.
            ApprovalActions.Add(ApprovalType.Mannual, GeneralResources.Approval_Manual);

            //2. Database drivers
            DatabaseTypes.Clear();
            DatabaseTypes.Add(DbServerType.MSSQL, GeneralResources.DB_Type_MSSQL);
            DatabaseTypes.Add(DbServerType.HANA, GeneralResources.DB_Type_HANA);

            //3. Email security types
            EmailSecurityLevels.Clear();
            EmailSecurityLevels.Add(SmtpSecurityLevel.None, GeneralResources.Email_Sec_None);
            EmailSecurityLevels.Add(SmtpSecurityLevel.TLS, GeneralResources.Email_Sec_Tls);

            //4. Staging download Action
            RSPDownloadActions.Clear();
            // The staging set offers four actions: SendNotification, DownloadandSendNotification,
            // DownloadandUpdate and DoNothing.
            RSPDownloadActions.Add(DownloadAction.SendNotification, GeneralResources.PD_Action_Notify);
            RSPDownloadActions.Add(DownloadAction.DownloadandSendNotification, GeneralResources.PD_Action_DownAndNotify);
            RSPDownloadActions.Add(DownloadAction.DownloadandUpdate, GeneralResources.PD_Action_DownAndUpdate);
            RSPDownloadActions.Add(DownloadAction.DoNothing, GeneralResources.PD_Action_DoNothing);

            //5. B1 download Action
            B1DownloadActions.Clear();
            // The B1 set keeps SendNotification and DoNothing but replaces the two download
            // actions with the pretest actions.
            B1DownloadActions.Add(DownloadAction.SendNotification, GeneralResources.PD_Action_Notify);
            B1DownloadActions.Add(DownloadAction.PretestAndNotification, GeneralResources.PD_Action_PretestOnly);
            B1DownloadActions.Add(DownloadAction.PretestAndDownload, GeneralResources.PD_Action_PretestDownload);
            B1DownloadActions.Add(DownloadAction.DoNothing, GeneralResources.PD_Action_DoNothing);

            //6. Recurrent Types
            RecurrenceTypes.Clear();
            RecurrenceTypes.Add(RecurrenceType.Daily, GeneralResources.Schedule_Radio_Daily);
            // Disabled and None are separate keys with separate labels. Disabled reuses the
            // generic Boolean_Disabled label rather than a schedule label.
            RecurrenceTypes.Add(RecurrenceType.Disabled, GeneralResources.Boolean_Disabled);
            RecurrenceTypes.Add(RecurrenceType.Hourly, GeneralResources.Schedule_Radio_Hourly);
            RecurrenceTypes.Add(RecurrenceType.Monthly, GeneralResources.Schedule_Radio_Monthly);
            RecurrenceTypes.Add(RecurrenceType.None, GeneralResources.Schedule_Radio_None);
            RecurrenceTypes.Add(RecurrenceType.Weekly, GeneralResources.Schedule_Radio_Weekly);
            RecurrenceTypes.Add(RecurrenceType.Minutely, GeneralResources.Schedule_Radio_Minutely);

            //7. Task Source Types
            TaskSourceTypes.Clear();
            TaskSourceTypes.Add(TaskSourceType.BuiltIn, GeneralResources.Source_Default);
            TaskSourceTypes.Add(TaskSourceType.Backend, GeneralResources.Source_SAP);
            TaskSourceTypes.Add(TaskSourceType.Partner, GeneralResources.Source_Partner);
            TaskSourceTypes.Add(TaskSourceType.Import, GeneralResources.Source_Import);
            TaskSourceTypes.Add(TaskSourceType.Customized, GeneralResources.Source_Custom);

            //8.DB type
            CompanyStatusTypes.Clear();
            // Despite the "DB type" heading above, this table maps SystemType values and fills
            // CompanyStatusTypes.
            CompanyStatusTypes.Add(SystemType.Demo, GeneralResources.DbSystemType_Demo);
            CompanyStatusTypes.Add(SystemType.Testing, GeneralResources.DbSystemType_Testing);
            CompanyStatusTypes.Add(SystemType.Productive, GeneralResources.DbSystemType_Productive);
            CompanyStatusTypes.Add(SystemType.Nothing, GeneralResources.DbSystemType_Nothing);

            //9. Enable/Disable
            ImmediateExecTypes.Clear();
            ImmediateExecTypes.Add(true, GeneralResources.Boolean_Eabled);
            ImmediateExecTypes.Add(false, GeneralResources.Boolean_Disabled);

            //10. SAP authentication types: using password or certificate
            SAPAuthenticationActions.Clear();
            // The SAP and partner tables hold the same two entries but are separate instances, so
            // changing one does not affect the other.
            SAPAuthenticationActions.Add(AuthenticationType.Password, GeneralResources.Auth_Label_Password);
            SAPAuthenticationActions.Add(AuthenticationType.Certificate, GeneralResources.Auth_Label_Certificate);

            //11. Partner authentication types: using password or certificate
            PartnerAuthenticationActions.Clear();
            PartnerAuthenticationActions.Add(AuthenticationType.Password, GeneralResources.Auth_Label_Password);
            PartnerAuthenticationActions.Add(AuthenticationType.Certificate, GeneralResources.Auth_Label_Certificate);

            //12. Email SMTP authentication types: Basic or OAuth
            SmtpAuthenticationTypes.Clear();
            // Only Basic and OAuth2 are offered as SMTP authentication choices.
            SmtpAuthenticationTypes.Add(SmtpAuthenticationType.Basic, GeneralResources.Email_Basic_Authentication);
            SmtpAuthenticationTypes.Add(SmtpAuthenticationType.OAuth2, GeneralResources.Email_OAuth_Authentication);
        }

        #endregion
    }
}
