namespace BELTARIA.Agent.Console.Globalization {
    using System;
    
    
    public partial class GeneralResources {
        
        public static string ResetPwd_Title {
            get {
                return ResourceManager.GetString("ResetPwd_Title", resourceCulture);
            }
        }
        
        public static string ResetPwd_Validate_Database {
            get {
                return ResourceManager.GetString("ResetPwd_Validate_Database", resourceCulture);
            }
        }
        
        public static string ResetPwd_Validate_Password {
            get {
                return ResourceManager.GetString("ResetPwd_Validate_Password", resourceCulture);
            }
        }
        
        public static string ResetPwd_Validate_Title {
            get {
                return ResourceManager.GetString("ResetPwd_Validate_Title", resourceCulture);
            }
        }
        
        public static string Result_Column_CreateTime {
            get {
                return ResourceManager.GetString("Result_Column_CreateTime", resourceCulture);
            }
        }
        
        public static string Result_Column_Description {
            get {
                return ResourceManager.GetString("Result_Column_Description", resourceCulture);
            }
        }
        
        public static string Result_Column_Name {
            get {
                return ResourceManager.GetString("Result_Column_Name", resourceCulture);
            }
        }
        
        public static string Result_Column_Status {
            get {
                return ResourceManager.GetString("Result_Column_Status", resourceCulture);
            }
        }
        
        public static string Result_Error_FailedGenLocal {
            get {
                return ResourceManager.GetString("Result_Error_FailedGenLocal", resourceCulture);
            }
        }
        
        public static string Result_Error_FailedToApprove {
            get {
                return ResourceManager.GetString("Result_Error_FailedToApprove", resourceCulture);
            }
        }
        
        public static string Result_Error_FailedToReject {
            get {
                return ResourceManager.GetString("Result_Error_FailedToReject", resourceCulture);
            }
        }
        
        public static string Result_Error_FailedToUpload {
            get {
                return ResourceManager.GetString("Result_Error_FailedToUpload", resourceCulture);
            }
        }
        
        public static string Result_Error_FailedToUploadAll {
            get {
                return ResourceManager.GetString("Result_Error_FailedToUploadAll", resourceCulture);
            }
        }
        
        public static string Result_Error_FileNotFound {
            get {
                return ResourceManager.GetString("Result_Error_FileNotFound", resourceCulture);
            }
        }
        
        public static string Result_Failed {
            get {
                return ResourceManager.GetString("Result_Failed", resourceCulture);
            }
        }
        
        public static string Result_Ingored {
            get {
                return ResourceManager.GetString("Result_Ingored", resourceCulture);
            }
        }
        
        public static string Result_Label_EmptyMessage {
            get {
                return ResourceManager.GetString("Result_Label_EmptyMessage", resourceCulture);
            }
        }
        
        public static string Result_Message_AllApproved {
            get {
                return ResourceManager.GetString("Result_Message_AllApproved", resourceCulture);
            }
        }
        
        public static string Result_Message_AllUploaded {
            get {
                return ResourceManager.GetString("Result_Message_AllUploaded", resourceCulture);
            }
        }
        
        public static string Result_Message_Approved {
            get {
                return ResourceManager.GetString("Result_Message_Approved", resourceCulture);
            }
        }
        
        public static string Result_Message_ApproveReport {
            get {
                return ResourceManager.GetString("Result_Message_ApproveReport", resourceCulture);
            }
        }
        
        public static string Result_Message_PartnerPannel {
            get {
                return ResourceManager.GetString("Result_Message_PartnerPannel", resourceCulture);
            }
        }
        
        public static string Result_Message_Rejected {
            get {
                return ResourceManager.GetString("Result_Message_Rejected", resourceCulture);
            }
        }
        
        public static string Result_Message_SAPPannel {
            get {
                return ResourceManager.GetString("Result_Message_SAPPannel", resourceCulture);
            }
        }
        
        public static string Result_Message_Uploaded {
            get {
                return ResourceManager.GetString("Result_Message_Uploaded", resourceCulture);
            }
        }
        
        public static string Result_Status_All {
            get {
                return ResourceManager.GetString("Result_Status_All", resourceCulture);
            }
        }
        
        public static string Result_Status_Outbox {
            get {
                return ResourceManager.GetString("Result_Status_Outbox", resourceCulture);
            }
        }
        
        public static string Result_Status_Outdated {
            get {
                return ResourceManager.GetString("Result_Status_Outdated", resourceCulture);
            }
        }
        
        public static string Result_Status_Rejected {
            get {
                return ResourceManager.GetString("Result_Status_Rejected", resourceCulture);
            }
        }
        
        public static string Result_Status_ToBeApproved {
            get {
                return ResourceManager.GetString("Result_Status_ToBeApproved", resourceCulture);
            }
        }
        
        public static string Result_Status_Uploaded {
            get {
                return ResourceManager.GetString("Result_Status_Uploaded", resourceCulture);
            }
        }
        
        public static string Result_Success {
            get {
                return ResourceManager.GetString("Result_Success", resourceCulture);
            }
        }
        
        public static string Result_Title_All {
            get {
                return ResourceManager.GetString("Result_Title_All", resourceCulture);
            }
        }
        
        public static string Result_Title_Outbox {
            get {
                return ResourceManager.GetString("Result_Title_Outbox", resourceCulture);
            }
        }
        
        public static string Result_Title_Rejected {
            get {
                return ResourceManager.GetString("Result_Title_Rejected", resourceCulture);
            }
        }
        
        public static string Result_Title_ToBeApproved {
            get {
                return ResourceManager.GetString("Result_Title_ToBeApproved", resourceCulture);
            }
        }
        
        public static string Result_Title_Uploaded {
            get {
                return ResourceManager.GetString("Result_Title_Uploaded", resourceCulture);
            }
        }
        
        public static string Results {
            get {
                return ResourceManager.GetString("Results", resourceCulture);
            }
        }
        
        public static string ResultStatus_Approved {
            get {
                return ResourceManager.GetString("ResultStatus_Approved", resourceCulture);
            }
        }
        
        public static string ResultStatus_New {
            get {
                return ResourceManager.GetString("ResultStatus_New", resourceCulture);
            }
        }
        
        public static string ResultStatus_Outdated {
            get {
                return ResourceManager.GetString("ResultStatus_Outdated", resourceCulture);
            }
        }
        
        public static string ResultStatus_Rejected {
            get {
                return ResourceManager.GetString("ResultStatus_Rejected", resourceCulture);
            }
        }
        
        public static string ResultStatus_Uploaded {
            get {
                return ResourceManager.GetString("ResultStatus_Uploaded", resourceCulture);
            }
        }
        
        public static string ResultStatus_UploadFailed {
            get {
                return ResourceManager.GetString("ResultStatus_UploadFailed", resourceCulture);
            }
        }
        
        public static string ResultStatus_UploadIgnored {
            get {
                return ResourceManager.GetString("ResultStatus_UploadIgnored", resourceCulture);
            }
        }
        
        public static string Retrieve_Form_Log {
            get {
                return ResourceManager.GetString("Retrieve_Form_Log", resourceCulture);
            }
        }
        
        public static string Retrieve_Form_Report {
            get {
                return ResourceManager.GetString("Retrieve_Form_Report", resourceCulture);
            }
        }
        
        public static string RetrvTask_Par_ApplyPMR {
            get {
                return ResourceManager.GetString("RetrvTask_Par_ApplyPMR", resourceCulture);
            }
        }
        
        public static string RetrvTask_Par_DownloadTask {
            get {
                return ResourceManager.GetString("RetrvTask_Par_DownloadTask", resourceCulture);
            }
        }
        
        public static string RetrvTask_Par_GetTaskList {
            get {
                return ResourceManager.GetString("RetrvTask_Par_GetTaskList", resourceCulture);
            }
        }
        
        public static string RetrvTask_Par_GetTaskList_Res {
            get {
                return ResourceManager.GetString("RetrvTask_Par_GetTaskList_Res", resourceCulture);
            }
        }
        
        public static string RetrvTask_Par_ImportTask {
            get {
                return ResourceManager.GetString("RetrvTask_Par_ImportTask", resourceCulture);
            }
        }
        
        public static string RetrvTask_Par_ImportTask_F {
            get {
                return ResourceManager.GetString("RetrvTask_Par_ImportTask_F", resourceCulture);
            }
        }
        
        public static string RetrvTask_Par_ImportTask_I {
            get {
                return ResourceManager.GetString("RetrvTask_Par_ImportTask_I", resourceCulture);
            }
        }
        
        public static string RetrvTask_Par_ImportTask_T {
            get {
                return ResourceManager.GetString("RetrvTask_Par_ImportTask_T", resourceCulture);
            }
        }
        
        public static string RetrvTask_SAP_ApplyPMR {
            get {
                return ResourceManager.GetString("RetrvTask_SAP_ApplyPMR", resourceCulture);
            }
        }
        
        public static string RetrvTask_SAP_DownloadTask {
            get {
                return ResourceManager.GetString("RetrvTask_SAP_DownloadTask", resourceCulture);
            }
        }
        
        public static string RetrvTask_SAP_GetTaskList {
            get {
                return ResourceManager.GetString("RetrvTask_SAP_GetTaskList", resourceCulture);
            }
        }
        
        public static string RetrvTask_SAP_GetTaskList_Fail {
            get {
                return ResourceManager.GetString("RetrvTask_SAP_GetTaskList_Fail", resourceCulture);
            }
        }
        
        public static string RetrvTask_SAP_GetTaskList_Res {
            get {
                return ResourceManager.GetString("RetrvTask_SAP_GetTaskList_Res", resourceCulture);
            }
        }
        
        public static string RetrvTask_SAP_ImportTask {
            get {
                return ResourceManager.GetString("RetrvTask_SAP_ImportTask", resourceCulture);
            }
        }
        
        public static string RetrvTask_SAP_ImportTask_F {
            get {
                return ResourceManager.GetString("RetrvTask_SAP_ImportTask_F", resourceCulture);
            }
        }
        
        public static string RetrvTask_SAP_ImportTask_F2 {
            get {
                return ResourceManager.GetString("RetrvTask_SAP_ImportTask_F2", resourceCulture);
            }
        }
        
        public static string RetrvTask_SAP_ImportTask_I {
            get {
                return ResourceManager.GetString("RetrvTask_SAP_ImportTask_I", resourceCulture);
            }
        }
        
        public static string RetrvTask_SAP_ImportTask_T {
            get {
                return ResourceManager.GetString("RetrvTask_SAP_ImportTask_T", resourceCulture);
            }
        }
        
        public static string RSPAccessDenied_TempFolder {
            get {
                return ResourceManager.GetString("RSPAccessDenied_TempFolder", resourceCulture);
            }
        }
        
        public static string RSPConfigForm_AgentPassword {
            get {
                return ResourceManager.GetString("RSPConfigForm_AgentPassword", resourceCulture);
            }
        }
        
        public static string RSPConfigForm_AgentServer {
            get {
                return ResourceManager.GetString("RSPConfigForm_AgentServer", resourceCulture);
            }
        }
        
        public static string RSPConfigForm_AgentUser {
            get {
                return ResourceManager.GetString("RSPConfigForm_AgentUser", resourceCulture);
            }
        }
        
        public static string RSPConfigForm_Port {
            get {
                return ResourceManager.GetString("RSPConfigForm_Port", resourceCulture);
            }
        }
        
        public static string RSPConfigForm_Title {
            get {
                return ResourceManager.GetString("RSPConfigForm_Title", resourceCulture);
            }
        }
        
        public static string RSPContentUploadServiceAddress {
            get {
                return ResourceManager.GetString("RSPContentUploadServiceAddress", resourceCulture);
            }
        }
        
        public static string RSPLicSrvControl_SrvSettings {
            get {
                return ResourceManager.GetString("RSPLicSrvControl_SrvSettings", resourceCulture);
            }
        }
        
        public static string RSPServiceForSLDDesc {
            get {
                return ResourceManager.GetString("RSPServiceForSLDDesc", resourceCulture);
            }
        }
        
        public static string RSPStatus_Column_EventName {
            get {
                return ResourceManager.GetString("RSPStatus_Column_EventName", resourceCulture);
            }
        }
        
        public static string RSPStatus_Tooltip_EventName {
            get {
                return ResourceManager.GetString("RSPStatus_Tooltip_EventName", resourceCulture);
            }
        }
        
        public static string RSPStudioAlreadyExist {
            get {
                return ResourceManager.GetString("RSPStudioAlreadyExist", resourceCulture);
            }
        }
        
        public static string SAP_Channel_PMR_Note {
            get {
                return ResourceManager.GetString("SAP_Channel_PMR_Note", resourceCulture);
            }
        }
        
        public static string SAP_Channel_PMR_Warning {
            get {
                return ResourceManager.GetString("SAP_Channel_PMR_Warning", resourceCulture);
            }
        }
        
        public static string SAPTaskStatus_All {
            get {
                return ResourceManager.GetString("SAPTaskStatus_All", resourceCulture);
            }
        }
        
        public static string SAPTaskStatus_Approved {
            get {
                return ResourceManager.GetString("SAPTaskStatus_Approved", resourceCulture);
            }
        }
        
        public static string SAPTaskStatus_InProcess {
            get {
                return ResourceManager.GetString("SAPTaskStatus_InProcess", resourceCulture);
            }
        }
        
        public static string SAPTaskStatus_Rejected {
            get {
                return ResourceManager.GetString("SAPTaskStatus_Rejected", resourceCulture);
            }
        }
        
        public static string SAPTaskStatusColValue_Approved {
            get {
                return ResourceManager.GetString("SAPTaskStatusColValue_Approved", resourceCulture);
            }
        }
        
        public static string SAPTaskStatusColValue_InProcess {
            get {
                return ResourceManager.GetString("SAPTaskStatusColValue_InProcess", resourceCulture);
            }
        }
        
        public static string SAPTaskStatusColValue_Rejected {
            get {
                return ResourceManager.GetString("SAPTaskStatusColValue_Rejected", resourceCulture);
            }
        }
        
        public static string SaveTask_Information {
            get {
                return ResourceManager.GetString("SaveTask_Information", resourceCulture);
            }
        }
        
        public static string SCF_DatabaseName {
            get {
                return ResourceManager.GetString("SCF_DatabaseName", resourceCulture);
            }
        }
        
        public static string SCF_ExecutionKey {
            get {
                return ResourceManager.GetString("SCF_ExecutionKey", resourceCulture);
            }
        }
        
        public static string SCF_Generate {
            get {
                return ResourceManager.GetString("SCF_Generate", resourceCulture);
            }
        }
        
        public static string SCF_GUID {
            get {
                return ResourceManager.GetString("SCF_GUID", resourceCulture);
            }
        }
        
        public static string SCF_InstallationNumber {
            get {
                return ResourceManager.GetString("SCF_InstallationNumber", resourceCulture);
            }
        }
        
        public static string SCF_SecurityCode {
            get {
                return ResourceManager.GetString("SCF_SecurityCode", resourceCulture);
            }
        }
        
        public static string SCF_SystemNumber {
            get {
                return ResourceManager.GetString("SCF_SystemNumber", resourceCulture);
            }
        }
        
        public static string SCF_TaskVersion {
            get {
                return ResourceManager.GetString("SCF_TaskVersion", resourceCulture);
            }
        }
        
        public static string SCF_Title {
            get {
                return ResourceManager.GetString("SCF_Title", resourceCulture);
            }
        }
        
        public static string Schedule_Check_Friday {
            get {
                return ResourceManager.GetString("Schedule_Check_Friday", resourceCulture);
            }
        }
        
        public static string Schedule_Check_Monday {
            get {
                return ResourceManager.GetString("Schedule_Check_Monday", resourceCulture);
            }
        }
        
        public static string Schedule_Check_Saturday {
            get {
                return ResourceManager.GetString("Schedule_Check_Saturday", resourceCulture);
            }
        }
        
        public static string Schedule_Check_Sunday {
            get {
                return ResourceManager.GetString("Schedule_Check_Sunday", resourceCulture);
            }
        }
        
        public static string Schedule_Check_Thursday {
            get {
                return ResourceManager.GetString("Schedule_Check_Thursday", resourceCulture);
            }
        }
        
        public static string Schedule_Check_Tuesday {
            get {
                return ResourceManager.GetString("Schedule_Check_Tuesday", resourceCulture);
            }
        }
        
        public static string Schedule_Check_Wednesday {
            get {
                return ResourceManager.GetString("Schedule_Check_Wednesday", resourceCulture);
            }
        }
        
        public static string Schedule_DefaultSchedule_Title {
            get {
                return ResourceManager.GetString("Schedule_DefaultSchedule_Title", resourceCulture);
            }
        }
        
        public static string Schedule_Group_RecurrPattern {
            get {
                return ResourceManager.GetString("Schedule_Group_RecurrPattern", resourceCulture);
            }
        }
        
        public static string Schedule_Group_RecurrPattern1 {
            get {
                return ResourceManager.GetString("Schedule_Group_RecurrPattern1", resourceCulture);
            }
        }
        
        public static string Schedule_Group_Time {
            get {
                return ResourceManager.GetString("Schedule_Group_Time", resourceCulture);
            }
        }
        
        public static string Schedule_Label_Hourly {
            get {
                return ResourceManager.GetString("Schedule_Label_Hourly", resourceCulture);
            }
        }
        
        public static string Schedule_Label_Minutely {
            get {
                return ResourceManager.GetString("Schedule_Label_Minutely", resourceCulture);
            }
        }
        
        public static string Schedule_Label_Monthly {
            get {
                return ResourceManager.GetString("Schedule_Label_Monthly", resourceCulture);
            }
        }
        
        public static string Schedule_Label_Note {
            get {
                return ResourceManager.GetString("Schedule_Label_Note", resourceCulture);
            }
        }
        
        public static string Schedule_Label_NoteEveryDay {
            get {
                return ResourceManager.GetString("Schedule_Label_NoteEveryDay", resourceCulture);
            }
        }
        
        public static string Schedule_Label_StartTime {
            get {
                return ResourceManager.GetString("Schedule_Label_StartTime", resourceCulture);
            }
        }
        
        public static string Schedule_Overwrite_Schedule {
            get {
                return ResourceManager.GetString("Schedule_Overwrite_Schedule", resourceCulture);
            }
        }
        
        public static string Schedule_Radio_Daily {
            get {
                return ResourceManager.GetString("Schedule_Radio_Daily", resourceCulture);
            }
        }
        
        public static string Schedule_Radio_Hourly {
            get {
                return ResourceManager.GetString("Schedule_Radio_Hourly", resourceCulture);
            }
        }
        
        public static string Schedule_Radio_Minutely {
            get {
                return ResourceManager.GetString("Schedule_Radio_Minutely", resourceCulture);
            }
        }
        
        public static string Schedule_Radio_Monthly {
            get {
                return ResourceManager.GetString("Schedule_Radio_Monthly", resourceCulture);
            }
        }
        
        public static string Schedule_Radio_None {
            get {
                return ResourceManager.GetString("Schedule_Radio_None", resourceCulture);
            }
        }
        
        public static string Schedule_Radio_Weekly {
            get {
                return ResourceManager.GetString("Schedule_Radio_Weekly", resourceCulture);
            }
        }
        
        public static string SchemaBackup_Checkbox {
            get {
                return ResourceManager.GetString("SchemaBackup_Checkbox", resourceCulture);
            }
        }
        
        public static string SchemaStrategySettings_RunNow {
            get {
                return ResourceManager.GetString("SchemaStrategySettings_RunNow", resourceCulture);
            }
        }
        
        public static string SecCheck_EnterNote {
            get {
                return ResourceManager.GetString("SecCheck_EnterNote", resourceCulture);
            }
        }
        
        public static string SecCheck_InvalidCode {
            get {
                return ResourceManager.GetString("SecCheck_InvalidCode", resourceCulture);
            }
        }
        
        public static string SecCheck_RequestNote {
            get {
                return ResourceManager.GetString("SecCheck_RequestNote", resourceCulture);
            }
        }
        
        public static string SecCheck_Title {
            get {
                return ResourceManager.GetString("SecCheck_Title", resourceCulture);
            }
        }
        
        public static string SecReq_Error_NoCorruption {
            get {
                return ResourceManager.GetString("SecReq_Error_NoCorruption", resourceCulture);
            }
        }
        
        public static string SecReq_Lable_ChooseCompany {
            get {
                return ResourceManager.GetString("SecReq_Lable_ChooseCompany", resourceCulture);
            }
        }
        
        public static string SecReq_Text_Template {
            get {
                return ResourceManager.GetString("SecReq_Text_Template", resourceCulture);
            }
        }
        
        public static string SecReq_Title {
            get {
                return ResourceManager.GetString("SecReq_Title", resourceCulture);
            }
        }
        
        public static string Select_Approve_AllTasks {
            get {
                return ResourceManager.GetString("Select_Approve_AllTasks", resourceCulture);
            }
        }
        
        public static string Select_Certificate_File {
            get {
                return ResourceManager.GetString("Select_Certificate_File", resourceCulture);
            }
        }
        
        public static string Select_Certificate_ForWebDAV {
            get {
                return ResourceManager.GetString("Select_Certificate_ForWebDAV", resourceCulture);
            }
        }
        
        public static string Select_Deselect_AllTasks {
            get {
                return ResourceManager.GetString("Select_Deselect_AllTasks", resourceCulture);
            }
        }
        
        public static string Select_Reject_AllTasks {
            get {
                return ResourceManager.GetString("Select_Reject_AllTasks", resourceCulture);
            }
        }
        
        public static string SerConn_Form_Title {
            get {
                return ResourceManager.GetString("SerConn_Form_Title", resourceCulture);
            }
        }
        
        public static string ServConn_JAVA_Error {
            get {
                return ResourceManager.GetString("ServConn_JAVA_Error", resourceCulture);
            }
        }
        
        public static string ServConn_Operation_Title {
            get {
                return ResourceManager.GetString("ServConn_Operation_Title", resourceCulture);
            }
        }
        
        public static string ServConn_Overview_Content {
            get {
                return ResourceManager.GetString("ServConn_Overview_Content", resourceCulture);
            }
        }
        
        public static string ServConn_Prereq_Warning {
            get {
                return ResourceManager.GetString("ServConn_Prereq_Warning", resourceCulture);
            }
        }
        
        public static string ServConn_Prerequisities_Chkbx {
            get {
                return ResourceManager.GetString("ServConn_Prerequisities_Chkbx", resourceCulture);
            }
        }
        
        public static string ServConn_Prerequisities_Content {
            get {
                return ResourceManager.GetString("ServConn_Prerequisities_Content", resourceCulture);
            }
        }
        
        public static string ServConn_Prerequisities_Lbl {
            get {
                return ResourceManager.GetString("ServConn_Prerequisities_Lbl", resourceCulture);
            }
        }
        
        public static string ServConn_Prerequisities_Title {
            get {
                return ResourceManager.GetString("ServConn_Prerequisities_Title", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step1_Content {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step1_Content", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step1_Link {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step1_Link", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step1_Txt {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step1_Txt", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step2_Content1 {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step2_Content1", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step2_Content2 {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step2_Content2", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step2_Link {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step2_Link", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step2_Link2 {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step2_Link2", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step2_Txt {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step2_Txt", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step2_Warning {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step2_Warning", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step3_Content {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step3_Content", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step3_Link {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step3_Link", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Step3_Txt {
            get {
                return ResourceManager.GetString("ServConn_Setup_Step3_Txt", resourceCulture);
            }
        }
        
        public static string ServConn_Setup_Title {
            get {
                return ResourceManager.GetString("ServConn_Setup_Title", resourceCulture);
            }
        }
        
        public static string ServConn_SIWTool_Content1 {
            get {
                return ResourceManager.GetString("ServConn_SIWTool_Content1", resourceCulture);
            }
        }
        
        public static string ServConn_SIWTool_Content2 {
            get {
                return ResourceManager.GetString("ServConn_SIWTool_Content2", resourceCulture);
            }
        }
        
        public static string ServConn_SIWTool_Title {
            get {
                return ResourceManager.GetString("ServConn_SIWTool_Title", resourceCulture);
            }
        }
        
        public static string ServConn_Troubleshooting_Link {
            get {
                return ResourceManager.GetString("ServConn_Troubleshooting_Link", resourceCulture);
            }
        }
        
        public static string ServConn_Troubleshooting_Title {
            get {
                return ResourceManager.GetString("ServConn_Troubleshooting_Title", resourceCulture);
            }
        }
        
        public static string Service_Connection_Manage {
            get {
                return ResourceManager.GetString("Service_Connection_Manage", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_10 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_10", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_1001 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_1001", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_1002 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_1002", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_1003 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_1003", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_1004 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_1004", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_1005 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_1005", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_1006 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_1006", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_1007 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_1007", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_11 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_11", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_12 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_12", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_13 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_13", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_16 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_16", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_17 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_17", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_18 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_18", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_19 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_19", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_20 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_20", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_200 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_200", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2000 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2000", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2001 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2001", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2002 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2002", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2003 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2003", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2004 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2004", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2007 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2007", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2008 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2008", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_201 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_201", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2012 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2012", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2013 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2013", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_202 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_202", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2025 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2025", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2026 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2026", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2027 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2027", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2028 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2028", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2029 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2029", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_203 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_203", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2031 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2031", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2032 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2032", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2033 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2033", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2034 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2034", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2035 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2035", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2039 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2039", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2040 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2040", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2041 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2041", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2042 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2042", resourceCulture);
            }
        }
        
        public static string Service_Exception_Error_2043 {
            get {
                return ResourceManager.GetString("Service_Exception_Error_2043", resourceCulture);
            }
        }
    }
}
