namespace BELTARIA.Agent.Console.Globalization {
    using System;
    
    
    public partial class GeneralResources {
        
        public static string Empty_Instance_Error {
            get {
                return ResourceManager.GetString("Empty_Instance_Error", resourceCulture);
            }
        }
        
        public static string Empty_Password_Error {
            get {
                return ResourceManager.GetString("Empty_Password_Error", resourceCulture);
            }
        }
        
        public static string Empty_Server_Error {
            get {
                return ResourceManager.GetString("Empty_Server_Error", resourceCulture);
            }
        }
        
        public static string Empty_User_Error {
            get {
                return ResourceManager.GetString("Empty_User_Error", resourceCulture);
            }
        }
        
        public static string Enable_Compression {
            get {
                return ResourceManager.GetString("Enable_Compression", resourceCulture);
            }
        }
        
        public static string Enter_Component {
            get {
                return ResourceManager.GetString("Enter_Component", resourceCulture);
            }
        }
        
        public static string Enter_Fast_Key {
            get {
                return ResourceManager.GetString("Enter_Fast_Key", resourceCulture);
            }
        }
        
        public static string Enter_Note_Url {
            get {
                return ResourceManager.GetString("Enter_Note_Url", resourceCulture);
            }
        }
        
        public static string Enter_Sap_Note {
            get {
                return ResourceManager.GetString("Enter_Sap_Note", resourceCulture);
            }
        }
        
        public static string Enter_System_Number {
            get {
                return ResourceManager.GetString("Enter_System_Number", resourceCulture);
            }
        }
        
        public static string Enter_Total_Size {
            get {
                return ResourceManager.GetString("Enter_Total_Size", resourceCulture);
            }
        }
        
        public static string Enter_Version {
            get {
                return ResourceManager.GetString("Enter_Version", resourceCulture);
            }
        }
        
        public static string Enter_VersionNumber {
            get {
                return ResourceManager.GetString("Enter_VersionNumber", resourceCulture);
            }
        }
        
        public static string Error_FileNotFound {
            get {
                return ResourceManager.GetString("Error_FileNotFound", resourceCulture);
            }
        }
        
        public static string Error_SysTaskFailure {
            get {
                return ResourceManager.GetString("Error_SysTaskFailure", resourceCulture);
            }
        }
        
        public static string ExitReportingService {
            get {
                return ResourceManager.GetString("ExitReportingService", resourceCulture);
            }
        }
        
        public static string File_Location_Local {
            get {
                return ResourceManager.GetString("File_Location_Local", resourceCulture);
            }
        }
        
        public static string File_Location_Server {
            get {
                return ResourceManager.GetString("File_Location_Server", resourceCulture);
            }
        }
        
        public static string File_Not_Found {
            get {
                return ResourceManager.GetString("File_Not_Found", resourceCulture);
            }
        }
        
        public static string FileFilter_AllFiles {
            get {
                return ResourceManager.GetString("FileFilter_AllFiles", resourceCulture);
            }
        }
        
        public static string FileFilter_XmlFiles {
            get {
                return ResourceManager.GetString("FileFilter_XmlFiles", resourceCulture);
            }
        }
        
        public static string FolderBrowser_Description {
            get {
                return ResourceManager.GetString("FolderBrowser_Description", resourceCulture);
            }
        }
        
        public static string Form_Title_AddB1Logs {
            get {
                return ResourceManager.GetString("Form_Title_AddB1Logs", resourceCulture);
            }
        }
        
        public static string Format_Size_Byte {
            get {
                return ResourceManager.GetString("Format_Size_Byte", resourceCulture);
            }
        }
        
        public static string Format_Size_Giga {
            get {
                return ResourceManager.GetString("Format_Size_Giga", resourceCulture);
            }
        }
        
        public static string Format_Size_Kilo {
            get {
                return ResourceManager.GetString("Format_Size_Kilo", resourceCulture);
            }
        }
        
        public static string Format_Size_Mega {
            get {
                return ResourceManager.GetString("Format_Size_Mega", resourceCulture);
            }
        }
        
        public static string FullBackup_Checkbox {
            get {
                return ResourceManager.GetString("FullBackup_Checkbox", resourceCulture);
            }
        }
        
        public static string General_Check_Default_Proxy {
            get {
                return ResourceManager.GetString("General_Check_Default_Proxy", resourceCulture);
            }
        }
        
        public static string General_Check_Notification {
            get {
                return ResourceManager.GetString("General_Check_Notification", resourceCulture);
            }
        }
        
        public static string General_Check_Proxy {
            get {
                return ResourceManager.GetString("General_Check_Proxy", resourceCulture);
            }
        }
        
        public static string General_Error {
            get {
                return ResourceManager.GetString("General_Error", resourceCulture);
            }
        }
        
        public static string General_Error_InitConsole {
            get {
                return ResourceManager.GetString("General_Error_InitConsole", resourceCulture);
            }
        }
        
        public static string General_Error_UnknownError {
            get {
                return ResourceManager.GetString("General_Error_UnknownError", resourceCulture);
            }
        }
        
        public static string General_Label_FlowDirection {
            get {
                return ResourceManager.GetString("General_Label_FlowDirection", resourceCulture);
            }
        }
        
        public static string General_Label_Language {
            get {
                return ResourceManager.GetString("General_Label_Language", resourceCulture);
            }
        }
        
        public static string General_Label_Password {
            get {
                return ResourceManager.GetString("General_Label_Password", resourceCulture);
            }
        }
        
        public static string General_Label_ProxyPort {
            get {
                return ResourceManager.GetString("General_Label_ProxyPort", resourceCulture);
            }
        }
        
        public static string General_Label_ProxyServer {
            get {
                return ResourceManager.GetString("General_Label_ProxyServer", resourceCulture);
            }
        }
        
        public static string General_Label_UserName {
            get {
                return ResourceManager.GetString("General_Label_UserName", resourceCulture);
            }
        }
        
        public static string General_Text_All {
            get {
                return ResourceManager.GetString("General_Text_All", resourceCulture);
            }
        }
        
        public static string General_Text_Available {
            get {
                return ResourceManager.GetString("General_Text_Available", resourceCulture);
            }
        }
        
        public static string General_Text_Default {
            get {
                return ResourceManager.GetString("General_Text_Default", resourceCulture);
            }
        }
        
        public static string General_Text_NotAvailable {
            get {
                return ResourceManager.GetString("General_Text_NotAvailable", resourceCulture);
            }
        }
        
        public static string General_Text_NotFound {
            get {
                return ResourceManager.GetString("General_Text_NotFound", resourceCulture);
            }
        }
        
        public static string General_Text_Specific {
            get {
                return ResourceManager.GetString("General_Text_Specific", resourceCulture);
            }
        }
        
        public static string General_Wizard_ExitMessage {
            get {
                return ResourceManager.GetString("General_Wizard_ExitMessage", resourceCulture);
            }
        }
        
        public static string Healing_Column_AppName {
            get {
                return ResourceManager.GetString("Healing_Column_AppName", resourceCulture);
            }
        }
        
        public static string Healing_Column_CorruptDesc {
            get {
                return ResourceManager.GetString("Healing_Column_CorruptDesc", resourceCulture);
            }
        }
        
        public static string Healing_Column_CorruptHistory {
            get {
                return ResourceManager.GetString("Healing_Column_CorruptHistory", resourceCulture);
            }
        }
        
        public static string Healing_Column_CorruptName {
            get {
                return ResourceManager.GetString("Healing_Column_CorruptName", resourceCulture);
            }
        }
        
        public static string Healing_Column_CorruptPriority {
            get {
                return ResourceManager.GetString("Healing_Column_CorruptPriority", resourceCulture);
            }
        }
        
        public static string Healing_Column_HostName {
            get {
                return ResourceManager.GetString("Healing_Column_HostName", resourceCulture);
            }
        }
        
        public static string Healing_Column_Status {
            get {
                return ResourceManager.GetString("Healing_Column_Status", resourceCulture);
            }
        }
        
        public static string Healing_Column_User {
            get {
                return ResourceManager.GetString("Healing_Column_User", resourceCulture);
            }
        }
        
        public static string Healing_Label_AcceptReport {
            get {
                return ResourceManager.GetString("Healing_Label_AcceptReport", resourceCulture);
            }
        }
        
        public static string Healing_Label_CompanyName {
            get {
                return ResourceManager.GetString("Healing_Label_CompanyName", resourceCulture);
            }
        }
        
        public static string Healing_Label_ConfirmMessage {
            get {
                return ResourceManager.GetString("Healing_Label_ConfirmMessage", resourceCulture);
            }
        }
        
        public static string Healing_Label_DatabaseName {
            get {
                return ResourceManager.GetString("Healing_Label_DatabaseName", resourceCulture);
            }
        }
        
        public static string Healing_Label_DbConnNote {
            get {
                return ResourceManager.GetString("Healing_Label_DbConnNote", resourceCulture);
            }
        }
        
        public static string Healing_Label_DbConnNoteDetail {
            get {
                return ResourceManager.GetString("Healing_Label_DbConnNoteDetail", resourceCulture);
            }
        }
        
        public static string Healing_Label_FinishMessage {
            get {
                return ResourceManager.GetString("Healing_Label_FinishMessage", resourceCulture);
            }
        }
        
        public static string Healing_Label_FinishSubTitle {
            get {
                return ResourceManager.GetString("Healing_Label_FinishSubTitle", resourceCulture);
            }
        }
        
        public static string Healing_Label_FinishTitle {
            get {
                return ResourceManager.GetString("Healing_Label_FinishTitle", resourceCulture);
            }
        }
        
        public static string Healing_Label_RefuseReport {
            get {
                return ResourceManager.GetString("Healing_Label_RefuseReport", resourceCulture);
            }
        }
        
        public static string Healing_Step_Company {
            get {
                return ResourceManager.GetString("Healing_Step_Company", resourceCulture);
            }
        }
        
        public static string Healing_Step_Confirm {
            get {
                return ResourceManager.GetString("Healing_Step_Confirm", resourceCulture);
            }
        }
        
        public static string Healing_Step_Corruptions {
            get {
                return ResourceManager.GetString("Healing_Step_Corruptions", resourceCulture);
            }
        }
        
        public static string Healing_Step_DbCheck {
            get {
                return ResourceManager.GetString("Healing_Step_DbCheck", resourceCulture);
            }
        }
        
        public static string Healing_Step_Executing {
            get {
                return ResourceManager.GetString("Healing_Step_Executing", resourceCulture);
            }
        }
        
        public static string Healing_StepDesc_Company {
            get {
                return ResourceManager.GetString("Healing_StepDesc_Company", resourceCulture);
            }
        }
        
        public static string Healing_StepDesc_Confirm {
            get {
                return ResourceManager.GetString("Healing_StepDesc_Confirm", resourceCulture);
            }
        }
        
        public static string Healing_StepDesc_Corruptions {
            get {
                return ResourceManager.GetString("Healing_StepDesc_Corruptions", resourceCulture);
            }
        }
        
        public static string Healing_StepDesc_DbCheck {
            get {
                return ResourceManager.GetString("Healing_StepDesc_DbCheck", resourceCulture);
            }
        }
        
        public static string Healing_StepDesc_Executing {
            get {
                return ResourceManager.GetString("Healing_StepDesc_Executing", resourceCulture);
            }
        }
        
        public static string Healing_Text_ActionPrompt {
            get {
                return ResourceManager.GetString("Healing_Text_ActionPrompt", resourceCulture);
            }
        }
        
        public static string Healing_Text_BackupFailed {
            get {
                return ResourceManager.GetString("Healing_Text_BackupFailed", resourceCulture);
            }
        }
        
        public static string Healing_Text_Failed {
            get {
                return ResourceManager.GetString("Healing_Text_Failed", resourceCulture);
            }
        }
        
        public static string Healing_Text_FailedAlert {
            get {
                return ResourceManager.GetString("Healing_Text_FailedAlert", resourceCulture);
            }
        }
        
        public static string Healing_Text_Failure {
            get {
                return ResourceManager.GetString("Healing_Text_Failure", resourceCulture);
            }
        }
        
        public static string Healing_Text_IssueFixed {
            get {
                return ResourceManager.GetString("Healing_Text_IssueFixed", resourceCulture);
            }
        }
        
        public static string Healing_Text_IssueFound {
            get {
                return ResourceManager.GetString("Healing_Text_IssueFound", resourceCulture);
            }
        }
        
        public static string Healing_Text_IssueNotFound {
            get {
                return ResourceManager.GetString("Healing_Text_IssueNotFound", resourceCulture);
            }
        }
        
        public static string Healing_Text_IssueStillExists {
            get {
                return ResourceManager.GetString("Healing_Text_IssueStillExists", resourceCulture);
            }
        }
        
        public static string Healing_Text_RestoreFailed {
            get {
                return ResourceManager.GetString("Healing_Text_RestoreFailed", resourceCulture);
            }
        }
        
        public static string Healing_Text_Succeeded {
            get {
                return ResourceManager.GetString("Healing_Text_Succeeded", resourceCulture);
            }
        }
        
        public static string Healing_Text_SucceededAlert {
            get {
                return ResourceManager.GetString("Healing_Text_SucceededAlert", resourceCulture);
            }
        }
        
        public static string Healing_Text_Success {
            get {
                return ResourceManager.GetString("Healing_Text_Success", resourceCulture);
            }
        }
        
        public static string Healing_Title {
            get {
                return ResourceManager.GetString("Healing_Title", resourceCulture);
            }
        }
        
        public static string Historical_Passwords_NotInRange {
            get {
                return ResourceManager.GetString("Historical_Passwords_NotInRange", resourceCulture);
            }
        }
        
        public static string HomePage_Config {
            get {
                return ResourceManager.GetString("HomePage_Config", resourceCulture);
            }
        }
        
        public static string HomePage_CustomerManagement {
            get {
                return ResourceManager.GetString("HomePage_CustomerManagement", resourceCulture);
            }
        }
        
        public static string HomePage_Reporting {
            get {
                return ResourceManager.GetString("HomePage_Reporting", resourceCulture);
            }
        }
        
        public static string HomePage_SAPTaskManagement {
            get {
                return ResourceManager.GetString("HomePage_SAPTaskManagement", resourceCulture);
            }
        }
        
        public static string HomePage_SimpleTaskMngment {
            get {
                return ResourceManager.GetString("HomePage_SimpleTaskMngment", resourceCulture);
            }
        }
        
        public static string HomePage_TaskManagement {
            get {
                return ResourceManager.GetString("HomePage_TaskManagement", resourceCulture);
            }
        }
        
        public static string Https_Server_Cert_Validation {
            get {
                return ResourceManager.GetString("Https_Server_Cert_Validation", resourceCulture);
            }
        }
        
        public static string HttpsEnable {
            get {
                return ResourceManager.GetString("HttpsEnable", resourceCulture);
            }
        }
        
        public static string InitWizard_App_Partner_Content {
            get {
                return ResourceManager.GetString("InitWizard_App_Partner_Content", resourceCulture);
            }
        }
        
        public static string InitWizard_App_Partner_Desc {
            get {
                return ResourceManager.GetString("InitWizard_App_Partner_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_App_Partner_Name {
            get {
                return ResourceManager.GetString("InitWizard_App_Partner_Name", resourceCulture);
            }
        }
        
        public static string InitWizard_Approval_Content {
            get {
                return ResourceManager.GetString("InitWizard_Approval_Content", resourceCulture);
            }
        }
        
        public static string InitWizard_Approval_Desc {
            get {
                return ResourceManager.GetString("InitWizard_Approval_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_Approval_Name {
            get {
                return ResourceManager.GetString("InitWizard_Approval_Name", resourceCulture);
            }
        }
        
        public static string InitWizard_ConfTemp_Content {
            get {
                return ResourceManager.GetString("InitWizard_ConfTemp_Content", resourceCulture);
            }
        }
        
        public static string InitWizard_ConfTemp_Desc {
            get {
                return ResourceManager.GetString("InitWizard_ConfTemp_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_ConfTemp_Label {
            get {
                return ResourceManager.GetString("InitWizard_ConfTemp_Label", resourceCulture);
            }
        }
        
        public static string InitWizard_ConfTemp_Name {
            get {
                return ResourceManager.GetString("InitWizard_ConfTemp_Name", resourceCulture);
            }
        }
        
        public static string InitWizard_Connection_Content {
            get {
                return ResourceManager.GetString("InitWizard_Connection_Content", resourceCulture);
            }
        }
        
        public static string InitWizard_Connection_Desc {
            get {
                return ResourceManager.GetString("InitWizard_Connection_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_Connection_Name {
            get {
                return ResourceManager.GetString("InitWizard_Connection_Name", resourceCulture);
            }
        }
        
        public static string InitWizard_Database_Content {
            get {
                return ResourceManager.GetString("InitWizard_Database_Content", resourceCulture);
            }
        }
        
        public static string InitWizard_Database_Desc {
            get {
                return ResourceManager.GetString("InitWizard_Database_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_Database_Name {
            get {
                return ResourceManager.GetString("InitWizard_Database_Name", resourceCulture);
            }
        }
        
        public static string InitWizard_EmailChannel_Content {
            get {
                return ResourceManager.GetString("InitWizard_EmailChannel_Content", resourceCulture);
            }
        }
        
        public static string InitWizard_EmailChannel_Desc {
            get {
                return ResourceManager.GetString("InitWizard_EmailChannel_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_EmailChannel_Name {
            get {
                return ResourceManager.GetString("InitWizard_EmailChannel_Name", resourceCulture);
            }
        }
        
        public static string InitWizard_Finish_Content {
            get {
                return ResourceManager.GetString("InitWizard_Finish_Content", resourceCulture);
            }
        }
        
        public static string InitWizard_Finish_Desc {
            get {
                return ResourceManager.GetString("InitWizard_Finish_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_Finish_Name {
            get {
                return ResourceManager.GetString("InitWizard_Finish_Name", resourceCulture);
            }
        }
        
        public static string InitWizard_Finish_Report {
            get {
                return ResourceManager.GetString("InitWizard_Finish_Report", resourceCulture);
            }
        }
        
        public static string InitWizard_Finish_Retrieve {
            get {
                return ResourceManager.GetString("InitWizard_Finish_Retrieve", resourceCulture);
            }
        }
        
        public static string InitWizard_Finish_SaveTemplate {
            get {
                return ResourceManager.GetString("InitWizard_Finish_SaveTemplate", resourceCulture);
            }
        }
        
        public static string InitWizard_PartnerChannel_Con {
            get {
                return ResourceManager.GetString("InitWizard_PartnerChannel_Con", resourceCulture);
            }
        }
        
        public static string InitWizard_PartnerChannel_Desc {
            get {
                return ResourceManager.GetString("InitWizard_PartnerChannel_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_PartnerChannel_Name {
            get {
                return ResourceManager.GetString("InitWizard_PartnerChannel_Name", resourceCulture);
            }
        }
        
        public static string InitWizard_SapChannel_Content {
            get {
                return ResourceManager.GetString("InitWizard_SapChannel_Content", resourceCulture);
            }
        }
        
        public static string InitWizard_SapChannel_Desc {
            get {
                return ResourceManager.GetString("InitWizard_SapChannel_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_SapChannel_Name {
            get {
                return ResourceManager.GetString("InitWizard_SapChannel_Name", resourceCulture);
            }
        }
        
        public static string InitWizard_SapChannel_SapAuth {
            get {
                return ResourceManager.GetString("InitWizard_SapChannel_SapAuth", resourceCulture);
            }
        }
        
        public static string InitWizard_SapChannel_SysID {
            get {
                return ResourceManager.GetString("InitWizard_SapChannel_SysID", resourceCulture);
            }
        }
        
        public static string InitWizard_SQLConfig_Content {
            get {
                return ResourceManager.GetString("InitWizard_SQLConfig_Content", resourceCulture);
            }
        }
        
        public static string InitWizard_SQLConfig_Desc {
            get {
                return ResourceManager.GetString("InitWizard_SQLConfig_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_SQLConfig_Name {
            get {
                return ResourceManager.GetString("InitWizard_SQLConfig_Name", resourceCulture);
            }
        }
        
        public static string InitWizard_Title {
            get {
                return ResourceManager.GetString("InitWizard_Title", resourceCulture);
            }
        }
        
        public static string InitWizard_Update_Auth {
            get {
                return ResourceManager.GetString("InitWizard_Update_Auth", resourceCulture);
            }
        }
        
        public static string InitWizard_Update_AutoInst {
            get {
                return ResourceManager.GetString("InitWizard_Update_AutoInst", resourceCulture);
            }
        }
        
        public static string InitWizard_Update_Content {
            get {
                return ResourceManager.GetString("InitWizard_Update_Content", resourceCulture);
            }
        }
        
        public static string InitWizard_Update_Desc {
            get {
                return ResourceManager.GetString("InitWizard_Update_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_Update_Download {
            get {
                return ResourceManager.GetString("InitWizard_Update_Download", resourceCulture);
            }
        }
        
        public static string InitWizard_Update_Name {
            get {
                return ResourceManager.GetString("InitWizard_Update_Name", resourceCulture);
            }
        }
        
        public static string InitWizard_Update_Notice {
            get {
                return ResourceManager.GetString("InitWizard_Update_Notice", resourceCulture);
            }
        }
        
        public static string InitWizard_Welcome_Check {
            get {
                return ResourceManager.GetString("InitWizard_Welcome_Check", resourceCulture);
            }
        }
        
        public static string InitWizard_Welcome_Content {
            get {
                return ResourceManager.GetString("InitWizard_Welcome_Content", resourceCulture);
            }
        }
        
        public static string InitWizard_Welcome_Desc {
            get {
                return ResourceManager.GetString("InitWizard_Welcome_Desc", resourceCulture);
            }
        }
        
        public static string InitWizard_Welcome_Name {
            get {
                return ResourceManager.GetString("InitWizard_Welcome_Name", resourceCulture);
            }
        }
        
        public static string InputFolder_Warning_NotExist {
            get {
                return ResourceManager.GetString("InputFolder_Warning_NotExist", resourceCulture);
            }
        }
        
        public static string Installation_Type_Label {
            get {
                return ResourceManager.GetString("Installation_Type_Label", resourceCulture);
            }
        }
        
        public static string InstanceBackup_Checkbox {
            get {
                return ResourceManager.GetString("InstanceBackup_Checkbox", resourceCulture);
            }
        }
        
        public static string InstanceStrategySettings_RunNow {
            get {
                return ResourceManager.GetString("InstanceStrategySettings_RunNow", resourceCulture);
            }
        }
        
        public static string Invalid_Input_Version {
            get {
                return ResourceManager.GetString("Invalid_Input_Version", resourceCulture);
            }
        }
        
        public static string Invalid_SLD_Connection {
            get {
                return ResourceManager.GetString("Invalid_SLD_Connection", resourceCulture);
            }
        }
        
        public static string Invalid_SLD_Host {
            get {
                return ResourceManager.GetString("Invalid_SLD_Host", resourceCulture);
            }
        }
        
        public static string Invalid_SLD_Timeout_Error {
            get {
                return ResourceManager.GetString("Invalid_SLD_Timeout_Error", resourceCulture);
            }
        }
        
        public static string Invalid_SLDUrl_or_Input_Error {
            get {
                return ResourceManager.GetString("Invalid_SLDUrl_or_Input_Error", resourceCulture);
            }
        }
        
        public static string Invalid_Template {
            get {
                return ResourceManager.GetString("Invalid_Template", resourceCulture);
            }
        }
        
        public static string JavaExecErr_NoPrivileges {
            get {
                return ResourceManager.GetString("JavaExecErr_NoPrivileges", resourceCulture);
            }
        }
        
        public static string Label_EnableResultUpload {
            get {
                return ResourceManager.GetString("Label_EnableResultUpload", resourceCulture);
            }
        }
        
        public static string Label_UseDefaultConfig {
            get {
                return ResourceManager.GetString("Label_UseDefaultConfig", resourceCulture);
            }
        }
        
        public static string Language_Text_Brazilian {
            get {
                return ResourceManager.GetString("Language_Text_Brazilian", resourceCulture);
            }
        }
        
        public static string Language_Text_ChineseCN {
            get {
                return ResourceManager.GetString("Language_Text_ChineseCN", resourceCulture);
            }
        }
        
        public static string Language_Text_ChineseTW {
            get {
                return ResourceManager.GetString("Language_Text_ChineseTW", resourceCulture);
            }
        }
        
        public static string Language_Text_Czech {
            get {
                return ResourceManager.GetString("Language_Text_Czech", resourceCulture);
            }
        }
        
        public static string Language_Text_Danish {
            get {
                return ResourceManager.GetString("Language_Text_Danish", resourceCulture);
            }
        }
        
        public static string Language_Text_Dutch {
            get {
                return ResourceManager.GetString("Language_Text_Dutch", resourceCulture);
            }
        }
        
        public static string Language_Text_EnglishUK {
            get {
                return ResourceManager.GetString("Language_Text_EnglishUK", resourceCulture);
            }
        }
        
        public static string Language_Text_EnglishUS {
            get {
                return ResourceManager.GetString("Language_Text_EnglishUS", resourceCulture);
            }
        }
        
        public static string Language_Text_Finnish {
            get {
                return ResourceManager.GetString("Language_Text_Finnish", resourceCulture);
            }
        }
        
        public static string Language_Text_French {
            get {
                return ResourceManager.GetString("Language_Text_French", resourceCulture);
            }
        }
        
        public static string Language_Text_German {
            get {
                return ResourceManager.GetString("Language_Text_German", resourceCulture);
            }
        }
        
        public static string Language_Text_Greek {
            get {
                return ResourceManager.GetString("Language_Text_Greek", resourceCulture);
            }
        }
        
        public static string Language_Text_Hebrew {
            get {
                return ResourceManager.GetString("Language_Text_Hebrew", resourceCulture);
            }
        }
        
        public static string Language_Text_Hungarian {
            get {
                return ResourceManager.GetString("Language_Text_Hungarian", resourceCulture);
            }
        }
        
        public static string Language_Text_Italian {
            get {
                return ResourceManager.GetString("Language_Text_Italian", resourceCulture);
            }
        }
        
        public static string Language_Text_Japanese {
            get {
                return ResourceManager.GetString("Language_Text_Japanese", resourceCulture);
            }
        }
        
        public static string Language_Text_Korean {
            get {
                return ResourceManager.GetString("Language_Text_Korean", resourceCulture);
            }
        }
        
        public static string Language_Text_Norwegian {
            get {
                return ResourceManager.GetString("Language_Text_Norwegian", resourceCulture);
            }
        }
        
        public static string Language_Text_Polish {
            get {
                return ResourceManager.GetString("Language_Text_Polish", resourceCulture);
            }
        }
        
        public static string Language_Text_Portuguese {
            get {
                return ResourceManager.GetString("Language_Text_Portuguese", resourceCulture);
            }
        }
        
        public static string Language_Text_Russian {
            get {
                return ResourceManager.GetString("Language_Text_Russian", resourceCulture);
            }
        }
        
        public static string Language_Text_Slovakian {
            get {
                return ResourceManager.GetString("Language_Text_Slovakian", resourceCulture);
            }
        }
        
        public static string Language_Text_Spanish {
            get {
                return ResourceManager.GetString("Language_Text_Spanish", resourceCulture);
            }
        }
        
        public static string Language_Text_SpanishLatin {
            get {
                return ResourceManager.GetString("Language_Text_SpanishLatin", resourceCulture);
            }
        }
        
        public static string Language_Text_Swedish {
            get {
                return ResourceManager.GetString("Language_Text_Swedish", resourceCulture);
            }
        }
        
        public static string LicenseFile_Description {
            get {
                return ResourceManager.GetString("LicenseFile_Description", resourceCulture);
            }
        }
        
        public static string LicenseFiles_Title {
            get {
                return ResourceManager.GetString("LicenseFiles_Title", resourceCulture);
            }
        }
        
        public static string LicFileInfo_InstallNo {
            get {
                return ResourceManager.GetString("LicFileInfo_InstallNo", resourceCulture);
            }
        }
        
        public static string LicFileInfo_Localization {
            get {
                return ResourceManager.GetString("LicFileInfo_Localization", resourceCulture);
            }
        }
        
        public static string LicFileInfo_SystemNum {
            get {
                return ResourceManager.GetString("LicFileInfo_SystemNum", resourceCulture);
            }
        }
        
        public static string LicFileInfo_Version {
            get {
                return ResourceManager.GetString("LicFileInfo_Version", resourceCulture);
            }
        }
        
        public static string LicServer_Label_UserType {
            get {
                return ResourceManager.GetString("LicServer_Label_UserType", resourceCulture);
            }
        }
        
        public static string LicServerUserType_CompUser {
            get {
                return ResourceManager.GetString("LicServerUserType_CompUser", resourceCulture);
            }
        }
        
        public static string LicServerUserType_SiteUser {
            get {
                return ResourceManager.GetString("LicServerUserType_SiteUser", resourceCulture);
            }
        }
        
        public static string LicTypeModule_AvailableNumber {
            get {
                return ResourceManager.GetString("LicTypeModule_AvailableNumber", resourceCulture);
            }
        }
        
        public static string LicTypeModule_CreationDate {
            get {
                return ResourceManager.GetString("LicTypeModule_CreationDate", resourceCulture);
            }
        }
        
        public static string LicTypeModule_ExpirationDate {
            get {
                return ResourceManager.GetString("LicTypeModule_ExpirationDate", resourceCulture);
            }
        }
        
        public static string LicTypeModule_LicType {
            get {
                return ResourceManager.GetString("LicTypeModule_LicType", resourceCulture);
            }
        }
        
        public static string LicTypeModule_Status {
            get {
                return ResourceManager.GetString("LicTypeModule_Status", resourceCulture);
            }
        }
        
        public static string ListBox_Label_Server {
            get {
                return ResourceManager.GetString("ListBox_Label_Server", resourceCulture);
            }
        }
        
        public static string ListBoxItem_AllB1Patchs {
            get {
                return ResourceManager.GetString("ListBoxItem_AllB1Patchs", resourceCulture);
            }
        }
        
        public static string ListBoxItem_RSPPatchs {
            get {
                return ResourceManager.GetString("ListBoxItem_RSPPatchs", resourceCulture);
            }
        }
        
        public static string ListBoxLabel_B1Server {
            get {
                return ResourceManager.GetString("ListBoxLabel_B1Server", resourceCulture);
            }
        }
        
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        public static string Log_Error_Initialization {
            get {
                return ResourceManager.GetString("Log_Error_Initialization", resourceCulture);
            }
        }
        
        public static string Log_Retention_Period_NotInRange {
            get {
                return ResourceManager.GetString("Log_Retention_Period_NotInRange", resourceCulture);
            }
        }
        
        public static string Login_AgentList_LocalAgent {
            get {
                return ResourceManager.GetString("Login_AgentList_LocalAgent", resourceCulture);
            }
        }
        
        public static string Login_AgentList_Manage {
            get {
                return ResourceManager.GetString("Login_AgentList_Manage", resourceCulture);
            }
        }
        
        public static string Logon_Attempts_NotInRange {
            get {
                return ResourceManager.GetString("Logon_Attempts_NotInRange", resourceCulture);
            }
        }
        
        public static string Logon_Confirm_LowerVersion {
            get {
                return ResourceManager.GetString("Logon_Confirm_LowerVersion", resourceCulture);
            }
        }
        
        public static string Logon_Error_Retry {
            get {
                return ResourceManager.GetString("Logon_Error_Retry", resourceCulture);
            }
        }
        
        public static string Logon_Error_RetryCountReached {
            get {
                return ResourceManager.GetString("Logon_Error_RetryCountReached", resourceCulture);
            }
        }
        
        public static string Logon_History_NotInRange {
            get {
                return ResourceManager.GetString("Logon_History_NotInRange", resourceCulture);
            }
        }
        
        public static string Logon_Info_SessionExpired {
            get {
                return ResourceManager.GetString("Logon_Info_SessionExpired", resourceCulture);
            }
        }
        
        public static string Logon_Label_Agent {
            get {
                return ResourceManager.GetString("Logon_Label_Agent", resourceCulture);
            }
        }
        
        public static string Logon_Label_ForgotPassword {
            get {
                return ResourceManager.GetString("Logon_Label_ForgotPassword", resourceCulture);
            }
        }
    }
}
