using System;
namespace BELTARIA.Agent.Common.Persisting
{
    using System.Collections.Generic;
    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.Logging;

    /// <summary>
    /// Result data provider, responsible for operations on the Result table.
    /// </summary>
    public class ResultProvider : EntityProvider<ResultEntity>
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="dataAccesser">Data accesser object.</param>
        protected internal ResultProvider(BELTARIA.Agent.Common.DataAccessing.DataAccesser dataAccesser)
            : base(dataAccesser)
        {
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public ResultProvider()
        {
        }

        /// <summary>
        /// Uses the given transaction, so reads run inside it.
        /// </summary>
        public ResultProvider(PersistTransaction transaction) : base(transaction) { }


        /// <summary>
        /// Builds the WHERE clause shared by both GetResultsByStatus overloads from one or more
        /// status values, written as their integer codes.
        /// </summary>
        private string CalculateWhereClause(params ResultStatus[] statusList)
        {
            // An empty list would leave no condition to build, so it is rejected rather than
            // turned into a query over every row.
            if (statusList == null || statusList.Length < 1)
                throw new PersistException("Null/Empty status list.");

            // The status values are joined with OR, so three statuses such as 1, 3 and 4 give
            // WHERE "Status" = 1 OR "Status" = 3 OR "Status" = 4.
            string whereClause = "WHERE \"Status\" = " + (int)statusList[0];
            for (int i = 1; i < statusList.Length; i++)
            {
                whereClause += " OR \"Status\" = " + (int)statusList[i];
            }
            return whereClause;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null value stays null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Gets the list of task result by status.
        /// </summary>
        /// <param name="statusList">The list of result status.</param>
        /// <returns>List of result entity objects or null.</returns>
        public List<ResultEntity> GetResultsByStatus(params ResultStatus[] statusList)
        {
            return GetEntities(CalculateWhereClause(statusList));
        }

        /// <summary>
        /// Gets the list of task result by status.
        /// </summary>
        /// <param name="pageSize">page size.</param>
        /// <param name="pageIndex">The page index to be retrieved.</param>
        /// <param name="statusList">The list of result status.</param>
        /// <returns>List of result entity objects or null.</returns>
        public List<ResultEntity> GetResultsByStatus(int pageSize, int pageIndex, string sortColumn, bool ascending, params ResultStatus[] statusList)
        {
            // Paging is 1-based here, so a page index of 0 counts as invalid. Bad paging input
            // gives an empty list, not an exception.
            if (pageSize <= 0 || pageIndex <= 0)
            {
                LogManager.Logger.Debug(String.Format("Invalid paging parameters, Page Size = {0}, Page Index = {1}", pageSize, pageIndex));
                return new List<ResultEntity>();
            }

            // An empty or null status list still throws from CalculateWhereClause, even when the
            // paging values are valid.
            return GetEntities(pageSize, pageIndex, CalculateWhereClause(statusList), sortColumn, ascending);
        }

        public int GetResultCountByStatus(ResultStatus status)
        {
            return GetEntityCount("WHERE \"Status\"=" + (int)status);
        }

        /// <summary>
        /// Retrieves the normally completed results by task ID, company database name and task version.
        /// </summary>
        /// <param name="taskID">The ID of the Task.</param>
        /// <param name="companyDbName">The database name of the company.</param>
        /// <param name="taskVersion">The version of the Task.</param>
        /// <returns>The results that satisfy the specified condition.</returns>
        public List<ResultEntity> GetHealingFixingHistory(int taskID, string companyDbName, int taskVersion)
        {
            // Only results that finished with ExecutionStatus.Succeeded for this exact task
            // version and company database are returned.
            return GetEntities(String.Format("WHERE \"TaskID\" = {0} AND \"DbName\" = '{1}' AND \"ExecuteStatus\" = {2} AND \"Version\" = {3}",
                taskID, EscapeLiteral(companyDbName), (int)ExecutionStatus.Succeeded, taskVersion));
        }

        /// <summary>
        /// Retrieves the latest result by task ID.
        /// </summary>
        /// <param name="taskID">The ID of the Task.</param>
        /// <returns>The result that satisfy the specified condition.</returns>
        public ResultEntity GetLatestResultByTaskID(int taskID)
        {
            // Sorting by CreateTime descending puts the newest result first, so the first entry is
            // the latest one.
            List<ResultEntity> entities = GetEntities("WHERE \"TaskID\" = " + taskID, null, null, "ORDER BY \"CreateTime\" DESC");
            if (entities == null || entities.Count <= 0)
                return null;
            return entities[0];
        }

        /// <summary>
        /// Retrieves latest result by company ID and task GUID
        /// </summary>
        /// <param name="companyID">The ID of the Company.</param>
        /// <param name="taskGuid">The GUID of the Task.</param>
        /// <returns>The result that satisfy the specified condition</returns>
        public ResultEntity GetLastestResultByCompany(int companyID, string taskGuid)
        {
            // The task is matched by its GUID through a subquery on the Task table, and the rows
            // are sorted newest first so GetEntity can take the latest one.
            return GetEntity(String.Format(@"WHERE ""CompanyID"" = '{0}' AND ""TaskID"" IN ( SELECT ""ID"" FROM ""Task"" WHERE ""GUID"" = '{1}' ) ORDER BY ""CreateTime"" DESC", companyID, EscapeLiteral(taskGuid)));
        }

        public List<ResultEntity> GetResultsByTaskGuid(string taskGuid)
        {
            // Returns every result of every Task row with this GUID, newest first.
            return GetEntities(String.Format(@"WHERE ""TaskID"" IN ( SELECT ""ID"" FROM ""Task"" WHERE ""GUID"" = '{0}' ) ORDER BY ""CreateTime"" DESC", EscapeLiteral(taskGuid)));
        }
    }
}
