/*
 * System runtime property names, each prefixed sys_. They cover installation identity,
 * localization, B1 version, several database names, and a status plus last datetime pair for three
 * connection types.
 */
namespace BELTARIA.Agent.Service.Business.TaskManagement
{
	public enum SystemRuntimeProperty
	{
		sys_installation_number,
		sys_system_number,
		sys_hardware_key,
		sys_localization,
		sys_b1version,
		sys_dbcon_status,
		sys_dbcon_last_datetime,
		sys_smtpcon_status,
		sys_smtpcon_last_datetime,
		sys_sapcon_status,
		sys_sapcon_last_datetime,
		sys_common_database_name,
		sys_hana_common_database_name,
		sys_rsp_database_name,
		sys_system_database_name
	}
}
