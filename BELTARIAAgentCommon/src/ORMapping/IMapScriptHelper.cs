/*
 * Internal contract for building SQL text strings for counting, deleting, fetching IDs, inserting,
 * selecting, paged selecting and updating, keyed by table and column names.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using BELTARIA.Agent.Common.DataAccessing;

namespace BELTARIA.Agent.Common.ORMapping
{
    interface IMapScriptHelper
    {
        string CountColumnName { get; }
        string GetCountScript(string tableName);
        string GetDeleteScript(string tableName, string keyColumnName, int key);
        string GetFetchIDScript(string tableName, string keyColumnName);
        /// <param name="primaryKeyColumnName">If is "autoNumericPrimaryKey == false", it is null</param>
        string GetInsertScript(string tableName, string primaryKeyColumnName, object primaryKeyValue, IDictionary<string, FieldMappingData> data);
        /// <summary>
        /// Paging takes a page size and page index, plus a where clause and a sort column with its
        /// direction.
        /// </summary>
        string GetSelectScriptWithPaging(string tableName, int pageSize, int pageIndex, string whereClause, string sortColumnName, Boolean ascending);
        string GetSelectScriptWithPagingForParam(string tableName, int pageSize, int pageIndex, string whereClause, string sortColumnName, Boolean ascending);

        string GetSelectScript(string tableName, string whereClause, string havingClause, string groupByClause, string orderByClause);
        /// <summary>
        /// Builds a uniqueness condition from the same column-to-mapping dictionary that the insert
        /// and update scripts take.
        /// </summary>
        string GetUniqueCondition(IDictionary<string, FieldMappingData> data);
        string GetUpdateScript(string tableName, IDictionary<string, FieldMappingData> data, string keyColumnName, int key);

        string AdjustQuotesAndBrackets(string str);
    }
}
