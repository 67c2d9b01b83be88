/*
 * Adapts the shared DataAccesser base to SQL Server. The constructor hands the builder and its
 * initial catalog to Initialize. The string properties give SQL Server script templates that
 * callers fill by placeholder index, and the overrides plug pool clearing, pinging, procedure
 * lookup and parameter declarations into the base. Server messages travel from the connection's
 * InfoMessage event into the messages buffer. The base's hooks attach and detach that handler,
 * empty the buffer through ClearMessage and copy it into a DataResult through AttachMessage. Every
 * access to the buffer locks on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Common.DataAccessing.Sql
{
    /// <summary>
    /// Data accesser for SQL Server (System.Data.SqlClient). Informational messages the server
    /// sends (PRINT, RAISERROR below 11) are collected per command into DataResult.Message.
    /// </summary>
    public class SqlDataAccesser : DataAccesser
    {
        /// <summary>
        /// Gathers the text of each InfoMessage since the last ClearMessage, one per line. The
        /// handler, ClearMessage and AttachMessage all lock on this object before touching it.
        /// </summary>
        private readonly StringBuilder messages = new StringBuilder();

        public SqlDataAccesser(DbConnectionStringBuilder builder)
            : base(DbServerType.MSSQL)
        {
            // The connection string is parsed again as a SqlConnectionStringBuilder so
            // InitialCatalog is found under either of SQL Server's keywords (Database or Initial
            // Catalog). That builder throws ArgumentException for a keyword SqlClient does not
            // know.
            Initialize(builder, new SqlConnectionStringBuilder(builder.ConnectionString).InitialCatalog);
        }

        // {0} database, {1} procedure, {2} parameter declarations, {3} body.
        public override string CreateSP { get { return "CREATE PROCEDURE [dbo].[{1}]\r\n{2}\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON;\r\n{3}\r\nEND"; } }
        /// <summary>
        /// Unlike CreateSP, the body {3} follows AS directly, with no BEGIN/END and no SET NOCOUNT
        /// ON, so the supplied text must be a complete procedure body by itself.
        /// </summary>
        public override string CreateSPHeaderOnly { get { return "CREATE PROCEDURE [dbo].[{1}]\r\n{2}\r\nAS\r\n{3}"; } }
        // {0} database, {1} procedure; run as a stored procedure command.
        public override string ExecSP { get { return "[{0}].[dbo].[{1}]"; } }
        /// <summary>
        /// The existence test uses the three-part name built from {0}, but the DROP names only
        /// [dbo].[{1}]. The script must therefore run with {0} as the current database.
        /// </summary>
        public override string DropIfExistSP { get { return "IF OBJECT_ID(N'[{0}].[dbo].[{1}]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[{1}]"; } }
        // {0} database name.
        public override string DB_CREATE_SCRIPT { get { return "CREATE DATABASE [{0}]"; } }
        public override string DB_INSERT_B1Connection { get { return "INSERT INTO [B1Connection] ([Address], [DbServerType], [UserName], [Password], [Trusted]) VALUES (@Address, @DbServerType, @UserName, @Password, @Trusted)"; } }
        /// <summary>
        /// This is a regular expression, not a format string. Group 1 captures the trigger name
        /// after DROP TRIGGER, with optional brackets and dotted parts; for example "DROP TRIGGER
        /// dbo.trg_x" captures "dbo.trg_x".
        /// </summary>
        public override string dropTriggerScriptPattern { get { return @"DROP\s+TRIGGER\s+(\[?[\w\.]+\]?)"; } }
        public override string DropSP { get { return "DROP PROCEDURE [dbo].[{1}]"; } }
        /// <summary>
        /// Rating and query procedures take no parameter list, so their body is placeholder {2}
        /// rather than {3}.
        /// </summary>
        public override string CreateRatingSP { get { return "CREATE PROCEDURE [dbo].[{1}]\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON;\r\n{2}\r\nEND"; } }
        public override string ExecuteRatingSP { get { return "[{0}].[dbo].[{1}]"; } }
        public override string CreateQuerySP { get { return "CREATE PROCEDURE [dbo].[{1}]\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON;\r\n{2}\r\nEND"; } }
        public override string ExecuteQuerySP { get { return "[{0}].[dbo].[{1}]"; } }

        /// <summary>
        /// A single SQL Server batch accepts several statements, so one command text may carry more
        /// than one.
        /// </summary>
        public override bool MultipleStatementsSupported { get { return true; } }

        public override void ClearConnections()
        {
            // Clears the pools of every SqlClient connection string in the process, not only this
            // accesser's.
            ClearAllPools();
        }

        protected override void ClearAllPools()
        {
            SqlConnection.ClearAllPools();
        }

        public override void ClearPool()
        {
            // Only the pool for this connection's connection string is emptied. When Connection is
            // null or not a SqlConnection, nothing is cleared.
            SqlConnection connection = Connection as SqlConnection;
            if (connection != null)
                SqlConnection.ClearPool(connection);
        }

        /// <summary>
        /// Runs SELECT 1 through BuildCommand and turns any exception into false. A closed server,
        /// a timeout and a rejected login therefore all read the same.
        /// </summary>
        public override bool Ping()
        {
            try
            {
                using (DbCommand command = BuildCommand(CommandType.Text, "SELECT 1", null))
                {
                    command.ExecuteScalar();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Runs on success and failure alike, so currentCommand never keeps the ping
                // command, which the using block has already disposed.
                currentCommand = null;
            }
        }

        protected override void OnConnectionInitializing()
        {
            SqlConnection connection = Connection as SqlConnection;
            // Pairs with OnConnectionDisposing, which removes this same handler. Without that
            // removal, a connection object outliving this accesser would keep writing into its
            // buffer.
            if (connection != null)
                connection.InfoMessage += OnInfoMessage;
        }

        protected override void OnConnectionDisposing()
        {
            SqlConnection connection = Connection as SqlConnection;
            if (connection != null)
                connection.InfoMessage -= OnInfoMessage;
        }

        private void OnInfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            lock (messages)
            {
                // AppendLine ends each message with Environment.NewLine. For example, PRINT 'a'
                // then PRINT 'b' leaves "a" and "b" on two lines.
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
            // A null result is ignored. Attaching does not empty the buffer, so the text stays
            // until ClearMessage runs.
            if (result == null) return;
            lock (messages)
            {
                result.Message = messages.ToString();
            }
        }

        public override DbServerType GetDbServerType()
        {
            return DbServerType.MSSQL;
        }

        /// <summary>
        /// SQL Server needs no call wrapper around a procedure name, so the name is returned
        /// unchanged.
        /// </summary>
        public override string GenerateSpCall(string spName)
        {
            return spName;
        }

        public override bool NeedToCallDropSP(string DbName, string spName)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            // The three-part name goes in as a parameter value rather than into the SQL text. For
            // example, DbName "Sales" and spName "GetX" look up "[Sales].[dbo].[GetX]".
            parameters.Add(new SqlParameter("@name", "[" + DbName + "].[dbo].[" + spName + "]"));
            using (DataSetResult result = ExecuteScript("SELECT OBJECT_ID(@name, N'P')", parameters))
            {
                // OBJECT_ID yields NULL when no object of type P has that name. No table, no row,
                // or a DBNull value all give false, meaning there is nothing to drop.
                DataTable table = result.Dataset.Tables.Count > 0 ? result.Dataset.Tables[0] : null;
                return table != null && table.Rows.Count > 0 && table.Rows[0][0] != DBNull.Value;
            }
        }

        /// <summary>
        /// "@name type[ OUTPUT]," for one procedure parameter; the caller drops the last comma.
        /// </summary>
        public override string GetParameterDeclarationString(DbParameter parameter)
        {
            // Adds the @ prefix only when it is missing, so "Qty" and "@Qty" both become "@Qty".
            string name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
            // Output and InputOutput both declare OUTPUT. Input and ReturnValue get no suffix.
            string output = parameter.Direction == ParameterDirection.Output || parameter.Direction == ParameterDirection.InputOutput ? " OUTPUT" : string.Empty;
            // For example, an Int32 output parameter named Qty gives "@Qty int OUTPUT,".
            return name + " " + SqlTypeName(parameter) + output + ",";
        }

        /// <summary>
        /// Maps DbType to a SQL Server type name. Decimal is always decimal(38,6) whatever the
        /// parameter's precision, and Binary is always varbinary(max) whatever its size.
        /// </summary>
        private static string SqlTypeName(DbParameter parameter)
        {
            switch (parameter.DbType)
            {
                case DbType.Int16: return "smallint";
                case DbType.Int32: return "int";
                case DbType.Int64: return "bigint";
                case DbType.Byte: return "tinyint";
                case DbType.Boolean: return "bit";
                case DbType.Decimal: return "decimal(38,6)";
                case DbType.Currency: return "money";
                case DbType.Double: return "float";
                case DbType.Single: return "real";
                case DbType.Date: return "date";
                case DbType.DateTime: return "datetime";
                case DbType.DateTime2: return "datetime2";
                case DbType.Guid: return "uniqueidentifier";
                case DbType.Binary: return "varbinary(max)";
                // A Size of zero or less means unbounded; for example, AnsiString with Size 50
                // gives varchar(50), and with Size 0 gives varchar(max).
                case DbType.AnsiString: return parameter.Size > 0 ? "varchar(" + parameter.Size + ")" : "varchar(max)";
                // String and every DbType not listed above fall here and become nvarchar, sized
                // the same way as varchar.
                default: return parameter.Size > 0 ? "nvarchar(" + parameter.Size + ")" : "nvarchar(max)";
            }
        }
    }
}
