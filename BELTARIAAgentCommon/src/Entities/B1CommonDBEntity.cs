/*
 * Maps a [B1CommonDB] row: the id of its B1 connection and the common database name are persisted
 * columns. B1Commpanies is marked NonPersist, so it is never saved and starts empty whenever the
 * entity is created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// A common database on a B1 connection and its companies.
    /// </summary>
    [Serializable]
    [EntityMapping("[B1CommonDB]")]
    public class B1CommonDBEntity : SeldeRex.Entities.DBBackupEntity
    {
        private int b1ConnectionID;
        private string commonDBName;
        /// <summary>
        /// Starts as an empty list, so readers can iterate it without a null check.
        /// </summary>
        private List<CompanyEntity> b1Commpanies = new List<CompanyEntity>();

        [PropertyMapping("[B1ConnectionID]", DbType.Int32)]
        public int B1ConnectionID
        {
            get { return b1ConnectionID; }
            set { UpdateProperty("b1ConnectionID", value); }
        }

        [PropertyMapping("[CommonDBName]", DbType.String)]
        public string CommonDBName
        {
            get { return commonDBName; }
            set { UpdateProperty("commonDBName", value); }
        }

        [NonPersist]
        public List<CompanyEntity> B1Commpanies
        {
            get { return b1Commpanies; }
            // The list is passed on as IList<CompanyEntity>, the same form the other list setters
            // use.
            set { UpdateProperty("b1Commpanies", (IList<CompanyEntity>)value); }
        }
    }
}
