/*
 * Keeps the thread-pool schedules for database backups in step with the backup entities held by
 * AgentController. Refresh clears the current schedules, loads a new list of DBBackupEntity
 * objects and adds one ThreadPoolScheduler item for each enabled backup kind of each entity; Clear
 * and Dispose remove them again. When an item fires, item_ThreadPoolCallback finds the entity's B1
 * connection, checks the matching switch in DatabaseBackupConfig and whether the database is
 * online, then calls AgentController.Current.Backup with the backup type held in the item's Memo.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using SeldeRex.Entities;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Backup container.
    /// </summary>
    internal class BackupRestoreContainer : CacheContainer, IDisposable
    {

        /// <summary>
        /// Starts empty, so UnscheduleAll and ScheduleAll do nothing before the first Refresh.
        /// </summary>
        private IList<DBBackupEntity> dbbklist = new List<DBBackupEntity>();
        /// <summary>
        /// Taken only by CheckDatabaseOnline, so concurrent backup callbacks check connection
        /// status one at a time.
        /// </summary>
        private readonly object lockObject = new object();
        private readonly object listLock = new object();


        #region Interface

        public bool Init()
        {

            LogManager.Logger.Info("Initializing task container...");
            return Refresh();

        }

        /// <summary>
        /// Returns true whenever it returns normally; an exception from loading the list or from
        /// scheduling an entity reaches the caller, and schedules added before the failure stay
        /// registered.
        /// </summary>
        public bool Refresh()
        {
            LogManager.Logger.Info("Refreshing datbase backup schedule...");

            // The list is replaced below, so a lock object of its own guards it.
            lock (listLock)
            {
                //1. remove old tasks from container
                Clear();
                //2. retrieve current tasks from backend
                LogManager.Logger.Debug("Synchronizing backup container with database...");
                // Clear above has already removed the old list's schedules, so entities missing
                // from the new list leave no stale schedules behind.
                dbbklist = AgentController.Current.GetAllDatabaseBackupEntities();
                LogManager.Logger.Debug("Schedule all backup databases in container...");
                // ScheduleAll takes listLock again; C# locks are reentrant on the same thread, so
                // the nested lock does not deadlock.
                ScheduleAll();
                return true;
            }

        }

        /// <summary>
        /// Unschedule all
        /// </summary>
        public void UnscheduleAll()
        {
            LogManager.Logger.Info("Unscheduling backup databases...");

            lock (listLock)
            {
                foreach (var t in dbbklist)
                {
                    // Schedules are removed by the entity's runtime type and ID, the same key
                    // UnscheduleDBBackup uses.
                    ThreadPoolScheduler.Instance.RemoveSchedule(t.GetType(), t.ID);
                }
            }
        }

        /// <summary>
        /// Schedule all
        /// </summary>
        public void ScheduleAll()
        {
            //databases
            LogManager.Logger.Info("Scheduling backup databases.");
            lock (listLock)
            {
                foreach (var bd in dbbklist)
                {
                    // ScheduleDBBackup rethrows, so one failing entity stops the loop and leaves
                    // the entities after it unscheduled.
                    ScheduleDBBackup(bd);
                }
            }

            LogManager.Logger.Info("Scheduling backup databases finished.");
        }

        /// <summary>
        /// Schedule DB Backup Logic
        /// </summary>
        /// <param name="entity"></param>
        public void ScheduleDBBackup(DBBackupEntity entity)
        {
            try
            {
                // True only for a B1ConnectionEntity on a HANA server; any other entity type
                // counts as non-HANA.
                bool isHanaDB = entity is B1ConnectionEntity && (entity as B1ConnectionEntity).DbServerType == DbServerType.HANA;
                // Full, differential and delta schedules are added only for non-HANA entities and
                // the instance schedule only for HANA connections, so one entity gets at most
                // three items and never all four.
                if (entity.FullBackupEnable && !isHanaDB)
                {
                    ThreadPoolScheduleItem item = new ThreadPoolScheduleItem()
                    {
                        Target = entity,
                        DayOfMonth = entity.FullBackupTime.DayOfMonth,
                        DayOfWeek = entity.FullBackupTime.DayOfWeek,
                        RunTime = entity.FullBackupTime.Time,
                        StrategyType = entity.FullBackup,
                        Memo = BackupType.Full
                    };
                    // Memo carries the backup type, which the callback casts back when the item
                    // fires.
                    item.ThreadPoolCallback = new WaitCallback(item_ThreadPoolCallback);
                    ThreadPoolScheduler.Instance.AddSchedule(item);
                }

                if (entity.DiffBackupEnable && !isHanaDB)
                {
                    ThreadPoolScheduleItem item = new ThreadPoolScheduleItem()
                    {
                        Target = entity,
                        DayOfMonth = entity.DiffBackupTime.DayOfMonth,
                        DayOfWeek = entity.DiffBackupTime.DayOfWeek,
                        RunTime = entity.DiffBackupTime.Time,
                        StrategyType = entity.DiffBackup,
                        Memo = BackupType.Differential
                    };
                    item.ThreadPoolCallback = new WaitCallback(item_ThreadPoolCallback);
                    ThreadPoolScheduler.Instance.AddSchedule(item);
                }

                if (entity.DeltaBackupEnable && !isHanaDB)
                {
                    ThreadPoolScheduleItem item = new ThreadPoolScheduleItem()
                    {
                        Target = entity,
                        DayOfMonth = entity.DeltaBackupTime.DayOfMonth,
                        DayOfWeek = entity.DeltaBackupTime.DayOfWeek,
                        RunTime = entity.DeltaBackupTime.Time,
                        StrategyType = entity.DeltaBackup,
                        Memo = BackupType.Delta
                    };
                    item.ThreadPoolCallback = new WaitCallback(item_ThreadPoolCallback);
                    ThreadPoolScheduler.Instance.AddSchedule(item);
                }
                //only B1 DB Connection has this
                if (entity.InstanceBackupEnable && isHanaDB)
                {
                    // For a HANA connection the instance backup is scheduled only when IsFromC3 or
                    // IsFromOP is set.
                    if((entity as B1ConnectionEntity).IsFromC3 || (entity as B1ConnectionEntity).IsFromOP)
                    {
                        ThreadPoolScheduleItem item = new ThreadPoolScheduleItem()
                        {
                            Target = entity,
                            DayOfMonth = entity.InstanceBackupTime.DayOfMonth,
                            DayOfWeek = entity.InstanceBackupTime.DayOfWeek,
                            RunTime = entity.InstanceBackupTime.Time,
                            StrategyType = entity.InstanceBackup,
                            Memo = BackupType.Instance
                        };
                        item.ThreadPoolCallback = new WaitCallback(item_ThreadPoolCallback);
                        ThreadPoolScheduler.Instance.AddSchedule(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Schedule database backup failed:", ex);
                // The error is logged and rethrown, so ScheduleAll and Refresh see the failure.
                throw;
            }
        }

        private void item_ThreadPoolCallback(Object threadContext)
        {
            // The item itself arrives as the callback state, and its Target is the entity
            // scheduled by ScheduleDBBackup.
            ThreadPoolScheduleItem item = threadContext as ThreadPoolScheduleItem;

            DBBackupEntity dataBase = item.Target as DBBackupEntity;

            // Without a connection the run is logged and abandoned; the fallbacks keep the message
            // from failing when the target or item is missing.
            B1ConnectionEntity connection = AgentController.Current.FindB1ConnectionEntity(dataBase);
            if (connection == null)
            {
                String target = dataBase != null ? dataBase.DataBaseName : "N/A";
                BackupType backupType = item != null ? (BackupType)(item.Memo) : (BackupType)(-1);
                LogManager.Logger.Error(string.Format("Connection not found. Database {0} run {1} backup task failed", target, backupType));
                return;
            }

            // Backup is allowed by server type: MSSQL and HANA databases each need their own
            // switch, while a database named RSP needs only the RSP switch on any server. Example:
            // a HANA connection with database RSP, the HANA switch off and the RSP switch on is
            // backed up.
            Boolean b = (connection.DbServerType == DbServerType.MSSQL && dataBase.DataBaseName != "RSP" && AgentController.Current.DatabaseBackupConfig.EnableMSSQLBackupStrategy)
            || (connection.DbServerType == DbServerType.HANA && dataBase.DataBaseName != "RSP" && AgentController.Current.DatabaseBackupConfig.EnableHANABackupStrategy)
            || (dataBase.DataBaseName == "RSP" && AgentController.Current.DatabaseBackupConfig.EnableRSPBackupStrategy);


            // Only a database whose connection reports Online is backed up, and a false result
            // from Backup is logged but not retried.
            if (b && item != null && CheckDatabaseOnline(item.Target))
            {
                BackupType backupType = (BackupType)(item.Memo);

                if (dataBase != null)
                {
                    LogManager.Logger.Info(string.Format("Database {0} is running {1} backup", dataBase.DataBaseName, backupType));
                    if (!AgentController.Current.Backup(dataBase, backupType))
                        LogManager.Logger.Error(string.Format("Database {0} run {1} backup task failed", dataBase.DataBaseName, backupType));
                }
            }
        }

        private Boolean CheckDatabaseOnline(DBEntity dbEntity)
        {

            lock (lockObject)
            {
                // Types are matched exactly with GetType, so a subclass of these entity types
                // matches no branch and counts as offline.
                if (dbEntity.GetType() == typeof(B1CommonDBEntity))
                {
                    B1CommonDBEntity common = (B1CommonDBEntity)dbEntity;
                    B1ConnectionEntity connection = AgentController.Current.GetB1ConnectionEntityByB1CommonDB(common);
                    if (connection != null)
                    {
                        // Each supported entity type maps to its owning B1 connection, and that
                        // connection's ServerStatus decides the result.
                        return connection.ServerStatus == ServerStatus.Online;
                    }
                }
                if (dbEntity.GetType() == typeof(RSPInfoEntity))
                {
                    RSPInfoEntity rspinfo = (RSPInfoEntity)dbEntity;
                    B1ConnectionEntity connection = AgentController.Current.GetB1ConnectionEntityByRSPDB(rspinfo);
                    if (connection != null)
                    {
                        return connection.ServerStatus == ServerStatus.Online;
                    }
                }
                if (dbEntity.GetType() == typeof(CompanyEntity))
                {
                    CompanyEntity company = (CompanyEntity)dbEntity;
                    B1ConnectionEntity connection = AgentController.Current.GetB1ConnectionEntityByCompany(company);
                    if (connection != null)
                    {
                        return connection.ServerStatus == ServerStatus.Online;
                    }
                }
                if (dbEntity.GetType() == typeof(B1ConnectionEntity))
                {
                    B1ConnectionEntity connection = (B1ConnectionEntity)dbEntity;
                    return connection.ServerStatus == ServerStatus.Online;
                }


                // Reached when the type is none of the four or no connection was found; a
                // connection that was found but is offline returns false above without this
                // warning.
                LogManager.Logger.Warning(string.Format("Database cannot backup because is offline.Id:{0}", dbEntity.ID));
            }

            return false;
        }


        /// <summary>
        /// Unschedule DB Backup Logic
        /// </summary>
        /// <param name="entity"></param>
        public void UnscheduleDBBackup(DBBackupEntity entity)
        {
            // Unlike UnscheduleAll, this removes one entity's schedules and leaves the list
            // unchanged.
            LogManager.Logger.Debug(string.Format("Unscheduling database (Name = {0})...", entity.DataBaseName));
            try
            {
                ThreadPoolScheduler.Instance.RemoveSchedule(entity.GetType(), entity.ID);
                LogManager.Logger.Debug("Database unscheduled.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Unschedule database failed:" + entity.DataBaseName, ex);
                // The error is rethrown after logging, so the caller sees the failure.
                throw;
            }
        }

        #endregion

        #region IDispose

        public void Dispose()
        {
            // Disposing only clears, removing every schedule and the list; a later Refresh can
            // fill the container again.
            Clear();
        }

        #endregion

        private void Clear()
        {
            LogManager.Logger.Info("Clearing task container");


            // Schedules are removed before the list is emptied, because UnscheduleAll reads the
            // entity types and IDs from the list.
            UnscheduleAll();
            lock (listLock)
            {
                dbbklist.Clear();
            }

        }
    }




}
