/*
 * Runs the agent's SQL against a HANA schema over ODBC. The constructor takes the schema from the
 * connection settings, and the overridden properties supply HANA text for the procedure and schema
 * statements the base class formats. The other members fill base-class hooks with ODBC specifics.
 * While a connection is attached, informational messages from the driver collect in one buffer:
 * ClearMessage empties it and AttachMessage copies it onto a result. Procedure calls are wrapped
 * in the ODBC call escape, and parameter declarations map DbType values to HANA types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;

namespace BELTARIA.Agent.Common.DataAccessing.Hana
{
    /// <summary>
    /// Data accesser for SAP HANA through its ODBC driver. HANA runs one statement per command,
    /// so multi-statement scripts go through a temporary procedure.
    /// </summary>
    public class HanaDataAccesser : DataAccesser
    {
        /// <summary>
        /// Collects driver info messages across statements until ClearMessage runs. Every read and
        /// write locks on the buffer, so an append never overlaps a clear or a copy.
        /// </summary>
        private readonly StringBuilder messages = new StringBuilder();

        public HanaDataAccesser(DbConnectionStringBuilder builder)
            : base(DbServerType.HANA)
        {
            object database;
            // If the builder has no Database key, database stays null, and Convert.ToString(null)
            // gives an empty string, so Initialize receives "" rather than null.
            builder.TryGetValue("Database", out database);
            Initialize(builder, Convert.ToString(database));
        }

        // {0} schema, {1} procedure, {2} parameter declarations, {3} body.
        public override string CreateSP { get { return "CREATE PROCEDURE \"{0}\".\"{1}\" ({2}) LANGUAGE SQLSCRIPT AS\r\nBEGIN\r\n{3}\r\nEND"; } }
        /// <summary>
        /// Unlike CreateSP, this has no BEGIN/END, so {3} must contain the whole procedure body
        /// including its block.
        /// </summary>
        public override string CreateSPHeaderOnly { get { return "CREATE PROCEDURE \"{0}\".\"{1}\" ({2}) LANGUAGE SQLSCRIPT AS\r\n{3}"; } }
        // {0} schema, {1} procedure, {2} "?" placeholders.
        public override string ExecSP { get { return "CALL \"{0}\".\"{1}\"({2})"; } }
        /// <summary>
        /// Emits a single anonymous block, so the existence check and the drop run as one
        /// statement. The drop is dynamic SQL because DDL cannot sit directly inside the IF. {0}
        /// and {1} are placed inside quoted literals as well as quoted identifiers.
        /// </summary>
        public override string DropIfExistSP { get { return "DO BEGIN IF EXISTS (SELECT 1 FROM SYS.PROCEDURES WHERE SCHEMA_NAME = '{0}' AND PROCEDURE_NAME = '{1}') THEN EXEC 'DROP PROCEDURE \"{0}\".\"{1}\"'; END IF; END"; } }
        // {0} schema name.
        public override string DB_CREATE_SCRIPT { get { return "CREATE SCHEMA \"{0}\""; } }
        public override string DB_INSERT_B1Connection { get { return "INSERT INTO \"B1Connection\" (\"Address\", \"DbServerType\", \"UserName\", \"Password\", \"Trusted\") VALUES (?, ?, ?, ?, ?)"; } }
        /// <summary>
        /// Group 1 captures the trigger name after DROP TRIGGER, quotes included. For example, DROP
        /// TRIGGER "TR_A" gives "TR_A", and DROP TRIGGER S.TR_A gives S.TR_A.
        /// </summary>
        public override string dropTriggerScriptPattern { get { return @"DROP\s+TRIGGER\s+(""?[\w\.]+""?)"; } }
        public override string DropSP { get { return "DROP PROCEDURE \"{0}\".\"{1}\""; } }
        /// <summary>
        /// The rating and query procedures take no parameters, so these formats have no parameter
        /// list, and {2} is the body.
        /// </summary>
        public override string CreateRatingSP { get { return "CREATE PROCEDURE \"{0}\".\"{1}\" LANGUAGE SQLSCRIPT AS\r\nBEGIN\r\n{2}\r\nEND"; } }
        public override string ExecuteRatingSP { get { return "CALL \"{0}\".\"{1}\"()"; } }
        public override string CreateQuerySP { get { return "CREATE PROCEDURE \"{0}\".\"{1}\" LANGUAGE SQLSCRIPT AS\r\nBEGIN\r\n{2}\r\nEND"; } }
        public override string ExecuteQuerySP { get { return "CALL \"{0}\".\"{1}\"()"; } }

        public override bool MultipleStatementsSupported { get { return false; } }

        public override void ClearConnections()
        {
            ClearAllPools();
        }

        protected override void ClearAllPools()
        {
            // Releases the ODBC driver manager environment handle once its last connection closes.
            // This is process-wide, so ClearPool and ClearAllPools have the same effect on every
            // ODBC connection, not just this one.
            OdbcConnection.ReleaseObjectPool();
        }

        public override void ClearPool()
        {
            OdbcConnection.ReleaseObjectPool();
        }

        public override bool Ping()
        {
            try
            {
                // DUMMY is HANA's one-row system table, so this is the cheapest round trip that
                // proves the connection answers.
                using (DbCommand command = BuildCommand(CommandType.Text, "SELECT 1 FROM DUMMY", null))
                {
                    command.ExecuteScalar();
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, whether opening, building or executing, counts as not reachable;
                // the exception is not passed on.
                return false;
            }
            finally
            {
                // Runs on both paths, so the command already disposed by the using block is not
                // left as the current command.
                currentCommand = null;
            }
        }

        protected override void OnConnectionInitializing()
        {
            OdbcConnection connection = Connection as OdbcConnection;
            // The as-cast means a non-ODBC connection simply gets no message handler. The
            // unsubscribe in OnConnectionDisposing mirrors this, so the connection stops pointing
            // back at this accesser.
            if (connection != null)
                connection.InfoMessage += OnInfoMessage;
        }

        protected override void OnConnectionDisposing()
        {
            OdbcConnection connection = Connection as OdbcConnection;
            if (connection != null)
                connection.InfoMessage -= OnInfoMessage;
        }

        private void OnInfoMessage(object sender, OdbcInfoMessageEventArgs e)
        {
            lock (messages)
            {
                messages.AppendLine(e.Message);
            }
        }

        protected override void ClearMessage()
        {
            lock (messages)
            {
                messages.Clear();
            }
        }

        protected override void AttachMessage(DataResult result)
        {
            if (result == null) return;
            lock (messages)
            {
                result.Message = messages.ToString();
            }
        }

        public override DbServerType GetDbServerType()
        {
            return DbServerType.HANA;
        }

        /// <summary>
        /// ODBC calls a procedure with the escape form "{CALL name(...)}".
        /// </summary>
        public override string GenerateSpCall(string spName)
        {
            // Traces: "S.P(?)" becomes "{CALL S.P(?)}". " call S.P() " becomes "{call S.P()}",
            // keeping the caller's case. A name already starting with "{" is returned trimmed and
            // otherwise untouched.
            string call = spName.Trim();
            if (call.StartsWith("{"))
                return call;
            if (!call.StartsWith("CALL ", StringComparison.OrdinalIgnoreCase))
                call = "CALL " + call;
            return "{" + call + "}";
        }

        public override bool NeedToCallDropSP(string DbName, string spName)
        {
            List<DbParameter> parameters = new List<DbParameter>
            {
                new OdbcParameter("schema", DbName),
                new OdbcParameter("name", spName)
            };
            using (DataSetResult result = ExecuteScript("SELECT COUNT(*) FROM SYS.PROCEDURES WHERE SCHEMA_NAME = ? AND PROCEDURE_NAME = ?", parameters))
            {
                // False unless the count query returned a table with a row whose first value is
                // above zero. An empty result reads as "does not exist".
                DataTable table = result.Dataset.Tables.Count > 0 ? result.Dataset.Tables[0] : null;
                return table != null && table.Rows.Count > 0 && Convert.ToInt64(table.Rows[0][0]) > 0;
            }
        }

        /// <summary>
        /// "IN|OUT|INOUT name type," for one procedure parameter; the caller drops the last comma.
        /// </summary>
        public override string GetParameterDeclarationString(DbParameter parameter)
        {
            string mode;
            switch (parameter.Direction)
            {
                case ParameterDirection.Output: mode = "OUT"; break;
                case ParameterDirection.InputOutput: mode = "INOUT"; break;
                default: mode = "IN"; break;
            }
            // Leading @ or : markers are stripped because they are not part of a HANA parameter
            // name. Example: an Output parameter "@total" of DbType Decimal becomes "OUT total
            // DECIMAL(38,6),". Any direction other than Output or InputOutput, ReturnValue
            // included, is declared IN.
            return mode + " " + parameter.ParameterName.TrimStart('@', ':') + " " + HanaTypeName(parameter) + ",";
        }

        /// <summary>
        /// Open sessions of other connections whose current schema is the given one.
        /// </summary>
        public IList<DbSessionMemoryEntity> GetSessions(string schemaName)
        {
            List<DbSessionMemoryEntity> sessions = new List<DbSessionMemoryEntity>();
            List<DbParameter> parameters = new List<DbParameter> { new OdbcParameter("schema", schemaName) };
            // OWN = 'FALSE' leaves out this accesser's own connection, and the status filter drops
            // rows with an empty status. If no table comes back, the list is empty.
            using (DataSetResult result = ExecuteScript("SELECT CLIENT_APPLICATION, CLIENT_HOST, USER_NAME, CONNECTION_STATUS FROM SYS.M_CONNECTIONS WHERE CURRENT_SCHEMA_NAME = ? AND OWN = 'FALSE' AND CONNECTION_STATUS <> ''", parameters))
            {
                if (result.Dataset.Tables.Count == 0) return sessions;
                foreach (DataRow row in result.Dataset.Tables[0].Rows)
                {
                    sessions.Add(new DbSessionMemoryEntity
                    {
                        ProgramName = Convert.ToString(row[0]),
                        HostName = Convert.ToString(row[1]),
                        LoginUserName = Convert.ToString(row[2]),
                        Status = Convert.ToString(row[3])
                    });
                }
            }
            return sessions;
        }

        private static string HanaTypeName(DbParameter parameter)
        {
            switch (parameter.DbType)
            {
                case DbType.Int16: return "SMALLINT";
                case DbType.Int32: return "INTEGER";
                case DbType.Int64: return "BIGINT";
                case DbType.Byte: return "TINYINT";
                case DbType.Boolean: return "BOOLEAN";
                case DbType.Decimal:
                // Decimal and Currency share a fixed precision of 38 and a scale of 6, whatever
                // the parameter's own precision.
                case DbType.Currency: return "DECIMAL(38,6)";
                case DbType.Double: return "DOUBLE";
                case DbType.Single: return "REAL";
                case DbType.Date: return "DATE";
                case DbType.DateTime:
                case DbType.DateTime2: return "TIMESTAMP";
                case DbType.Binary: return "VARBINARY(5000)";
                // Every type not listed, including String, Guid and Xml, becomes text. Size 40
                // gives NVARCHAR(40), and size 0 or less gives NVARCHAR(5000).
                default: return parameter.Size > 0 ? "NVARCHAR(" + parameter.Size + ")" : "NVARCHAR(5000)";
            }
        }
    }
}
