/*
 * Backs up a task's company database and reports failures through events. DatabaseBackup reads the
 * upload configuration and runs DatabaseBackupProcedure with or without network folder
 * credentials. It then adjusts BackupName from the path the procedure returns, and for HANA it
 * keeps the server-side path separately. The procedure opens a data accesser, registers it as the
 * cancel target for the length of the backup and delegates to a database manager, so StopBackup
 * can reach the running command through the shared procedure instance. A failure raises
 * BackupFailed with an error code, while one specific SQL error number only marks the backup
 * cancelled.
 */
using System;
using System.IO;

using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Logging;
using System.Data.SqlClient;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities.Threading;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.TaskManagement;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// Progress payload: the percentage is fixed at construction, while the content can be replaced
    /// afterwards.
    /// </summary>
    public class BackupProgressEventArgs : EventArgs
    {
        private int percent;
        public int Percent
        {
            get
            {
                return percent;
            }
        }

        CurContentEntity content = null;
        public CurContentEntity Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }

        public BackupProgressEventArgs(CurContentEntity content, int percent) 
        {
            this.percent = percent;
            this.content = content;            
        }
    }

    /// <summary>
    /// Failure payload that pairs the exception with the content being backed up; ErrorCode stays 0
    /// unless the three-argument constructor sets it.
    /// </summary>
    public class BackupErrorEventArgs : EventArgs
    {
        private Exception exception;
        private CurContentEntity content;

        public Exception Exception
        {
            get
            {
                return exception;
            }
        }

        public CurContentEntity Content
        {
            get
            {
                return content;
            }
        }

        public BackupErrorEventArgs(Exception exception, CurContentEntity content)
           
        {
            this.exception = exception;
            this.content = content;
        }

        public BackupErrorEventArgs(Exception exception, CurContentEntity content, int errorCode)
            : this(exception, content)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode
        {
            get;
            set;
        }
    }


    public class DatabaseBackup
    {
        public CurContentEntity Content
        {
            get;
            set;
        }

        public string Database
        {
            get
            {
                // Returns an empty string when no content is set; otherwise the name comes from
                // the content's details read as DbContentDetails.
                if (Content != null)
                {
                    DbContentDetails dbContentDetails = Content.ContentDetails as DbContentDetails;
                    return dbContentDetails.DatabaseName;
                }
                else
                return "";
            }

        }

        /// <summary>
        /// Target path of the backup file; StartBackup passes it to the procedure and then
        /// overwrites it with the path to use afterwards.
        /// </summary>
        public string BackupName
        {
            get;
            set;
        }

        public event EventHandler<BackupProgressEventArgs> BackupProgessChanged;        
        /// <summary>
        /// The event is raised only when a handler is attached, which avoids invoking a null
        /// delegate.
        /// </summary>
        private void OnBackupProgessed(BackupProgressEventArgs e)
        {
            if (BackupProgessChanged != null)
            {
                BackupProgessChanged(this, e);
            }
        }
        
        public event EventHandler<BackupErrorEventArgs> BackupFailed;        
        private void OnBackupErrorOccured(BackupErrorEventArgs e)
        {
            if (BackupFailed != null)
            {
                BackupFailed(this, e);
            }
        }

        /// <summary>
        /// Guards only the write of Cancel in StopBackup.
        /// </summary>
        private object syncRoot = new object();
        /// <summary>
        /// One procedure per DatabaseBackup, created in the constructor, so StopBackup cancels
        /// whatever backup this object is currently running.
        /// </summary>
        private DatabaseBackupProcedure backupProcedure = null;

        public DatabaseBackup() 
        {
            backupProcedure = new DatabaseBackupProcedure();
        }

        // Path of the HANA backup file as written by the backup procedure, used when uploading
        public string HANASrvBackupName { get; set; }

        public void StartBackup(DbContentDetails dbContentDetails)
        {

            try
            {

                // Network folder credentials are passed only when the network folder is enabled;
                // either overload may rewrite backupName through the ref argument.
                var uploadConfig = AgentController.Current.UploadConfig;
                string backupName = BackupName;
                
                if (uploadConfig.NetworkFolderEnable)
                {
                    backupProcedure.Execute(dbContentDetails, Database, ref backupName, uploadConfig.NetworkFolderUserName, uploadConfig.NetworkFolderPassword);
                }
                else
                {
                    backupProcedure.Execute(dbContentDetails, Database, ref backupName);
                }

                if (dbContentDetails.DbConnectionConfig.Type == DbServerType.HANA)  // Returned backup path should be next to the task's storage folder
                {
                    HANASrvBackupName= backupName;  //so that Hana file exact location will be used while uploading
                    // set BackupName to the backup file next to the storage folder
                    String backupfileName = Path.GetFileName(HANASrvBackupName);
                    // Example: BackupName C:\Storage\T1\COMP.bak and a returned path
                    // E:\HanaBackup\COMP_X leave HANASrvBackupName at E:\HanaBackup\COMP_X and
                    // BackupName at C:\Storage\T1\COMP_X; the directory is read from BackupName
                    // before it is overwritten.
                    String targetPath = Path.GetDirectoryName(BackupName);
                    BackupName = Path.Combine(targetPath, backupfileName);
                }
                else
                {
                    // Non-HANA backups clear the server path and take the returned path as is.
                    HANASrvBackupName = string.Empty;
                    BackupName= backupName; //same path

                }
            }
            catch (DataAccessException dataException)
            {
                // Only DataAccessException is caught here, and other exceptions propagate to the
                // caller; the credential overload of Execute wraps other exceptions into
                // DataAccessException, so with a network folder every failure ends up here.
                SqlException sqlEx = dataException.InnerException as SqlException;
                // Error number 3204 is treated as a cancellation: Cancel is set and the method
                // returns without raising BackupFailed.
                if (sqlEx != null && sqlEx.Number == 3204)
                {
                    LogManager.Logger.Warning("Backup cancelled");

                    Cancel = true;
                    return;
                }
                // 611 is the default when the exception carries no code; a non-zero ErrorCode,
                // such as 47 from the wrapping in Execute, replaces it.
                int errorCode = 611;
                if (dataException.ErrorCode!=0)
                errorCode= dataException.ErrorCode;

                // Handlers receive the failure before it is logged, and Cancel is then set so
                // callers can tell the backup did not complete.
                OnBackupErrorOccured(new BackupErrorEventArgs(dataException, Content,errorCode));

                LogManager.Logger.Error(string.Format("Backup database [{0}] error.", Database));
                Cancel = true;
                
                return;
            }           
            
        }
      
        public void StopBackup()
        {
            lock (syncRoot)
            {
                // The flag is set first, so it holds even when no accesser is registered; in that
                // case the procedure's Cancel returns false and has no other effect.
                Cancel = true;
            }

            backupProcedure.Cancel();
            
        }


        // Cancel status of the backup, also used for HANA backups
        public bool Cancel { get; set; } 

        
    }

    /// <summary>
    /// The single cancellableTarget field holds the data accesser only while Execute runs and is
    /// cleared in finally, so one instance tracks one backup at a time.
    /// </summary>
    class DatabaseBackupProcedure : ICancellable
    {
    
        public bool Execute(DbContentDetails dbContentDetails, string databaseName, ref string backupName)
        {
            try
            {
                
                using (DataAccesser dataAccesser = DataAccesserFactory.CreateDataAccesser(dbContentDetails))
                {
                    RegisterCancellableTarget(dataAccesser);

                    // The server string is split at backslashes: SRV\INST gives address SRV and
                    // instance INST, a plain SRV gives an empty instance name, and parts after a
                    // second backslash are ignored.
                    string[] components = dbContentDetails.DbConnectionConfig.Server.Split(new char[] { '\\' });
                    
                   B1ConnectionEntity connection = new B1ConnectionEntity()
                    {
                        Address = components[0],
                        InstanceName = components.Length > 1 ? components[1] : string.Empty,
                        DbServerType = dbContentDetails.DbConnectionConfig.Type,
                        UserName = dbContentDetails.DbConnectionConfig.UserName,
                        Password = dbContentDetails.DbConnectionConfig.Password,
                        Trusted = dbContentDetails.DbConnectionConfig.UseTrustedConnection,
                        Tenant = dbContentDetails.DbConnectionConfig.Tenant,
                        SslHostName = dbContentDetails.DbConnectionConfig.SslHostName,
                        TLSEnabled = dbContentDetails.DbConnectionConfig.TlsEnabled
                    };

                    // The manager is chosen from the connection entity, and backupName may come
                    // back rewritten through ref with the actual path.
                    return DatabaseManagerFactory.CurrentByConnection(connection).BackupDatabase(dataAccesser, databaseName, ref backupName,connection);                 
                }
            }
            catch (Exception e)
            {
                // The backup name is included in the log only for MSSQL; the exception is then
                // rethrown with its type unchanged.
                if (dbContentDetails.DbConnectionConfig.Type == DbServerType.MSSQL)
                    LogManager.Logger.Error(String.Format("Failed to backup database, Database Name: {0}, Backup Name: {1}", databaseName, backupName), e);
                else
                    LogManager.Logger.Error(String.Format("Failed to backup HANA database, Database Name: {0}", databaseName), e);

                throw e;
            }
            finally
            {
                // Runs after the using block has disposed the accesser, so later Cancel calls no
                // longer reach it.
                UnregisterCancellableTarget();
            }
        }
        // Overload with user name and password of the network folder
        public bool Execute(DbContentDetails dbContentDetails, string databaseName, ref string backupName,string userName,string password)
        {
            try
            {
                using (DataAccesser dataAccesser = DataAccesserFactory.CreateDataAccesser(dbContentDetails))
                {
                    RegisterCancellableTarget(dataAccesser); 
                    // Unlike the other overload, the manager is chosen from the server type
                    // reported by the data accesser rather than from a parsed connection entity.
                    IDatabaseManager dbManager = DatabaseManagerFactory.CurrentByType(dataAccesser.GetDbServerType());
                    // to throw error when HANA is not installed during onboarding for backup
                    if (dataAccesser.GetDbServerType() == DbServerType.HANA)
                    {
                        // The version is written into dbContentDetails, so it stays set on the
                        // caller's object after the backup.
                        dbContentDetails.ServerVersion = dbManager.GetServerVersion(dataAccesser);
                    }
                    return dbManager.BackupDatabase(dataAccesser, databaseName, ref backupName, userName, password,dbContentDetails);
                }
            }
            catch (Exception e)
            {
                // Any non-DataAccessException is rethrown wrapped with code 47 and skips the
                // logging below; only a DataAccessException is logged and rethrown.
                if (!(e is BELTARIA.Agent.Common.DataAccessing.DataAccessException))
                    throw new DataAccessException("Unknown exception: ", e, 47);

                if (dbContentDetails.DbConnectionConfig.Type == DbServerType.MSSQL)
                    LogManager.Logger.Error(String.Format("Failed to backup database, Database Name: {0}, Backup Name: {1}", databaseName, backupName), e);
                else
                    LogManager.Logger.Error(String.Format("Failed to backup HANA database, Database Name: {0}", databaseName), e);

                throw e;
            }
            finally
            {
                UnregisterCancellableTarget();
            }
        } 

        #region ICancellable Members

        private ICancellable cancellableTarget = null;
        #region ICancellable Members

        /// <summary>
        /// Forwards to the data accesser registered by the running Execute; with nothing registered
        /// it returns false.
        /// </summary>
        public bool Cancel()
        {
            if (cancellableTarget == null)
                return false;

            return cancellableTarget.Cancel();
        }

        public bool Cancelled
        {
            get 
            {
                return false;
            }
        }

        private void RegisterCancellableTarget(ICancellable target) 
        {
            cancellableTarget = target;
        }
        private void UnregisterCancellableTarget()
        {
            cancellableTarget = null;
        }
        #endregion
        #endregion
    }
}
