/*
 * Builds HANA SQL text for the mapper: insert, update, delete, plain and paged select, count, a
 * largest-key lookup and an OR-joined uniqueness filter. Each method concatenates the given table,
 * column and clause strings with values rendered by a shared MapHelper. Mapper passes names that
 * have already been through AdjustQuotesAndBrackets, and passes clauses that carry their own
 * keywords. On insert, the key column is filled from a HANA sequence named by GenerateSquence, not
 * from the key value. Apart from the MapHelper instance and the comma separator, no state is kept
 * between calls.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.ORMapping.Hana
{
    /// <summary>
    /// Hana映射脚本辅助类
    /// </summary>
    internal class HanaMapScriptHelper : IMapScriptHelper
    {
        /// <summary>
        /// 映射辅助工具
        /// </summary>
        private MapHelper helper = new MapHelper();

        /// <summary>
        /// 构造Insert脚本键值分割符
        /// </summary>
        private readonly char KeyValueSeparater = ',';

        #region IMapScriptHelper Members

        /// <summary>
        /// Turns a bracket-quoted identifier into a double-quoted one, so [Orders] becomes
        /// "Orders"; any other string is returned unchanged. str must be non-empty, because its
        /// first character is read without a length check.
        /// </summary>
        public string AdjustQuotesAndBrackets(string str)
        {
            if (str[0] == '[' && str[str.Length - 1] == ']')
            {
                return ('\"' + str.Substring(1, str.Length - 2) + '\"');
            }
            return str;
        }

        /// <summary>
        /// 构造插入实体语句
        /// </summary>
        public string GetInsertScript(string tableName, string primaryKeyColumnName, object primaryKeyValue, IDictionary<string, FieldMappingData> data)
        {
            // builder1 collects the column list and builder2 the matching value list. Each entry
            // is written with a leading comma, and the Remove calls after the loop strip that
            // comma once from each list.
            StringBuilder builder1 = new StringBuilder();
            StringBuilder builder2 = new StringBuilder();
            // Only a null check is made on the key value. When it is non-null, the key column gets
            // the sequence's NEXTVAL expression rather than the value itself, so a key already set
            // on the entity is not inserted.
            if (primaryKeyValue != null)
            {
                builder1.Append(KeyValueSeparater).Append(primaryKeyColumnName);
                builder2.Append(KeyValueSeparater).Append(this.GenerateSquence(tableName, primaryKeyColumnName));
            }
            foreach (KeyValuePair<string, FieldMappingData> pair in data)
            {
                builder1.Append(KeyValueSeparater).Append(pair.Key);

                // Lists go through GenerateDbValue typed as IList, and strings go through
                // GenerateDbString. All other values, null included, go through the object-typed
                // GenerateDbValue together with the field's null value.
                IList list = pair.Value.FieldData as IList;
                if (list == null)
                {
                    if (pair.Value.FieldData != null && pair.Value.FieldData.GetType().Equals(typeof(string)))
                    {
                        builder2.Append(KeyValueSeparater).Append(helper.GenerateDbString((string)pair.Value.FieldData, false));
                    }
                    else
                    {
                        builder2.Append(KeyValueSeparater).Append(helper.GenerateDbValue(pair.Value.FieldData, pair.Value.NullValue));
                    }
                }
                else
                    builder2.Append(KeyValueSeparater).Append(helper.GenerateDbValue(list, pair.Value.NullValue));

            }
            // Drops the leading comma of each list. With no key and no fields both builders are
            // empty and Remove throws ArgumentOutOfRangeException, so at least one column is
            // required.
            builder1.Remove(0, 1);
            builder2.Remove(0, 1);

            // 构造脚本，返回
            return string.Format("INSERT INTO {0}({1}) VALUES({2})", tableName, builder1, builder2);
        }



        /// <summary>
        /// Builds the NEXTVAL expression for a sequence named SEQ.&lt;table&gt;.&lt;column&gt;,
        /// after removing one pair of surrounding double quotes from each name. For example, table
        /// "ORDERS" and column "ID" give "SEQ.ORDERS.ID".NEXTVAL. Both names must be non-empty,
        /// because their first character is read.
        /// </summary>
        public string GenerateSquence(string tableName, string primaryKeyColumnName)
        {
            if (tableName[0] == '\"' && tableName[tableName.Length - 1] == '\"')
            {
                tableName = tableName.Substring(1, tableName.Length - 2);
            }
            if (primaryKeyColumnName[0] == '\"' && primaryKeyColumnName[primaryKeyColumnName.Length - 1] == '\"')
            {
                primaryKeyColumnName = primaryKeyColumnName.Substring(1, primaryKeyColumnName.Length - 2);
            }
            return "\"SEQ." + tableName + "." + primaryKeyColumnName + "\".NEXTVAL";
        }
        /// <summary>
        /// 构造更新Entity的脚本
        /// </summary>
        public string GetUpdateScript(string tableName, IDictionary<string, FieldMappingData> data, string keyColumnName, int key)
        {
            // 构造字段-值的配对字符串
            StringBuilder dataPairs = new StringBuilder();

            // Each pair is written as column = value followed by a comma. Unlike the insert,
            // strings here are rendered by GenerateDbValue rather than GenerateDbString.
            foreach (KeyValuePair<string, FieldMappingData> pair in data)
            {
                IList list = pair.Value.FieldData as IList;
                if (list == null)
                {
                    dataPairs.Append(pair.Key)
                        .Append(" = ")
                        .Append(helper.GenerateDbValue(pair.Value.FieldData, pair.Value.NullValue))
                        .Append(KeyValueSeparater);
                }
                else
                    dataPairs.Append(pair.Key)
                        .Append(" = ")
                        .Append(helper.GenerateDbValue(list, pair.Value.NullValue))
                        .Append(KeyValueSeparater);
            }

            // TrimEnd removes the trailing comma. An empty dictionary leaves nothing, and the
            // method then returns an empty string instead of an UPDATE with no SET list.
            string dpstr = dataPairs.ToString().TrimEnd(KeyValueSeparater);

            if (dpstr == string.Empty)
                return string.Empty;

            // The int key is formatted directly into the text, so the key column is compared with
            // a numeric literal.
            return string.Format("UPDATE {0} SET {1} WHERE {2} = {3}", tableName, dpstr, keyColumnName, key);
        }

        /// <summary>
        /// 构造删除实体脚本
        /// </summary>
        public string GetDeleteScript(string tableName, string keyColumnName, int key)
        {
            return string.Format("DELETE FROM {0} WHERE {1} = {2}", tableName, keyColumnName, key);
        }

        /// <summary>
        /// 构造Select脚本
        /// </summary>
        public string GetSelectScript(string tableName, string whereClause, string havingClause, string groupByClause, string orderByClause)
        {
            // Null clauses become empty strings. Clauses are inserted verbatim, so each must carry
            // its own keyword, such as WHERE or ORDER BY.
            if (whereClause == null)
                whereClause = "";
            if (havingClause == null)
                havingClause = "";
            if (groupByClause == null)
                groupByClause = "";
            if (orderByClause == null)
                orderByClause = "";
            // The output order is where, group by, having, order by. This differs from the
            // parameter order, which puts having before group by.
            return string.Format(@"SELECT * FROM {0} {1} {2} {3} {4}", tableName, whereClause, groupByClause, havingClause, orderByClause);

        }

        /// <summary>
        /// Removes every match of the regular expression pattern from input. An invalid pattern
        /// throws ArgumentException when the Regex is constructed.
        /// </summary>
        public static string Strip(string input, string pattern)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            return regex.Replace(input, "");
        }


        /// <summary>
        /// 构造分页Select脚本
        /// </summary>
        public string GetSelectScriptWithPaging(string tableName, int pageSize, int pageIndex, string whereClause, string sortColumnName, bool ascending)
        {
            string orderBy = "";
            if (!string.IsNullOrEmpty(sortColumnName))
            {
                orderBy = "ORDER BY " + sortColumnName;
                if (!ascending)
                    orderBy += " DESC";
            }
            // pageIndex is 1-based. The inner query takes the first pageSize*pageIndex rows, then
            // drops those whose "ID" is among the first pageSize*(pageIndex-1). With pageSize 10
            // and pageIndex 3 this is TOP 30 minus TOP 20, i.e. rows 21 to 30. The table must have
            // an ID column, and whereClause must include its WHERE keyword.
            return string.Format(@"SELECT ""T"".* FROM ( SELECT  TOP {0} * FROM {1} {2} {3}) AS ""T"" WHERE ""T"".""ID"" NOT IN (SELECT  TOP {4} ""ID"" FROM {1} {2} {3} )", pageSize * pageIndex, tableName, whereClause, orderBy, pageSize * (pageIndex - 1));
        }


        /// <summary>
        /// 构造分页Select脚本
        /// </summary>
        public string GetSelectScriptWithPagingForParam(string tableName, int pageSize, int pageIndex, string whereClause, string sortColumnName, bool ascending)
        {
            string orderBy = "";
            if (!string.IsNullOrEmpty(sortColumnName))
            {
                orderBy = "ORDER BY " + sortColumnName;
                if (!ascending)
                    orderBy += " DESC";
            }
            int topCount = pageSize * pageIndex;
            int offSet = pageSize * (pageIndex - 1);
            // The CTE keeps the first topCount rows; the outer query re-sorts them, skips offSet
            // rows and returns pageSize rows. With pageSize 10 and pageIndex 3 this is LIMIT 30,
            // then LIMIT 10 OFFSET 20, i.e. rows 21 to 30. Format slot {4} is the offset and {5}
            // is the page size.
            return string.Format(@"WITH FilteredData AS (SELECT * FROM {1} {2} {3} LIMIT {0}) SELECT * FROM FilteredData {3} LIMIT {5} OFFSET {4};", topCount, tableName, whereClause, orderBy, offSet, pageSize);
        }

        /// <summary>
        /// 构造获取最近一次插入记录ID的语句
        /// </summary>
        public string GetFetchIDScript(string tableName, string keyColumnName)
        {
            // Returns the largest key value. This is the last inserted row only while keys grow
            // with each insert.
            return string.Format("SELECT TOP 1 {0} FROM {1} ORDER BY {0} DESC", keyColumnName, tableName);
        }

        public string GetCountScript(string tableName)
        {
            // The count is aliased with CountColumnName so that callers can read it from the
            // result by that name.
            return string.Format("SELECT COUNT(*) AS {0} FROM {1}", CountColumnName, tableName);
        }

        /// <summary>
        /// Joins one column = value test per entry with OR, so a row matching any single unique
        /// column is found. Entries A and B give "WHERE A = &lt;a&gt; OR B = &lt;b&gt; " with a
        /// trailing space. An empty dictionary gives an empty string, i.e. no filter.
        /// </summary>
        public string GetUniqueCondition(IDictionary<string, FieldMappingData> data)
        {
            StringBuilder builder = new StringBuilder();

            bool bFirst = true;
            foreach (KeyValuePair<string, FieldMappingData> pair in data)
            {
                if (bFirst)
                {
                    bFirst = false;
                    builder.Append("WHERE ")
                        .Append(pair.Key)
                        .Append(" = ")
                        .Append(helper.GenerateDbValue(pair.Value.FieldData, pair.Value.NullValue))
                        .Append(" ");
                }
                else
                {
                    builder.Append("OR ")
                        .Append(pair.Key)
                        .Append(" = ")
                        .Append(helper.GenerateDbValue(pair.Value.FieldData, pair.Value.NullValue))
                        .Append(" ");
                }
            }

            return builder.ToString();
        }

        #endregion

        #region IMapScriptHelper Members


        /// <summary>
        /// The alias that GetCountScript gives the count column.
        /// </summary>
        public string CountColumnName
        {
            get { return "COUNT"; }
        }

        #endregion
    }
}
