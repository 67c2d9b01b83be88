/*
 * Maps one row of the BackupStatistic table, each recording a single action on one database of one
 * server. A row holds when the action ran, the kind of action and backup, the backup set and log
 * sequence numbers, and separate statuses for the database backup, consistency check, file backup
 * and validity steps. It also holds the sizes and the file path with its status. Each setter
 * passes its value to UpdateProperty by field name, and the getters read the fields directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// One backup/check action on a database and its outcome.
    /// </summary>
    [Serializable]
    [EntityMapping("[BackupStatistic]")]
    public class BackupStatisticEntity : DBEntity
    {
        /// <summary>
        /// Apart from the strings, every field is a value type, so an unset number or status reads
        /// as zero, and Time reads as DateTime.MinValue until it is assigned.
        /// </summary>
        private int resultID;
        private string server;
        private string dbName;
        private DateTime time;
        private ActionType actionType;
        private BackupType backupType;
        private int backupSetId;
        private decimal checkpointLSN;
        private decimal databaseBackupLSN;
        private decimal firstLSN;
        private decimal lastLSN;
        private ActionResultStatus dbBackupStatus;
        private ActionResultStatus dbccStatus;
        private ActionResultStatus fileBackupStatus;
        private ActionResultStatus validityStatus;
        private long dbSize;
        private long fileSize;
        private string path;
        private FileStatus status;
        private string version;

        [PropertyMapping("[ResultID]", DbType.Int32)]
        public int ResultID
        {
            get { return resultID; }
            set { UpdateProperty("resultID", value); }
        }

        [PropertyMapping("[Server]", DbType.String)]
        public string Server
        {
            get { return server; }
            set { UpdateProperty("server", value); }
        }

        [PropertyMapping("[DbName]", DbType.String)]
        public string DbName
        {
            get { return dbName; }
            set { UpdateProperty("dbName", value); }
        }

        [PropertyMapping("[Time]", DbType.DateTime)]
        public DateTime Time
        {
            get { return time; }
            set { UpdateProperty("time", value); }
        }

        [PropertyMapping("[ActionType]", DbType.Int32)]
        public ActionType ActionType
        {
            get { return actionType; }
            set { UpdateProperty("actionType", value); }
        }

        /// <summary>
        /// The column is named Type, not BackupType, so queries against the table must use that
        /// column name.
        /// </summary>
        [PropertyMapping("[Type]", DbType.Int32)]
        public BackupType BackupType
        {
            get { return backupType; }
            set { UpdateProperty("backupType", value); }
        }

        [PropertyMapping("[BackupSetId]", DbType.Int32)]
        public int BackupSetId
        {
            get { return backupSetId; }
            set { UpdateProperty("backupSetId", value); }
        }

        /// <summary>
        /// These are decimal because SQL Server reports backup LSNs as numeric(25,0), more digits
        /// than a long can hold. All four map to DbType.Decimal.
        /// </summary>
        [PropertyMapping("[CheckpointLSN]", DbType.Decimal)]
        public decimal CheckpointLSN
        {
            get { return checkpointLSN; }
            set { UpdateProperty("checkpointLSN", value); }
        }

        [PropertyMapping("[DatabaseBackupLSN]", DbType.Decimal)]
        public decimal DatabaseBackupLSN
        {
            get { return databaseBackupLSN; }
            set { UpdateProperty("databaseBackupLSN", value); }
        }

        [PropertyMapping("[FirstLSN]", DbType.Decimal)]
        public decimal FirstLSN
        {
            get { return firstLSN; }
            set { UpdateProperty("firstLSN", value); }
        }

        [PropertyMapping("[LastLSN]", DbType.Decimal)]
        public decimal LastLSN
        {
            get { return lastLSN; }
            set { UpdateProperty("lastLSN", value); }
        }

        /// <summary>
        /// Each of the four steps has its own ActionResultStatus column, so every step's result is
        /// stored apart from the others.
        /// </summary>
        [PropertyMapping("[DBBackupStatus]", DbType.Int32)]
        public ActionResultStatus DBBackupStatus
        {
            get { return dbBackupStatus; }
            set { UpdateProperty("dbBackupStatus", value); }
        }

        [PropertyMapping("[DBCCStatus]", DbType.Int32)]
        public ActionResultStatus DBCCStatus
        {
            get { return dbccStatus; }
            set { UpdateProperty("dbccStatus", value); }
        }

        [PropertyMapping("[FileBackupStatus]", DbType.Int32)]
        public ActionResultStatus FileBackupStatus
        {
            get { return fileBackupStatus; }
            set { UpdateProperty("fileBackupStatus", value); }
        }

        [PropertyMapping("[ValidityStatus]", DbType.Int32)]
        public ActionResultStatus ValidityStatus
        {
            get { return validityStatus; }
            set { UpdateProperty("validityStatus", value); }
        }

        /// <summary>
        /// Both sizes are long and mapped as Int64, so values above int.MaxValue fit.
        /// </summary>
        [PropertyMapping("[DbSize]", DbType.Int64)]
        public long DbSize
        {
            get { return dbSize; }
            set { UpdateProperty("dbSize", value); }
        }

        [PropertyMapping("[FileSize]", DbType.Int64)]
        public long FileSize
        {
            get { return fileSize; }
            set { UpdateProperty("fileSize", value); }
        }

        [PropertyMapping("[Path]", DbType.String)]
        public string Path
        {
            get { return path; }
            set { UpdateProperty("path", value); }
        }

        /// <summary>
        /// The property is called FileStatus, but its field is status and its column is Status. The
        /// UpdateProperty string follows the field, not the property.
        /// </summary>
        [PropertyMapping("[Status]", DbType.Int32)]
        public FileStatus FileStatus
        {
            get { return status; }
            set { UpdateProperty("status", value); }
        }

        [PropertyMapping("[Version]", DbType.String)]
        public string Version
        {
            get { return version; }
            set { UpdateProperty("version", value); }
        }
    }
}
