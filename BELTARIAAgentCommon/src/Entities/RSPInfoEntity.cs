using BELTARIA.Agent.Common.ORMapping;
using System;
using System.Data;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Represents Service Provider information.
    /// </summary>
    [Serializable()]
    [EntityMapping("[RSPInfo]")]
    public class RSPInfoEntity
        : SeldeRex.Entities.DBBackupEntity
    {
        private int b1ConnectionID = 0;
        private string rspDBName = string.Empty;

        /// <summary>
        /// This Service Provider manages the system to wich it is
        /// connected to.
        /// <para>One Service Provider can manage more than one system.</para>
        /// <para>A system is managed by one Service Provider only.</para>
        /// <para>This ID refers to the <see cref="B1ConnectionEntity"/> this
        /// Company has been defined to be managed from.</para>
        /// </summary>
        [PropertyMapping("[B1ConnectionID]", DbType.Int32)]
        public int B1ConnectionID
        {
            get { return b1ConnectionID; }
            // The field is set through UpdateProperty by its name as a string, so renaming the
            // field means changing this literal as well.
            set { UpdateProperty<int>("b1ConnectionID", value); }
        }

        /// <summary>
        /// The name of the database associated with this consolidation variant.
        /// </summary>
        [PropertyMapping("[RSPDBName]", DbType.String)]
        public string RSPDBName
        {
            get { return rspDBName; }
            set
            {
                UpdateProperty<string>("rspDBName", value);
                // Setting the name also points the inherited DataBaseName at the same database, so
                // the backup logic works on the database named here.
                DataBaseName = value;
            }
        }
    }
}
