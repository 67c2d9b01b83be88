/*
 * Keeps an ordered list of backup records and lets callers merge lists, index into them and count
 * them. It renders the whole list as one XML result in which each record's column fragment is
 * wrapped in its own Row.
 */
using System;
using System.Collections.Generic;

using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Globalization;

using BELTARIA.Agent.Common.Entities;


namespace BELTARIA.Agent.Service.Business.B1 
{
    public class DbBackupInfoList
    {
        /// <summary>
        /// The field is public, so MergeList can read another instance's list directly. Entries
        /// added straight through the field skip the null check in Add.
        /// </summary>
        public List<DbBackupInfo> dbBackupInfoList;

        RatingValue rating = RatingValue.Excellent;

        public DbBackupInfoList()
        {
            this.dbBackupInfoList = new System.Collections.Generic.List<DbBackupInfo>();
        }
        
        public RatingValue Rating
        {
            get { return this.rating; }
            set { this.rating = value; }
        }

        public void Add(DbBackupInfo dbBackupInfo)
        {
            if (dbBackupInfo == null)
            {
                LogManager.Logger.Warning("Null object passed in DbBackupInfoList.Add(). Ignore the dbBackupInfo.");
            }
            else
            {
                dbBackupInfoList.Add(dbBackupInfo);
            }
        }

        /// <summary>
        /// Appends the other list's entries to this one in order and returns this instance, so
        /// calls can be chained. The other list keeps its entries, and the same record objects end
        /// up in both lists. A null argument throws NullReferenceException.
        /// </summary>
        public DbBackupInfoList MergeList(DbBackupInfoList other)
        {
            this.dbBackupInfoList.AddRange(other.dbBackupInfoList);
            return this;
        }

        public string ToXml()
        {
            String result =
@"
<Result Status=""{0}"" Type=""Data"">    
	{1}
</Result>";
            
            string rows = string.Empty;

            // Row Ids are zero-based. Each row is formatted on its own before it is appended,
            // so row text may contain braces.
            for (int i = 0; i < dbBackupInfoList.Count; i++)
            {
                string row =
@"
<Row Id=""{0}"">    
	{1}
</Row>";
                DbBackupInfo dbbi = dbBackupInfoList[i];                
                rows += string.Format(row, i, dbbi.ToXml());
            }

            result = string.Format(result, "Successful", rows);
            return result;
        }

        /// <summary>
        /// Index rules are those of List&lt;T&gt;: an index below zero or not less than Count
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public DbBackupInfo this[int index]
        {
            get
            {
                return dbBackupInfoList[index];
            }
        }

        public int Count
        {
            get
            {
                return dbBackupInfoList.Count;
            }

        }
    }
}
