namespace BELTARIA.Agent.Console.Globalization {
    using System;

    public partial class GeneralResources {

        public static string Studio_NewTask_SHealthCheck {
            get {
                return ResourceManager.GetString("Studio_NewTask_SHealthCheck", resourceCulture);
            }
        }
        
        public static string Studio_Param_AssingFrom {
            get {
                return ResourceManager.GetString("Studio_Param_AssingFrom", resourceCulture);
            }
        }
        
        public static string Studio_Param_AssingTo {
            get {
                return ResourceManager.GetString("Studio_Param_AssingTo", resourceCulture);
            }
        }
        
        public static string Studio_Param_AssingValue {
            get {
                return ResourceManager.GetString("Studio_Param_AssingValue", resourceCulture);
            }
        }
        
        public static string Studio_Param_BaseInfo {
            get {
                return ResourceManager.GetString("Studio_Param_BaseInfo", resourceCulture);
            }
        }
        
        public static string Studio_Param_ConstraintExist {
            get {
                return ResourceManager.GetString("Studio_Param_ConstraintExist", resourceCulture);
            }
        }
        
        public static string Studio_Param_Contraints {
            get {
                return ResourceManager.GetString("Studio_Param_Contraints", resourceCulture);
            }
        }
        
        public static string Studio_Param_ConType {
            get {
                return ResourceManager.GetString("Studio_Param_ConType", resourceCulture);
            }
        }
        
        public static string Studio_Param_CreateDoubleParam {
            get {
                return ResourceManager.GetString("Studio_Param_CreateDoubleParam", resourceCulture);
            }
        }
        
        public static string Studio_Param_CreateIntParam {
            get {
                return ResourceManager.GetString("Studio_Param_CreateIntParam", resourceCulture);
            }
        }
        
        public static string Studio_Param_CreateStringParam {
            get {
                return ResourceManager.GetString("Studio_Param_CreateStringParam", resourceCulture);
            }
        }
        
        public static string Studio_Param_DefNotInRngContain {
            get {
                return ResourceManager.GetString("Studio_Param_DefNotInRngContain", resourceCulture);
            }
        }
        
        public static string Studio_Param_DefNotInSetContain {
            get {
                return ResourceManager.GetString("Studio_Param_DefNotInSetContain", resourceCulture);
            }
        }
        
        public static string Studio_Param_InvalidValue {
            get {
                return ResourceManager.GetString("Studio_Param_InvalidValue", resourceCulture);
            }
        }
        
        public static string Studio_Param_Mandatory {
            get {
                return ResourceManager.GetString("Studio_Param_Mandatory", resourceCulture);
            }
        }
        
        public static string Studio_Param_NoParam {
            get {
                return ResourceManager.GetString("Studio_Param_NoParam", resourceCulture);
            }
        }
        
        public static string Studio_Param_NoSelect {
            get {
                return ResourceManager.GetString("Studio_Param_NoSelect", resourceCulture);
            }
        }
        
        public static string Studio_Param_NullConstraint {
            get {
                return ResourceManager.GetString("Studio_Param_NullConstraint", resourceCulture);
            }
        }
        
        public static string Studio_Param_ParamExist {
            get {
                return ResourceManager.GetString("Studio_Param_ParamExist", resourceCulture);
            }
        }
        
        public static string Studio_Param_State {
            get {
                return ResourceManager.GetString("Studio_Param_State", resourceCulture);
            }
        }
        
        public static string Studio_Param_TypeDb {
            get {
                return ResourceManager.GetString("Studio_Param_TypeDb", resourceCulture);
            }
        }
        
        public static string Studio_Param_TypeRSP {
            get {
                return ResourceManager.GetString("Studio_Param_TypeRSP", resourceCulture);
            }
        }
        
        public static string Studio_Param_Visibility {
            get {
                return ResourceManager.GetString("Studio_Param_Visibility", resourceCulture);
            }
        }
        
        public static string Studio_Params_BoolParam {
            get {
                return ResourceManager.GetString("Studio_Params_BoolParam", resourceCulture);
            }
        }
        
        public static string Studio_Params_DeleteParam {
            get {
                return ResourceManager.GetString("Studio_Params_DeleteParam", resourceCulture);
            }
        }
        
        public static string Studio_Params_DelParam {
            get {
                return ResourceManager.GetString("Studio_Params_DelParam", resourceCulture);
            }
        }
        
        public static string Studio_Params_DoubleParam {
            get {
                return ResourceManager.GetString("Studio_Params_DoubleParam", resourceCulture);
            }
        }
        
        public static string Studio_Params_DTParam {
            get {
                return ResourceManager.GetString("Studio_Params_DTParam", resourceCulture);
            }
        }
        
        public static string Studio_Params_FileParam {
            get {
                return ResourceManager.GetString("Studio_Params_FileParam", resourceCulture);
            }
        }
        
        public static string Studio_Params_FolderParam {
            get {
                return ResourceManager.GetString("Studio_Params_FolderParam", resourceCulture);
            }
        }
        
        public static string Studio_Params_IntParam {
            get {
                return ResourceManager.GetString("Studio_Params_IntParam", resourceCulture);
            }
        }
        
        public static string Studio_Params_ListParam {
            get {
                return ResourceManager.GetString("Studio_Params_ListParam", resourceCulture);
            }
        }
        
        public static string Studio_Params_NameExist {
            get {
                return ResourceManager.GetString("Studio_Params_NameExist", resourceCulture);
            }
        }
        
        public static string Studio_Params_StringParam {
            get {
                return ResourceManager.GetString("Studio_Params_StringParam", resourceCulture);
            }
        }
        
        public static string Studio_PPMS_BaseVersion {
            get {
                return ResourceManager.GetString("Studio_PPMS_BaseVersion", resourceCulture);
            }
        }
        
        public static string Studio_PPMS_FastKey {
            get {
                return ResourceManager.GetString("Studio_PPMS_FastKey", resourceCulture);
            }
        }
        
        public static string Studio_PPMS_Mode {
            get {
                return ResourceManager.GetString("Studio_PPMS_Mode", resourceCulture);
            }
        }
        
        public static string Studio_PPMS_Note {
            get {
                return ResourceManager.GetString("Studio_PPMS_Note", resourceCulture);
            }
        }
        
        public static string Studio_PPMS_PkgType {
            get {
                return ResourceManager.GetString("Studio_PPMS_PkgType", resourceCulture);
            }
        }
        
        public static string Studio_PPMS_PL {
            get {
                return ResourceManager.GetString("Studio_PPMS_PL", resourceCulture);
            }
        }
        
        public static string Studio_PPMS_PPMSProp {
            get {
                return ResourceManager.GetString("Studio_PPMS_PPMSProp", resourceCulture);
            }
        }
        
        public static string Studio_PPMS_TotalSize {
            get {
                return ResourceManager.GetString("Studio_PPMS_TotalSize", resourceCulture);
            }
        }
        
        public static string Studio_PPMS_URL {
            get {
                return ResourceManager.GetString("Studio_PPMS_URL", resourceCulture);
            }
        }
        
        public static string Studio_Pretest_CmdLineEmpty {
            get {
                return ResourceManager.GetString("Studio_Pretest_CmdLineEmpty", resourceCulture);
            }
        }
        
        public static string Studio_Pretest_GpCmdLine {
            get {
                return ResourceManager.GetString("Studio_Pretest_GpCmdLine", resourceCulture);
            }
        }
        
        public static string Studio_Pretest_GpManifest {
            get {
                return ResourceManager.GetString("Studio_Pretest_GpManifest", resourceCulture);
            }
        }
        
        public static string Studio_Pretest_ManifestEmpty {
            get {
                return ResourceManager.GetString("Studio_Pretest_ManifestEmpty", resourceCulture);
            }
        }
        
        public static string Studio_Pretest_MsgReset {
            get {
                return ResourceManager.GetString("Studio_Pretest_MsgReset", resourceCulture);
            }
        }
        
        public static string Studio_Pretest_Title {
            get {
                return ResourceManager.GetString("Studio_Pretest_Title", resourceCulture);
            }
        }
        
        public static string Studio_Preview_Title {
            get {
                return ResourceManager.GetString("Studio_Preview_Title", resourceCulture);
            }
        }
        
        public static string Studio_RatingType_Column {
            get {
                return ResourceManager.GetString("Studio_RatingType_Column", resourceCulture);
            }
        }
        
        public static string Studio_RatingType_General {
            get {
                return ResourceManager.GetString("Studio_RatingType_General", resourceCulture);
            }
        }
        
        public static string Studio_RecentTask_NotSupCtgy {
            get {
                return ResourceManager.GetString("Studio_RecentTask_NotSupCtgy", resourceCulture);
            }
        }
        
        public static string Studio_ReleaseCS_Fail {
            get {
                return ResourceManager.GetString("Studio_ReleaseCS_Fail", resourceCulture);
            }
        }
        
        public static string Studio_ReleaseCS_Success {
            get {
                return ResourceManager.GetString("Studio_ReleaseCS_Success", resourceCulture);
            }
        }
        
        public static string Studio_SaveAsXMLFile {
            get {
                return ResourceManager.GetString("Studio_SaveAsXMLFile", resourceCulture);
            }
        }
        
        public static string Studio_Schedule_Enable {
            get {
                return ResourceManager.GetString("Studio_Schedule_Enable", resourceCulture);
            }
        }
        
        public static string Studio_SelStyleSheet {
            get {
                return ResourceManager.GetString("Studio_SelStyleSheet", resourceCulture);
            }
        }
        
        public static string Studio_SimpleTask_DisplayRs {
            get {
                return ResourceManager.GetString("Studio_SimpleTask_DisplayRs", resourceCulture);
            }
        }
        
        public static string Studio_SimpleTask_SaveAsTmp {
            get {
                return ResourceManager.GetString("Studio_SimpleTask_SaveAsTmp", resourceCulture);
            }
        }
        
        public static string Studio_SimpleTask_SelCmpy {
            get {
                return ResourceManager.GetString("Studio_SimpleTask_SelCmpy", resourceCulture);
            }
        }
        
        public static string Studio_State_Session {
            get {
                return ResourceManager.GetString("Studio_State_Session", resourceCulture);
            }
        }
        
        public static string Studio_Step_ColGroup {
            get {
                return ResourceManager.GetString("Studio_Step_ColGroup", resourceCulture);
            }
        }
        
        public static string Studio_Step_ColSubType {
            get {
                return ResourceManager.GetString("Studio_Step_ColSubType", resourceCulture);
            }
        }
        
        public static string Studio_Step_CurDBUpload {
            get {
                return ResourceManager.GetString("Studio_Step_CurDBUpload", resourceCulture);
            }
        }
        
        public static string Studio_Step_CURFileUpload {
            get {
                return ResourceManager.GetString("Studio_Step_CURFileUpload", resourceCulture);
            }
        }
        
        public static string Studio_Step_CurInfo {
            get {
                return ResourceManager.GetString("Studio_Step_CurInfo", resourceCulture);
            }
        }
        
        public static string Studio_Step_CurLogUpload {
            get {
                return ResourceManager.GetString("Studio_Step_CurLogUpload", resourceCulture);
            }
        }
        
        public static string Studio_Step_Down {
            get {
                return ResourceManager.GetString("Studio_Step_Down", resourceCulture);
            }
        }
        
        public static string Studio_Step_NameExist {
            get {
                return ResourceManager.GetString("Studio_Step_NameExist", resourceCulture);
            }
        }
        
        public static string Studio_Step_New {
            get {
                return ResourceManager.GetString("Studio_Step_New", resourceCulture);
            }
        }
        
        public static string Studio_Step_Others {
            get {
                return ResourceManager.GetString("Studio_Step_Others", resourceCulture);
            }
        }
        
        public static string Studio_Step_PPMS {
            get {
                return ResourceManager.GetString("Studio_Step_PPMS", resourceCulture);
            }
        }
        
        public static string Studio_Step_SqlScript {
            get {
                return ResourceManager.GetString("Studio_Step_SqlScript", resourceCulture);
            }
        }
        
        public static string Studio_Step_Up {
            get {
                return ResourceManager.GetString("Studio_Step_Up", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_BaseTitle {
            get {
                return ResourceManager.GetString("Studio_StepDetail_BaseTitle", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_Content {
            get {
                return ResourceManager.GetString("Studio_StepDetail_Content", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_HANAContent {
            get {
                return ResourceManager.GetString("Studio_StepDetail_HANAContent", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_MsgBoxTitle {
            get {
                return ResourceManager.GetString("Studio_StepDetail_MsgBoxTitle", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_MSSQLContent {
            get {
                return ResourceManager.GetString("Studio_StepDetail_MSSQLContent", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_NoName {
            get {
                return ResourceManager.GetString("Studio_StepDetail_NoName", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_Params {
            get {
                return ResourceManager.GetString("Studio_StepDetail_Params", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_Ratings {
            get {
                return ResourceManager.GetString("Studio_StepDetail_Ratings", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_ShowInConsole {
            get {
                return ResourceManager.GetString("Studio_StepDetail_ShowInConsole", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_StepError {
            get {
                return ResourceManager.GetString("Studio_StepDetail_StepError", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_StepExist {
            get {
                return ResourceManager.GetString("Studio_StepDetail_StepExist", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_StepType {
            get {
                return ResourceManager.GetString("Studio_StepDetail_StepType", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_Title1 {
            get {
                return ResourceManager.GetString("Studio_StepDetail_Title1", resourceCulture);
            }
        }
        
        public static string Studio_StepDetail_Title2 {
            get {
                return ResourceManager.GetString("Studio_StepDetail_Title2", resourceCulture);
            }
        }
        
        public static string Studio_StepParam_AllParams {
            get {
                return ResourceManager.GetString("Studio_StepParam_AllParams", resourceCulture);
            }
        }
        
        public static string Studio_StepParam_GpName {
            get {
                return ResourceManager.GetString("Studio_StepParam_GpName", resourceCulture);
            }
        }
        
        public static string Studio_StepParam_Title {
            get {
                return ResourceManager.GetString("Studio_StepParam_Title", resourceCulture);
            }
        }
        
        public static string Studio_StepRating_Acceptable {
            get {
                return ResourceManager.GetString("Studio_StepRating_Acceptable", resourceCulture);
            }
        }
        
        public static string Studio_StepRating_Excellent {
            get {
                return ResourceManager.GetString("Studio_StepRating_Excellent", resourceCulture);
            }
        }
        
        public static string Studio_StepRating_General {
            get {
                return ResourceManager.GetString("Studio_StepRating_General", resourceCulture);
            }
        }
        
        public static string Studio_StepRating_HANAScript {
            get {
                return ResourceManager.GetString("Studio_StepRating_HANAScript", resourceCulture);
            }
        }
        
        public static string Studio_StepRating_Poor {
            get {
                return ResourceManager.GetString("Studio_StepRating_Poor", resourceCulture);
            }
        }
        
        public static string Studio_StepRating_Script {
            get {
                return ResourceManager.GetString("Studio_StepRating_Script", resourceCulture);
            }
        }
        
        public static string Studio_StepRating_Solution {
            get {
                return ResourceManager.GetString("Studio_StepRating_Solution", resourceCulture);
            }
        }
        
        public static string Studio_StepRating_SuffTitle {
            get {
                return ResourceManager.GetString("Studio_StepRating_SuffTitle", resourceCulture);
            }
        }
        
        public static string Studio_StepRating_Title {
            get {
                return ResourceManager.GetString("Studio_StepRating_Title", resourceCulture);
            }
        }
        
        public static string Studio_StepRule_Add {
            get {
                return ResourceManager.GetString("Studio_StepRule_Add", resourceCulture);
            }
        }
        
        public static string Studio_StepRule_DupName {
            get {
                return ResourceManager.GetString("Studio_StepRule_DupName", resourceCulture);
            }
        }
        
        public static string Studio_StepRule_Edit {
            get {
                return ResourceManager.GetString("Studio_StepRule_Edit", resourceCulture);
            }
        }
        
        public static string Studio_StepRule_GpName {
            get {
                return ResourceManager.GetString("Studio_StepRule_GpName", resourceCulture);
            }
        }
        
        public static string Studio_StepRule_InvalidRating {
            get {
                return ResourceManager.GetString("Studio_StepRule_InvalidRating", resourceCulture);
            }
        }
        
        public static string Studio_StepRule_OneGeneral {
            get {
                return ResourceManager.GetString("Studio_StepRule_OneGeneral", resourceCulture);
            }
        }
        
        public static string Studio_StepRule_Remove {
            get {
                return ResourceManager.GetString("Studio_StepRule_Remove", resourceCulture);
            }
        }
        
        public static string Studio_StepRule_Title {
            get {
                return ResourceManager.GetString("Studio_StepRule_Title", resourceCulture);
            }
        }
        
        public static string Studio_Steps_Log_Date_Err {
            get {
                return ResourceManager.GetString("Studio_Steps_Log_Date_Err", resourceCulture);
            }
        }
        
        public static string Studio_Steps_NodeName {
            get {
                return ResourceManager.GetString("Studio_Steps_NodeName", resourceCulture);
            }
        }
        
        public static string Studio_StyleSheet_Exist {
            get {
                return ResourceManager.GetString("Studio_StyleSheet_Exist", resourceCulture);
            }
        }
        
        public static string Studio_StyleSheet_Label {
            get {
                return ResourceManager.GetString("Studio_StyleSheet_Label", resourceCulture);
            }
        }
        
        public static string Studio_StyleSheet_NotExist {
            get {
                return ResourceManager.GetString("Studio_StyleSheet_NotExist", resourceCulture);
            }
        }
        
        public static string Studio_SubWorkflow_Del {
            get {
                return ResourceManager.GetString("Studio_SubWorkflow_Del", resourceCulture);
            }
        }
        
        public static string Studio_SubWorkflow_New {
            get {
                return ResourceManager.GetString("Studio_SubWorkflow_New", resourceCulture);
            }
        }
        
        public static string Studio_SubWorkflow_Rename {
            get {
                return ResourceManager.GetString("Studio_SubWorkflow_Rename", resourceCulture);
            }
        }
        
        public static string Studio_TextParam_Title {
            get {
                return ResourceManager.GetString("Studio_TextParam_Title", resourceCulture);
            }
        }
        
        public static string Studio_Validity_Any {
            get {
                return ResourceManager.GetString("Studio_Validity_Any", resourceCulture);
            }
        }
        
        public static string Studio_Validity_B1Version {
            get {
                return ResourceManager.GetString("Studio_Validity_B1Version", resourceCulture);
            }
        }
        
        public static string Studio_Validity_CmpVersion {
            get {
                return ResourceManager.GetString("Studio_Validity_CmpVersion", resourceCulture);
            }
        }
        
        public static string Studio_Validity_FillB1Version {
            get {
                return ResourceManager.GetString("Studio_Validity_FillB1Version", resourceCulture);
            }
        }
        
        public static string Studio_Validity_FillCmpVersion {
            get {
                return ResourceManager.GetString("Studio_Validity_FillCmpVersion", resourceCulture);
            }
        }
        
        public static string Studio_Validity_FillHanaVersion {
            get {
                return ResourceManager.GetString("Studio_Validity_FillHanaVersion", resourceCulture);
            }
        }
        
        public static string Studio_Validity_FillRSPVersion {
            get {
                return ResourceManager.GetString("Studio_Validity_FillRSPVersion", resourceCulture);
            }
        }
        
        public static string Studio_Validity_HanaVersion {
            get {
                return ResourceManager.GetString("Studio_Validity_HanaVersion", resourceCulture);
            }
        }
        
        public static string Studio_Validity_MSSQL25 {
            get {
                return ResourceManager.GetString("Studio_Validity_MSSQL25", resourceCulture);
            }
        }
        
        public static string Studio_Validity_MSSQL28 {
            get {
                return ResourceManager.GetString("Studio_Validity_MSSQL28", resourceCulture);
            }
        }
        
        public static string Studio_Validity_MSSQL2K {
            get {
                return ResourceManager.GetString("Studio_Validity_MSSQL2K", resourceCulture);
            }
        }
        
        public static string Studio_Validity_NodeName {
            get {
                return ResourceManager.GetString("Studio_Validity_NodeName", resourceCulture);
            }
        }
        
        public static string Studio_Validity_RSPVersion {
            get {
                return ResourceManager.GetString("Studio_Validity_RSPVersion", resourceCulture);
            }
        }
        
        public static string Studio_Validity_SupportDb {
            get {
                return ResourceManager.GetString("Studio_Validity_SupportDb", resourceCulture);
            }
        }
        
        public static string Studio_Version_GpInput {
            get {
                return ResourceManager.GetString("Studio_Version_GpInput", resourceCulture);
            }
        }
        
        public static string Studio_Version_GpVersion {
            get {
                return ResourceManager.GetString("Studio_Version_GpVersion", resourceCulture);
            }
        }
        
        public static string Studio_Version_Number {
            get {
                return ResourceManager.GetString("Studio_Version_Number", resourceCulture);
            }
        }
        
        public static string Studio_Version_String {
            get {
                return ResourceManager.GetString("Studio_Version_String", resourceCulture);
            }
        }
        
        public static string Studio_ViewCertificate {
            get {
                return ResourceManager.GetString("Studio_ViewCertificate", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_Break {
            get {
                return ResourceManager.GetString("Studio_Workflow_Break", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_CallStep {
            get {
                return ResourceManager.GetString("Studio_Workflow_CallStep", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_CallSub {
            get {
                return ResourceManager.GetString("Studio_Workflow_CallSub", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_Choose {
            get {
                return ResourceManager.GetString("Studio_Workflow_Choose", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_DelNote {
            get {
                return ResourceManager.GetString("Studio_Workflow_DelNote", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_Halt {
            get {
                return ResourceManager.GetString("Studio_Workflow_Halt", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_HaltExist {
            get {
                return ResourceManager.GetString("Studio_Workflow_HaltExist", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_Loop {
            get {
                return ResourceManager.GetString("Studio_Workflow_Loop", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_NodeName {
            get {
                return ResourceManager.GetString("Studio_Workflow_NodeName", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_Otherwise {
            get {
                return ResourceManager.GetString("Studio_Workflow_Otherwise", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_RenameSub {
            get {
                return ResourceManager.GetString("Studio_Workflow_RenameSub", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_Return {
            get {
                return ResourceManager.GetString("Studio_Workflow_Return", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_ReturnExist {
            get {
                return ResourceManager.GetString("Studio_Workflow_ReturnExist", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_StepNotExist {
            get {
                return ResourceManager.GetString("Studio_Workflow_StepNotExist", resourceCulture);
            }
        }
        
        public static string Studio_Workflow_When {
            get {
                return ResourceManager.GetString("Studio_Workflow_When", resourceCulture);
            }
        }
        
        public static string Sutdio_B1Log_GpB1Log {
            get {
                return ResourceManager.GetString("Sutdio_B1Log_GpB1Log", resourceCulture);
            }
        }
        
        public static string Sutdio_B1Log_MachineName {
            get {
                return ResourceManager.GetString("Sutdio_B1Log_MachineName", resourceCulture);
            }
        }
        
        public static string SysMaintance_ClearDir {
            get {
                return ResourceManager.GetString("SysMaintance_ClearDir", resourceCulture);
            }
        }
        
        public static string SysMaintance_ClearLog {
            get {
                return ResourceManager.GetString("SysMaintance_ClearLog", resourceCulture);
            }
        }
        
        public static string System_Error_HelpNotFound {
            get {
                return ResourceManager.GetString("System_Error_HelpNotFound", resourceCulture);
            }
        }
        
        public static string System_Task_Title {
            get {
                return ResourceManager.GetString("System_Task_Title", resourceCulture);
            }
        }
        
        public static string SystemTask_Column_Name {
            get {
                return ResourceManager.GetString("SystemTask_Column_Name", resourceCulture);
            }
        }
        
        public static string SystemTask_Column_Value {
            get {
                return ResourceManager.GetString("SystemTask_Column_Value", resourceCulture);
            }
        }
        
        public static string Task_Category_DBMaintenance {
            get {
                return ResourceManager.GetString("Task_Category_DBMaintenance", resourceCulture);
            }
        }
        
        public static string Task_Category_Healing {
            get {
                return ResourceManager.GetString("Task_Category_Healing", resourceCulture);
            }
        }
        
        public static string Task_Category_HealthCheck {
            get {
                return ResourceManager.GetString("Task_Category_HealthCheck", resourceCulture);
            }
        }
        
        public static string Task_Category_PowerShell {
            get {
                return ResourceManager.GetString("Task_Category_PowerShell", resourceCulture);
            }
        }
        
        public static string Task_Category_SimplePowerShell {
            get {
                return ResourceManager.GetString("Task_Category_SimplePowerShell", resourceCulture);
            }
        }
        
        public static string Task_Category_SimpleSQL {
            get {
                return ResourceManager.GetString("Task_Category_SimpleSQL", resourceCulture);
            }
        }
        
        public static string Task_Category_System {
            get {
                return ResourceManager.GetString("Task_Category_System", resourceCulture);
            }
        }
        
        public static string Task_Column_Approved {
            get {
                return ResourceManager.GetString("Task_Column_Approved", resourceCulture);
            }
        }
        
        public static string Task_Column_AssignedAt {
            get {
                return ResourceManager.GetString("Task_Column_AssignedAt", resourceCulture);
            }
        }
        
        public static string Task_Column_Category {
            get {
                return ResourceManager.GetString("Task_Column_Category", resourceCulture);
            }
        }
        
        public static string Task_Column_Description {
            get {
                return ResourceManager.GetString("Task_Column_Description", resourceCulture);
            }
        }
        
        public static string Task_Column_GenericTask {
            get {
                return ResourceManager.GetString("Task_Column_GenericTask", resourceCulture);
            }
        }
        
        public static string Task_Column_Guid {
            get {
                return ResourceManager.GetString("Task_Column_Guid", resourceCulture);
            }
        }
        
        public static string Task_Column_InProcess {
            get {
                return ResourceManager.GetString("Task_Column_InProcess", resourceCulture);
            }
        }
        
        public static string Task_Column_LastExecuteOn {
            get {
                return ResourceManager.GetString("Task_Column_LastExecuteOn", resourceCulture);
            }
        }
        
        public static string Task_Column_Name {
            get {
                return ResourceManager.GetString("Task_Column_Name", resourceCulture);
            }
        }
        
        public static string Task_Column_Priority {
            get {
                return ResourceManager.GetString("Task_Column_Priority", resourceCulture);
            }
        }
        
        public static string Task_Column_PublicationDate {
            get {
                return ResourceManager.GetString("Task_Column_PublicationDate", resourceCulture);
            }
        }
        
        public static string Task_Column_Rejected {
            get {
                return ResourceManager.GetString("Task_Column_Rejected", resourceCulture);
            }
        }
        
        public static string Task_Column_Source {
            get {
                return ResourceManager.GetString("Task_Column_Source", resourceCulture);
            }
        }
        
        public static string Task_Column_Version {
            get {
                return ResourceManager.GetString("Task_Column_Version", resourceCulture);
            }
        }
        
        public static string Task_Compatib_DBNotSupported {
            get {
                return ResourceManager.GetString("Task_Compatib_DBNotSupported", resourceCulture);
            }
        }
        
        public static string Task_Compatib_NotAssignedToAgent {
            get {
                return ResourceManager.GetString("Task_Compatib_NotAssignedToAgent", resourceCulture);
            }
        }
        
        public static string Task_Compatib_NotAssignedToComp {
            get {
                return ResourceManager.GetString("Task_Compatib_NotAssignedToComp", resourceCulture);
            }
        }
        
        public static string Task_Compatibility_DbType {
            get {
                return ResourceManager.GetString("Task_Compatibility_DbType", resourceCulture);
            }
        }
        
        public static string Task_Compatibility_PretestFailed {
            get {
                return ResourceManager.GetString("Task_Compatibility_PretestFailed", resourceCulture);
            }
        }
        
        public static string Task_Compatibility_Version {
            get {
                return ResourceManager.GetString("Task_Compatibility_Version", resourceCulture);
            }
        }
        
        public static string Task_Configuration_Label {
            get {
                return ResourceManager.GetString("Task_Configuration_Label", resourceCulture);
            }
        }
        
        public static string Task_Confirm_LowerVersionExist {
            get {
                return ResourceManager.GetString("Task_Confirm_LowerVersionExist", resourceCulture);
            }
        }
        
        public static string Task_Details_Label {
            get {
                return ResourceManager.GetString("Task_Details_Label", resourceCulture);
            }
        }
        
        public static string Task_Error_HigherVersionExist {
            get {
                return ResourceManager.GetString("Task_Error_HigherVersionExist", resourceCulture);
            }
        }
        
        public static string Task_Error_NoSelection {
            get {
                return ResourceManager.GetString("Task_Error_NoSelection", resourceCulture);
            }
        }
        
        public static string Task_Exclusive_False {
            get {
                return ResourceManager.GetString("Task_Exclusive_False", resourceCulture);
            }
        }
        
        public static string Task_Exclusive_Share {
            get {
                return ResourceManager.GetString("Task_Exclusive_Share", resourceCulture);
            }
        }
        
        public static string Task_Exclusive_True {
            get {
                return ResourceManager.GetString("Task_Exclusive_True", resourceCulture);
            }
        }
        
        public static string Task_ExecutionMode_AutoManual {
            get {
                return ResourceManager.GetString("Task_ExecutionMode_AutoManual", resourceCulture);
            }
        }
        
        public static string Task_ExecutionMode_Imme {
            get {
                return ResourceManager.GetString("Task_ExecutionMode_Imme", resourceCulture);
            }
        }
        
        public static string Task_ExecutionMode_ManualOnly {
            get {
                return ResourceManager.GetString("Task_ExecutionMode_ManualOnly", resourceCulture);
            }
        }
        
        public static string Task_GenericChkbxTooltip {
            get {
                return ResourceManager.GetString("Task_GenericChkbxTooltip", resourceCulture);
            }
        }
        
        public static string Task_Info_Canceled {
            get {
                return ResourceManager.GetString("Task_Info_Canceled", resourceCulture);
            }
        }
        
        public static string Task_Info_DbRestore {
            get {
                return ResourceManager.GetString("Task_Info_DbRestore", resourceCulture);
            }
        }
        
        public static string Task_Info_ImportSucceed {
            get {
                return ResourceManager.GetString("Task_Info_ImportSucceed", resourceCulture);
            }
        }
        
        public static string Task_Info_ResultUploadReport {
            get {
                return ResourceManager.GetString("Task_Info_ResultUploadReport", resourceCulture);
            }
        }

        public static string Task_Info_RetrieveReport {
            get {
                return ResourceManager.GetString("Task_Info_RetrieveReport", resourceCulture);
            }
        }
        
        public static string Task_Info_TaskAlreadyExist {
            get {
                return ResourceManager.GetString("Task_Info_TaskAlreadyExist", resourceCulture);
            }
        }
        
        public static string Task_Info_Uninstall {
            get {
                return ResourceManager.GetString("Task_Info_Uninstall", resourceCulture);
            }
        }
        
        public static string Task_IsGeneric {
            get {
                return ResourceManager.GetString("Task_IsGeneric", resourceCulture);
            }
        }
        
        public static string Task_IsGenericApprove {
            get {
                return ResourceManager.GetString("Task_IsGenericApprove", resourceCulture);
            }
        }
    }
}
