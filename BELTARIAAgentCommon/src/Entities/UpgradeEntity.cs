/*
 * Describes one row of the Upgrade table, a move from one version to another, for the ORMapping
 * layer, which maps the class to the table and each property to a column through the attributes.
 * Getters read private fields, while setters only pass the property name and value to the
 * inherited UpdateProperty.
 */
using BELTARIA.Agent.Common.ORMapping;
using System;
using System.Data;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    [EntityMapping("[Upgrade]")]
    public class UpgradeEntity : DBEntity
    {
        private string fromVersion = "";
        [PropertyMapping("[FromVersion]", DbType.String)]
        public string FromVersion
        {
            get { return fromVersion; }
            // This class never writes the field itself, so the stored value changes only through
            // UpdateProperty.
            set
            {
                UpdateProperty("FromVersion", value);
            }
        }

        private string toVersion = "";
        [PropertyMapping("[ToVersion]", DbType.String)]
        public string ToVersion
        {
            get { return toVersion; }
            set
            {
                UpdateProperty("ToVersion", value);
            }
        }

        /// <summary>
        /// Defaults to local time when the entity is constructed, not when it is saved.
        /// </summary>
        private DateTime upgradeDate = DateTime.Now;
        [PropertyMapping("[UpgradeDate]", DbType.DateTime)]
        public DateTime UpgradeDate
        {
            get { return upgradeDate; }
            set
            {
                UpdateProperty("UpgradeDate", value);
            }
        }

        private UpgradeMode upgradeMode = UpgradeMode.MANUAL;
        /// <summary>
        /// The enum is mapped as a 32-bit integer column.
        /// </summary>
        [PropertyMapping("[UpgradeMode]", DbType.Int32)]
        public UpgradeMode UpgradeMode
        {
            get { return upgradeMode; }
            set
            {
                UpdateProperty("UpgradeMode", value);
            }
        }

        /// <summary>
        /// Starts as None until a result is set.
        /// </summary>
        private UpgradeResultStatus resultStatus = UpgradeResultStatus.None;
        [PropertyMapping("[ResultStatus]", DbType.Int32)]
        public UpgradeResultStatus ResultStatus
        {
            get { return resultStatus; }
            set
            {
                UpdateProperty("ResultStatus", value);
            }
        }
    }
}
