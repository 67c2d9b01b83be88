namespace BELTARIA.Agent.Service.Business.TaskManagement
{
	/// <summary>
	/// Values are implicit, starting at 0 for this_commondb_name. Inserting a member renumbers all
	/// later ones. Members move from workflow scope to step scope to execution-result scope, then
	/// company and version data.
	/// </summary>
	public enum TaskRuntimeProperty
	{
		/// <summary>
		/// Current workflow's B1 Common DB name
		/// </summary>
		this_commondb_name,

		/// <summary>
		/// Current workflow's B1 company database name
		/// </summary>
		this_database_name,

		/// <summary>
		/// Current workflow's database type
		/// </summary>
		this_database_type,

		/// <summary>
		/// Current workflow's database backup path
		/// </summary>
		this_database_backup_path,

		/// <summary>
		/// Current workflow's database backup drive
		/// </summary>
		this_database_backup_drive,

		/// <summary>
		/// Current workflow's entry
		/// </summary>
		this_entry,

		/// <summary>
		/// Current workflow's whether is full backup
		/// </summary>
		this_full_backup,

		/// <summary>
		/// Current step's last selected row count
		/// </summary>
		this_last_selected_row_count,

		/// <summary>
		/// Current workflow's system type
		/// </summary>
		this_system_type,

		/// <summary>
		/// Current execution item's session
		/// </summary>
		this_session,

		/// <summary>
		/// Current execution result item's row
		/// </summary>
		this_row,

		/// <summary>
		/// Current execution result item's column
		/// </summary>
		this_column,

		/// <summary>
		/// Current execution result item's total row
		/// </summary>
		this_row_count,

		/// <summary>
		/// Current company version number
		/// </summary>
		this_company_version,

		/// <summary>
		/// Current company id number
		/// </summary>
		this_company_id,

		/// <summary>
		/// Current system database name
		/// </summary>
		this_system_database_name,

		/// <summary>
		/// Current rsp version
		/// </summary>
		this_rsp_version,
	}
}
