namespace BELTARIA.Agent.Console.Globalization {
    using System;
    
    
    public partial class GeneralResources {

        public static string Category_All {
            get {
                return ResourceManager.GetString("Category_All", resourceCulture);
            }
        }
        
        public static string CentralStorage_FolderEmpty {
            get {
                return ResourceManager.GetString("CentralStorage_FolderEmpty", resourceCulture);
            }
        }
        
        public static string CentralStorage_NetworkFolder {
            get {
                return ResourceManager.GetString("CentralStorage_NetworkFolder", resourceCulture);
            }
        }
        
        public static string CentralStorage_Password {
            get {
                return ResourceManager.GetString("CentralStorage_Password", resourceCulture);
            }
        }
        
        public static string CentralStorage_StoageSettings {
            get {
                return ResourceManager.GetString("CentralStorage_StoageSettings", resourceCulture);
            }
        }
        
        public static string CentralStorage_UserName {
            get {
                return ResourceManager.GetString("CentralStorage_UserName", resourceCulture);
            }
        }
        
        public static string Cert_Client {
            get {
                return ResourceManager.GetString("Cert_Client", resourceCulture);
            }
        }
        
        public static string Cert_DialogTitle {
            get {
                return ResourceManager.GetString("Cert_DialogTitle", resourceCulture);
            }
        }
        
        public static string Cert_ExpirationDate {
            get {
                return ResourceManager.GetString("Cert_ExpirationDate", resourceCulture);
            }
        }
        
        public static string Cert_Form_Title {
            get {
                return ResourceManager.GetString("Cert_Form_Title", resourceCulture);
            }
        }
        
        public static string Cert_Get {
            get {
                return ResourceManager.GetString("Cert_Get", resourceCulture);
            }
        }
        
        public static string Cert_GetFromPartner {
            get {
                return ResourceManager.GetString("Cert_GetFromPartner", resourceCulture);
            }
        }
        
        public static string Cert_GetFromSAP {
            get {
                return ResourceManager.GetString("Cert_GetFromSAP", resourceCulture);
            }
        }
        
        public static string Cert_Import {
            get {
                return ResourceManager.GetString("Cert_Import", resourceCulture);
            }
        }
        
        public static string Cert_Install {
            get {
                return ResourceManager.GetString("Cert_Install", resourceCulture);
            }
        }
        
        public static string Cert_Install_Failed {
            get {
                return ResourceManager.GetString("Cert_Install_Failed", resourceCulture);
            }
        }
        
        public static string Cert_Install_Success {
            get {
                return ResourceManager.GetString("Cert_Install_Success", resourceCulture);
            }
        }
        
        public static string Cert_IsInstalled {
            get {
                return ResourceManager.GetString("Cert_IsInstalled", resourceCulture);
            }
        }
        
        public static string Cert_IssuedBy {
            get {
                return ResourceManager.GetString("Cert_IssuedBy", resourceCulture);
            }
        }
        
        public static string Cert_IssuedTo {
            get {
                return ResourceManager.GetString("Cert_IssuedTo", resourceCulture);
            }
        }
        
        public static string Cert_Manage {
            get {
                return ResourceManager.GetString("Cert_Manage", resourceCulture);
            }
        }
        
        public static string Cert_Type {
            get {
                return ResourceManager.GetString("Cert_Type", resourceCulture);
            }
        }
        
        public static string Cert_Warning {
            get {
                return ResourceManager.GetString("Cert_Warning", resourceCulture);
            }
        }
        
        public static string Certicate_To {
            get {
                return ResourceManager.GetString("Certicate_To", resourceCulture);
            }
        }
        
        public static string Certificate_Authentication {
            get {
                return ResourceManager.GetString("Certificate_Authentication", resourceCulture);
            }
        }
        
        public static string Certificate_Validation_Error {
            get {
                return ResourceManager.GetString("Certificate_Validation_Error", resourceCulture);
            }
        }
        
        public static string CertificateFileFormTitle {
            get {
                return ResourceManager.GetString("CertificateFileFormTitle", resourceCulture);
            }
        }
        
        public static string CertificateFormTitle {
            get {
                return ResourceManager.GetString("CertificateFormTitle", resourceCulture);
            }
        }
        
        public static string ChangePwd_Title {
            get {
                return ResourceManager.GetString("ChangePwd_Title", resourceCulture);
            }
        }
        
        public static string ChangePwd_Warning {
            get {
                return ResourceManager.GetString("ChangePwd_Warning", resourceCulture);
            }
        }
        
        public static string Channel_Check_Email {
            get {
                return ResourceManager.GetString("Channel_Check_Email", resourceCulture);
            }
        }
        
        public static string Channel_Check_EnableSsl {
            get {
                return ResourceManager.GetString("Channel_Check_EnableSsl", resourceCulture);
            }
        }
        
        public static string Channel_Check_Partner {
            get {
                return ResourceManager.GetString("Channel_Check_Partner", resourceCulture);
            }
        }
        
        public static string Channel_Check_Sap {
            get {
                return ResourceManager.GetString("Channel_Check_Sap", resourceCulture);
            }
        }
        
        public static string Channel_DefaultSchedule_Title {
            get {
                return ResourceManager.GetString("Channel_DefaultSchedule_Title", resourceCulture);
            }
        }
        
        public static string Channel_Directory {
            get {
                return ResourceManager.GetString("Channel_Directory", resourceCulture);
            }
        }
        
        public static string Channel_Directory_Enable {
            get {
                return ResourceManager.GetString("Channel_Directory_Enable", resourceCulture);
            }
        }
        
        public static string Channel_Email {
            get {
                return ResourceManager.GetString("Channel_Email", resourceCulture);
            }
        }
        
        public static string Channel_Label_Approvals {
            get {
                return ResourceManager.GetString("Channel_Label_Approvals", resourceCulture);
            }
        }
        
        public static string Channel_Label_Authentication {
            get {
                return ResourceManager.GetString("Channel_Label_Authentication", resourceCulture);
            }
        }
        
        public static string Channel_Label_ClientID {
            get {
                return ResourceManager.GetString("Channel_Label_ClientID", resourceCulture);
            }
        }
        
        public static string Channel_Label_ClientSecret {
            get {
                return ResourceManager.GetString("Channel_Label_ClientSecret", resourceCulture);
            }
        }
        
        public static string Channel_Label_EmailNote {
            get {
                return ResourceManager.GetString("Channel_Label_EmailNote", resourceCulture);
            }
        }
        
        public static string Channel_Label_MaxAttachSize {
            get {
                return ResourceManager.GetString("Channel_Label_MaxAttachSize", resourceCulture);
            }
        }
        
        public static string Channel_Label_Password {
            get {
                return ResourceManager.GetString("Channel_Label_Password", resourceCulture);
            }
        }
        
        public static string Channel_Label_SapNote {
            get {
                return ResourceManager.GetString("Channel_Label_SapNote", resourceCulture);
            }
        }
        
        public static string Channel_Label_SapPassword {
            get {
                return ResourceManager.GetString("Channel_Label_SapPassword", resourceCulture);
            }
        }
        
        public static string Channel_Label_SapTechnicalUser {
            get {
                return ResourceManager.GetString("Channel_Label_SapTechnicalUser", resourceCulture);
            }
        }
        
        public static string Channel_Label_SecLevel {
            get {
                return ResourceManager.GetString("Channel_Label_SecLevel", resourceCulture);
            }
        }
        
        public static string Channel_Label_SmtpAgentEmail {
            get {
                return ResourceManager.GetString("Channel_Label_SmtpAgentEmail", resourceCulture);
            }
        }
        
        public static string Channel_Label_SmtpPassword {
            get {
                return ResourceManager.GetString("Channel_Label_SmtpPassword", resourceCulture);
            }
        }
        
        public static string Channel_Label_SmtpPort {
            get {
                return ResourceManager.GetString("Channel_Label_SmtpPort", resourceCulture);
            }
        }
        
        public static string Channel_Label_SmtpServer {
            get {
                return ResourceManager.GetString("Channel_Label_SmtpServer", resourceCulture);
            }
        }
        
        public static string Channel_Label_SmtpUserName {
            get {
                return ResourceManager.GetString("Channel_Label_SmtpUserName", resourceCulture);
            }
        }
        
        public static string Channel_Label_UserName {
            get {
                return ResourceManager.GetString("Channel_Label_UserName", resourceCulture);
            }
        }
        
        public static string Channel_Label_WebDavUrl {
            get {
                return ResourceManager.GetString("Channel_Label_WebDavUrl", resourceCulture);
            }
        }
        
        public static string Channel_Lable_DirectoryMaxSize {
            get {
                return ResourceManager.GetString("Channel_Lable_DirectoryMaxSize", resourceCulture);
            }
        }
        
        public static string Channel_Lable_DirectoryPath {
            get {
                return ResourceManager.GetString("Channel_Lable_DirectoryPath", resourceCulture);
            }
        }
        
        public static string Channel_Partner {
            get {
                return ResourceManager.GetString("Channel_Partner", resourceCulture);
            }
        }
        
        public static string Channel_PartnerNote {
            get {
                return ResourceManager.GetString("Channel_PartnerNote", resourceCulture);
            }
        }
        
        public static string Channel_Sap {
            get {
                return ResourceManager.GetString("Channel_Sap", resourceCulture);
            }
        }
        
        public static string CheckBox_SelectAll {
            get {
                return ResourceManager.GetString("CheckBox_SelectAll", resourceCulture);
            }
        }
        
        public static string Company_Check_UseCustom {
            get {
                return ResourceManager.GetString("Company_Check_UseCustom", resourceCulture);
            }
        }
        
        public static string Company_Column_BackupPath {
            get {
                return ResourceManager.GetString("Company_Column_BackupPath", resourceCulture);
            }
        }
        
        public static string Company_Column_CompanyName {
            get {
                return ResourceManager.GetString("Company_Column_CompanyName", resourceCulture);
            }
        }
        
        public static string Company_Column_Compatible {
            get {
                return ResourceManager.GetString("Company_Column_Compatible", resourceCulture);
            }
        }
        
        public static string Company_Column_CompatibViolation {
            get {
                return ResourceManager.GetString("Company_Column_CompatibViolation", resourceCulture);
            }
        }
        
        public static string Company_Column_DbName {
            get {
                return ResourceManager.GetString("Company_Column_DbName", resourceCulture);
            }
        }
        
        public static string Company_Column_HardwareKey {
            get {
                return ResourceManager.GetString("Company_Column_HardwareKey", resourceCulture);
            }
        }
        
        public static string Company_Column_InstallNo {
            get {
                return ResourceManager.GetString("Company_Column_InstallNo", resourceCulture);
            }
        }
        
        public static string Company_Column_Monitored {
            get {
                return ResourceManager.GetString("Company_Column_Monitored", resourceCulture);
            }
        }
        
        public static string Company_Column_ReportDate {
            get {
                return ResourceManager.GetString("Company_Column_ReportDate", resourceCulture);
            }
        }
        
        public static string Company_Column_SystemNo {
            get {
                return ResourceManager.GetString("Company_Column_SystemNo", resourceCulture);
            }
        }
        
        public static string Company_Column_Type {
            get {
                return ResourceManager.GetString("Company_Column_Type", resourceCulture);
            }
        }
        
        public static string Company_Column_UpdateCount {
            get {
                return ResourceManager.GetString("Company_Column_UpdateCount", resourceCulture);
            }
        }
        
        public static string Company_Column_Version {
            get {
                return ResourceManager.GetString("Company_Column_Version", resourceCulture);
            }
        }
        
        public static string Company_Label_Note {
            get {
                return ResourceManager.GetString("Company_Label_Note", resourceCulture);
            }
        }
        
        public static string Company_Lable_BackPath {
            get {
                return ResourceManager.GetString("Company_Lable_BackPath", resourceCulture);
            }
        }
        
        public static string Company_Lable_CompanyName {
            get {
                return ResourceManager.GetString("Company_Lable_CompanyName", resourceCulture);
            }
        }
        
        public static string Company_Lable_DbName {
            get {
                return ResourceManager.GetString("Company_Lable_DbName", resourceCulture);
            }
        }
        
        public static string Company_Lable_Type {
            get {
                return ResourceManager.GetString("Company_Lable_Type", resourceCulture);
            }
        }
        
        public static string Company_Lable_Version {
            get {
                return ResourceManager.GetString("Company_Lable_Version", resourceCulture);
            }
        }
        
        public static string Config_Account_AllUsers {
            get {
                return ResourceManager.GetString("Config_Account_AllUsers", resourceCulture);
            }
        }
        
        public static string Config_Account_AutoUnlockTime {
            get {
                return ResourceManager.GetString("Config_Account_AutoUnlockTime", resourceCulture);
            }
        }
        
        public static string Config_Account_ChangePwd {
            get {
                return ResourceManager.GetString("Config_Account_ChangePwd", resourceCulture);
            }
        }
        
        public static string Config_Account_CountUnit {
            get {
                return ResourceManager.GetString("Config_Account_CountUnit", resourceCulture);
            }
        }
        
        public static string Config_Account_CurrentUser {
            get {
                return ResourceManager.GetString("Config_Account_CurrentUser", resourceCulture);
            }
        }
        
        public static string Config_Account_InitialPwdExpiry {
            get {
                return ResourceManager.GetString("Config_Account_InitialPwdExpiry", resourceCulture);
            }
        }
        
        public static string Config_Account_KeepLoginHistory {
            get {
                return ResourceManager.GetString("Config_Account_KeepLoginHistory", resourceCulture);
            }
        }
        
        public static string Config_Account_LockPermanently {
            get {
                return ResourceManager.GetString("Config_Account_LockPermanently", resourceCulture);
            }
        }
        
        public static string Config_Account_LoginLog {
            get {
                return ResourceManager.GetString("Config_Account_LoginLog", resourceCulture);
            }
        }
        
        public static string Config_Account_LogRetention {
            get {
                return ResourceManager.GetString("Config_Account_LogRetention", resourceCulture);
            }
        }
        
        public static string Config_Account_MaxLoginFailed {
            get {
                return ResourceManager.GetString("Config_Account_MaxLoginFailed", resourceCulture);
            }
        }
        
        public static string Config_Account_PasswordExpiry {
            get {
                return ResourceManager.GetString("Config_Account_PasswordExpiry", resourceCulture);
            }
        }
        
        public static string Config_Account_RestrictReuse {
            get {
                return ResourceManager.GetString("Config_Account_RestrictReuse", resourceCulture);
            }
        }
        
        public static string Config_Account_UserManagement {
            get {
                return ResourceManager.GetString("Config_Account_UserManagement", resourceCulture);
            }
        }
        
        public static string Config_CentralStorage {
            get {
                return ResourceManager.GetString("Config_CentralStorage", resourceCulture);
            }
        }
        
        public static string Config_Confirm_Save {
            get {
                return ResourceManager.GetString("Config_Confirm_Save", resourceCulture);
            }
        }
        
        public static string Config_Err_Keystore_FileMissing {
            get {
                return ResourceManager.GetString("Config_Err_Keystore_FileMissing", resourceCulture);
            }
        }
        
        public static string Config_Err_Mandatory_Webd_URL {
            get {
                return ResourceManager.GetString("Config_Err_Mandatory_Webd_URL", resourceCulture);
            }
        }
        
        public static string Config_Err_MandatoryParam_DbPwd {
            get {
                return ResourceManager.GetString("Config_Err_MandatoryParam_DbPwd", resourceCulture);
            }
        }
        
        public static string Config_Err_MandatoryParam_DbSvr {
            get {
                return ResourceManager.GetString("Config_Err_MandatoryParam_DbSvr", resourceCulture);
            }
        }
        
        public static string Config_Err_MandatoryParam_DbUsr {
            get {
                return ResourceManager.GetString("Config_Err_MandatoryParam_DbUsr", resourceCulture);
            }
        }
        
        public static string Config_Err_ZIP_PwdPolicy {
            get {
                return ResourceManager.GetString("Config_Err_ZIP_PwdPolicy", resourceCulture);
            }
        }
        
        public static string Config_Error_AddUser {
            get {
                return ResourceManager.GetString("Config_Error_AddUser", resourceCulture);
            }
        }
        
        public static string Config_Error_B1ConnectionSld {
            get {
                return ResourceManager.GetString("Config_Error_B1ConnectionSld", resourceCulture);
            }
        }
        
        public static string Config_Error_Certificate {
            get {
                return ResourceManager.GetString("Config_Error_Certificate", resourceCulture);
            }
        }
        
        public static string Config_Error_ConfigureAgain {
            get {
                return ResourceManager.GetString("Config_Error_ConfigureAgain", resourceCulture);
            }
        }
        
        public static string Config_Error_ConnectToDbFailed {
            get {
                return ResourceManager.GetString("Config_Error_ConnectToDbFailed", resourceCulture);
            }
        }
        
        public static string Config_Error_ConnLicSrvFailed {
            get {
                return ResourceManager.GetString("Config_Error_ConnLicSrvFailed", resourceCulture);
            }
        }
        
        public static string Config_Error_ConnNetFldFailed {
            get {
                return ResourceManager.GetString("Config_Error_ConnNetFldFailed", resourceCulture);
            }
        }
        
        public static string Config_Error_ConnToDownload_F {
            get {
                return ResourceManager.GetString("Config_Error_ConnToDownload_F", resourceCulture);
            }
        }
        
        public static string Config_Error_ConnToInternet_F {
            get {
                return ResourceManager.GetString("Config_Error_ConnToInternet_F", resourceCulture);
            }
        }
        
        public static string Config_Error_ConnToPartner_F {
            get {
                return ResourceManager.GetString("Config_Error_ConnToPartner_F", resourceCulture);
            }
        }
        
        public static string Config_Error_ConnToSAP_F {
            get {
                return ResourceManager.GetString("Config_Error_ConnToSAP_F", resourceCulture);
            }
        }
        
        public static string Config_Error_DirectoryOverSize {
            get {
                return ResourceManager.GetString("Config_Error_DirectoryOverSize", resourceCulture);
            }
        }
        
        public static string Config_Error_InvalidBackupPath {
            get {
                return ResourceManager.GetString("Config_Error_InvalidBackupPath", resourceCulture);
            }
        }
        
        public static string Config_Error_InvalidLicenseFile {
            get {
                return ResourceManager.GetString("Config_Error_InvalidLicenseFile", resourceCulture);
            }
        }
        
        public static string Config_Error_InvalidOldPassword {
            get {
                return ResourceManager.GetString("Config_Error_InvalidOldPassword", resourceCulture);
            }
        }
        
        public static string Config_Error_InvalidSystemID {
            get {
                return ResourceManager.GetString("Config_Error_InvalidSystemID", resourceCulture);
            }
        }
        
        public static string Config_Error_Keystore_PassPhrase {
            get {
                return ResourceManager.GetString("Config_Error_Keystore_PassPhrase", resourceCulture);
            }
        }
        
        public static string Config_Error_MandatoryParam {
            get {
                return ResourceManager.GetString("Config_Error_MandatoryParam", resourceCulture);
            }
        }
        
        public static string Config_Error_NonSysAdmin {
            get {
                return ResourceManager.GetString("Config_Error_NonSysAdmin", resourceCulture);
            }
        }
        
        public static string Config_Error_PwdMissing {
            get {
                return ResourceManager.GetString("Config_Error_PwdMissing", resourceCulture);
            }
        }
        
        public static string Config_Error_PwdNotMatch {
            get {
                return ResourceManager.GetString("Config_Error_PwdNotMatch", resourceCulture);
            }
        }
        
        public static string Config_Error_PwdPolicyNotMatch {
            get {
                return ResourceManager.GetString("Config_Error_PwdPolicyNotMatch", resourceCulture);
            }
        }
        
        public static string Config_Error_RSPDBNotFound {
            get {
                return ResourceManager.GetString("Config_Error_RSPDBNotFound", resourceCulture);
            }
        }
        
        public static string Config_Error_Server_Format {
            get {
                return ResourceManager.GetString("Config_Error_Server_Format", resourceCulture);
            }
        }
        
        public static string Config_Error_SLDConnectFailed {
            get {
                return ResourceManager.GetString("Config_Error_SLDConnectFailed", resourceCulture);
            }
        }
        
        public static string Config_Error_SmtpConnectFailed {
            get {
                return ResourceManager.GetString("Config_Error_SmtpConnectFailed", resourceCulture);
            }
        }
        
        public static string Config_Error_SysIDNotConfigured {
            get {
                return ResourceManager.GetString("Config_Error_SysIDNotConfigured", resourceCulture);
            }
        }
        
        public static string Config_Error_TrustConnFailed {
            get {
                return ResourceManager.GetString("Config_Error_TrustConnFailed", resourceCulture);
            }
        }
        
        public static string Config_Info_ConnToDownload_S {
            get {
                return ResourceManager.GetString("Config_Info_ConnToDownload_S", resourceCulture);
            }
        }
        
        public static string Config_Info_ConnToInternet_S {
            get {
                return ResourceManager.GetString("Config_Info_ConnToInternet_S", resourceCulture);
            }
        }
        
        public static string Config_Info_DbConnectSuccess {
            get {
                return ResourceManager.GetString("Config_Info_DbConnectSuccess", resourceCulture);
            }
        }
        
        public static string Config_Info_LicSrvConnSuccess {
            get {
                return ResourceManager.GetString("Config_Info_LicSrvConnSuccess", resourceCulture);
            }
        }
        
        public static string Config_Info_NetFldConnSuccess {
            get {
                return ResourceManager.GetString("Config_Info_NetFldConnSuccess", resourceCulture);
            }
        }
        
        public static string Config_Info_NoChange {
            get {
                return ResourceManager.GetString("Config_Info_NoChange", resourceCulture);
            }
        }
        
        public static string Config_Info_PartnerConnect_S {
            get {
                return ResourceManager.GetString("Config_Info_PartnerConnect_S", resourceCulture);
            }
        }
        
        public static string Config_Info_SapConnectSuccess {
            get {
                return ResourceManager.GetString("Config_Info_SapConnectSuccess", resourceCulture);
            }
        }
        
        public static string Config_Info_SaveSuccess {
            get {
                return ResourceManager.GetString("Config_Info_SaveSuccess", resourceCulture);
            }
        }
        
        public static string Config_Info_SLDConnectSuccess {
            get {
                return ResourceManager.GetString("Config_Info_SLDConnectSuccess", resourceCulture);
            }
        }
        
        public static string Config_Info_SmtpConnectSuccess {
            get {
                return ResourceManager.GetString("Config_Info_SmtpConnectSuccess", resourceCulture);
            }
        }
        
        public static string Config_LicenseServer {
            get {
                return ResourceManager.GetString("Config_LicenseServer", resourceCulture);
            }
        }
        
        public static string Config_LoginLog_Column_Date {
            get {
                return ResourceManager.GetString("Config_LoginLog_Column_Date", resourceCulture);
            }
        }
        
        public static string Config_LoginLog_Column_IP {
            get {
                return ResourceManager.GetString("Config_LoginLog_Column_IP", resourceCulture);
            }
        }
        
        public static string Config_LoginLog_Column_Status {
            get {
                return ResourceManager.GetString("Config_LoginLog_Column_Status", resourceCulture);
            }
        }
        
        public static string Config_LoginLog_Column_User {
            get {
                return ResourceManager.GetString("Config_LoginLog_Column_User", resourceCulture);
            }
        }
        
        public static string Config_LoginLog_Column_WinUser {
            get {
                return ResourceManager.GetString("Config_LoginLog_Column_WinUser", resourceCulture);
            }
        }
        
        public static string Config_Refresh_Interval {
            get {
                return ResourceManager.GetString("Config_Refresh_Interval", resourceCulture);
            }
        }
        
        public static string Config_Send_TestEmail {
            get {
                return ResourceManager.GetString("Config_Send_TestEmail", resourceCulture);
            }
        }
        
        public static string Config_Title_Accounts {
            get {
                return ResourceManager.GetString("Config_Title_Accounts", resourceCulture);
            }
        }
        
        public static string Config_Title_Approvals {
            get {
                return ResourceManager.GetString("Config_Title_Approvals", resourceCulture);
            }
        }
        
        public static string Config_Title_Channels {
            get {
                return ResourceManager.GetString("Config_Title_Channels", resourceCulture);
            }
        }
        
        public static string Config_Title_Companies {
            get {
                return ResourceManager.GetString("Config_Title_Companies", resourceCulture);
            }
        }
        
        public static string Config_Title_Connection {
            get {
                return ResourceManager.GetString("Config_Title_Connection", resourceCulture);
            }
        }
        
        public static string Config_Title_General {
            get {
                return ResourceManager.GetString("Config_Title_General", resourceCulture);
            }
        }
        
        public static string Config_Title_Updates {
            get {
                return ResourceManager.GetString("Config_Title_Updates", resourceCulture);
            }
        }
        
        public static string Config_Title_Upload {
            get {
                return ResourceManager.GetString("Config_Title_Upload", resourceCulture);
            }
        }
        
        public static string Config_UC_LogonUserInfo {
            get {
                return ResourceManager.GetString("Config_UC_LogonUserInfo", resourceCulture);
            }
        }
        
        public static string Config_UC_NetworkFolder {
            get {
                return ResourceManager.GetString("Config_UC_NetworkFolder", resourceCulture);
            }
        }
        
        public static string Config_UC_UseNetworkFolderInfo {
            get {
                return ResourceManager.GetString("Config_UC_UseNetworkFolderInfo", resourceCulture);
            }
        }
        
        public static string Config_Warning_Keystore {
            get {
                return ResourceManager.GetString("Config_Warning_Keystore", resourceCulture);
            }
        }
        
        public static string Confirm_Delete_User {
            get {
                return ResourceManager.GetString("Confirm_Delete_User", resourceCulture);
            }
        }
        
        public static string Connection_Check_SyncFromSLD {
            get {
                return ResourceManager.GetString("Connection_Check_SyncFromSLD", resourceCulture);
            }
        }
        
        public static string Connection_Check_TLSEnable {
            get {
                return ResourceManager.GetString("Connection_Check_TLSEnable", resourceCulture);
            }
        }
        
        public static string Connection_Check_TrustConn {
            get {
                return ResourceManager.GetString("Connection_Check_TrustConn", resourceCulture);
            }
        }
        
        public static string Connection_Check_UseProxy {
            get {
                return ResourceManager.GetString("Connection_Check_UseProxy", resourceCulture);
            }
        }
        
        public static string Connection_Error_CompanyRefresh {
            get {
                return ResourceManager.GetString("Connection_Error_CompanyRefresh", resourceCulture);
            }
        }
        
        public static string Connection_Info_CompanyRefresh {
            get {
                return ResourceManager.GetString("Connection_Info_CompanyRefresh", resourceCulture);
            }
        }
        
        public static string Connection_Label_CertificateFile {
            get {
                return ResourceManager.GetString("Connection_Label_CertificateFile", resourceCulture);
            }
        }
        
        public static string Connection_Label_CertPassphrase {
            get {
                return ResourceManager.GetString("Connection_Label_CertPassphrase", resourceCulture);
            }
        }
        
        public static string Connection_Label_DbType {
            get {
                return ResourceManager.GetString("Connection_Label_DbType", resourceCulture);
            }
        }
        
        public static string Connection_Label_DbTypeDesc {
            get {
                return ResourceManager.GetString("Connection_Label_DbTypeDesc", resourceCulture);
            }
        }
        
        public static string Connection_Label_HarwareKey {
            get {
                return ResourceManager.GetString("Connection_Label_HarwareKey", resourceCulture);
            }
        }
        
        public static string Connection_Label_InstallNo {
            get {
                return ResourceManager.GetString("Connection_Label_InstallNo", resourceCulture);
            }
        }
        
        public static string Connection_Label_InstanceName {
            get {
                return ResourceManager.GetString("Connection_Label_InstanceName", resourceCulture);
            }
        }
        
        public static string Connection_Label_KeystoreFile {
            get {
                return ResourceManager.GetString("Connection_Label_KeystoreFile", resourceCulture);
            }
        }
        
        public static string Connection_Label_LicenseFile {
            get {
                return ResourceManager.GetString("Connection_Label_LicenseFile", resourceCulture);
            }
        }
        
        public static string Connection_Label_PassPhrase {
            get {
                return ResourceManager.GetString("Connection_Label_PassPhrase", resourceCulture);
            }
        }
        
        public static string Connection_Label_Password {
            get {
                return ResourceManager.GetString("Connection_Label_Password", resourceCulture);
            }
        }
        
        public static string Connection_Label_ServerName {
            get {
                return ResourceManager.GetString("Connection_Label_ServerName", resourceCulture);
            }
        }
        
        public static string Connection_Label_SslHostName {
            get {
                return ResourceManager.GetString("Connection_Label_SslHostName", resourceCulture);
            }
        }
        
        public static string Connection_Label_SystemNo {
            get {
                return ResourceManager.GetString("Connection_Label_SystemNo", resourceCulture);
            }
        }
        
        public static string Connection_Label_TenantName {
            get {
                return ResourceManager.GetString("Connection_Label_TenantName", resourceCulture);
            }
        }
        
        public static string Connection_Label_UsePrivateKey {
            get {
                return ResourceManager.GetString("Connection_Label_UsePrivateKey", resourceCulture);
            }
        }
        
        public static string Connection_Label_UserName {
            get {
                return ResourceManager.GetString("Connection_Label_UserName", resourceCulture);
            }
        }
        
        public static string Connection_Radio_CustomLic {
            get {
                return ResourceManager.GetString("Connection_Radio_CustomLic", resourceCulture);
            }
        }
        
        public static string Connection_Radio_LicFile {
            get {
                return ResourceManager.GetString("Connection_Radio_LicFile", resourceCulture);
            }
        }
        
        public static string Connection_Radio_Manual {
            get {
                return ResourceManager.GetString("Connection_Radio_Manual", resourceCulture);
            }
        }
        
        public static string Connection_Radio_UseLicServer {
            get {
                return ResourceManager.GetString("Connection_Radio_UseLicServer", resourceCulture);
            }
        }
        
        public static string Connection_Tab_Databases {
            get {
                return ResourceManager.GetString("Connection_Tab_Databases", resourceCulture);
            }
        }
        
        public static string Connection_Tab_Server {
            get {
                return ResourceManager.GetString("Connection_Tab_Server", resourceCulture);
            }
        }
        
        public static string Connection_Tab_Server1 {
            get {
                return ResourceManager.GetString("Connection_Tab_Server1", resourceCulture);
            }
        }
        
        public static string Connection_Tab_SLD {
            get {
                return ResourceManager.GetString("Connection_Tab_SLD", resourceCulture);
            }
        }
        
        public static string Connection_Tab_System_Ident {
            get {
                return ResourceManager.GetString("Connection_Tab_System_Ident", resourceCulture);
            }
        }
        
        public static string Connection_Text_GeneralSysID {
            get {
                return ResourceManager.GetString("Connection_Text_GeneralSysID", resourceCulture);
            }
        }
        
        public static string Connection_Text_Server {
            get {
                return ResourceManager.GetString("Connection_Text_Server", resourceCulture);
            }
        }
        
        public static string Content_Upload_Task_Error {
            get {
                return ResourceManager.GetString("Content_Upload_Task_Error", resourceCulture);
            }
        }
        
        public static string CUR_Check_DisplayAll {
            get {
                return ResourceManager.GetString("CUR_Check_DisplayAll", resourceCulture);
            }
        }
        
        public static string CUR_Check_SpeedLimit {
            get {
                return ResourceManager.GetString("CUR_Check_SpeedLimit", resourceCulture);
            }
        }
        
        public static string CUR_Check_TimeLimit {
            get {
                return ResourceManager.GetString("CUR_Check_TimeLimit", resourceCulture);
            }
        }
        
        public static string CUR_Column_CompanyName {
            get {
                return ResourceManager.GetString("CUR_Column_CompanyName", resourceCulture);
            }
        }
        
        public static string CUR_Column_Date {
            get {
                return ResourceManager.GetString("CUR_Column_Date", resourceCulture);
            }
        }
        
        public static string CUR_Column_DbName {
            get {
                return ResourceManager.GetString("CUR_Column_DbName", resourceCulture);
            }
        }
        
        public static string CUR_Column_Details {
            get {
                return ResourceManager.GetString("CUR_Column_Details", resourceCulture);
            }
        }
        
        public static string CUR_Column_FileName {
            get {
                return ResourceManager.GetString("CUR_Column_FileName", resourceCulture);
            }
        }
        
        public static string CUR_Column_HostName {
            get {
                return ResourceManager.GetString("CUR_Column_HostName", resourceCulture);
            }
        }
        
        public static string CUR_Column_Location {
            get {
                return ResourceManager.GetString("CUR_Column_Location", resourceCulture);
            }
        }
        
        public static string CUR_Column_Name {
            get {
                return ResourceManager.GetString("CUR_Column_Name", resourceCulture);
            }
        }
        
        public static string CUR_Column_PCName {
            get {
                return ResourceManager.GetString("CUR_Column_PCName", resourceCulture);
            }
        }
        
        public static string CUR_Column_ProgName {
            get {
                return ResourceManager.GetString("CUR_Column_ProgName", resourceCulture);
            }
        }
    }
}
