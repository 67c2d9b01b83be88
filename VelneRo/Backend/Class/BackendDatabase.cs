/*
 * Runs parameterized SQL against the task database. Each Query or Execute call loads the
 * connection setting again, opens its own accesser, binds positional values as @p0, @p1 and so on,
 * and disposes the accesser before returning. Query copies every row into a dictionary so the
 * reader is closed once the call ends. The Text, Number and Flag helpers read those dictionaries
 * and turn a missing or null column into null, 0 or false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.WebDav;

namespace BELTARIA.Studio.Backend.Class
{
    /// <summary>
    /// The task management database BELTARIASrv (customers S_CustomerMasterData, tasks
    /// D_TaskDefinition, assignments D_TaskAssignment, assignment approvals D_TaskConfiguration)
    /// on the server the studio's connection setting names, through the common library's
    /// DataAccesser. Values are passed as parameters.
    /// </summary>
    internal static class BackendDatabase
    {
        public const string DatabaseName = "BELTARIASrv";

        /// <summary>
        /// Settings are reloaded on every call, so a saved change takes effect on the next
        /// statement. If no setting exists, or it names no database server, TaskComposerException
        /// is thrown before anything connects.
        /// </summary>
        private static DataAccesser Open()
        {
            ConnectionSetting setting = WebDavConnectionSettingUtility.Load();
            if (setting == null || string.IsNullOrEmpty(setting.DatabaseServer))
                throw new TaskComposerException("No task management database is configured."); // the dialogs show it
            // The shared helper factory's database type is set to MSSQL before each accesser is
            // created.
            DbConnectionHelperFactory.CurrentDatabaseType = DbServerType.MSSQL;
            return DataAccesserFactory.CreateRSPDataAccesser(DbServerType.MSSQL, setting.DatabaseServer, DatabaseName,
                setting.TrustedConnection, setting.DatabaseUsername, setting.DatabasePassword, string.Empty, string.Empty, string.Empty);
        }

        private static List<DbParameter> Parameters(object[] values)
        {
            DbProviderFactory factory = DataAccesserFactory.GetProviderFactory(DbServerType.MSSQL);
            List<DbParameter> parameters = new List<DbParameter>();
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = factory.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                parameters.Add(parameter);
            }
            return parameters;
        }

        /// <summary>
        /// The rows of a query, each as column name to value (DBNull as null).
        /// </summary>
        public static List<Dictionary<string, object>> Query(string sql, params object[] values)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            using (DataAccesser accesser = Open())
            using (QueryDataResult result = accesser.ExecuteQueryScript(sql, Parameters(values)))
            {
                IDataReader reader = result.Reader;
                // A null reader yields an empty list rather than an error.
                while (reader != null && reader.Read())
                {
                    // Column lookup ignores case, so Text(row, "taskid") finds a column returned
                    // as TaskID.
                    Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// Runs a statement; the number of rows it changed.
        /// </summary>
        public static int Execute(string sql, params object[] values)
        {
            using (DataAccesser accesser = Open())
            using (NonQueryDataResult result = accesser.ExecuteNonQueryScript(sql, Parameters(values)))
            {
                // This gives the count the accesser reports for the statement.
                return result.AffectedRows;
            }
        }

        public static string Text(Dictionary<string, object> row, string column)
        {
            object value;
            // A missing column and an SQL NULL both give null; any other value is converted to its
            // string form.
            return row.TryGetValue(column, out value) && value != null ? Convert.ToString(value) : null;
        }

        public static int Number(Dictionary<string, object> row, string column)
        {
            object value;
            // A missing or null column reads as 0, which cannot be told apart from a stored 0.
            return row.TryGetValue(column, out value) && value != null ? Convert.ToInt32(value) : 0;
        }

        public static bool Flag(Dictionary<string, object> row, string column)
        {
            object value;
            // A missing or null column reads as false; otherwise the stored value is converted to
            // bool.
            return row.TryGetValue(column, out value) && value != null && Convert.ToBoolean(value);
        }
    }
}
