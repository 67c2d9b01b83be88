namespace BELTARIA.Agent.Console.Globalization {
    using System;
    
    
    public partial class GeneralResources {
        
        public static string Task_IsGenericReject {
            get {
                return ResourceManager.GetString("Task_IsGenericReject", resourceCulture);
            }
        }
        
        public static string Task_Label {
            get {
                return ResourceManager.GetString("Task_Label", resourceCulture);
            }
        }
        
        public static string Task_Label_EmptyMessage {
            get {
                return ResourceManager.GetString("Task_Label_EmptyMessage", resourceCulture);
            }
        }
        
        public static string Task_Menu_Customer_Data {
            get {
                return ResourceManager.GetString("Task_Menu_Customer_Data", resourceCulture);
            }
        }
        
        public static string Task_Menu_Parameters {
            get {
                return ResourceManager.GetString("Task_Menu_Parameters", resourceCulture);
            }
        }
        
        public static string Task_Menu_Schedule {
            get {
                return ResourceManager.GetString("Task_Menu_Schedule", resourceCulture);
            }
        }
        
        public static string Task_Menu_Steps {
            get {
                return ResourceManager.GetString("Task_Menu_Steps", resourceCulture);
            }
        }
        
        public static string Task_Menu_StyleSheets {
            get {
                return ResourceManager.GetString("Task_Menu_StyleSheets", resourceCulture);
            }
        }
        
        public static string Task_Menu_TaskName {
            get {
                return ResourceManager.GetString("Task_Menu_TaskName", resourceCulture);
            }
        }
        
        public static string Task_Menu_Validity {
            get {
                return ResourceManager.GetString("Task_Menu_Validity", resourceCulture);
            }
        }
        
        public static string Task_Menu_Workflow {
            get {
                return ResourceManager.GetString("Task_Menu_Workflow", resourceCulture);
            }
        }
        
        public static string Task_MonitoredSystem_Title {
            get {
                return ResourceManager.GetString("Task_MonitoredSystem_Title", resourceCulture);
            }
        }
        
        public static string Task_Status_Active {
            get {
                return ResourceManager.GetString("Task_Status_Active", resourceCulture);
            }
        }
        
        public static string Task_Status_Inactive {
            get {
                return ResourceManager.GetString("Task_Status_Inactive", resourceCulture);
            }
        }
        
        public static string Task_Status_Incoming {
            get {
                return ResourceManager.GetString("Task_Status_Incoming", resourceCulture);
            }
        }
        
        public static string Task_Status_Rejected {
            get {
                return ResourceManager.GetString("Task_Status_Rejected", resourceCulture);
            }
        }
        
        public static string Task_Status_Uninstalled {
            get {
                return ResourceManager.GetString("Task_Status_Uninstalled", resourceCulture);
            }
        }
        
        public static string TaskCategory_B1Update {
            get {
                return ResourceManager.GetString("TaskCategory_B1Update", resourceCulture);
            }
        }
        
        public static string TaskCategory_CSHealthCheck {
            get {
                return ResourceManager.GetString("TaskCategory_CSHealthCheck", resourceCulture);
            }
        }
        
        public static string TaskCategory_CUR {
            get {
                return ResourceManager.GetString("TaskCategory_CUR", resourceCulture);
            }
        }
        
        public static string TaskCategory_DBMaintenance {
            get {
                return ResourceManager.GetString("TaskCategory_DBMaintenance", resourceCulture);
            }
        }
        
        public static string TaskCategory_GHealthCheck {
            get {
                return ResourceManager.GetString("TaskCategory_GHealthCheck", resourceCulture);
            }
        }
        
        public static string TaskCategory_Healing {
            get {
                return ResourceManager.GetString("TaskCategory_Healing", resourceCulture);
            }
        }
        
        public static string TaskCategory_PowerShell {
            get {
                return ResourceManager.GetString("TaskCategory_PowerShell", resourceCulture);
            }
        }
        
        public static string TaskCategory_RSPUpdate {
            get {
                return ResourceManager.GetString("TaskCategory_RSPUpdate", resourceCulture);
            }
        }
        
        public static string TaskCategory_SimplePowerShell {
            get {
                return ResourceManager.GetString("TaskCategory_SimplePowerShell", resourceCulture);
            }
        }
        
        public static string TaskCategory_SimpleSQL {
            get {
                return ResourceManager.GetString("TaskCategory_SimpleSQL", resourceCulture);
            }
        }
        
        public static string TaskCategory_SQLSimpleTask {
            get {
                return ResourceManager.GetString("TaskCategory_SQLSimpleTask", resourceCulture);
            }
        }
        
        public static string TaskCategory_System {
            get {
                return ResourceManager.GetString("TaskCategory_System", resourceCulture);
            }
        }
        
        public static string TaskChannel_Label_CustomEmail {
            get {
                return ResourceManager.GetString("TaskChannel_Label_CustomEmail", resourceCulture);
            }
        }
        
        public static string TaskChannel_Label_EmailNote {
            get {
                return ResourceManager.GetString("TaskChannel_Label_EmailNote", resourceCulture);
            }
        }
        
        public static string TaskChannel_Label_SapNote {
            get {
                return ResourceManager.GetString("TaskChannel_Label_SapNote", resourceCulture);
            }
        }
        
        public static string TaskConfigurationCust_Title {
            get {
                return ResourceManager.GetString("TaskConfigurationCust_Title", resourceCulture);
            }
        }
        
        public static string TaskDetail_Confirm_EmptyEmail {
            get {
                return ResourceManager.GetString("TaskDetail_Confirm_EmptyEmail", resourceCulture);
            }
        }
        
        public static string TaskDetail_Confirm_Parameters {
            get {
                return ResourceManager.GetString("TaskDetail_Confirm_Parameters", resourceCulture);
            }
        }
        
        public static string TaskDetail_Confirm_Save {
            get {
                return ResourceManager.GetString("TaskDetail_Confirm_Save", resourceCulture);
            }
        }
        
        public static string TaskDetail_Error_NoCompany {
            get {
                return ResourceManager.GetString("TaskDetail_Error_NoCompany", resourceCulture);
            }
        }
        
        public static string TaskDetail_Info_ActivateSuccess {
            get {
                return ResourceManager.GetString("TaskDetail_Info_ActivateSuccess", resourceCulture);
            }
        }
        
        public static string TaskDetail_Info_ApproveSuccess {
            get {
                return ResourceManager.GetString("TaskDetail_Info_ApproveSuccess", resourceCulture);
            }
        }
        
        public static string TaskDetail_Info_DeactivateSucc {
            get {
                return ResourceManager.GetString("TaskDetail_Info_DeactivateSucc", resourceCulture);
            }
        }
        
        public static string TaskDetail_Info_NoChange {
            get {
                return ResourceManager.GetString("TaskDetail_Info_NoChange", resourceCulture);
            }
        }
        
        public static string TaskDetail_Info_RejectSuccess {
            get {
                return ResourceManager.GetString("TaskDetail_Info_RejectSuccess", resourceCulture);
            }
        }
        
        public static string TaskDetail_Info_SaveSuccess {
            get {
                return ResourceManager.GetString("TaskDetail_Info_SaveSuccess", resourceCulture);
            }
        }
        
        public static string TaskDetail_Info_UninstallSuccess {
            get {
                return ResourceManager.GetString("TaskDetail_Info_UninstallSuccess", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Category {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Category", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Description {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Description", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Document {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Document", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Exclusive {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Exclusive", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_ExecutionMode {
            get {
                return ResourceManager.GetString("TaskDetail_Label_ExecutionMode", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Guid {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Guid", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_LastUpdateDate {
            get {
                return ResourceManager.GetString("TaskDetail_Label_LastUpdateDate", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Name {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Name", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Note {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Note", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Owner {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Owner", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Priority {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Priority", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_PublicationDate {
            get {
                return ResourceManager.GetString("TaskDetail_Label_PublicationDate", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Repetitive {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Repetitive", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Status {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Status", resourceCulture);
            }
        }
        
        public static string TaskDetail_Label_Version {
            get {
                return ResourceManager.GetString("TaskDetail_Label_Version", resourceCulture);
            }
        }
        
        public static string TaskDetail_Link_RequestCode {
            get {
                return ResourceManager.GetString("TaskDetail_Link_RequestCode", resourceCulture);
            }
        }
        
        public static string TaskDetail_List_Custom {
            get {
                return ResourceManager.GetString("TaskDetail_List_Custom", resourceCulture);
            }
        }
        
        public static string TaskDetail_List_Default {
            get {
                return ResourceManager.GetString("TaskDetail_List_Default", resourceCulture);
            }
        }
        
        public static string TaskDetail_Mandatory_Parameters {
            get {
                return ResourceManager.GetString("TaskDetail_Mandatory_Parameters", resourceCulture);
            }
        }
        
        public static string TaskDetail_Review_Parameters {
            get {
                return ResourceManager.GetString("TaskDetail_Review_Parameters", resourceCulture);
            }
        }
        
        public static string TaskDetail_Tab_Communication {
            get {
                return ResourceManager.GetString("TaskDetail_Tab_Communication", resourceCulture);
            }
        }
        
        public static string TaskDetail_Tab_Configuration {
            get {
                return ResourceManager.GetString("TaskDetail_Tab_Configuration", resourceCulture);
            }
        }
        
        public static string TaskDetail_Tab_Description {
            get {
                return ResourceManager.GetString("TaskDetail_Tab_Description", resourceCulture);
            }
        }
        
        public static string TaskDetail_Tab_Document {
            get {
                return ResourceManager.GetString("TaskDetail_Tab_Document", resourceCulture);
            }
        }
        
        public static string TaskDetail_Tab_General {
            get {
                return ResourceManager.GetString("TaskDetail_Tab_General", resourceCulture);
            }
        }
        
        public static string TaskDetail_Tab_Schedule {
            get {
                return ResourceManager.GetString("TaskDetail_Tab_Schedule", resourceCulture);
            }
        }
        
        public static string TaskManagement_Title {
            get {
                return ResourceManager.GetString("TaskManagement_Title", resourceCulture);
            }
        }
        
        public static string TASKOwner_Partner {
            get {
                return ResourceManager.GetString("TASKOwner_Partner", resourceCulture);
            }
        }
        
        public static string TaskOwner_SAP {
            get {
                return ResourceManager.GetString("TaskOwner_SAP", resourceCulture);
            }
        }
        
        public static string TaskParams_Column_Name {
            get {
                return ResourceManager.GetString("TaskParams_Column_Name", resourceCulture);
            }
        }
        
        public static string TaskParams_Column_Type {
            get {
                return ResourceManager.GetString("TaskParams_Column_Type", resourceCulture);
            }
        }
        
        public static string TaskParams_Column_Value {
            get {
                return ResourceManager.GetString("TaskParams_Column_Value", resourceCulture);
            }
        }
        
        public static string TaskParams_Label_Note {
            get {
                return ResourceManager.GetString("TaskParams_Label_Note", resourceCulture);
            }
        }
        
        public static string TaskPriority_High {
            get {
                return ResourceManager.GetString("TaskPriority_High", resourceCulture);
            }
        }
        
        public static string TaskPriority_HighItem {
            get {
                return ResourceManager.GetString("TaskPriority_HighItem", resourceCulture);
            }
        }
        
        public static string TaskPriority_Low {
            get {
                return ResourceManager.GetString("TaskPriority_Low", resourceCulture);
            }
        }
        
        public static string TaskPriority_LowItem {
            get {
                return ResourceManager.GetString("TaskPriority_LowItem", resourceCulture);
            }
        }
        
        public static string TaskPriority_Medium {
            get {
                return ResourceManager.GetString("TaskPriority_Medium", resourceCulture);
            }
        }
        
        public static string TaskPriority_MediumItem {
            get {
                return ResourceManager.GetString("TaskPriority_MediumItem", resourceCulture);
            }
        }
        
        public static string TaskPriority_VeryHigh {
            get {
                return ResourceManager.GetString("TaskPriority_VeryHigh", resourceCulture);
            }
        }
        
        public static string TaskPriority_VeryHighItem {
            get {
                return ResourceManager.GetString("TaskPriority_VeryHighItem", resourceCulture);
            }
        }
        
        public static string TaskReport_Column_CompanyName {
            get {
                return ResourceManager.GetString("TaskReport_Column_CompanyName", resourceCulture);
            }
        }
        
        public static string TaskReport_Column_Status {
            get {
                return ResourceManager.GetString("TaskReport_Column_Status", resourceCulture);
            }
        }
        
        public static string TaskReport_Status_Error {
            get {
                return ResourceManager.GetString("TaskReport_Status_Error", resourceCulture);
            }
        }
        
        public static string TaskReport_Status_Failed {
            get {
                return ResourceManager.GetString("TaskReport_Status_Failed", resourceCulture);
            }
        }
        
        public static string TaskReport_Status_None {
            get {
                return ResourceManager.GetString("TaskReport_Status_None", resourceCulture);
            }
        }
        
        public static string TaskReport_Status_Success {
            get {
                return ResourceManager.GetString("TaskReport_Status_Success", resourceCulture);
            }
        }
        
        public static string TaskReport_Title {
            get {
                return ResourceManager.GetString("TaskReport_Title", resourceCulture);
            }
        }
        
        public static string TaskResult_Text_Cancelled {
            get {
                return ResourceManager.GetString("TaskResult_Text_Cancelled", resourceCulture);
            }
        }
        
        public static string TaskResult_Text_Corrupted {
            get {
                return ResourceManager.GetString("TaskResult_Text_Corrupted", resourceCulture);
            }
        }
        
        public static string TaskResult_Text_Executing {
            get {
                return ResourceManager.GetString("TaskResult_Text_Executing", resourceCulture);
            }
        }
        
        public static string TaskResult_Text_Failed {
            get {
                return ResourceManager.GetString("TaskResult_Text_Failed", resourceCulture);
            }
        }
        
        public static string TaskResult_Text_HCIssueFound {
            get {
                return ResourceManager.GetString("TaskResult_Text_HCIssueFound", resourceCulture);
            }
        }
        
        public static string TaskResult_Text_Healthy {
            get {
                return ResourceManager.GetString("TaskResult_Text_Healthy", resourceCulture);
            }
        }
        
        public static string TaskResult_Text_NotAccessible {
            get {
                return ResourceManager.GetString("TaskResult_Text_NotAccessible", resourceCulture);
            }
        }
        
        public static string TaskResult_Text_Pending {
            get {
                return ResourceManager.GetString("TaskResult_Text_Pending", resourceCulture);
            }
        }
        
        public static string TaskResult_Text_Success {
            get {
                return ResourceManager.GetString("TaskResult_Text_Success", resourceCulture);
            }
        }
        
        public static string TaskStatus_Active {
            get {
                return ResourceManager.GetString("TaskStatus_Active", resourceCulture);
            }
        }
        
        public static string TaskStatus_Error {
            get {
                return ResourceManager.GetString("TaskStatus_Error", resourceCulture);
            }
        }
        
        public static string TaskStatus_Inactive {
            get {
                return ResourceManager.GetString("TaskStatus_Inactive", resourceCulture);
            }
        }
        
        public static string TaskStatus_InProcess {
            get {
                return ResourceManager.GetString("TaskStatus_InProcess", resourceCulture);
            }
        }
        
        public static string TaskStatus_New {
            get {
                return ResourceManager.GetString("TaskStatus_New", resourceCulture);
            }
        }
        
        public static string TaskStatus_Publish {
            get {
                return ResourceManager.GetString("TaskStatus_Publish", resourceCulture);
            }
        }
        
        public static string TaskStatus_Rejected {
            get {
                return ResourceManager.GetString("TaskStatus_Rejected", resourceCulture);
            }
        }
        
        public static string TaskStatus_Uninstalled {
            get {
                return ResourceManager.GetString("TaskStatus_Uninstalled", resourceCulture);
            }
        }
        
        public static string TaskStatus_UnPublish {
            get {
                return ResourceManager.GetString("TaskStatus_UnPublish", resourceCulture);
            }
        }
        
        public static string TaskStatusColValue_InProcess {
            get {
                return ResourceManager.GetString("TaskStatusColValue_InProcess", resourceCulture);
            }
        }
        
        public static string TaskStatusColValue_Publish {
            get {
                return ResourceManager.GetString("TaskStatusColValue_Publish", resourceCulture);
            }
        }
        
        public static string TaskStatusColValue_UnPublish {
            get {
                return ResourceManager.GetString("TaskStatusColValue_UnPublish", resourceCulture);
            }
        }
        
        public static string TaskUpdate_Warning_Failed {
            get {
                return ResourceManager.GetString("TaskUpdate_Warning_Failed", resourceCulture);
            }
        }
        
        public static string TaskUpdate_Warning_NoTask {
            get {
                return ResourceManager.GetString("TaskUpdate_Warning_NoTask", resourceCulture);
            }
        }
        
        public static string TaskUpdate_Warning_Success {
            get {
                return ResourceManager.GetString("TaskUpdate_Warning_Success", resourceCulture);
            }
        }
        
        public static string TestEmail_Message {
            get {
                return ResourceManager.GetString("TestEmail_Message", resourceCulture);
            }
        }
        
        public static string TestEmail_Message_F {
            get {
                return ResourceManager.GetString("TestEmail_Message_F", resourceCulture);
            }
        }
        
        public static string Time_Unit_Hour {
            get {
                return ResourceManager.GetString("Time_Unit_Hour", resourceCulture);
            }
        }
        
        public static string Time_Unit_Min {
            get {
                return ResourceManager.GetString("Time_Unit_Min", resourceCulture);
            }
        }
        
        public static string ToolTip_Close {
            get {
                return ResourceManager.GetString("ToolTip_Close", resourceCulture);
            }
        }
        
        public static string ToolTip_Maximize {
            get {
                return ResourceManager.GetString("ToolTip_Maximize", resourceCulture);
            }
        }
        
        public static string ToolTip_Minimize {
            get {
                return ResourceManager.GetString("ToolTip_Minimize", resourceCulture);
            }
        }
        
        public static string ToolTip_Restore {
            get {
                return ResourceManager.GetString("ToolTip_Restore", resourceCulture);
            }
        }
        
        public static string UnknownB1Family {
            get {
                return ResourceManager.GetString("UnknownB1Family", resourceCulture);
            }
        }
        
        public static string UnSelectAll {
            get {
                return ResourceManager.GetString("UnSelectAll", resourceCulture);
            }
        }
        
        public static string UpdateHistory_New {
            get {
                return ResourceManager.GetString("UpdateHistory_New", resourceCulture);
            }
        }
        
        public static string UpdateHistory_NotAvailable {
            get {
                return ResourceManager.GetString("UpdateHistory_NotAvailable", resourceCulture);
            }
        }
        
        public static string UpdateStatus_AllDownloaded {
            get {
                return ResourceManager.GetString("UpdateStatus_AllDownloaded", resourceCulture);
            }
        }
        
        public static string UpdateStatus_None {
            get {
                return ResourceManager.GetString("UpdateStatus_None", resourceCulture);
            }
        }
        
        public static string UpdateStatus_UpdateAvailable {
            get {
                return ResourceManager.GetString("UpdateStatus_UpdateAvailable", resourceCulture);
            }
        }
        
        public static string UpdateStatus_Uptodate {
            get {
                return ResourceManager.GetString("UpdateStatus_Uptodate", resourceCulture);
            }
        }
        
        public static string uploadAll_Partner_Des {
            get {
                return ResourceManager.GetString("uploadAll_Partner_Des", resourceCulture);
            }
        }
        
        public static string uploadAll_Sap_Desc {
            get {
                return ResourceManager.GetString("uploadAll_Sap_Desc", resourceCulture);
            }
        }
        
        public static string UploadRes_Prepare {
            get {
                return ResourceManager.GetString("UploadRes_Prepare", resourceCulture);
            }
        }
        
        public static string UploadRes_UploadPar {
            get {
                return ResourceManager.GetString("UploadRes_UploadPar", resourceCulture);
            }
        }
        
        public static string UploadRes_UploadSAP {
            get {
                return ResourceManager.GetString("UploadRes_UploadSAP", resourceCulture);
            }
        }
        
        public static string UploadResultStatus_Failed {
            get {
                return ResourceManager.GetString("UploadResultStatus_Failed", resourceCulture);
            }
        }
        
        public static string UploadResultStatus_None {
            get {
                return ResourceManager.GetString("UploadResultStatus_None", resourceCulture);
            }
        }
        
        public static string UploadResultStatus_Successful {
            get {
                return ResourceManager.GetString("UploadResultStatus_Successful", resourceCulture);
            }
        }
        
        public static string UseKeystoreAsTruststore {
            get {
                return ResourceManager.GetString("UseKeystoreAsTruststore", resourceCulture);
            }
        }
        
        public static string Val_Error_DataType {
            get {
                return ResourceManager.GetString("Val_Error_DataType", resourceCulture);
            }
        }
        
        public static string Val_Error_DateTime {
            get {
                return ResourceManager.GetString("Val_Error_DateTime", resourceCulture);
            }
        }
        
        public static string Val_Error_Day {
            get {
                return ResourceManager.GetString("Val_Error_Day", resourceCulture);
            }
        }
        
        public static string Val_Error_DayRange {
            get {
                return ResourceManager.GetString("Val_Error_DayRange", resourceCulture);
            }
        }
        
        public static string Val_Error_DirSize {
            get {
                return ResourceManager.GetString("Val_Error_DirSize", resourceCulture);
            }
        }
        
        public static string Val_Error_DirSizeRange {
            get {
                return ResourceManager.GetString("Val_Error_DirSizeRange", resourceCulture);
            }
        }
        
        public static string Val_Error_EmailSize {
            get {
                return ResourceManager.GetString("Val_Error_EmailSize", resourceCulture);
            }
        }
        
        public static string Val_Error_EmailSizeRange {
            get {
                return ResourceManager.GetString("Val_Error_EmailSizeRange", resourceCulture);
            }
        }
        
        public static string Val_Error_Hour {
            get {
                return ResourceManager.GetString("Val_Error_Hour", resourceCulture);
            }
        }
        
        public static string Val_Error_HourFrequency {
            get {
                return ResourceManager.GetString("Val_Error_HourFrequency", resourceCulture);
            }
        }
        
        public static string Val_Error_HourRange {
            get {
                return ResourceManager.GetString("Val_Error_HourRange", resourceCulture);
            }
        }
        
        public static string Val_Error_Integer {
            get {
                return ResourceManager.GetString("Val_Error_Integer", resourceCulture);
            }
        }
        
        public static string Val_Error_InvalidConfig {
            get {
                return ResourceManager.GetString("Val_Error_InvalidConfig", resourceCulture);
            }
        }
        
        public static string Val_Error_MaxSpeed {
            get {
                return ResourceManager.GetString("Val_Error_MaxSpeed", resourceCulture);
            }
        }
        
        public static string Val_Error_MaxSpeedRange {
            get {
                return ResourceManager.GetString("Val_Error_MaxSpeedRange", resourceCulture);
            }
        }
        
        public static string Val_Error_MinutelyRange {
            get {
                return ResourceManager.GetString("Val_Error_MinutelyRange", resourceCulture);
            }
        }
        
        public static string Val_Error_NoAgentAddress {
            get {
                return ResourceManager.GetString("Val_Error_NoAgentAddress", resourceCulture);
            }
        }
        
        public static string Val_Error_NoWeekDay {
            get {
                return ResourceManager.GetString("Val_Error_NoWeekDay", resourceCulture);
            }
        }
        
        public static string Val_Error_ProxyPort {
            get {
                return ResourceManager.GetString("Val_Error_ProxyPort", resourceCulture);
            }
        }
        
        public static string Val_Error_ProxyPortRange {
            get {
                return ResourceManager.GetString("Val_Error_ProxyPortRange", resourceCulture);
            }
        }
        
        public static string Val_Error_ServicePort {
            get {
                return ResourceManager.GetString("Val_Error_ServicePort", resourceCulture);
            }
        }
        
        public static string Val_Error_ServicePortRange {
            get {
                return ResourceManager.GetString("Val_Error_ServicePortRange", resourceCulture);
            }
        }
        
        public static string Val_Error_SmtpPort {
            get {
                return ResourceManager.GetString("Val_Error_SmtpPort", resourceCulture);
            }
        }
        
        public static string Val_Error_SmtpPortRange {
            get {
                return ResourceManager.GetString("Val_Error_SmtpPortRange", resourceCulture);
            }
        }
        
        public static string Val_Error_ValueRange {
            get {
                return ResourceManager.GetString("Val_Error_ValueRange", resourceCulture);
            }
        }
        
        public static string Validate_CustomerName {
            get {
                return ResourceManager.GetString("Validate_CustomerName", resourceCulture);
            }
        }
        
        public static string Validate_InstallationNumber {
            get {
                return ResourceManager.GetString("Validate_InstallationNumber", resourceCulture);
            }
        }
        
        public static string Validate_SystemNumber {
            get {
                return ResourceManager.GetString("Validate_SystemNumber", resourceCulture);
            }
        }
        
        public static string Validation_Err_PasswdMismatch {
            get {
                return ResourceManager.GetString("Validation_Err_PasswdMismatch", resourceCulture);
            }
        }
        
        public static string Validation_Error_Email {
            get {
                return ResourceManager.GetString("Validation_Error_Email", resourceCulture);
            }
        }
        
        public static string Validation_Error_EmptyFields {
            get {
                return ResourceManager.GetString("Validation_Error_EmptyFields", resourceCulture);
            }
        }
        
        public static string Validation_Error_PasswordPolicy {
            get {
                return ResourceManager.GetString("Validation_Error_PasswordPolicy", resourceCulture);
            }
        }
        
        public static string VersionCheckForm_Text {
            get {
                return ResourceManager.GetString("VersionCheckForm_Text", resourceCulture);
            }
        }
        
        public static string VersionCheckForm_Title {
            get {
                return ResourceManager.GetString("VersionCheckForm_Title", resourceCulture);
            }
        }
        
        public static string WebDAVSettings {
            get {
                return ResourceManager.GetString("WebDAVSettings", resourceCulture);
            }
        }
        
        public static string Wizard_CerDetail_Des {
            get {
                return ResourceManager.GetString("Wizard_CerDetail_Des", resourceCulture);
            }
        }
        
        public static string Wizard_CerDetail_ExpiresOn {
            get {
                return ResourceManager.GetString("Wizard_CerDetail_ExpiresOn", resourceCulture);
            }
        }
        
        public static string Wizard_CerDetail_IssuedBy {
            get {
                return ResourceManager.GetString("Wizard_CerDetail_IssuedBy", resourceCulture);
            }
        }
        
        public static string Wizard_CerDetail_IssuedTo {
            get {
                return ResourceManager.GetString("Wizard_CerDetail_IssuedTo", resourceCulture);
            }
        }
        
        public static string Wizard_CerDetail_Purpose {
            get {
                return ResourceManager.GetString("Wizard_CerDetail_Purpose", resourceCulture);
            }
        }
        
        public static string Wizard_CerDetail_Title {
            get {
                return ResourceManager.GetString("Wizard_CerDetail_Title", resourceCulture);
            }
        }
        
        public static string Wizard_CerDetail_ValidFrom {
            get {
                return ResourceManager.GetString("Wizard_CerDetail_ValidFrom", resourceCulture);
            }
        }
        
        public static string Wizard_CerInstall_Des {
            get {
                return ResourceManager.GetString("Wizard_CerInstall_Des", resourceCulture);
            }
        }
        
        public static string Wizard_CerInstall_ErrMsg {
            get {
                return ResourceManager.GetString("Wizard_CerInstall_ErrMsg", resourceCulture);
            }
        }
        
        public static string Wizard_CerInstall_Executing {
            get {
                return ResourceManager.GetString("Wizard_CerInstall_Executing", resourceCulture);
            }
        }
        
        public static string Wizard_CerInstall_Failed {
            get {
                return ResourceManager.GetString("Wizard_CerInstall_Failed", resourceCulture);
            }
        }
        
        public static string Wizard_CerInstall_Success {
            get {
                return ResourceManager.GetString("Wizard_CerInstall_Success", resourceCulture);
            }
        }
        
        public static string Wizard_CerInstall_Title {
            get {
                return ResourceManager.GetString("Wizard_CerInstall_Title", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectDB_CmpName {
            get {
                return ResourceManager.GetString("Wizard_CerSelectDB_CmpName", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectDB_DBName {
            get {
                return ResourceManager.GetString("Wizard_CerSelectDB_DBName", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectDB_Des {
            get {
                return ResourceManager.GetString("Wizard_CerSelectDB_Des", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectDB_Title {
            get {
                return ResourceManager.GetString("Wizard_CerSelectDB_Title", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectDB_Version {
            get {
                return ResourceManager.GetString("Wizard_CerSelectDB_Version", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectTask_Browse {
            get {
                return ResourceManager.GetString("Wizard_CerSelectTask_Browse", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectTask_Des {
            get {
                return ResourceManager.GetString("Wizard_CerSelectTask_Des", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectTask_Failed {
            get {
                return ResourceManager.GetString("Wizard_CerSelectTask_Failed", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectTask_File {
            get {
                return ResourceManager.GetString("Wizard_CerSelectTask_File", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectTask_Invalid {
            get {
                return ResourceManager.GetString("Wizard_CerSelectTask_Invalid", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectTask_NoFile {
            get {
                return ResourceManager.GetString("Wizard_CerSelectTask_NoFile", resourceCulture);
            }
        }
        
        public static string Wizard_CerSelectTask_Title {
            get {
                return ResourceManager.GetString("Wizard_CerSelectTask_Title", resourceCulture);
            }
        }
        
        public static string Wizard_CerTitle {
            get {
                return ResourceManager.GetString("Wizard_CerTitle", resourceCulture);
            }
        }
        
        public static string Wizard_CerWelcome_Des {
            get {
                return ResourceManager.GetString("Wizard_CerWelcome_Des", resourceCulture);
            }
        }
        
        public static string Wizard_CerWelcome_Message {
            get {
                return ResourceManager.GetString("Wizard_CerWelcome_Message", resourceCulture);
            }
        }
        
        public static string Wizard_CerWelcome_Title {
            get {
                return ResourceManager.GetString("Wizard_CerWelcome_Title", resourceCulture);
            }
        }
        
        public static string Wizard_Content_PHWelcome {
            get {
                return ResourceManager.GetString("Wizard_Content_PHWelcome", resourceCulture);
            }
        }
        
        public static string Wizard_Content_SysWelcome {
            get {
                return ResourceManager.GetString("Wizard_Content_SysWelcome", resourceCulture);
            }
        }
        
        public static string Wizard_Content_Welcome {
            get {
                return ResourceManager.GetString("Wizard_Content_Welcome", resourceCulture);
            }
        }
    }
}
