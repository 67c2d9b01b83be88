namespace BELTARIA.Agent.Console.Globalization {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class GeneralResources {

        /// <summary>
        ///   Looks up a localized string similar to Password:.
        /// </summary>
        public static string Logon_Label_Password {
            get {
                return ResourceManager.GetString("Logon_Label_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Username:.
        /// </summary>
        public static string Logon_Label_UserName {
            get {
                return ResourceManager.GetString("Logon_Label_UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logon to RSP Backend....
        /// </summary>
        public static string Logon_Title {
            get {
                return ResourceManager.GetString("Logon_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E&amp;xit.
        /// </summary>
        public static string Main_ContextMenu_Exit {
            get {
                return ResourceManager.GetString("Main_ContextMenu_Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string Main_ContextMenu_Help {
            get {
                return ResourceManager.GetString("Main_ContextMenu_Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logout.
        /// </summary>
        public static string Main_ContextMenu_Logout {
            get {
                return ResourceManager.GetString("Main_ContextMenu_Logout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Agent Console.
        /// </summary>
        public static string Main_ContextMenu_OpenConsole {
            get {
                return ResourceManager.GetString("Main_ContextMenu_OpenConsole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tools.
        /// </summary>
        public static string Main_ContextMenu_Tool {
            get {
                return ResourceManager.GetString("Main_ContextMenu_Tool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to connect to the database. Please verify the SQL database connection and reconfigure in File &gt; Configuration &gt; Connection if needed..
        /// </summary>
        public static string Main_Error_DbUnavailable {
            get {
                return ResourceManager.GetString("Main_Error_DbUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Management.
        /// </summary>
        public static string Main_Menu_BackupMngment {
            get {
                return ResourceManager.GetString("Main_Menu_BackupMngment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certificates.
        /// </summary>
        public static string Main_Menu_Certificates {
            get {
                return ResourceManager.GetString("Main_Menu_Certificates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration.
        /// </summary>
        public static string Main_Menu_Config {
            get {
                return ResourceManager.GetString("Main_Menu_Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accounts and delegates.
        /// </summary>
        public static string Main_Menu_ConfigAccounts {
            get {
                return ResourceManager.GetString("Main_Menu_ConfigAccounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Approval history.
        /// </summary>
        public static string Main_Menu_ConfigApprovals {
            get {
                return ResourceManager.GetString("Main_Menu_ConfigApprovals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup/Restore to and from repository.
        /// </summary>
        public static string Main_Menu_ConfigChannels {
            get {
                return ResourceManager.GetString("Main_Menu_ConfigChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection.
        /// </summary>
        public static string Main_Menu_ConfigConnection {
            get {
                return ResourceManager.GetString("Main_Menu_ConfigConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer update requests.
        /// </summary>
        public static string Main_Menu_ConfigCUR {
            get {
                return ResourceManager.GetString("Main_Menu_ConfigCUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        public static string Main_Menu_ConfigGeneral {
            get {
                return ResourceManager.GetString("Main_Menu_ConfigGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License server configuration.
        /// </summary>
        public static string Main_Menu_ConfigLicServer {
            get {
                return ResourceManager.GetString("Main_Menu_ConfigLicServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predecessor documentation.
        /// </summary>
        public static string Main_Menu_ConfigPD {
            get {
                return ResourceManager.GetString("Main_Menu_ConfigPD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage locations.
        /// </summary>
        public static string Main_Menu_ConfigStorage {
            get {
                return ResourceManager.GetString("Main_Menu_ConfigStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Edit.
        /// </summary>
        public static string Main_Menu_Edit {
            get {
                return ResourceManager.GetString("Main_Menu_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset agent to factory settings.
        /// </summary>
        public static string Main_Menu_Edit_Reset {
            get {
                return ResourceManager.GetString("Main_Menu_Edit_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;File.
        /// </summary>
        public static string Main_Menu_File {
            get {
                return ResourceManager.GetString("Main_Menu_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to He&amp;lp.
        /// </summary>
        public static string Main_Menu_Help {
            get {
                return ResourceManager.GetString("Main_Menu_Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About Agent Console.
        /// </summary>
        public static string Main_Menu_HelpAbout {
            get {
                return ResourceManager.GetString("Main_Menu_HelpAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string Main_Menu_HelpOnline {
            get {
                return ResourceManager.GetString("Main_Menu_HelpOnline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initialization WI&amp;zard....
        /// </summary>
        public static string Main_Menu_InitializationWizard {
            get {
                return ResourceManager.GetString("Main_Menu_InitializationWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License file management.
        /// </summary>
        public static string Main_Menu_LicFileMngment {
            get {
                return ResourceManager.GetString("Main_Menu_LicFileMngment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service management.
        /// </summary>
        public static string Main_Menu_ServiceMngment {
            get {
                return ResourceManager.GetString("Main_Menu_ServiceMngment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update signing certificate in database.
        /// </summary>
        public static string Main_Menu_SysImportCert {
            get {
                return ResourceManager.GetString("Main_Menu_SysImportCert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System.
        /// </summary>
        public static string Main_Menu_System {
            get {
                return ResourceManager.GetString("Main_Menu_System", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E&amp;xit.
        /// </summary>
        public static string Main_Menu_SystemExit {
            get {
                return ResourceManager.GetString("Main_Menu_SystemExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Approver certificate from bundle.
        /// </summary>
        public static string Main_Menu_SystemImporCer {
            get {
                return ResourceManager.GetString("Main_Menu_SystemImporCer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Customer certificate from bundle.
        /// </summary>
        public static string Main_Menu_SystemImporCur {
            get {
                return ResourceManager.GetString("Main_Menu_SystemImporCur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Customer signing certificate from bundle.
        /// </summary>
        public static string Main_Menu_SystemImporCus {
            get {
                return ResourceManager.GetString("Main_Menu_SystemImporCus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Engineering signing certificate from file.
        /// </summary>
        public static string Main_Menu_SystemImport {
            get {
                return ResourceManager.GetString("Main_Menu_SystemImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieve tasks from distribution location.
        /// </summary>
        public static string Main_Menu_SystemRetrieveTasks {
            get {
                return ResourceManager.GetString("Main_Menu_SystemRetrieveTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send result to RSP Backend for evaluation.
        /// </summary>
        public static string Main_Menu_SystemUploadResults {
            get {
                return ResourceManager.GetString("Main_Menu_SystemUploadResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Task.
        /// </summary>
        public static string Main_Menu_Task {
            get {
                return ResourceManager.GetString("Main_Menu_Task", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E&amp;xit.
        /// </summary>
        public static string Main_Menu_Task_Exit {
            get {
                return ResourceManager.GetString("Main_Menu_Task_Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a &amp;new task.
        /// </summary>
        public static string Main_Menu_Task_New {
            get {
                return ResourceManager.GetString("Main_Menu_Task_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Open task....
        /// </summary>
        public static string Main_Menu_Task_Open {
            get {
                return ResourceManager.GetString("Main_Menu_Task_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sa&amp;ve your task.
        /// </summary>
        public static string Main_Menu_Task_Save {
            get {
                return ResourceManager.GetString("Main_Menu_Task_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update this task in the database.
        /// </summary>
        public static string Main_Menu_Task_Update {
            get {
                return ResourceManager.GetString("Main_Menu_Task_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate task.
        /// </summary>
        public static string Main_Menu_TaskActivate {
            get {
                return ResourceManager.GetString("Main_Menu_TaskActivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Approve result.
        /// </summary>
        public static string Main_Menu_TaskApprove {
            get {
                return ResourceManager.GetString("Main_Menu_TaskApprove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task configuration.
        /// </summary>
        public static string Main_Menu_TaskConfig {
            get {
                return ResourceManager.GetString("Main_Menu_TaskConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivate Task.
        /// </summary>
        public static string Main_Menu_TaskDeactivate {
            get {
                return ResourceManager.GetString("Main_Menu_TaskDeactivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Execute.
        /// </summary>
        public static string Main_Menu_TaskExecute {
            get {
                return ResourceManager.GetString("Main_Menu_TaskExecute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reject result.
        /// </summary>
        public static string Main_Menu_TaskReject {
            get {
                return ResourceManager.GetString("Main_Menu_TaskReject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uninstall task.
        /// </summary>
        public static string Main_Menu_TaskUninstall {
            get {
                return ResourceManager.GetString("Main_Menu_TaskUninstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tools.
        /// </summary>
        public static string Main_Menu_Tool {
            get {
                return ResourceManager.GetString("Main_Menu_Tool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration.
        /// </summary>
        public static string Main_Menu_Tool_Configuration {
            get {
                return ResourceManager.GetString("Main_Menu_Tool_Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CustomerView.
        /// </summary>
        public static string Main_Menu_Tool_CustomerView {
            get {
                return ResourceManager.GetString("Main_Menu_Tool_CustomerView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Tasks From DB to RSP.
        /// </summary>
        public static string Main_Menu_Tool_ExportTaskToRSP {
            get {
                return ResourceManager.GetString("Main_Menu_Tool_ExportTaskToRSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Customer Specific Update Request.
        /// </summary>
        public static string Main_Menu_Tool_GenCustomSol {
            get {
                return ResourceManager.GetString("Main_Menu_Tool_GenCustomSol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Security Code.
        /// </summary>
        public static string Main_Menu_Tool_GenSecCode {
            get {
                return ResourceManager.GetString("Main_Menu_Tool_GenSecCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CUR-IO.
        /// </summary>
        public static string Main_Menu_Tool_ManageCustomers {
            get {
                return ResourceManager.GetString("Main_Menu_Tool_ManageCustomers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task-IO.
        /// </summary>
        public static string Main_Menu_Tool_ManageTasks {
            get {
                return ResourceManager.GetString("Main_Menu_Tool_ManageTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publish a task.
        /// </summary>
        public static string Main_Menu_Tool_PublishTask {
            get {
                return ResourceManager.GetString("Main_Menu_Tool_PublishTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore Tasks From DB.
        /// </summary>
        public static string Main_Menu_Tool_RestrTasksFrmDb {
            get {
                return ResourceManager.GetString("Main_Menu_Tool_RestrTasksFrmDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release Customer Specific Update Request.
        /// </summary>
        public static string Main_Menu_Tool_RlsCustSol {
            get {
                return ResourceManager.GetString("Main_Menu_Tool_RlsCustSol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Viewer and Editor.
        /// </summary>
        public static string Main_Menu_Tool_TaskView {
            get {
                return ResourceManager.GetString("Main_Menu_Tool_TaskView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;View.
        /// </summary>
        public static string Main_Menu_View {
            get {
                return ResourceManager.GetString("Main_Menu_View", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active tasks.
        /// </summary>
        public static string Main_Menu_ViewActiveTasks {
            get {
                return ResourceManager.GetString("Main_Menu_ViewActiveTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All results.
        /// </summary>
        public static string Main_Menu_ViewAllResults {
            get {
                return ResourceManager.GetString("Main_Menu_ViewAllResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inactive tasks.
        /// </summary>
        public static string Main_Menu_ViewInactiveTasks {
            get {
                return ResourceManager.GetString("Main_Menu_ViewInactiveTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incoming tasks.
        /// </summary>
        public static string Main_Menu_ViewIncomingTasks {
            get {
                return ResourceManager.GetString("Main_Menu_ViewIncomingTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outbox.
        /// </summary>
        public static string Main_Menu_ViewOutbox {
            get {
                return ResourceManager.GetString("Main_Menu_ViewOutbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rejected results.
        /// </summary>
        public static string Main_Menu_ViewRejectedResults {
            get {
                return ResourceManager.GetString("Main_Menu_ViewRejectedResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rejected tasks.
        /// </summary>
        public static string Main_Menu_ViewRejectedTasks {
            get {
                return ResourceManager.GetString("Main_Menu_ViewRejectedTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results to be checked.
        /// </summary>
        public static string Main_Menu_ViewTBCResults {
            get {
                return ResourceManager.GetString("Main_Menu_ViewTBCResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uninstalled tasks.
        /// </summary>
        public static string Main_Menu_ViewUninstalledTasks {
            get {
                return ResourceManager.GetString("Main_Menu_ViewUninstalledTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploaded results.
        /// </summary>
        public static string Main_Menu_ViewUploadedResults {
            get {
                return ResourceManager.GetString("Main_Menu_ViewUploadedResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation successful.
        ///
        ///Please use the Agent Console to review the results and upload them to the RSP Backend..
        /// </summary>
        public static string Main_Notif_BalloonText {
            get {
                return ResourceManager.GetString("Main_Notif_BalloonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Done.
        /// </summary>
        public static string Main_Notif_Text {
            get {
                return ResourceManager.GetString("Main_Notif_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Help.
        /// </summary>
        public static string Main_ToolBar_Help_ToolTip {
            get {
                return ResourceManager.GetString("Main_ToolBar_Help_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create new task.
        /// </summary>
        public static string Main_ToolBar_NewTask_ToolTip {
            get {
                return ResourceManager.GetString("Main_ToolBar_NewTask_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open existing task.
        /// </summary>
        public static string Main_ToolBar_OpenTask_ToolTip {
            get {
                return ResourceManager.GetString("Main_ToolBar_OpenTask_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save current task to database and file.
        /// </summary>
        public static string Main_ToolBar_SaveTask_ToolTip {
            get {
                return ResourceManager.GetString("Main_ToolBar_SaveTask_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address.
        /// </summary>
        public static string Manage_RSPConn_Col_Address {
            get {
                return ResourceManager.GetString("Manage_RSPConn_Col_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Manage_RSPConn_Col_Name {
            get {
                return ResourceManager.GetString("Manage_RSPConn_Col_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port.
        /// </summary>
        public static string Manage_RSPConn_Col_Port {
            get {
                return ResourceManager.GetString("Manage_RSPConn_Col_Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration.
        /// </summary>
        public static string Manage_RSPConn_Title {
            get {
                return ResourceManager.GetString("Manage_RSPConn_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Name length must be smaller than 32! The Task Name you input is too long.
        /// </summary>
        public static string MessagBox_TaskNameLength {
            get {
                return ResourceManager.GetString("MessagBox_TaskNameLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current info step  cann&apos;t be deleted.
        /// </summary>
        public static string MESSAGE_CANTDELCURINFOSTEP {
            get {
                return ResourceManager.GetString("MESSAGE_CANTDELCURINFOSTEP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Condition parameter already exist for this Install element type.
        /// </summary>
        public static string MESSAGE_CONDITIONEXIST {
            get {
                return ResourceManager.GetString("MESSAGE_CONDITIONEXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected Database does not exist.
        ///
        ///Do you want to create it?.
        /// </summary>
        public static string Message_Confirm_NewSAPBackend {
            get {
                return ResourceManager.GetString("Message_Confirm_NewSAPBackend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete this step?.
        /// </summary>
        public static string MESSAGE_CONFIRMDELETESTEP {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRMDELETESTEP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database Error.
        /// </summary>
        public static string MESSAGE_DATABASE_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_DATABASE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An SAP Database can have max. 8 letters.
        ///
        ///The Security Code must be unique per Edition.
        ///
        ///The combination EDU-NO must be unique per Establishment.
        ///
        ///The combination INS-NO must be unique per  Installation.
        ///.
        /// </summary>
        public static string MESSAGE_DBNAMEEXIST {
            get {
                return ResourceManager.GetString("MESSAGE_DBNAMEEXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Don&apos;t show again.
        /// </summary>
        public static string Message_DontShowAgain {
            get {
                return ResourceManager.GetString("Message_DontShowAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please specify a valid SAP Backend, Security Code, EDU-NO and INS-NO of the selected Customer..
        /// </summary>
        public static string MESSAGE_FILLSYSNOINSNO {
            get {
                return ResourceManager.GetString("MESSAGE_FILLSYSNOINSNO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Description contains forbidden keywords.
        ///Please rephrase the description.
        /// </summary>
        public static string MESSAGE_FORBIDDEN_KEYWORD {
            get {
                return ResourceManager.GetString("MESSAGE_FORBIDDEN_KEYWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string Message_FormTitle {
            get {
                return ResourceManager.GetString("Message_FormTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Input.
        /// </summary>
        public static string MESSAGE_INVALIDINPUT {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDINPUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid parameter name.
        /// </summary>
        public static string MESSAGE_INVALIDPARAMETERNAME {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDPARAMETERNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid parameter value.
        /// </summary>
        public static string MESSAGE_INVALIDPARAMETERVALUE {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDPARAMETERVALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid step description.
        /// </summary>
        public static string MESSAGE_INVALIDSTEPDESCRIPTION {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDSTEPDESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid group name.
        /// </summary>
        public static string MESSAGE_INVALIDSTEPGROUP {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDSTEPGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid step name.
        /// </summary>
        public static string MESSAGE_INVALIDSTEPNAME {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDSTEPNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid subtype, subtype text can not be blank.
        /// </summary>
        public static string MESSAGE_INVALIDSUBTYPE {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDSUBTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Task Description.
        /// </summary>
        public static string MESSAGE_INVALIDTASKDESCRIPTION {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDTASKDESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Version. It can&apos;t contain any spaces.
        /// </summary>
        public static string MESSAGE_INVALIDVERSION {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDVERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid version number.
        /// </summary>
        public static string MESSAGE_INVALIDVERSIONNUM {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDVERSIONNUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mandatory parameter/s missing. (e.g. check step parameters where paramter &apos;enabled&apos; is missing).
        /// </summary>
        public static string MESSAGE_MANDATORY_MISSING {
            get {
                return ResourceManager.GetString("MESSAGE_MANDATORY_MISSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please Select a Backend.
        /// </summary>
        public static string MESSAGE_MISSING_DB {
            get {
                return ResourceManager.GetString("MESSAGE_MISSING_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot update the current task.
        /// </summary>
        public static string MESSAGE_NEWTASKFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_NEWTASKFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No tasks/CURs to update! Please select a Task/CUR in the tree view first and the use update button..
        /// </summary>
        public static string MESSAGE_NORECORDSELECT {
            get {
                return ResourceManager.GetString("MESSAGE_NORECORDSELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task view does not support current task category! We hope this feature to be added on the ergt; new releases.
        /// </summary>
        public static string MESSAGE_NOTSUPPORTCATEGORY {
            get {
                return ResourceManager.GetString("MESSAGE_NOTSUPPORTCATEGORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter name already exists.
        /// </summary>
        public static string MESSAGE_PARAMETERALREADYEXIST {
            get {
                return ResourceManager.GetString("MESSAGE_PARAMETERALREADYEXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter name must be specified.
        /// </summary>
        public static string MESSAGE_PARAMETERNAMEEMPTY {
            get {
                return ResourceManager.GetString("MESSAGE_PARAMETERNAMEEMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter name contains invalid characters.
        /// </summary>
        public static string MESSAGE_PARAMETERNAMEINVALID {
            get {
                return ResourceManager.GetString("MESSAGE_PARAMETERNAMEINVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter cannot be changed.
        /// </summary>
        public static string MESSAGE_PARAMETERNOCHANGE {
            get {
                return ResourceManager.GetString("MESSAGE_PARAMETERNOCHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter cannot be deleted.
        /// </summary>
        public static string MESSAGE_PARAMETERNODELETE {
            get {
                return ResourceManager.GetString("MESSAGE_PARAMETERNODELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release failed!.
        /// </summary>
        public static string MESSAGE_RELEASE_FAIL {
            get {
                return ResourceManager.GetString("MESSAGE_RELEASE_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release completed successfully.
        /// </summary>
        public static string MESSAGE_RELEASE_SUCCESS {
            get {
                return ResourceManager.GetString("MESSAGE_RELEASE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are about to republish the tasks/CURs currently displayed. Please note that by clicking on OK the tasks will be republished to all customers they are assigned/belong to. This could take some time..
        /// </summary>
        public static string MESSAGE_REPUBLISH {
            get {
                return ResourceManager.GetString("MESSAGE_REPUBLISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Republished displayed task/CURs failed!.
        /// </summary>
        public static string MESSAGE_REPUBLISH_Failed {
            get {
                return ResourceManager.GetString("MESSAGE_REPUBLISH_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Republished displayed Tasks/CURs successfully..
        /// </summary>
        public static string MESSAGE_REPUBLISH_SUCCESS {
            get {
                return ResourceManager.GetString("MESSAGE_REPUBLISH_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Republish tasks.
        /// </summary>
        public static string MESSAGE_REPUBLISH_TITLE {
            get {
                return ResourceManager.GetString("MESSAGE_REPUBLISH_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task resource not found.
        /// </summary>
        public static string MESSAGE_RES_NOT_FOUND {
            get {
                return ResourceManager.GetString("MESSAGE_RES_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to parameters are reserved.
        /// </summary>
        public static string MESSAGE_RESERVEPARAMETERS {
            get {
                return ResourceManager.GetString("MESSAGE_RESERVEPARAMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Root cannot be deleted.
        /// </summary>
        public static string MESSAGE_ROOTCANNOTBEDELETE {
            get {
                return ResourceManager.GetString("MESSAGE_ROOTCANNOTBEDELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot save the current task.
        /// </summary>
        public static string MESSAGE_SAVETASKFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_SAVETASKFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task was saved successfully.
        /// </summary>
        public static string MESSAGE_SAVETASKSUCCESS {
            get {
                return ResourceManager.GetString("MESSAGE_SAVETASKSUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please note that published Tasks must not be modified under any circumstances. Changes would directly affect the update process of your RSP with serious consequences. Instead modify a copy of the task by using Tools-&gt;Stand-Alone-&gt;Open, Task-&gt;Create-Copy. Save the copy under a different name and modify this copy as needed. Be aware to rename the load module properly.&lt;br&gt;&lt;br&gt;For more information please refer to the Task-IO User Manual..
        /// </summary>
        public static string Message_SeeNote {
            get {
                return ResourceManager.GetString("Message_SeeNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Represented.
        /// </summary>
        public static string MESSAGE_SELECT_NOT_REPRESENTED {
            get {
                return ResourceManager.GetString("MESSAGE_SELECT_NOT_REPRESENTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step already exists.
        /// </summary>
        public static string MESSAGE_STEPALREADYEXIST {
            get {
                return ResourceManager.GetString("MESSAGE_STEPALREADYEXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step name must be specified.
        /// </summary>
        public static string MESSAGE_STEPNAMEEMPTY {
            get {
                return ResourceManager.GetString("MESSAGE_STEPNAMEEMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step cannot be changed.
        /// </summary>
        public static string MESSAGE_STEPNOCHANGE {
            get {
                return ResourceManager.GetString("MESSAGE_STEPNOCHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step cannot be deleted.
        /// </summary>
        public static string MESSAGE_STEPNODELETE {
            get {
                return ResourceManager.GetString("MESSAGE_STEPNODELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subtype already exists.
        /// </summary>
        public static string MESSAGE_SUBALREADYEXIST {
            get {
                return ResourceManager.GetString("MESSAGE_SUBALREADYEXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subtype name must be specified.
        /// </summary>
        public static string MESSAGE_SUBNAMEEMPTY {
            get {
                return ResourceManager.GetString("MESSAGE_SUBNAMEEMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to subtypes are using this subtype and cannot be deleted.
        /// </summary>
        public static string MESSAGE_SUBUSING {
            get {
                return ResourceManager.GetString("MESSAGE_SUBUSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sys No/Ins No does not exist!  &lt;br&gt;Please contact the person who sent you this file to get an order to change your data.
        /// </summary>
        public static string MESSAGE_SYSNUMBERNOTEXIST {
            get {
                return ResourceManager.GetString("MESSAGE_SYSNUMBERNOTEXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following task/CUR was assigned:.
        /// </summary>
        public static string MESSAGE_TASK_ASSIGNED {
            get {
                return ResourceManager.GetString("MESSAGE_TASK_ASSIGNED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Current task is invalid. Please validate the task before saving, then try again later..
        /// </summary>
        public static string MESSAGE_TASKCHANGED {
            get {
                return ResourceManager.GetString("MESSAGE_TASKCHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task description must be specified..
        /// </summary>
        public static string MESSAGE_TASKDESCRIPTIONEMPTY {
            get {
                return ResourceManager.GetString("MESSAGE_TASKDESCRIPTIONEMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task name must be specified.
        /// </summary>
        public static string MESSAGE_TASKNAMEEMPTY {
            get {
                return ResourceManager.GetString("MESSAGE_TASKNAMEEMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PC Name length must be smaller than 32! The PC Name you input is too long..
        /// </summary>
        public static string MESSAGE_UPDATEPCNAME {
            get {
                return ResourceManager.GetString("MESSAGE_UPDATEPCNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to version can not contain spaces!.
        /// </summary>
        public static string MESSAGE_VERSIONEMPTY {
            get {
                return ResourceManager.GetString("MESSAGE_VERSIONEMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target resource is locked..
        /// </summary>
        public static string MESSAGE_WEBDAV_LOCKED {
            get {
                return ResourceManager.GetString("MESSAGE_WEBDAV_LOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The WebDAV server is not configured.
        ///Please check your settings..
        /// </summary>
        public static string MESSAGE_WEBDAV_NOT_CONFIGURED {
            get {
                return ResourceManager.GetString("MESSAGE_WEBDAV_NOT_CONFIGURED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target resource was not found..
        /// </summary>
        public static string MESSAGE_WEBDAV_NOT_FOUND {
            get {
                return ResourceManager.GetString("MESSAGE_WEBDAV_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You don&apos;t have enough permissions to access the target resource..
        /// </summary>
        public static string MESSAGE_WEBDAV_NOTALLOWED {
            get {
                return ResourceManager.GetString("MESSAGE_WEBDAV_NOTALLOWED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to login into the WebDAV server.
        ///Please check the username and password..
        /// </summary>
        public static string MESSAGE_WEBDAV_UNAUTHORIZED {
            get {
                return ResourceManager.GetString("MESSAGE_WEBDAV_UNAUTHORIZED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assignment failed.
        /// </summary>
        public static string MessageBox_AssignFail {
            get {
                return ResourceManager.GetString("MessageBox_AssignFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assignment completed successfully.
        /// </summary>
        public static string MessageBox_AssignSuccess {
            get {
                return ResourceManager.GetString("MessageBox_AssignSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please note that the specified Customer records will be deleted, including corresponding tasks/CURs and task/CUR assignments.
        ///
        ///Do you want to proceed?.
        /// </summary>
        public static string MessageBox_DelCusInfo {
            get {
                return ResourceManager.GetString("MessageBox_DelCusInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please note that the selected tasks/CURs must not be deleted under any circumstances! Deleting a task/CUR cannot be reverted.
        ///
        ///Instead, please refer to the Task-IO/CUR-IO Manual on how to retire tasks/CURs..
        /// </summary>
        public static string MessageBox_DelTasks {
            get {
                return ResourceManager.GetString("MessageBox_DelTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name and Version cannot Contain Illegal Characters! All charactors listed here are not allowed:
        ///
        ///:,()*&amp;#@!$%^-+\/
        ///â€™;?&lt;&gt;&quot;.
        /// </summary>
        public static string MessageBox_IllegalChar {
            get {
                return ResourceManager.GetString("MessageBox_IllegalChar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Task Definition Files (*.xml)|*.xml|All CUR Files (*.xml)|*.xml|All Files (*.*)|*.*.
        /// </summary>
        public static string MessageBox_SaveFileType {
            get {
                return ResourceManager.GetString("MessageBox_SaveFileType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Definition File (*.rsp)|*.rsp|All files (*.*)|*.*.
        /// </summary>
        public static string MessageBox_SaveRSPFileType {
            get {
                return ResourceManager.GetString("MessageBox_SaveRSPFileType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving current task/CUR into database failed.
        /// </summary>
        public static string MessageBox_SaveTask_Fail {
            get {
                return ResourceManager.GetString("MessageBox_SaveTask_Fail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task/CUR was saved to database successfully.
        /// </summary>
        public static string MessageBox_SaveTask_Success {
            get {
                return ResourceManager.GetString("MessageBox_SaveTask_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Category selected! Please make sure to always select a Category before saving!.
        /// </summary>
        public static string MessageBox_SelectCategory {
            get {
                return ResourceManager.GetString("MessageBox_SelectCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmation.
        /// </summary>
        public static string MessageBox_Title_Confirmation {
            get {
                return ResourceManager.GetString("MessageBox_Title_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string MessageBox_Title_Error {
            get {
                return ResourceManager.GetString("MessageBox_Title_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string MessageBox_Title_Information {
            get {
                return ResourceManager.GetString("MessageBox_Title_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string MessageBox_Title_Warning {
            get {
                return ResourceManager.GetString("MessageBox_Title_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unassignment failed.
        /// </summary>
        public static string MessageBox_Unassign_Fail {
            get {
                return ResourceManager.GetString("MessageBox_Unassign_Fail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unassignment completed successfully.
        /// </summary>
        public static string MessageBox_Unassign_Success {
            get {
                return ResourceManager.GetString("MessageBox_Unassign_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Republish all tasks....
        /// </summary>
        public static string Meun_RepublicTasks {
            get {
                return ResourceManager.GetString("Meun_RepublicTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This field cannot be empty. For automatic update without proxy use value &apos;DEFAULT_MANUAL&apos;..
        /// </summary>
        public static string Mode_Not_Empty {
            get {
                return ResourceManager.GetString("Mode_Not_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The RSP Backup Files are still existing at the previous location. You can safely remove the folder.
        /// </summary>
        public static string Msg_AlsoDisableRSPBackups {
            get {
                return ResourceManager.GetString("Msg_AlsoDisableRSPBackups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation not supported by the active connection.
        /// </summary>
        public static string Msg_ConnAction_NotSupported {
            get {
                return ResourceManager.GetString("Msg_ConnAction_NotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter by.
        /// </summary>
        public static string Navi_FilterBy {
            get {
                return ResourceManager.GetString("Navi_FilterBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All categories.
        /// </summary>
        public static string Navi_FilterBy_Category {
            get {
                return ResourceManager.GetString("Navi_FilterBy_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All priorities.
        /// </summary>
        public static string Navi_FilterBy_Priority {
            get {
                return ResourceManager.GetString("Navi_FilterBy_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All statuses.
        /// </summary>
        public static string Navi_FilterBy_Status {
            get {
                return ResourceManager.GetString("Navi_FilterBy_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Accounts.
        /// </summary>
        public static string Navigator_Radio_Accounts {
            get {
                return ResourceManager.GetString("Navigator_Radio_Accounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Approval.
        /// </summary>
        public static string Navigator_Radio_Approval {
            get {
                return ResourceManager.GetString("Navigator_Radio_Approval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup.
        /// </summary>
        public static string Navigator_Radio_Backup {
            get {
                return ResourceManager.GetString("Navigator_Radio_Backup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Channels.
        /// </summary>
        public static string Navigator_Radio_Channels {
            get {
                return ResourceManager.GetString("Navigator_Radio_Channels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customers.
        /// </summary>
        public static string Navigator_Radio_Companies {
            get {
                return ResourceManager.GetString("Navigator_Radio_Companies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database Connections.
        /// </summary>
        public static string Navigator_Radio_Connection {
            get {
                return ResourceManager.GetString("Navigator_Radio_Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        public static string Navigator_Radio_General {
            get {
                return ResourceManager.GetString("Navigator_Radio_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Settings.
        /// </summary>
        public static string Navigator_Radio_License {
            get {
                return ResourceManager.GetString("Navigator_Radio_License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string Navigator_Radio_Reporting {
            get {
                return ResourceManager.GetString("Navigator_Radio_Reporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Sources.
        /// </summary>
        public static string Navigator_Radio_Updates {
            get {
                return ResourceManager.GetString("Navigator_Radio_Updates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload Destinations.
        /// </summary>
        public static string Navigator_Radio_Upload {
            get {
                return ResourceManager.GetString("Navigator_Radio_Upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WebDAV.
        /// </summary>
        public static string Navigator_Radio_WebDAV {
            get {
                return ResourceManager.GetString("Navigator_Radio_WebDAV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By category.
        /// </summary>
        public static string Navigator_Tab_ByCategory {
            get {
                return ResourceManager.GetString("Navigator_Tab_ByCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By priority.
        /// </summary>
        public static string Navigator_Tab_ByPriority {
            get {
                return ResourceManager.GetString("Navigator_Tab_ByPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By status.
        /// </summary>
        public static string Navigator_Tab_ByStatus {
            get {
                return ResourceManager.GetString("Navigator_Tab_ByStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration.
        /// </summary>
        public static string Navigator_Title_Config {
            get {
                return ResourceManager.GetString("Navigator_Title_Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overview.
        /// </summary>
        public static string Navigator_Title_Overview {
            get {
                return ResourceManager.GetString("Navigator_Title_Overview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        public static string Navigator_Title_Result {
            get {
                return ResourceManager.GetString("Navigator_Title_Result", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Management.
        /// </summary>
        public static string Navigator_Title_Task {
            get {
                return ResourceManager.GetString("Navigator_Title_Task", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create new task for the selected category..
        /// </summary>
        public static string NewTask_Category_Title {
            get {
                return ResourceManager.GetString("NewTask_Category_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create new Task.
        /// </summary>
        public static string NewTask_Title {
            get {
                return ResourceManager.GetString("NewTask_Title", resourceCulture);
            }
        }
    }
}
