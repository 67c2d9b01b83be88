/*
 * Integer result codes, where 0 means success. Codes 1001 to 1007 cover invalid XML, key or
 * installation number mismatch, and import, start or stop failures. Codes 3001 to 3003 cover SLD
 * configuration, permission and logon problems.
 */
namespace BELTARIA.Agent.Service.Business.TaskManagement
{
	public static class RSPErrorCode_Generic
	{
		public const int OK						= 0;

		public const int CUR_INVALID_XML		= 1001;		// 无效的XML
		public const int CUR_KEY_NOTMATCH		= 1002;		// 密钥不匹配
		public const int CUR_SYS_INSTL_NOMATCH	= 1003;		// 系统安装号不匹配
		public const int CUR_IMPORT_FAILED		= 1004;		// 导入失败（SAP产品远程更新）
		public const int CUR_IMPORT_EXISTED		= 1005;		// 该更新已经导入了（SAP产品远程更新）
		public const int CUR_START_FAILED		= 1006;		// 解决方案启动失败
		public const int CUR_PAUSE_FAILED		= 1007;		// 解决方案停止失败

		public const int GEN_INVALID_SLDCONFIG	= 3001;		// SLD配置无效
		public const int GEN_NO_PERMISSION		= 3002;		// 用户未授权访问
		public const int GEN_NO_LOGON			= 3003;		// 用户未登录或者超时
	}
}
