/*
 * Backup phases declared as DBCC, database backup, file backup and validity. DBCC is 0 and
 * therefore the default.
 */
namespace BELTARIA.Agent.Service.Business.Tasks
{
	public enum DatabaseBackupStep
	{
		DBCC,
		Databasebackup,
		FilesBackup,
		Validity
	}
}
