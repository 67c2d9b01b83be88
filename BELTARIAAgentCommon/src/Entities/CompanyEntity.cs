using BELTARIA.Agent.Common.ORMapping;
using BELTARIA.Agent.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Data;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// The company entity represents one company within a RSP database.
    /// Actually we have one database per company but in the future there 
    /// can be multiple companies in one single database so we have chosen 
    /// this architecture to be prepared for that.
    /// </summary>
    [Serializable()]
    [EntityMapping("[Company]")]
    public class CompanyEntity
        : SeldeRex.Entities.DBBackupEntity, ICloneable
    {
        #region Private fields

        private int b1CommonDBID = 0;
        private CompanyStatus status = CompanyStatus.Disabled;
        private string name = null;
        private string dbName = null;
        private string version = null;
        private string backupPath = null;
        private SystemType systemType = SystemType.Productive;
        private bool useSpecificSystemID = false;
        private string systemNumber = null;
        private string installationNumber = null;
        private string hardwareKey = null;
        private int differentialBackupCount = 0;
        private DateTime? lastCcOkDate = null;
        private List<RatingEntity> ratingEntities;
        private bool isValid = true;
        private RatingValue rating = RatingValue.None;
        private List<CorruptionFlagEntity> corruptionFlags = new List<CorruptionFlagEntity>();
        private ResultEntity lastSystemStatusReport = null;
        private bool systemIdentificationChanged = false;

        #endregion Private fields
        /// <summary>
        /// This entity represents the JalbeVio company database.
        /// It corresponds to a database record in SBOCOMMON and to
        /// a full SBO backup.
        /// </summary>
        [PropertyMapping("[B1CommonDBID]", DbType.Int32)]
        public int B1CommonDBID
        {
            get { return b1CommonDBID; }
            set { UpdateProperty<int>("b1CommonDBID", value); }
        }

        #region 개체 개별 property
        /// <summary>
        /// Test if this company is active.
        /// </summary>
        [NonPersist]
        public bool Enabled
        {
            // Every status other than Disabled counts as enabled, so a new CompanyStatus value
            // reads as enabled here.
            get { return this.status != CompanyStatus.Disabled; }
            set { Status = value ? CompanyStatus.Enabled : CompanyStatus.Disabled; }
        }

        /// <summary>
        /// Flag if this company is active or not.
        /// </summary>
        [PropertyMapping("[Enabled]", DbType.Int32)]
        public CompanyStatus Status
        {
            get { return status; }
            set { UpdateProperty<CompanyStatus>("status", value); }
        }

        /// <summary>
        /// Name of the company.
        /// </summary>
        [PropertyMapping("[CompanyName]", DbType.String)]
        public string Name
        {
            get { return name; }
            set { UpdateProperty<string>("name", value); }
        }

        /// <summary>
        /// Name of the database in SBO.
        /// </summary>
        [PropertyMapping("[DbName]", DbType.String)]
        public string DbName
        {
            get { return dbName; }
            set
            {
                UpdateProperty<string>("dbName", value);
                // DbName and the inherited DataBaseName are kept the same; assigning only the
                // field would leave the backup target on the old database.
                DataBaseName = value;
            }
        }

        /// <summary>
        /// RSP database version of the local database
        /// </summary>
        [PropertyMapping("[Version]", DbType.String)]
        public string Version
        {
            get { return version; }
            set { UpdateProperty<string>("version", value); }
        }

        /// <summary>
        /// Backup path for the company. The service recognizes this setting and uses it
        /// for full and differential backups.
        /// </summary>
        [PropertyMapping("[BackupPath]", DbType.String)]
        public string BackupPath
        {
            get { return backupPath; }
            set { UpdateProperty<string>("backupPath", value); }
        }
        /// <summary>
        /// System type is used to determine whether this company database is a productive or consolidation database
        /// </summary>
        [PropertyMapping("[SystemType]", DbType.Int32)]
        public SystemType SystemType
        {
            get { return systemType; }
            set { UpdateProperty<SystemType>("systemType", value); }
        }

        /// <summary>
        /// UseSpecificSystemID is used to determine whether to use the system number stored in <see cref="CompanyEntity.SystemNumber"/> 
        /// or the actual system number from modules.
        /// <para>false : custmize mode(variant mode) </para>
        /// <para>true : standard mode </para>
        /// </summary>
        [PropertyMapping("[UseSpecificSystemID]", DbType.Int32)]
        public bool UseSpecificSystemID
        {
            get { return useSpecificSystemID; }
            set
            {
                // The change flag is raised only when the value really differs, so setting the
                // same value again does not mark the identity as changed.
                if (useSpecificSystemID != value)
                    systemIdentificationChanged = true;

                UpdateProperty<bool>("useSpecificSystemID", value);
            }
        }

        /// <summary>
        /// System number is read from the Sermonc. It is used to identify the system.
        /// The system number and the installation number are read from the Serverconfig setting SBSINSTCONFIGFILE.
        /// The system number is used with this model: system_number.installation_number
        /// </summary>
        [PropertyMapping("[SystemNumber]", DbType.String)]
        public string SystemNumber
        {
            // The getter returns an empty string for a null field, but Equals compares the raw
            // fields, so null and empty may differ there.
            get { return systemNumber ?? string.Empty; }
            set
            {
                // Like UseSpecificSystemID, only a real change raises the flag. InstallationNumber
                // raises it the same way; HardwareKey never raises it.
                if (systemNumber != value)
                    systemIdentificationChanged = true;

                UpdateProperty<string>("systemNumber", value);
            }
        }

        /// <summary>
        /// Installtion number is used together with the System number to identify a running system. 
        /// The model is: system number.installation number
        /// </summary>
        [PropertyMapping("[InstallationNumber]", DbType.String)]
        public string InstallationNumber
        {
            get { return installationNumber ?? string.Empty; }
            set
            {
                if (installationNumber != value)
                    systemIdentificationChanged = true;

                UpdateProperty<string>("installationNumber", value);
            }
        }

        /// <summary>
        /// Hardware key is used to identify the origin system
        /// </summary>
        [PropertyMapping("[HardwareKey]", DbType.String)]
        public string HardwareKey
        {
            get { return hardwareKey ?? string.Empty; }
            set { UpdateProperty<string>("hardwareKey", value); }
        }

        /// <summary>
        /// Differential backup store how many full_backup/diff_backup the agent has saved since last full_backup
        /// </summary>
        [PropertyMapping("[DifferentialBackupCount]", DbType.Int32)]
        public int DifferentialBackupCount
        {
            get { return differentialBackupCount; }
            set { UpdateProperty<int>("differentialBackupCount", value); }
        }

        /// <summary>
        /// Date of the last successful Check Consistency execution.
        /// </summary>
        [PropertyMapping("[LastCcOkDate]", DbType.DateTime)]
        public DateTime? LastCcOkDate
        {
            get { return lastCcOkDate; }
            set { UpdateProperty("lastCcOkDate", value); }
        }

        /// <summary>
        /// Determines if there are currupted dependency entity like packages or ratings.
        /// </summary>
        [NonPersist]
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }
        #endregion 개체 개별 property

        #region Non-persisted properties 

        /// <summary>
        /// The general company rating value.
        /// </summary>
        [NonPersist]
        public RatingValue Rating
        {
            get { return rating; }
            set { UpdateProperty<RatingValue>("rating", value); }
        }

        /// <summary>
        /// List of individual ratings per check
        /// </summary>
        [NonPersist]
        public List<RatingEntity> RatingEntities
        {
            get { return ratingEntities; }
            set { UpdateProperty("ratingEntities", value); }
        }

        /// <summary>
        /// List of corruption flags representing the state of the database currently.
        /// </summary>
        [NonPersist]
        public List<CorruptionFlagEntity> CorruptionFlags
        {
            get { return corruptionFlags; }
            // The list is cast to IList before it goes to UpdateProperty, so it takes the list
            // overload with CorruptionFlagEntity as the element type.
            set { UpdateProperty<CorruptionFlagEntity>("corruptionFlags", (IList<CorruptionFlagEntity>)value); }
        }

        /// <summary>
        /// Last System Status is a result entity containing info about the health of the system.
        /// Actually, the health status is an overall rating and should be in the RatingEntities list.
        /// But since we needed some kind of overview we have defined this Result entity and if it
        /// is not saved to the database it will be lost, so we better put this in the RatingEntities
        /// list soon.
        /// </summary>
        [NonPersist]
        public ResultEntity LastSystemStatusReport
        {
            get { return lastSystemStatusReport; }
            set { UpdateProperty("lastSystemStatusReport", value); }
        }

        /// <summary>
        /// determine whether the system Identification has changed, this indicator will be set to true when the system
        /// number/installation number/ altered by user, and will be set to false when the company entity is read from database
        /// and when the company entity is saved to databse
        /// </summary>
        [NonPersist]
        public bool SystemIdentificationChanged
        {
            get { return systemIdentificationChanged; }
            set { systemIdentificationChanged = value; }
        }

        #endregion Non-persisted properties

        /// <summary>
        /// Two company entities are equal when their persisted settings match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (obj == this)
                return true;

            CompanyEntity ce = obj as CompanyEntity;

            if (ce == null)
                return false;

            // Only persisted settings are compared. Ratings, corruption flags, validity and the
            // change flag do not affect equality.
            return
                this.b1CommonDBID == ce.b1CommonDBID &&
                this.status == ce.status &&
                this.name == ce.name &&
                StringUtility.AreEqual(this.dbName, ce.dbName) &&
                StringUtility.AreEqual(this.version, ce.version) &&
                this.systemType == ce.systemType &&
                StringUtility.AreEqual(this.backupPath, ce.backupPath) &&
                this.useSpecificSystemID == ce.useSpecificSystemID &&
                StringUtility.AreEqual(this.systemNumber, ce.systemNumber) &&
                StringUtility.AreEqual(this.installationNumber, ce.installationNumber) &&
                StringUtility.AreEqual(this.hardwareKey, ce.hardwareKey);
        }

        /// <summary>
        /// GetHashCode has to be overridden when the objects are compared
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses only dbName, which Equals also checks, so entities that are equal
            // always get the same hash.
            return dbName == null ? 0 : dbName.GetHashCode();
        }

        /// <summary>
        /// To enable its derived classes to produce a deep copy of the source object,
        /// clone creates a new object copied the non-persited data 
        /// 
        /// the persisted data will be set to null, 
        /// the data should be reload from server 
        /// <see cref="DBManager.LoadCompanies(IList{CompanyEntity})"/>
        /// <see cref="DBManager.LoadCompany(CompanyEntity)"/>
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // b1CommonDBID is not copied, so the clone keeps 0 and is not Equal to a source with a
            // nonzero ID. Ratings, flags and the status report are left at their defaults.
            return new CompanyEntity
            {
                #region 설정 데이터
                status = this.status,
                name = this.name,
                dbName = this.dbName,
                version = this.version,
                backupPath = this.backupPath,
                systemType = this.systemType,
                useSpecificSystemID = this.useSpecificSystemID,
                systemNumber = this.systemNumber,
                installationNumber = this.installationNumber,
                hardwareKey = this.hardwareKey,
                systemIdentificationChanged = this.systemIdentificationChanged,
                #endregion  설정 데이터
            };
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return Name + " " + Version;
        }

        #region DBEntity Impl.
        /// <summary>
        /// complement to <see cref="DBEntity.OnLoad"/>
        /// </summary>
        protected internal override void OnLoad()
        {
            base.OnLoad();

            // A freshly loaded entity starts with no pending identity change, and its loaded
            // version is kept for later comparison.
            systemIdentificationChanged = false;
            // keep the intial state of the currentVersion
            currentVersion = Version;
        }
        /// <summary>
        /// complement to <see cref="DBEntity.OnSaving"/>
        /// </summary>
        protected internal override void OnSaving()
        {
            base.OnSaving();

            // The flag is cleared once the entity is saved, so it only covers changes made since
            // the last load or save.
            systemIdentificationChanged = false;
        }
        #endregion DB IO management
    }
}
