/*
 * Holds T-SQL text templates for SQL Server backup, restore, backup-history lookups, verification
 * and consistency checks, all kept as string constants. Two placeholder styles are used: `${name}`
 * tokens that callers must replace by name, and positional `{0}`..`{4}` slots as filled by
 * `string.Format`. The remote templates wrap the backup or read step between turning `xp_cmdshell`
 * on, mapping a network share to a drive letter, then unmapping it and turning `xp_cmdshell` off.
 * They are sent to the server as one batch. The history queries read `msdb.dbo.backupset`, which
 * supplies the `position` and `backup_set_id` values the restore templates and later queries take.
 */
using System.Linq;

namespace BELTARIA.Agent.Service.Business.Data.Sql
{
    /// <summary>
    /// Only constants; nothing here runs SQL. The `${...}` token names must match the caller's
    /// replacement keys exactly, including the mixed case of `${backup_Password}` and
    /// `${backup_Username}`.
    /// </summary>
    class SqlBackupRestoreScripts
    {
        /// <summary>
        /// Backup task template for sql server
        /// </summary>
        public const string BackupFull =
"BACKUP DATABASE [${database_name}] TO DISK =  N'${backup_file_fullpath}' \r\n" +
"WITH NOINIT, SKIP, NAME =  N'${backup_name}'";

        /// <summary>
        /// `COPY_ONLY` keeps this full backup out of the normal chain, so it does not become the
        /// base for later differential backups. `NOINIT, SKIP` appends the set to the file, so one
        /// file can hold several sets, each addressed later by its position.
        /// </summary>
        public const string BackupFullCopyOnly =
"BACKUP DATABASE [${database_name}] TO DISK =  N'${backup_file_fullpath}' \r\n" +
"WITH NOINIT, SKIP, NAME =  N'${backup_name}',COPY_ONLY";

        /// <summary>
        /// Remote sql server backup
        /// </summary>
        public const string BackupRemote =
"use master \r\n" +
"exec sp_configure N'show advanced options',1\r\n" +
"reconfigure\r\n" +
"exec sp_configure N'xp_cmdshell',1\r\n" +
"reconfigure\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: \"${backup_file_fullpath}\" \"${backup_Password}\" /user:${backup_Username}' \r\n" +
"backup database [${database_name}] to disk=N'${backup_drive}:\\${backup_name}' with init\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'\r\n" +
"exec sp_configure N'xp_cmdshell',0\r\n" +
"reconfigure";

        /// <summary>
        /// In the remote forms, `${backup_file_fullpath}` is the share path given to `net use`. The
        /// backup itself is written to `${backup_drive}:\${backup_name}`. `INIT` overwrites the
        /// target file instead of appending to it. The first `/delete` drops any earlier mapping of
        /// that letter, so the following map can use it.
        /// </summary>
        public const string BackupRemoteCopyOnly =
"use master \r\n" +
"exec sp_configure N'show advanced options',1\r\n" +
"reconfigure\r\n" +
"exec sp_configure N'xp_cmdshell',1\r\n" +
"reconfigure\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: \"${backup_file_fullpath}\" \"${backup_Password}\" /user:${backup_Username}' \r\n" +
"backup database [${database_name}] to disk=N'${backup_drive}:\\${backup_name}' with init, copy_only\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'\r\n" +
"exec sp_configure N'xp_cmdshell',0\r\n" +
"reconfigure";

        /// <summary>
        /// Backup diff database
        /// </summary>
        public const string BackupDiff =
"BACKUP DATABASE [${database_name}] TO DISK =  N'${backup_file_fullpath}' \r\n" +
"WITH NOINIT, SKIP, NAME =  N'${backup_name}', DIFFERENTIAL";

        /// <summary>
        /// Backup log(tranactional log backup)
        /// </summary>
        public const string BackupTransLog =
"BACKUP LOG [${database_name}] TO DISK =  N'${backup_file_fullpath}' \r\n" +
"WITH NOINIT, SKIP, NAME =  N'${backup_name}'";

        /// <summary>
        /// A copy-only log backup does not truncate the log and does not break the log chain used
        /// by the regular log backups.
        /// </summary>
        public const string BackupTransLogCopyOnly =
"BACKUP LOG [${database_name}] TO DISK =  N'${backup_file_fullpath}' \r\n" +
"WITH NOINIT, SKIP, NAME =  N'${backup_name}',COPY_ONLY";

        /// <summary>
        /// With `NORECOVERY`, the log backup leaves the database in the restoring state, as is done
        /// for a tail-log backup before a restore.
        /// </summary>
        public const string BackupTransLogNoRecovery =
"BACKUP LOG [${database_name}] TO DISK =  N'${backup_file_fullpath}' \r\n" +
"WITH NOINIT, SKIP, NORECOVERY, NAME =  N'${backup_name}'";

        public const string BackupTransLogNoRecoveryCopyOnly =
"BACKUP LOG [${database_name}] TO DISK =  N'${backup_file_fullpath}' \r\n" +
"WITH NOINIT, SKIP, NORECOVERY, NAME =  N'${backup_name}',COPY_ONLY";

        /// <summary>
        /// Remote sql server backup diff
        /// </summary>
        public const string BackupRemoteDiff =
"use master \r\n" +
"exec sp_configure N'show advanced options',1\r\n" +
"reconfigure\r\n" +
"exec sp_configure N'xp_cmdshell',1\r\n" +
"reconfigure\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: \"${backup_file_fullpath}\" \"${backup_Password}\" /user:${backup_Username}'\r\n" +
"BACKUP DATABASE [${database_name}] TO DISK =  N'${backup_drive}:\\${backup_name}' WITH INIT, SKIP, NAME =  N'${backup_name}', DIFFERENTIAL\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'\r\n" +
"exec sp_configure N'xp_cmdshell',0\r\n" +
"reconfigure";

        /// <summary>
        /// Remote sql server backup trans log
        /// </summary>
        public const string BackupRemoteTransLog =
"use master \r\n" +
"exec sp_configure N'show advanced options',1\r\n" +
"reconfigure\r\n" +
"exec sp_configure N'xp_cmdshell',1\r\n" +
"reconfigure\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: \"${backup_file_fullpath}\" \"${backup_Password}\" /user:${backup_Username}'\r\n" +
"BACKUP LOG [${database_name}] TO DISK =  N'${backup_drive}:\\${backup_name}'\r\n" +
"WITH INIT, SKIP, NAME =  N'${backup_name}'\r\n" +
"exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'\r\n" +
"exec sp_configure N'xp_cmdshell',0\r\n" +
"reconfigure";
        #region Restore

        /// <summary>
        /// `${position}` selects which backup set inside the file to restore, as the file may hold
        /// several appended sets. Callers can append `SQL_RESTORE_NORECOVERY` after the `WITH`
        /// clause: `FILE = 1` then becomes `WITH FILE = 1, NORECOVERY`.
        /// </summary>
        public const string RestoreFull =
"RESTORE DATABASE [${database_name}] \r\n" +
"FROM DISK =  N'${backup_file_fullpath}' \r\n" +
"WITH FILE =  ${position}";

        /// <summary>
        /// The text is the same as `RestoreFull`. A differential restore only succeeds if the
        /// matching full backup was restored first with `NORECOVERY`.
        /// </summary>
        public const string RestoreDiff =
"RESTORE DATABASE [${database_name}] \r\n" +
"FROM DISK =  N'${backup_file_fullpath}' \r\n" +
"WITH FILE =  ${position}";

        /// <summary>
        /// Log restores must be applied in ascending order, each but the last with `NORECOVERY`.
        /// </summary>
        public const string RestoreTransLog =
"RESTORE LOG [${database_name}] \r\n" +
"FROM DISK =  N'${backup_file_fullpath}' \r\n" +
"WITH FILE =  ${position}";

        /// <summary>
        /// Log backups (type 'L') of database `{0}` newer than `backup_set_id` `{2}`, skipping sets
        /// whose name equals `{1}`. Ascending order gives the sequence in which they must be
        /// restored.
        /// </summary>
        public const string GetTransLogInfoList =
"select [backup_set_id], [position], [physical_device_name], [type] \r\n" +
"from msdb.dbo.backupset as bs\r\n" +
"inner join msdb.dbo.backupmediafamily as bmf \r\n" +
"on bs.media_set_id = bmf.media_set_id\r\n" +
"where database_name='{0}' \r\n" +
"and type='L' \r\n" +
"and name<>'{1}'\r\n" +
"and backup_set_id > {2}\r\n" +
"order by backup_set_id asc";

        /// <summary>
        /// Newest differential backup (type 'I') after `backup_set_id` `{1}`. Only the latest is
        /// needed, because each differential covers all changes since its full base.
        /// </summary>
        public const string GetDiffBackupInfoList =
"select top 1 [backup_set_id], [position], [physical_device_name], [type] \r\n" +
"from msdb.dbo.backupset as bs\r\n" +
"inner join msdb.dbo.backupmediafamily as bmf \r\n" +
"on bs.media_set_id = bmf.media_set_id\r\n" +
"where database_name='{0}' \r\n" +
"and type='I'\r\n" +
"and backup_set_id > {1}\r\n" +
"order by backup_set_id desc";

        /// <summary>
        /// Newest copy-only full backup (type 'D') of database `{0}`.
        /// </summary>
        public const string GetFullBackupInfoListCopyOnly =
"select top 1 [backup_set_id], [position], [physical_device_name], [type] \r\n" +
"from msdb.dbo.backupset as bs\r\n" +
"inner join msdb.dbo.backupmediafamily as bmf \r\n" +
"on bs.media_set_id = bmf.media_set_id\r\n" +
"where database_name='{0}' \r\n" +
"and type='D' and is_copy_only = 1\r\n" +
"order by backup_set_id desc";

        /// <summary>
        /// Newest regular full backup. The LSN columns let a caller check whether later
        /// differential or log backups belong to this base.
        /// </summary>
        public const string GetLatestFullBackupInfoListNotCopyOnly =
"select top 1 [backup_set_id], [position], [physical_device_name], [type], [first_lsn], [last_lsn], [checkpoint_lsn], [database_backup_lsn] \r\n" +
"from msdb.dbo.backupset as bs\r\n" +
"inner join msdb.dbo.backupmediafamily as bmf \r\n" +
"on bs.media_set_id = bmf.media_set_id\r\n" +
"where database_name='{0}' \r\n" +
"and type='D' and is_copy_only = 0\r\n" +
"order by backup_set_id desc";

        /// <summary>
        /// Newest regular log backup, with its LSN range, for matching against the full base.
        /// </summary>
        public const string GetLatestTransLogInfoListNotCopyOnly =
"select top 1 [backup_set_id], [position], [physical_device_name], [type], [first_lsn], [last_lsn], [checkpoint_lsn], [database_backup_lsn] \r\n" +
"from msdb.dbo.backupset as bs\r\n" +
"inner join msdb.dbo.backupmediafamily as bmf \r\n" +
"on bs.media_set_id = bmf.media_set_id\r\n" +
"where database_name='{0}'  \r\n" +
"and type='L' and is_copy_only = 0\r\n" +
"order by backup_set_id desc";
        
        /// <summary>
        /// Slots: `{0}` share path, `{1}` password, `{2}` user, `{3}` file name on the share, `{4}`
        /// drive letter. `RESTORE HEADERONLY` returns one row per backup set in the file, including
        /// its position.
        /// </summary>
        public const string GetHeaderOnlyFromDisk =
"use master \r\n" +
"exec sp_configure N'show advanced options',1\r\n" +
"reconfigure\r\n" +
"exec sp_configure N'xp_cmdshell',1\r\n" +
"reconfigure\r\n" +
"exec .master..xp_cmdshell N'net use {4}: /delete'\r\n" +
"exec .master..xp_cmdshell N'net use {4}: \"{0}\" \"{1}\" /user:{2}' \r\n" +
"RESTORE HEADERONLY FROM DISK = N'{4}:\\{3}'\r\n" +
"exec .master..xp_cmdshell N'net use {4}: /delete'\r\n" +
"exec sp_configure N'xp_cmdshell',0\r\n" +
"reconfigure";


        /// <summary>
        /// Same slots as `GetHeaderOnlyFromDisk`. `RESTORE VERIFYONLY` checks that the backup file
        /// is complete and readable without restoring it.
        /// </summary>
        public const string ValidityBackup =
"use master \r\n" +
"exec sp_configure N'show advanced options',1\r\n" +
"reconfigure\r\n" +
"exec sp_configure N'xp_cmdshell',1\r\n" +
"reconfigure\r\n" +
"exec .master..xp_cmdshell N'net use {4}: /delete'\r\n" +
"exec .master..xp_cmdshell N'net use {4}: \"{0}\" \"{1}\" /user:{2}' \r\n" +
"RESTORE verifyonly FROM DISK = N'{4}:\\{3}'\r\n" +
"exec .master..xp_cmdshell N'net use {4}: /delete'\r\n" +
"exec sp_configure N'xp_cmdshell',0\r\n" +
"reconfigure";



        /// <summary>
        /// Maps a backup set's `backup_set_uuid` `{0}` to its `backup_set_id`, the key the history
        /// queries compare against.
        /// </summary>
        public const string GetIdAndLSNInfoByGUID =
 "select [backup_set_id] from msdb.dbo.backupset as bs where backup_set_uuid='{0}'";
        /// <summary>
        /// Suffix appended to a restore template's `WITH` clause, so the database stays in the
        /// restoring state and can take further restores.
        /// </summary>
        public const string SQL_RESTORE_NORECOVERY = ", NORECOVERY";



        #endregion





        /// <summary>
        /// `NO_INFOMSGS` suppresses informational output and `ALL_ERRORMSGS` reports every error
        /// per object, so any rows returned signal corruption in database `{0}`.
        /// </summary>
        public const string DBCC = "DBCC CHECKDB (N'{0}') with all_errormsgs,NO_INFOMSGS";

        /// <summary>
        /// 将数据恢复模式设置为full  (Foramt的参数为DbName)
        /// </summary>
        public const string SetFullRecoveryMode = "alter database [{0}] set recovery full;";
    }
}
