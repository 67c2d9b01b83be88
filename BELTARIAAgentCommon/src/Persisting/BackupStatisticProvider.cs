/*
 * Reads and writes backup statistic rows. CalculateWhereClause turns optional server, database and
 * date filters into a parameterised WHERE clause plus its parameter list. The count method and the
 * paged query both use it, so a page and its total are filtered the same way. The server and
 * database lists run distinct queries directly through the DataAccesser and read the first column
 * of each row. The latest-log lookup maps raw reader rows into entities with Mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.ORMapping;
using BELTARIA.Agent.Common.DataAccessing;
using System.Data;
using System.Data.Common;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Persisting
{
    /// <summary>
    /// A series of misc rapper function of EntityProvider class for BackupStatisticEntity object.
    /// Reserved for future growth.
    /// </summary>
    public class BackupStatisticProvider : EntityProvider<BackupStatisticEntity>
    {
        #region constructor

        protected internal BackupStatisticProvider(DataAccesser dataAccesser) : base(dataAccesser) { }
        public BackupStatisticProvider() : base() { }
        public BackupStatisticProvider(PersistTransaction transaction) : base(transaction) { }

        #endregion

        #region public method

        /// <summary>
        /// Returns every row with no filter applied.
        /// </summary>
        public List<BackupStatisticEntity> LoadAllBackupHistories()
        {
            return this.GetEntities();
        }

        /// <summary>
        /// Builds the same filter as GetBackupHistoriesByServerDatabaseDate, so a pager's total
        /// count matches the pages it fetches.
        /// </summary>
        public long GetBackupHistoryCountByServerDatabaseDate(string server, string dbName, bool allDate, params string[] dateList)
        {
            List<DbParameter> parameters;
            string whereClause = CalculateWhereClause(server, dbName, allDate, out parameters, dateList);            

            return this.GetEntityCount(whereClause, parameters);
        }

        public List<BackupStatisticEntity> GetBackupHistoriesByServerDatabaseDate(int pageSize, int pageIndex, string sortColumn, bool ascending, string server, string dbName, bool allDate, params string[] dateList)
        {
            // pageIndex must be at least 1 and pageSize positive; otherwise an empty list is
            // returned and no query runs.
            if (pageSize <= 0 || !(pageIndex > 0))
            {
                LogManager.Logger.Debug(string.Format("Invalid paging parameters, Page Size = {0}, Page Index = {1}", pageSize, pageIndex));
                return new List<BackupStatisticEntity>();
            }

                List<DbParameter> parameters;
            string whereClause = CalculateWhereClause(server, dbName, allDate, out parameters, dateList);
           
            return this.GetEntities(pageSize, pageIndex, whereClause, parameters, sortColumn, ascending);
        }

        /// <summary>
        /// Returns null, meaning no filter, when there is nothing to filter on. Otherwise it
        /// returns a clause starting with WHERE, and parameters holds exactly the values named in
        /// it.
        /// </summary>
        private string CalculateWhereClause(string server, string dbName, bool allDate, out List<DbParameter> parameters, params string[] dateList)
        {
            parameters = new List<DbParameter>();

            bool serverNull = string.IsNullOrEmpty(server);
            bool dbNameNull = string.IsNullOrEmpty(dbName);

            // With no server, no database and allDate set, no clause is built and the caller
            // queries unfiltered.
            if (serverNull && dbNameNull && allDate)
                return null;

            StringBuilder whereClause = new StringBuilder("WHERE ");

            if (!serverNull)
            {
                whereClause.Append("\"Server\" = " + GetParamName("server"));
                parameters.Add(CreateDbParameter(GetParamName("server"), server)); 
            }

            if (!dbNameNull)
            {
                // " AND " is written only when a server condition precedes it, so a database-only
                // filter reads WHERE "DbName" = <dbName parameter>.
                whereClause.Append(serverNull ? "" : " AND ").Append("\"DbName\" = " + GetParamName("dbName"));
                parameters.Add(CreateDbParameter(GetParamName("dbName"), dbName));
            }

            if (!allDate)
            {
                // The separator is appended before the date branch is known to match; if none of
                // the date branches below applies, it is removed again after them.
                int lengthBeforeDate = whereClause.Length;
                int paramCountBeforeDate = parameters.Count;
                whereClause.Append(serverNull && dbNameNull? "" : " AND ");

                // Example: server "S1", empty dbName, allDate false and dateList {"d1","d2"} take
                // this branch and yield WHERE "Server" = <server param> AND "Time" BETWEEN <date1
                // param> AND <date2 param>, with three parameters.
                if (dateList.Length > 0 && !string.IsNullOrEmpty(dateList[0]) && (dateList.Length == 1 || !string.IsNullOrEmpty(dateList[1])))
                {
                    // search for "Date" attachment so converts it to "Time" for search for database
                    if (dateList.Length == 1 || (dateList.Length == 2 && dateList[0] == dateList[1]))
                    {
                        whereClause.Append("\"Time\" = " + GetParamName("date1"));
                        parameters.Add(CreateDbParameter(GetParamName("date1"), dateList[0]));
                    }

                    else
                    {

                        // Only the first two list entries are used; any further dates are ignored.
                        whereClause.Append("\"Time\" BETWEEN " + GetParamName("date1") + " AND " + GetParamName("date2"));
                        parameters.Add(CreateDbParameter(GetParamName("date1"), dateList[0]));
                        parameters.Add(CreateDbParameter(GetParamName("date2"), dateList[1]));
                    }
                }

                else if (dateList.Length > 1 && !string.IsNullOrEmpty(dateList[0]) && string.IsNullOrEmpty(dateList[1]))
                {
                    // A start date with an empty end date gives an open-ended lower bound.
                    whereClause.Append("\"Time\" >= " + GetParamName("date1"));
                    parameters.Add(CreateDbParameter(GetParamName("date1"), dateList[0]));
                }

                else if (dateList.Length > 1 && string.IsNullOrEmpty(dateList[0]) && !string.IsNullOrEmpty(dateList[1]))
                {
                    // An empty start date with an end date gives an upper bound, bound to the
                    // date2 parameter name.
                    whereClause.Append("\"Time\" <= " + GetParamName("date2"));
                    parameters.Add(CreateDbParameter(GetParamName("date2"), dateList[1]));
                }

                // Detects that no date branch matched, for example dateList {"",""} or an empty
                // list. Example: server "S1" with dateList {"",""} appends " AND ", adds no
                // parameter, and is cut back to WHERE "Server" = <server param>. With no server
                // and no database either, the result is null as if allDate were set.
                if (parameters.Count == paramCountBeforeDate)
                {
                    if (serverNull && dbNameNull)
                        return null;
                    whereClause.Length = lengthBeforeDate;
                }

            }

            

            return whereClause.ToString();
        }

        public List<string> GetAllServers()
        {
            // Values are converted with ToString, so a database NULL in the column becomes an
            // empty string in the result.
            using (QueryDataResult queryResult = DataAccesser.ExecuteQueryScript("select distinct \"Server\" from \"BackupStatistic\""))
            {
                if (queryResult == null)
                    throw new PersistException("Invalid Query data result");

                List<string> result = new List<string>();
                using (IDataReader reader = queryResult.Reader)
                {
                    while (reader.Read())
                    {
                        result.Add(reader.GetValue(0).ToString());
                    }
                }
                return result;
            }
        }

        public List<string> GetAllDbNames(string server)
        {
            // An empty server name returns an empty list without querying.
            if (string.IsNullOrEmpty(server))
                return new List<string>();

            List<DbParameter> parameters = new List<DbParameter>();

            DbParameter dataParameter = CreateDbParameter(GetParamName("Server"), server);

            string query = "select distinct \"DbName\" from \"BackupStatistic\" where \"Server\"=" + GetParamName("Server");
            // The parameter is added only when CreateDbParameter returned one; the query text
            // names it either way.
            if (dataParameter != null)
            {
                parameters.Add(dataParameter); 
            }
            

            using (QueryDataResult queryResult = DataAccesser.ExecuteQueryScript(query, parameters))
            {
                if (queryResult == null)
                    throw new PersistException("Invalid Query data result");

                List<string> result = new List<string>();
                using (IDataReader reader = queryResult.Reader)
                {
                    while (reader.Read())
                    {
                        result.Add(reader.GetValue(0).ToString());
                    }
                }
                return result;
            }

        }

        public List<BackupStatisticEntity> GetLatestTransactionLogBackupHistory(string server, string dbName)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            parameters.Add(CreateDbParameter(GetParamName("server"), server));
            parameters.Add(CreateDbParameter(GetParamName("dbName"), dbName));

            // Selects at most one row, the one with the highest BackupSetId among this server's
            // and database's rows whose Type is 2, so the list holds zero or one entities.
            using (QueryDataResult queryResult = DataAccesser.ExecuteQueryScript("select top 1 * from \"BackupStatistic\" where \"Server\"=" + GetParamName("server") + " and \"DbName\"=" + GetParamName("dbName") + " and \"Type\"=2 order by \"BackupSetId\" desc", parameters))
            {
                if (queryResult == null)
                    throw new PersistException("Invalid Query data result");

                List<BackupStatisticEntity> result = new List<BackupStatisticEntity>();
                using (IDataReader reader = queryResult.Reader)
                {
                    while (reader.Read())
                    {
                        // Each row is mapped onto a fresh entity by a Mapper created for the
                        // entity's runtime type.
                        BackupStatisticEntity backupStatistic = new BackupStatisticEntity();
                        Mapper mapper = Mapper.CreateInstance(backupStatistic.GetType());
                        mapper.Load(reader, backupStatistic);
                        result.Add(backupStatistic);
                    }
                }
                return result;
            }
        }

        public BackupStatisticEntity GetBackupHistoryByResultID(long resultID)
        {
            // resultID is a long and is concatenated into the clause as its numeric text.
            return GetEntity("WHERE \"ResultID\"=" + resultID); 
        }

        /// <summary>
        /// Rejects a null entity or a negative ID; an ID of zero passes. The save goes through a
        /// separate generic provider that uses this provider's DataAccesser.
        /// </summary>
        public bool Save(BackupStatisticEntity entity)
        {
            if (entity == null || entity.ID<0)
                throw new PersistException("Invalid backup statistic entity");

            using (EntityProvider<BackupStatisticEntity> provider = new EntityProvider<BackupStatisticEntity>(DataAccesser))
            {
                return provider.Save(entity, false);
            }
        }

        #endregion
    }
}
