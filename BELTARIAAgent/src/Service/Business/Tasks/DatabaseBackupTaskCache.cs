/*
 * Keeps one process-wide list of queued task execution parameters for database backups. The
 * Instance getter creates the object lazily with double-checked locking. Add, Remove and Count
 * lock the same static object, so creating the instance and touching the list never overlap. Add
 * accepts duplicates, and Remove drops only the first entry equal to its argument.
 */
using System;
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    public class DatabaseBackupTaskCache
    {
        private readonly List<BELTARIA.Agent.Services.TaskExecutionParameters> BackupQueque = new List<BELTARIA.Agent.Services.TaskExecutionParameters>();
        /// <summary>
        /// This static lock object guards both singleton creation and every list operation. Add and
        /// Remove discard any exception raised while they hold it.
        /// </summary>
        private static readonly object lockFlag = new object();
        private static DatabaseBackupTaskCache instance;
        public static DatabaseBackupTaskCache Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        if (instance == null)
                            instance = new DatabaseBackupTaskCache();
                    }
                }

                return instance;
            }
        }

        public void Add(BELTARIA.Agent.Services.TaskExecutionParameters parameter)
        {
            lock (lockFlag)
            {
                try
                {
                    this.BackupQueque.Add(parameter);
                }
                catch (Exception)
                {
                }
            }
        }

        public void Remove(BELTARIA.Agent.Services.TaskExecutionParameters parameter)
        {
            lock (lockFlag)
            {
                try
                {
                    this.BackupQueque.Remove(parameter);
                }
                catch (Exception)
                {
                }
            }
        }

        public int Count
        {
            get
            {
                lock(lockFlag)
                {
                    return this.BackupQueque.Count;
                }
            }
        }
    }
}
