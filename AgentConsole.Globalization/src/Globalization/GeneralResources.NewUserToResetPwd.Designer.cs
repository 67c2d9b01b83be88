namespace BELTARIA.Agent.Console.Globalization {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class GeneralResources {
        
        /// <summary>
        ///   Looks up a localized string similar to Email.
        /// </summary>
        public static string NewUser_Email {
            get {
                return ResourceManager.GetString("NewUser_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group name.
        /// </summary>
        public static string NewUser_GroupName {
            get {
                return ResourceManager.GetString("NewUser_GroupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        public static string NewUser_Password {
            get {
                return ResourceManager.GetString("NewUser_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Password.
        /// </summary>
        public static string NewUser_Password_Confirm {
            get {
                return ResourceManager.GetString("NewUser_Password_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create New User.
        /// </summary>
        public static string NewUser_Title {
            get {
                return ResourceManager.GetString("NewUser_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Username.
        /// </summary>
        public static string NewUser_Username {
            get {
                return ResourceManager.GetString("NewUser_Username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        public static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On.
        /// </summary>
        public static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to open file, please check the access permission of current user.
        ///
        ///File path: [{0}].
        /// </summary>
        public static string OpenFileError {
            get {
                return ResourceManager.GetString("OpenFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open RSP Studio.
        /// </summary>
        public static string OpenRSPStudio {
            get {
                return ResourceManager.GetString("OpenRSPStudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Biz Software ({0}).
        /// </summary>
        public static string OV_Biz_Full {
            get {
                return ResourceManager.GetString("OV_Biz_Full", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Business Info.
        /// </summary>
        public static string OV_BusinessInfo {
            get {
                return ResourceManager.GetString("OV_BusinessInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Business Info ({0}).
        /// </summary>
        public static string OV_BusinessInfo_Full {
            get {
                return ResourceManager.GetString("OV_BusinessInfo_Full", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No need.
        /// </summary>
        public static string OV_Correction {
            get {
                return ResourceManager.GetString("OV_Correction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database Info ({0}).
        /// </summary>
        public static string OV_DBInfo_Full {
            get {
                return ResourceManager.GetString("OV_DBInfo_Full", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database Information.
        /// </summary>
        public static string OV_DBInformation {
            get {
                return ResourceManager.GetString("OV_DBInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hardware/OS.
        /// </summary>
        public static string OV_HardwareAndOS {
            get {
                return ResourceManager.GetString("OV_HardwareAndOS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Health check.
        /// </summary>
        public static string OV_HealthCheck {
            get {
                return ResourceManager.GetString("OV_HealthCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hardware/OS ({0}).
        /// </summary>
        public static string OV_HWAndOS_Full {
            get {
                return ResourceManager.GetString("OV_HWAndOS_Full", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latest Package Details.
        /// </summary>
        public static string OV_LatestPackageDetail {
            get {
                return ResourceManager.GetString("OV_LatestPackageDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latest Package Info.
        /// </summary>
        public static string OV_LatestPackageInfo {
            get {
                return ResourceManager.GetString("OV_LatestPackageInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incoming tasks.
        /// </summary>
        public static string OV_NavigateToIncomingTask {
            get {
                return ResourceManager.GetString("OV_NavigateToIncomingTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open results.
        /// </summary>
        public static string OV_NavigateToResult {
            get {
                return ResourceManager.GetString("OV_NavigateToResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No packages available for the upgrade, please check.
        /// </summary>
        public static string OV_NoavailablePackage_first {
            get {
                return ResourceManager.GetString("OV_NoavailablePackage_first", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 
        ///Tips : For release packages, you need to download a revision package first.
        ///Note : If the package is approved, the credential needs to be [Manager], otherwise the operation cannot be executed.
        /// </summary>
        public static string OV_NoavailablePackage_second {
            get {
                return ResourceManager.GetString("OV_NoavailablePackage_second", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to fetch reported information from the OVCON because  of the partner did not provide the information, please check with your partner.
        ///Where information normally resides : [{0}]..
        /// </summary>
        public static string OV_NoDataSource {
            get {
                return ResourceManager.GetString("OV_NoDataSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report info.
        /// </summary>
        public static string OV_Report {
            get {
                return ResourceManager.GetString("OV_Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RSP Info ({0}).
        /// </summary>
        public static string OV_RSP_Full {
            get {
                return ResourceManager.GetString("OV_RSP_Full", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RSP Info.
        /// </summary>
        public static string OV_RSPInfo {
            get {
                return ResourceManager.GetString("OV_RSPInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SBO Software.
        /// </summary>
        public static string OV_SBOSoftware {
            get {
                return ResourceManager.GetString("OV_SBOSoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SBO Software ({0}).
        /// </summary>
        public static string OV_SBOSoftware_Full {
            get {
                return ResourceManager.GetString("OV_SBOSoftware_Full", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software upgrades.
        /// </summary>
        public static string OV_SoftwareUpgrades {
            get {
                return ResourceManager.GetString("OV_SoftwareUpgrades", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for incoming tasks.
        /// </summary>
        public static string OV_WaitApproveResult {
            get {
                return ResourceManager.GetString("OV_WaitApproveResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add NEW Window.
        /// </summary>
        public static string Overview_AddNewWindow {
            get {
                return ResourceManager.GetString("Overview_AddNewWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Try.
        /// </summary>
        public static string Overview_Header_LastTryDate {
            get {
                return ResourceManager.GetString("Overview_Header_LastTryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Overview_Header_Name {
            get {
                return ResourceManager.GetString("Overview_Header_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string Overview_Header_Status {
            get {
                return ResourceManager.GetString("Overview_Header_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incoming Tasks.
        /// </summary>
        public static string Overview_Lable_IncomingTasks {
            get {
                return ResourceManager.GetString("Overview_Lable_IncomingTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overview - Last Logon.
        /// </summary>
        public static string Overview_Lable_LastLogon {
            get {
                return ResourceManager.GetString("Overview_Lable_LastLogon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Results.
        /// </summary>
        public static string Overview_Lable_OpenResults {
            get {
                return ResourceManager.GetString("Overview_Lable_OpenResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System status.
        /// </summary>
        public static string Overview_Lable_SystemStatus {
            get {
                return ResourceManager.GetString("Overview_Lable_SystemStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updates Available.
        /// </summary>
        public static string Overview_Link_UpdatesAvailable {
            get {
                return ResourceManager.GetString("Overview_Link_UpdatesAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Use Requests (CURs).
        /// </summary>
        public static string Overview_Nav_CUR {
            get {
                return ResourceManager.GetString("Overview_Nav_CUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System.
        /// </summary>
        public static string Overview_Nav_System {
            get {
                return ResourceManager.GetString("Overview_Nav_System", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software upgrades.
        /// </summary>
        public static string Overview_Nav_Updates {
            get {
                return ResourceManager.GetString("Overview_Nav_Updates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DB.
        /// </summary>
        public static string Overview_Text_LastDbConn {
            get {
                return ResourceManager.GetString("Overview_Text_LastDbConn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time:.
        /// </summary>
        public static string Overview_Text_LastLogonTime {
            get {
                return ResourceManager.GetString("Overview_Text_LastLogonTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User:.
        /// </summary>
        public static string Overview_Text_LastLogonUser {
            get {
                return ResourceManager.GetString("Overview_Text_LastLogonUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partner.
        /// </summary>
        public static string Overview_Text_LastPartnerConn {
            get {
                return ResourceManager.GetString("Overview_Text_LastPartnerConn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAP.
        /// </summary>
        public static string Overview_Text_LastSapConn {
            get {
                return ResourceManager.GetString("Overview_Text_LastSapConn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMTP.
        /// </summary>
        public static string Overview_Text_LastSmtpConn {
            get {
                return ResourceManager.GetString("Overview_Text_LastSmtpConn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last upload time.
        /// </summary>
        public static string Overview_Text_LastUploadTime {
            get {
                return ResourceManager.GetString("Overview_Text_LastUploadTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to further...
        /// </summary>
        public static string Overview_Text_MoreItemIndicator {
            get {
                return ResourceManager.GetString("Overview_Text_MoreItemIndicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status of last upload.
        /// </summary>
        public static string Overview_Text_UploadStatus {
            get {
                return ResourceManager.GetString("Overview_Text_UploadStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection Status.
        /// </summary>
        public static string Overview_Title_ConnectionStatus {
            get {
                return ResourceManager.GetString("Overview_Title_ConnectionStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your approval is required before SAP JalbeVio RSP can start downloading updates.Decide now whether you want to accept or reject the download of package update.
        /// </summary>
        public static string Package_Info_DownloadPause {
            get {
                return ResourceManager.GetString("Package_Info_DownloadPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please confirm that you really reject the request.
        /// </summary>
        public static string Package_Info_DownloadReject {
            get {
                return ResourceManager.GetString("Package_Info_DownloadReject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please confirm that you really approve the request.
        /// </summary>
        public static string Package_Info_DownloadStart {
            get {
                return ResourceManager.GetString("Package_Info_DownloadStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preupgrade Test.
        /// </summary>
        public static string PackageDownload_PreupgradeTest {
            get {
                return ResourceManager.GetString("PackageDownload_PreupgradeTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Now.
        /// </summary>
        public static string PackageDownload_UpgradeNow {
            get {
                return ResourceManager.GetString("PackageDownload_UpgradeNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic.
        /// </summary>
        public static string PackageMode_Auto {
            get {
                return ResourceManager.GetString("PackageMode_Auto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual.
        /// </summary>
        public static string PackageMode_Manual {
            get {
                return ResourceManager.GetString("PackageMode_Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Approved.
        /// </summary>
        public static string PackageStatus_Approved {
            get {
                return ResourceManager.GetString("PackageStatus_Approved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded.
        /// </summary>
        public static string PackageStatus_Downloaded {
            get {
                return ResourceManager.GetString("PackageStatus_Downloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading.
        /// </summary>
        public static string PackageStatus_Downloading {
            get {
                return ResourceManager.GetString("PackageStatus_Downloading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed.
        /// </summary>
        public static string PackageStatus_Failed {
            get {
                return ResourceManager.GetString("PackageStatus_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid.
        /// </summary>
        public static string PackageStatus_Invalid {
            get {
                return ResourceManager.GetString("PackageStatus_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        public static string PackageStatus_New {
            get {
                return ResourceManager.GetString("PackageStatus_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paused.
        /// </summary>
        public static string PackageStatus_Paused {
            get {
                return ResourceManager.GetString("PackageStatus_Paused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rejected.
        /// </summary>
        public static string PackageStatus_Rejected {
            get {
                return ResourceManager.GetString("PackageStatus_Rejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suspended.
        /// </summary>
        public static string PackageStatus_Suspended {
            get {
                return ResourceManager.GetString("PackageStatus_Suspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed.
        /// </summary>
        public static string PackageStatus_Upgraded {
            get {
                return ResourceManager.GetString("PackageStatus_Upgraded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ready.
        /// </summary>
        public static string PackageStatus_Upgrading {
            get {
                return ResourceManager.GetString("PackageStatus_Upgrading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting.
        /// </summary>
        public static string PackageStatus_Waiting {
            get {
                return ResourceManager.GetString("PackageStatus_Waiting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hotfix.
        /// </summary>
        public static string PackageType_Hotfix {
            get {
                return ResourceManager.GetString("PackageType_Hotfix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Major.
        /// </summary>
        public static string PackageType_Main {
            get {
                return ResourceManager.GetString("PackageType_Main", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revision.
        /// </summary>
        public static string PackageType_PL {
            get {
                return ResourceManager.GetString("PackageType_PL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service Pack.
        /// </summary>
        public static string PackageType_SP {
            get {
                return ResourceManager.GetString("PackageType_SP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page Size .
        /// </summary>
        public static string Pagination_Size {
            get {
                return ResourceManager.GetString("Pagination_Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total .
        /// </summary>
        public static string Pagination_Total {
            get {
                return ResourceManager.GetString("Pagination_Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pagination only supports numeric inputs..
        /// </summary>
        public static string Paging_Error_InvalidInput {
            get {
                return ResourceManager.GetString("Paging_Error_InvalidInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value of page out of range .
        /// </summary>
        public static string Paging_Error_PageOutOfRange {
            get {
                return ResourceManager.GetString("Paging_Error_PageOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        public static string Paging_Next {
            get {
                return ResourceManager.GetString("Paging_Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev.
        /// </summary>
        public static string Paging_Prev {
            get {
                return ResourceManager.GetString("Paging_Prev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First.
        /// </summary>
        public static string Paging_Tooltip_First {
            get {
                return ResourceManager.GetString("Paging_Tooltip_First", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Goto.
        /// </summary>
        public static string Paging_Tooltip_GotoPage {
            get {
                return ResourceManager.GetString("Paging_Tooltip_GotoPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please input a number and then press ENTER..
        /// </summary>
        public static string Paging_Tooltip_InputNumber {
            get {
                return ResourceManager.GetString("Paging_Tooltip_InputNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last.
        /// </summary>
        public static string Paging_Tooltip_Last {
            get {
                return ResourceManager.GetString("Paging_Tooltip_Last", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        public static string Paging_Tooltip_Next {
            get {
                return ResourceManager.GetString("Paging_Tooltip_Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev.
        /// </summary>
        public static string Paging_Tooltip_Prev {
            get {
                return ResourceManager.GetString("Paging_Tooltip_Prev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameters updated successfully..
        /// </summary>
        public static string Parameter_Check_SaveValue {
            get {
                return ResourceManager.GetString("Parameter_Check_SaveValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Parameter_Column_Name {
            get {
                return ResourceManager.GetString("Parameter_Column_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string Parameter_Column_Type {
            get {
                return ResourceManager.GetString("Parameter_Column_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string Parameter_Column_Value {
            get {
                return ResourceManager.GetString("Parameter_Column_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to close the window before saving changes?.
        /// </summary>
        public static string Parameter_Confirm_Closing {
            get {
                return ResourceManager.GetString("Parameter_Confirm_Closing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to **Required.
        /// </summary>
        public static string Parameter_Label_Mandatory {
            get {
                return ResourceManager.GetString("Parameter_Label_Mandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can view the parameter name and the corresponding value based on the information provided by the partner..
        /// </summary>
        public static string Parameter_Lable_Note {
            get {
                return ResourceManager.GetString("Parameter_Lable_Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameters.
        /// </summary>
        public static string ParameterListControl_Title {
            get {
                return ResourceManager.GetString("ParameterListControl_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password does not meet current password policy requirement. {0}.
        /// </summary>
        public static string Password_Changed_App_Invalid {
            get {
                return ResourceManager.GetString("Password_Changed_App_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Expiry Days must be between {0} and {1}..
        /// </summary>
        public static string Password_Expiry_NotInRange {
            get {
                return ResourceManager.GetString("Password_Expiry_NotInRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lowercase Letters (a-z).
        /// </summary>
        public static string PasswordPolicy_Lowercase {
            get {
                return ResourceManager.GetString("PasswordPolicy_Lowercase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum length: {0} characters.
        /// </summary>
        public static string PasswordPolicy_MinLength {
            get {
                return ResourceManager.GetString("PasswordPolicy_MinLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Numbers（1-9）.
        /// </summary>
        public static string PasswordPolicy_Numbers {
            get {
                return ResourceManager.GetString("PasswordPolicy_Numbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uppercase Letters (A-Z).
        /// </summary>
        public static string PasswordPolicy_Uppercase {
            get {
                return ResourceManager.GetString("PasswordPolicy_Uppercase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum length: {0} characters, {1} or more conditions:.
        /// </summary>
        public static string PasswordPolicyHeader {
            get {
                return ResourceManager.GetString("PasswordPolicyHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must change your password at next logon.
        /// </summary>
        public static string PasswordPolicySubHeader {
            get {
                return ResourceManager.GetString("PasswordPolicySubHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do nothing.
        /// </summary>
        public static string PD_Action_DoNothing {
            get {
                return ResourceManager.GetString("PD_Action_DoNothing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatically download the package update and notify the admin.
        /// </summary>
        public static string PD_Action_DownAndNotify {
            get {
                return ResourceManager.GetString("PD_Action_DownAndNotify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatically download package update and notify admin, then run preupgrade test.
        /// </summary>
        public static string PD_Action_DownAndPretest {
            get {
                return ResourceManager.GetString("PD_Action_DownAndPretest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatically download and apply the update without notifying the admin.
        /// </summary>
        public static string PD_Action_DownAndUpdate {
            get {
                return ResourceManager.GetString("PD_Action_DownAndUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continuously download all packages until he has reached the most up-to-date revision.
        /// </summary>
        public static string PD_Action_DownloadAll {
            get {
                return ResourceManager.GetString("PD_Action_DownloadAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Always download only the most current revision of a given version (that is, minor files for hotfixes, major and minor files for service packs, and major files for main releases).
        /// </summary>
        public static string PD_Action_DownloadLatest {
            get {
                return ResourceManager.GetString("PD_Action_DownloadLatest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notify admin when a new package is available.
        /// </summary>
        public static string PD_Action_Notify {
            get {
                return ResourceManager.GetString("PD_Action_Notify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download package update and notify admin, and then run preupgrade test.
        /// </summary>
        public static string PD_Action_PretestDownload {
            get {
                return ResourceManager.GetString("PD_Action_PretestDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run preupgrade test only.
        /// </summary>
        public static string PD_Action_PretestOnly {
            get {
                return ResourceManager.GetString("PD_Action_PretestOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAP R/3 Authentication Ticket.
        /// </summary>
        public static string PD_Check_Auth {
            get {
                return ResourceManager.GetString("PD_Check_Auth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Speed Limit.
        /// </summary>
        public static string PD_Check_SpeedLimit {
            get {
                return ResourceManager.GetString("PD_Check_SpeedLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download windows.
        /// </summary>
        public static string PD_Check_TimeLimit {
            get {
                return ResourceManager.GetString("PD_Check_TimeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Component.
        /// </summary>
        public static string PD_Column_Component {
            get {
                return ResourceManager.GetString("PD_Column_Component", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current.
        /// </summary>
        public static string PD_Column_CurrentVersion {
            get {
                return ResourceManager.GetString("PD_Column_CurrentVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded.
        /// </summary>
        public static string PD_Column_Downloaded {
            get {
                return ResourceManager.GetString("PD_Column_Downloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        public static string PD_Column_NewVersion {
            get {
                return ResourceManager.GetString("PD_Column_NewVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Progress.
        /// </summary>
        public static string PD_Column_Progress {
            get {
                return ResourceManager.GetString("PD_Column_Progress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAP Note.
        /// </summary>
        public static string PD_Column_SAPNote {
            get {
                return ResourceManager.GetString("PD_Column_SAPNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string PD_Column_Status {
            get {
                return ResourceManager.GetString("PD_Column_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Size.
        /// </summary>
        public static string PD_Detaill_DownloadSize {
            get {
                return ResourceManager.GetString("PD_Detaill_DownloadSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The downloaded package {0} is not started due to low priority.
        /// </summary>
        public static string PD_Error_StartSuspended {
            get {
                return ResourceManager.GetString("PD_Error_StartSuspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expected Size.
        /// </summary>
        public static string PD_FullPackageSize {
            get {
                return ResourceManager.GetString("PD_FullPackageSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action for New Packages.
        /// </summary>
        public static string PD_Label_B1Action {
            get {
                return ResourceManager.GetString("PD_Label_B1Action", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAP B1 Updates.
        /// </summary>
        public static string PD_Label_B1Settings {
            get {
                return ResourceManager.GetString("PD_Label_B1Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure the downloaded components that CYRETO.exe manages..
        /// </summary>
        public static string PD_Label_Component {
            get {
                return ResourceManager.GetString("PD_Label_Component", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk Occupation.
        /// </summary>
        public static string PD_Label_DiskOccupation {
            get {
                return ResourceManager.GetString("PD_Label_DiskOccupation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded Size.
        /// </summary>
        public static string PD_Label_DownloadedSize {
            get {
                return ResourceManager.GetString("PD_Label_DownloadedSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Download Folder.
        /// </summary>
        public static string PD_Label_DownloadedTo {
            get {
                return ResourceManager.GetString("PD_Label_DownloadedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Limits.
        /// </summary>
        public static string PD_Label_DownloadLimit {
            get {
                return ResourceManager.GetString("PD_Label_DownloadLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No SAP Note.
        /// </summary>
        public static string PD_Label_Empty {
            get {
                return ResourceManager.GetString("PD_Label_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Name.
        /// </summary>
        public static string PD_Label_FileName {
            get {
                return ResourceManager.GetString("PD_Label_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings.
        /// </summary>
        public static string PD_Label_GeneralSettings {
            get {
                return ResourceManager.GetString("PD_Label_GeneralSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Package Guid.
        /// </summary>
        public static string PD_Label_Guid {
            get {
                return ResourceManager.GetString("PD_Label_Guid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Directory Size.
        /// </summary>
        public static string PD_Label_MaxDirectorySize {
            get {
                return ResourceManager.GetString("PD_Label_MaxDirectorySize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Package Size.
        /// </summary>
        public static string PD_Label_PackageSize {
            get {
                return ResourceManager.GetString("PD_Label_PackageSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        public static string PD_Label_Password {
            get {
                return ResourceManager.GetString("PD_Label_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        public static string PD_Label_Priority {
            get {
                return ResourceManager.GetString("PD_Label_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action for New Packages.
        /// </summary>
        public static string PD_Label_RSPAction {
            get {
                return ResourceManager.GetString("PD_Label_RSPAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CYRETO Updates.
        /// </summary>
        public static string PD_Label_RSPSettings {
            get {
                return ResourceManager.GetString("PD_Label_RSPSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAP Note.
        /// </summary>
        public static string PD_Label_SapNote {
            get {
                return ResourceManager.GetString("PD_Label_SapNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string PD_Label_Status {
            get {
                return ResourceManager.GetString("PD_Label_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Name.
        /// </summary>
        public static string PD_Label_SUser {
            get {
                return ResourceManager.GetString("PD_Label_SUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Upgrade Approval Signature.
        /// </summary>
        public static string PD_Label_SWAuth {
            get {
                return ResourceManager.GetString("PD_Label_SWAuth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Package type.
        /// </summary>
        public static string PD_Label_Type {
            get {
                return ResourceManager.GetString("PD_Label_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Root Directory.
        /// </summary>
        public static string PD_Label_UpdatesFolder {
            get {
                return ResourceManager.GetString("PD_Label_UpdatesFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Mode.
        /// </summary>
        public static string PD_Label_UpgradeMode {
            get {
                return ResourceManager.GetString("PD_Label_UpgradeMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string PD_Label_Version {
            get {
                return ResourceManager.GetString("PD_Label_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The downloaded package is {0}, download again?.
        /// </summary>
        public static string PD_Message_DownloadAgain {
            get {
                return ResourceManager.GetString("PD_Message_DownloadAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is available. Would you like to start the download?.
        /// </summary>
        public static string PD_Message_DownloadNewVersion {
            get {
                return ResourceManager.GetString("PD_Message_DownloadNewVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pre Package Size.
        /// </summary>
        public static string PD_PrePackageSize {
            get {
                return ResourceManager.GetString("PD_PrePackageSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Package Download.
        /// </summary>
        public static string PD_Title {
            get {
                return ResourceManager.GetString("PD_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The port has been occupied, please choose another port and restart..
        /// </summary>
        public static string Port_Occupied {
            get {
                return ResourceManager.GetString("Port_Occupied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perform Preupgrade Test.
        /// </summary>
        public static string Pretest_Action_Pretest {
            get {
                return ResourceManager.GetString("Pretest_Action_Pretest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred during preupgrade test process, please see log for more information..
        /// </summary>
        public static string Pretest_Error_General {
            get {
                return ResourceManager.GetString("Pretest_Error_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Performing pretest. This process may take a while..
        /// </summary>
        public static string Pretest_Execution_Content {
            get {
                return ResourceManager.GetString("Pretest_Execution_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run Pretest.
        /// </summary>
        public static string Pretest_Execution_Name {
            get {
                return ResourceManager.GetString("Pretest_Execution_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select a SBO company clicking on &quot;Add&quot; button then using &quot;Pre Test&quot; button to start preupgrade test..
        /// </summary>
        public static string Pretest_Selection_Content {
            get {
                return ResourceManager.GetString("Pretest_Selection_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select SBO Company .
        /// </summary>
        public static string Pretest_Selection_Name {
            get {
                return ResourceManager.GetString("Pretest_Selection_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        public static string Pretest_Welcome_About {
            get {
                return ResourceManager.GetString("Pretest_Welcome_About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Welcome.
        /// </summary>
        public static string Pretest_Welcome_Name {
            get {
                return ResourceManager.GetString("Pretest_Welcome_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preupgrade Test Wizard.
        /// </summary>
        public static string Pretest_Wizard_Title {
            get {
                return ResourceManager.GetString("Pretest_Wizard_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finalizing the report panel data....
        /// </summary>
        public static string Progress_FinalizingRMData {
            get {
                return ResourceManager.GetString("Progress_FinalizingRMData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Info.
        /// </summary>
        public static string Progress_Info {
            get {
                return ResourceManager.GetString("Progress_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the report panel data....
        /// </summary>
        public static string Progress_LoadingRMData {
            get {
                return ResourceManager.GetString("Progress_LoadingRMData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync tasks from Server....
        /// </summary>
        public static string Progress_LoadingTasks {
            get {
                return ResourceManager.GetString("Progress_LoadingTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publishing the report panel data....
        /// </summary>
        public static string Progress_PublishingRMData {
            get {
                return ResourceManager.GetString("Progress_PublishingRMData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refreshing the incoming tasks grid....
        /// </summary>
        public static string Progress_RefreshingTasks {
            get {
                return ResourceManager.GetString("Progress_RefreshingTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for pretest.
        /// </summary>
        public static string PS_DoPreTest {
            get {
                return ResourceManager.GetString("PS_DoPreTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading script file.
        /// </summary>
        public static string PS_DownloadFullPackage {
            get {
                return ResourceManager.GetString("PS_DownloadFullPackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading package.
        /// </summary>
        public static string PS_DownloadPrePackage {
            get {
                return ResourceManager.GetString("PS_DownloadPrePackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting.
        /// </summary>
        public static string PS_NotStart {
            get {
                return ResourceManager.GetString("PS_NotStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pretest Finished.
        /// </summary>
        public static string PS_Pretested {
            get {
                return ResourceManager.GetString("PS_Pretested", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for full package.
        /// </summary>
        public static string PS_WaitFullDownload {
            get {
                return ResourceManager.GetString("PS_WaitFullDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for package.
        /// </summary>
        public static string PS_WaitPreDownload {
            get {
                return ResourceManager.GetString("PS_WaitPreDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for script file.
        /// </summary>
        public static string PS_WaitPreTest {
            get {
                return ResourceManager.GetString("PS_WaitPreTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent tasks.
        /// </summary>
        public static string RecentTasks {
            get {
                return ResourceManager.GetString("RecentTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task maintenance.
        /// </summary>
        public static string Report_Message_Maintenance {
            get {
                return ResourceManager.GetString("Report_Message_Maintenance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieve task.
        /// </summary>
        public static string Report_Message_RetriveTask {
            get {
                return ResourceManager.GetString("Report_Message_RetriveTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload Task.
        /// </summary>
        public static string Report_Message_UploadTask {
            get {
                return ResourceManager.GetString("Report_Message_UploadTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CURs.
        /// </summary>
        public static string Report_Text_CUR {
            get {
                return ResourceManager.GetString("Report_Text_CUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleted logs.
        /// </summary>
        public static string Report_Text_DeletedLogs {
            get {
                return ResourceManager.GetString("Report_Text_DeletedLogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleted results.
        /// </summary>
        public static string Report_Text_DeletedResults {
            get {
                return ResourceManager.GetString("Report_Text_DeletedResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed results.
        /// </summary>
        public static string Report_Text_FailedResults {
            get {
                return ResourceManager.GetString("Report_Text_FailedResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ignored results.
        /// </summary>
        public static string Report_Text_IgnoredResults {
            get {
                return ResourceManager.GetString("Report_Text_IgnoredResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New tasks.
        /// </summary>
        public static string Report_Text_NewTasks {
            get {
                return ResourceManager.GetString("Report_Text_NewTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDs.
        /// </summary>
        public static string Report_Text_PD {
            get {
                return ResourceManager.GetString("Report_Text_PD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uninstalled tasks.
        /// </summary>
        public static string Report_Text_UninstalledTasks {
            get {
                return ResourceManager.GetString("Report_Text_UninstalledTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updated tasks.
        /// </summary>
        public static string Report_Text_UpdatedTasks {
            get {
                return ResourceManager.GetString("Report_Text_UpdatedTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploaded results.
        /// </summary>
        public static string Report_Text_UploadedResults {
            get {
                return ResourceManager.GetString("Report_Text_UploadedResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OVCON SAP JalbeVio RSP.
        /// </summary>
        public static string Reporting_HomePage {
            get {
                return ResourceManager.GetString("Reporting_HomePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Current Use Request (CUR) from SAP JalbeVio RSP.
        /// </summary>
        public static string Reporting_OpenInBrowser {
            get {
                return ResourceManager.GetString("Reporting_OpenInBrowser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run on startup.
        /// </summary>
        public static string Reporting_RunOnStartup {
            get {
                return ResourceManager.GetString("Reporting_RunOnStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report sync'ed to SAP JalbeVio RSP at an interval of {0} minutes.
        /// </summary>
        public static string Reporting_SyncResultInterval {
            get {
                return ResourceManager.GetString("Reporting_SyncResultInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Use Request Web Server (Local mode).
        /// </summary>
        public static string Reporting_Titile {
            get {
                return ResourceManager.GetString("Reporting_Titile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The communication port has been modified, restart the service to continue..
        /// </summary>
        public static string ReportingPortChanged {
            get {
                return ResourceManager.GetString("ReportingPortChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web server has already been started.
        /// </summary>
        public static string ReportingServiceAlreadyStart {
            get {
                return ResourceManager.GetString("ReportingServiceAlreadyStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to start the web service -{0}.
        /// </summary>
        public static string ReportingServiceInitialize_Error {
            get {
                return ResourceManager.GetString("ReportingServiceInitialize_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Started Web Server.
        /// </summary>
        public static string ReportingServiceStarted {
            get {
                return ResourceManager.GetString("ReportingServiceStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stopped Web Server.
        /// </summary>
        public static string ReportingServiceStopped {
            get {
                return ResourceManager.GetString("ReportingServiceStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to start the web service because of it&apos;s not die to enable the Windows feature: Windows Client Group - WebDAV Redirector.
        /// </summary>
        public static string ReportingWebDAVFailed {
            get {
                return ResourceManager.GetString("ReportingWebDAVFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm New Password.
        /// </summary>
        public static string ResetPwd_ConfirmPwd {
            get {
                return ResourceManager.GetString("ResetPwd_ConfirmPwd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Password.
        /// </summary>
        public static string ResetPwd_CurrentPwd {
            get {
                return ResourceManager.GetString("ResetPwd_CurrentPwd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current User.
        /// </summary>
        public static string ResetPwd_CurrentUser {
            get {
                return ResourceManager.GetString("ResetPwd_CurrentUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database Password.
        /// </summary>
        public static string ResetPwd_DBPwd {
            get {
                return ResourceManager.GetString("ResetPwd_DBPwd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database Server.
        /// </summary>
        public static string ResetPwd_DBServer {
            get {
                return ResourceManager.GetString("ResetPwd_DBServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database Type.
        /// </summary>
        public static string ResetPwd_DBType {
            get {
                return ResourceManager.GetString("ResetPwd_DBType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database User Name.
        /// </summary>
        public static string ResetPwd_DBUserName {
            get {
                return ResourceManager.GetString("ResetPwd_DBUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter the current password..
        /// </summary>
        public static string ResetPwd_Error_CurPwdEmpty {
            get {
                return ResourceManager.GetString("ResetPwd_Error_CurPwdEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid credential to connect to database..
        /// </summary>
        public static string ResetPwd_Error_InvalidDBCred {
            get {
                return ResourceManager.GetString("ResetPwd_Error_InvalidDBCred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to change password. {0}.
        /// </summary>
        public static string ResetPwd_Info_Failed {
            get {
                return ResourceManager.GetString("ResetPwd_Info_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password has been changed successfully..
        /// </summary>
        public static string ResetPwd_Info_Successfully {
            get {
                return ResourceManager.GetString("ResetPwd_Info_Successfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Password.
        /// </summary>
        public static string ResetPwd_NewPwd {
            get {
                return ResourceManager.GetString("ResetPwd_NewPwd", resourceCulture);
            }
        }
    }
}
