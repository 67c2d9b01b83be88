/*
 * Wraps one database backup entity for display. Assigning DbBackupEntity checks the entity's
 * concrete kind to fill the database name, company details and server type, and looks up the
 * owning connection to get the server's full name. It then copies the full, differential and delta
 * schedules into strings. Each of those three setters rebuilds the combined BackupStrategyString,
 * so the combined text is final only after the last of them runs. For HANA servers it also derives
 * grouping text and a red or green colour from backup availability, and it disables backup for
 * common databases.
 */
using System;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UIBackupDatabaseEntity : RSPData
    {
        /// <summary>
        /// Only the three-argument constructor sets this, and GetInstanceBackupString reads it;
        /// with the one-argument constructor it stays null, so the instance text falls back to the
        /// bare label.
        /// </summary>
        private B1ConnectionEntity connectionEntity;
        private DBBackupEntity dbBackupEntity;
        private string name;
        private string dbName;
        private string version;
        /// <summary>
        /// Stays SystemType.Nothing unless a CompanyEntity is assigned, because only that branch of
        /// OnDbBackupEntityChanged writes it.
        /// </summary>
        private SystemType databaseSystemType = SystemType.Nothing;
        private string fullBackupString;
        private string diffBackupString;
        private string deltaBackupString;
        private string backupStrategyString;
        /// <summary>
        /// Starts as true, so the database counts as available unless the three-argument
        /// constructor passes false.
        /// </summary>
        private bool isBackupAvailable = true;

        /// <summary>
        /// Builds a new GroupObject on every read. The instance text and the colour are filled only
        /// for HANA, and the database backup label is the HANA or the MSSQL resource. Unlike Color,
        /// this colour does not exempt the database named RSP.
        /// </summary>
        public GroupObject Grouper
        {
            get
            {
                var instancestr = this.DBServerType == DbServerType.HANA ? GetInstanceBackupString() : string.Empty;
                var backupStatus = this.DBServerType == DbServerType.HANA ? GeneralResources.BackupStrategy_SetToAll_HANA
                                                                          : GeneralResources.BackupStrategy_SetToAll_MSSQL;
                return new GroupObject() { Name = this.DBServerFullName, InstanceBackup = instancestr, DatabaseBackup = backupStatus, Color = this.DBServerType == DbServerType.HANA ? (this.IsBackupAvailable == true ? "Green" : "Red") : string.Empty };
            }
        }

        public B1ConnectionEntity ConnectionEntity
        {
            get { return this.connectionEntity; }
            set { this.connectionEntity = value; }
        }

        public DBBackupEntity DbBackupEntity
        {
            get
            {
                return dbBackupEntity;
            }
            set
            {
                dbBackupEntity = value;
                // Runs the derivation on every assignment, including the one made from the
                // constructors; a null entity leaves all derived fields as they were.
                OnDbBackupEntityChanged(value);
            }
        }
        public string DBServerFullName { get; set; }

        public DbServerType DBServerType { get; set; }

        public string CompanyName
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                OnPropertyChanged("CompanyName");
            }
        }

        public string DbName
        {
            get
            {
                return this.dbName;
            }
            set
            {
                this.dbName = value;
                OnPropertyChanged("DbName");
            }
        }

        public string Version
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
                OnPropertyChanged("Version");
            }
        }

        public SystemType DatabaseSystemType
        {
            get
            {
                return this.databaseSystemType;
            }
            set
            {
                this.databaseSystemType = value;
                OnPropertyChanged("DatabaseSystemType");
            }
        }

        public string FullBackupString
        {
            get
            {
                return this.fullBackupString;
            }
            set
            {
                this.fullBackupString = value;
                // At this point the differential and delta strings still hold their earlier
                // values, so the combined string rebuilt here can be transient until
                // OnStrategyChanged has set all three.
                this.BackupStrategyString = this.GenerateBackupString();
                OnPropertyChanged("FullBackupString");
            }
        }

        public string DiffBackupString
        {
            get
            {
                return this.diffBackupString;
            }
            set
            {
                this.diffBackupString = value;
                this.BackupStrategyString = this.GenerateBackupString();
                OnPropertyChanged("DiffBackupString");
            }
        }

        public string DeltaBackupString
        {
            get
            {
                return this.deltaBackupString;
            }
            set
            {
                this.deltaBackupString = value;
                this.BackupStrategyString = this.GenerateBackupString();
                OnPropertyChanged("DeltaBackupString");
            }
        }

        public string BackupStrategyString
        {
            get
            {
                return this.backupStrategyString;
            }
            set
            {
                this.backupStrategyString = value;
                OnPropertyChanged("BackupStrategyString");
            }
        }

        public bool EnableBackup
        {
            get
            {
                // if dbbackupenity is B1CommonDBEntity and HANA, disable, else enable
                return !(this.dbBackupEntity is B1CommonDBEntity && this.DBServerType == DbServerType.HANA);
            }
        }

        public bool IsBackupAvailable
        {
            get { return isBackupAvailable; }
            set { isBackupAvailable = value; }
        }

        /// <summary>
        /// Empty for any non-HANA server. On HANA, the database named RSP gets no colour either;
        /// every other database is Red when backup is unavailable and Green otherwise.
        /// </summary>
        public string Color
        {
            get
            {
                if (this.DBServerType != DbServerType.HANA)
                {
                    return string.Empty;
                }
                else
                {
                    if (this.DbName != "RSP")
                    {
                        if (!this.IsBackupAvailable)
                        {
                            return "Red";
                        }
                        else
                        {
                            return "Green";
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
        }


        public UIBackupDatabaseEntity(DBBackupEntity dbBackupEntity, B1ConnectionEntity connectionEntity, bool isBackupAvailable)
        {
            // Order matters: this assignment runs OnDbBackupEntityChanged first, which may set
            // DBServerType from the entity itself. The next line then overwrites it with the
            // passed connection's type. A null connectionEntity throws on that next line.
            DbBackupEntity = dbBackupEntity;
            DBServerType = connectionEntity.dbServerType;
            this.connectionEntity = connectionEntity;
            this.isBackupAvailable = isBackupAvailable;
        }

        public UIBackupDatabaseEntity(DBBackupEntity dbBackupEntity)
        {
            // DBServerType is set here only when the entity is itself a B1ConnectionEntity;
            // otherwise it keeps the enum's default value.
            DbBackupEntity = dbBackupEntity;
        }

        /// <summary>
        /// Returns the bare instance-backup label when there is no connection or instance backup is
        /// off; otherwise it returns the label, a colon and the schedule's ToString text.
        /// </summary>
        private string GetInstanceBackupString()
        {
            if (this.ConnectionEntity != null)
            {
                if (this.ConnectionEntity.instanceBackupEnable == false)
                {
                    return GeneralResources.BackupStrategy_InstanceBackup;
                }
                else
                {
                    return GeneralResources.BackupStrategy_InstanceBackup + ":" + this.ConnectionEntity.instanceBackup.ToString();
                }
            }
            else
            {
                return GeneralResources.BackupStrategy_InstanceBackup;
            }
        }

        /// <summary>
        /// Joins each schedule that is not the NotAvailable text as "label value", separated by
        /// semicolons. For example, full "A", differential NotAvailable and delta "B" give
        /// "&lt;Full&gt; A;&lt;Delta&gt; B". If all three are NotAvailable, the result is the
        /// NotAvailable text itself.
        /// </summary>
        private string GenerateBackupString()
        {
            string backupString = string.Empty;

            if (this.FullBackupString != GeneralResources.General_Text_NotAvailable)
            {
                backupString += GeneralResources.BKType_Full + " ";
                backupString += this.FullBackupString;
            }

            if (this.DiffBackupString != GeneralResources.General_Text_NotAvailable)
            {
                // A semicolon goes in only when an earlier part exists, so the string never starts
                // with a separator.
                if (backupString != string.Empty)
                {
                    backupString += ";";
                }

                backupString += GeneralResources.BKType_Differential + " ";
                backupString += this.DiffBackupString;
            }

            if (this.DeltaBackupString != GeneralResources.General_Text_NotAvailable)
            {
                if (backupString != string.Empty)
                {
                    backupString += ";";
                }

                backupString += GeneralResources.BKType_Delta + " ";
                backupString += this.DeltaBackupString;
            }

            if (backupString == string.Empty)
            {
                backupString = GeneralResources.General_Text_NotAvailable;
            }

            return backupString;
        }

        private void OnDbBackupEntityChanged(DBBackupEntity entity) //为this.dbBackupEntity改变时触发
        {
            //B1ConnectionEntity or CommonDBEntity or RSPInfoEntity or CompanyEntity
            if (entity != null)
            {
                // Stays null for an entity of any other subtype, and then DBServerFullName keeps
                // its previous value.
                B1ConnectionEntity connection = null;
                if (entity is B1ConnectionEntity)
                {
                    connection = (B1ConnectionEntity)entity;
                    // Only this branch updates DBServerType, because here the entity is itself the
                    // connection.
                    this.DBServerType = connection.dbServerType;
                }
                else if (entity is B1CommonDBEntity)
                {
                    // The connection is looked up through the shared RSPAgentConsoleData instance;
                    // if the lookup yields null, the full server name is left unchanged below.
                    connection = RSPAgentConsoleData.Instance.GetB1ConnectionEntity((B1CommonDBEntity)entity);
                    B1CommonDBEntity dbEntity = (B1CommonDBEntity)entity;
                    this.DbName = dbEntity.dataBaseName;
                }
                else if (entity is RSPInfoEntity)
                {
                    connection = RSPAgentConsoleData.Instance.GetB1ConnectionEntity((RSPInfoEntity)entity);
                    RSPInfoEntity rspEntity = (RSPInfoEntity)entity;
                    this.DbName = rspEntity.rspDBName;
                }
                else if (entity is CompanyEntity)
                {
                    connection = RSPAgentConsoleData.Instance.GetB1ConnectionEntity((CompanyEntity)entity);
                    CompanyEntity comEntity = (CompanyEntity)entity;
                    this.DbName = comEntity.dbName;
                    this.CompanyName = comEntity.name;
                    this.DatabaseSystemType = comEntity.systemType;
                    this.Version = comEntity.version;
                }

                if (connection != null)
                {
                    DBServerFullName = AgentStringHelper.GetServerFullName(connection.WholeDbServer);
                }

                // Runs for every non-null entity, whatever its subtype, so the schedule strings
                // always follow the new entity.
                OnStrategyChanged();
            }
        }

        /// <summary>
        /// Reads the DbBackupEntity property, which is non-null here because
        /// OnDbBackupEntityChanged calls this only for non-null entities. An enabled schedule shows
        /// its value's ToString text; a disabled one shows NotAvailable. The three assignments run
        /// in sequence, and each one rebuilds BackupStrategyString.
        /// </summary>
        private void OnStrategyChanged()
        {
            this.FullBackupString = this.DbBackupEntity.fullBackupEnable ? this.DbBackupEntity.fullBackup.ToString() : GeneralResources.General_Text_NotAvailable;
            this.DiffBackupString = this.DbBackupEntity.diffBackupEnable ? this.DbBackupEntity.diffBackup.ToString() : GeneralResources.General_Text_NotAvailable;
            this.DeltaBackupString = this.DbBackupEntity.deltaBackupEnable ? this.DbBackupEntity.deltaBackup.ToString() : GeneralResources.General_Text_NotAvailable;
        }
    }
}
