/*
 * Base for database-specific accessors: a subclass supplies SQL templates, provider hooks and the
 * server type, and this class owns one connection, a Transaction wrapper over it and the command
 * currently running. A subclass constructor passes its server type here and then calls Initialize,
 * which creates the connection from the provider factory, opens it and builds the Transaction;
 * members that read the connection fail until then. Every execute path builds its command through
 * BuildCommand, which enlists it in an available transaction and records it so Cancel can stop it.
 * Outcomes of opening and executing are broadcast through static events shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.DataAccessing
{
    public abstract class DataAccesser : ITransaction, IDisposable, ICancellable
    {
        #region Common SQLs.

        // Step type names that Execute(type, script, ...) takes.
        public const string TechNonQuerySql = "NonQuerySql";
        public const string TechQuerySql = "QuerySql";
        public const string TechStoredProcedure = "StoredProcedure";

       
        public abstract string CreateSP { get; }

        public abstract string CreateSPHeaderOnly { get; }


        public abstract string ExecSP { get; }


        public abstract string DropIfExistSP { get; }

        public abstract string DB_CREATE_SCRIPT { get; }


        public abstract string DB_INSERT_B1Connection { get; }


        public abstract string dropTriggerScriptPattern { get; }


        public abstract string DropSP { get; }


        public abstract string CreateRatingSP { get; }

        public abstract string ExecuteRatingSP { get; }


        public abstract string CreateQuerySP { get; }


        public abstract string ExecuteQuerySP { get; }

        public abstract bool MultipleStatementsSupported { get; }

        #endregion

        #region Supporting methods for child classes

        public abstract void ClearConnections();
        protected abstract void ClearAllPools();
        public abstract void ClearPool();

        public abstract bool Ping();

        protected abstract void OnConnectionInitializing();

        protected abstract void OnConnectionDisposing();


        protected abstract void ClearMessage();


        protected abstract void AttachMessage(DataResult result);


        public abstract DbServerType GetDbServerType();

        public abstract string GenerateSpCall(string spName);


        public abstract bool NeedToCallDropSP(string DbName, string spName);


        public abstract string GetParameterDeclarationString(DbParameter parameter);

        public DbConnectionHelper ConnectionHelper
        {
            get
            {
                return connectionHelper;
            }
        }

        #endregion

        private DbConnectionHelper connectionHelper = null;
        protected ILogger logger = LogManager.Logger;
        /// <summary>
        /// Static, so every handler hears about every instance; RecordConnectionStatus raises these
        /// with a null sender and null arguments.
        /// </summary>
        public static event EventHandler ConnectionBroken;
        public static event EventHandler ConnectionRestored;
        public static event EventHandler ConnectionUnavailable;
        private DbConnection connection = null;
        private Transaction transaction = null;
        /// <summary>
        /// Set by BuildCommand and cleared in the finally block of each execute method here, so it
        /// is non-null only while a command is being built or run; Cancel reads it.
        /// </summary>
        protected DbCommand currentCommand = null;
        private bool open = false;
        private bool disposed = false;
        /// <summary>
        /// Private and set only by Cancel, so once true it stays true for the life of the object.
        /// </summary>
        private bool cancelled = false;
        /// <summary>
        /// Only picks the connection helper; no connection exists until a subclass calls
        /// Initialize.
        /// </summary>
        protected DataAccesser(DbServerType dbServerType)
        {
            connectionHelper = DbConnectionHelperFactory.GetHelper(dbServerType);
        }
        /// <summary>
        /// Order matters: the connection string is set before OnConnectionInitializing so the hook
        /// sees a configured connection, the hook runs before Open, and the Transaction is built
        /// only over an opened connection. Any failure along the way, including a failed Open, is
        /// logged and rethrown as InvalidConnectionException naming dbName, with the original as
        /// inner exception.
        /// </summary>
        protected void Initialize(DbConnectionStringBuilder connectionStringBuilder, string dbName)
        {
            try
            {
                DbProviderFactory providerFactory = DataAccesserFactory.GetProviderFactory(GetDbServerType());

                this.connection = providerFactory.CreateConnection();
                this.connection.ConnectionString = connectionStringBuilder.ConnectionString;

              
                this.OnConnectionInitializing();

                Open();
                transaction = new Transaction(connection);

                ILogger debugLogger = LogManager.Logger;
                debugLogger.Debug("DB connection opened successfully");
            }
            catch (Exception e)
            {
                ILogger errLogger = LogManager.Logger;
                errLogger.Error("Failed to create data accesser object for database: {0}", e, dbName);
                throw new InvalidConnectionException(dbName, e);
            }
        }




        #region Method Set A: Persistence methods

        /// <summary>
        /// Reads the live connection, so it throws NullReferenceException before Initialize or
        /// after Dispose, when the field is null.
        /// </summary>
        public string DbName
        {
            get
            {
                return connection.Database;
            }
        }

        public string DbSource
        {
            get
            {
                return connection.DataSource;
            }
        }

        /// <summary>
        /// The connection created while initializing this object.
        /// </summary>
        protected DbConnection Connection
        {
            get
            {
                return connection;
            }
        }

        protected bool IsOpen
        {
            get
            {
                return open;
            }
        }

        /// <summary>
        /// Does nothing when already open. The state check after connection.Open catches a provider
        /// that returns without error but leaves the connection Broken or Closed; that
        /// DataAccessException, like any failure from Open itself, raises ConnectionBroken and is
        /// then rethrown unchanged. Success raises ConnectionRestored.
        /// </summary>
        public void Open()
        {
            try
            {
                if (!open)
                {
                    this.connection.Open();

                    if (this.connection.State == ConnectionState.Broken
                        || this.connection.State == ConnectionState.Closed)
                    {

                        LogManager.Logger.Error("Invalid underlying database connection status: " + this.connection.State);
                        throw new DataAccessException("Invalid connection");
                    }

                    open = true;

                    RecordConnectionStatus(ConnectionStatus.Successful);
                }
            }
            catch (Exception)
            {
                RecordConnectionStatus(ConnectionStatus.Failed);
                throw;
            }
        }

        /// <summary>
        /// Guarded by the open flag, so repeated calls, and calls after Dispose has cleared the
        /// flag, do nothing.
        /// </summary>
        public void Close()
        {
            if (open)
            {
                this.connection.Close();
                open = false;
            }
        }

        /// <summary>
        /// Hook called by each execute method with the raw exception before it is wrapped in
        /// DataAccessException; the base version does nothing.
        /// </summary>
        protected virtual void HandleException(Exception ex)
        {

        }


        #region DataResult Execute Family
        public DataResult Execute(string type, string script)
        {
            return Execute(type, script, null);
        }

        public DataResult Execute(string type, string script, List<DbParameter> parameters)
        {
            switch (type)
            {
                // These literals are the values of TechNonQuerySql, TechQuerySql and
                // TechStoredProcedure; both SQL kinds go through ExecuteScript, so a non-query
                // step still returns a DataSetResult rather than an affected-row count.
                case "NonQuerySql":
                case "QuerySql":
                    return ExecuteScript(script, parameters);
                case "StoredProcedure":
                    return ExecuteProcedure(script, parameters);
                // Any other type name, including null, ends here.
                default:
                    throw new DataAccessException("Invalid Step type: " + type + " in DB task step");
            }
        }


        #endregion




        #region NonQueryDataResult Execute Family

        public NonQueryDataResult ExecuteNonQueryScript(string script)
        {
            return ExecuteNonQueryScript(script, null);
        }

        public NonQueryDataResult ExecuteNonQueryScript(string script, List<DbParameter> parameters)
        {
            // Captures the start of the script up to the first lowercase word values on its first
            // line, so for "insert into T (a) values (1)" the log shows "insert into T (a) "; a
            // script without values there, or with uppercase VALUES, logs an empty string. The
            // same prefix goes into the failure message.
            string InsertSql_patten = "^.*?(?=values)";
            LogManager.Logger.Debug("Execute a non-query script: \n" + Regex.Match(script, InsertSql_patten).Value);
            NonQueryDataResult result = new NonQueryDataResult();
            try
            {
                // An empty script runs nothing and returns a result with zero affected rows.
                if (string.Empty != script)
                {
                    using (DbCommand command = BuildCommand(CommandType.Text, script, parameters))
                    {
                        // ClearMessage runs just before execution, and AttachMessage(result) in
                        // the finally block runs on success and failure alike.
                        ClearMessage();
                        result.AffectedRows = command.ExecuteNonQuery();

                        LogManager.Logger.Debug("Execute non-query script successfully");
                        RecordConnectionStatus(ConnectionStatus.Successful);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Debug("Execute non-query script failed", ex);
                HandleException(ex);

                throw new DataAccessException("Execute script failed: \n" + Regex.Match(script, InsertSql_patten).Value, ex);

            }
            finally
            {
                // Clearing currentCommand here makes a later Cancel return false instead of acting
                // on a finished command.
                currentCommand = null;
                AttachMessage(result);
            }
        }

        #endregion

        #region QueryDataResult Execute Family
        public QueryDataResult ExecuteQueryScript(string script)
        {
            return ExecuteQueryScript(script, null);
        }

        /// <summary>
        /// The command is disposed when the using block exits, but the reader it produced goes back
        /// to the caller inside the result, and disposing that result disposes the reader. Unlike
        /// the other paths, the whole script is logged and placed in the failure message.
        /// </summary>
        public QueryDataResult ExecuteQueryScript(string script, List<DbParameter> parameters)
        {
            LogManager.Logger.Debug("Execute a query script: \n {0}", script);
            QueryDataResult result = new QueryDataResult();
            try
            {
                using (DbCommand command = BuildCommand(CommandType.Text, script, parameters))
                {
                    ClearMessage();
                    result.Reader = command.ExecuteReader();

                    LogManager.Logger.Debug("Execute query script successfully");
                    RecordConnectionStatus(ConnectionStatus.Successful);

                    return result;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Debug("Execute query script failed", ex);
                HandleException(ex);
                throw new DataAccessException("Execute script failed: \n" + script, ex);
            }
            finally
            {
                currentCommand = null;
                AttachMessage(result);
            }
        }

        /// <summary>
        /// Virtual; the base version treats the script exactly like ExecuteQueryScript.
        /// </summary>
        public virtual QueryDataResult ExecuteMultiQueryScript(string script, List<DbParameter> parameters)
        {
            return ExecuteQueryScript(script, parameters);
        }

        #endregion

        #region DataSetResult Execute Family
        public DataSetResult ExecuteScript(string script)
        {
            return ExecuteScript(script, null);
        }

        public DataSetResult ExecuteScript(string script, List<DbParameter> parameters)
        {
            return ExecuteDataSet(CommandType.Text, script, parameters);
        }


        public DataSetResult ExecuteProcedure(string procName)
        {
            return ExecuteProcedure(procName, null);
        }

        /// <summary>
        /// GenerateSpCall turns the bare name into provider-specific call text, which BuildCommand
        /// then strips of comments before running it as a stored procedure.
        /// </summary>
        public DataSetResult ExecuteProcedure(string procedureName, List<DbParameter> parameters)
        {
            return ExecuteDataSet(CommandType.StoredProcedure, GenerateSpCall(procedureName), parameters);
        }

        /// <summary>
        /// Converts by member name, so every ParaDirectionType name must also be a
        /// ParameterDirection name; otherwise Enum.Parse throws ArgumentException.
        /// </summary>
        public static ParameterDirection StepParaDirection2DbParaDirection(ParaDirectionType paraDirectType)
        {
            return (ParameterDirection)Enum.Parse(typeof(ParameterDirection), paraDirectType.ToString());
        }

        /// <summary>
        /// Int is special-cased to DbType.Int32; every other ParameterType is matched to the DbType
        /// member of the same name, and Enum.Parse throws ArgumentException when none exists.
        /// </summary>
        public static DbType ParaType2DbType(ParameterType paraType)
        {
            if (ParameterType.Int == paraType)
                return DbType.Int32;
            return (DbType)Enum.Parse(typeof(DbType), paraType.ToString());
        }

        #endregion


        #endregion


        #region Method Set B: Transactions

        /// <summary>
        /// Delegates to the Transaction built in Initialize; while it reports Available,
        /// BuildCommand attaches it to every new command.
        /// </summary>
        public void StartTransaction()
        {
            transaction.StartTransaction();
        }


        public void CommitTransaction()
        {
            transaction.CommitTransaction();
        }


        public void RollbackTransaction()
        {
            transaction.RollbackTransaction();
        }

        #endregion


        #region Method Set C: Helpers

        /// <summary>
        /// Successful raises ConnectionRestored on every successful open or execution, not only
        /// after a failure; Failed raises ConnectionBroken; Unavailable raises
        /// ConnectionUnavailable. An event with no subscribers is skipped.
        /// </summary>
        protected static void RecordConnectionStatus(ConnectionStatus status)
        {
            switch (status)
            {
                case ConnectionStatus.Successful:
                    if (ConnectionRestored != null)
                        ConnectionRestored(null, null);
                    break;
                case ConnectionStatus.Failed:
                    if (ConnectionBroken != null)
                        ConnectionBroken(null, null);
                    break;
                case ConnectionStatus.Unavailable:
                    if (ConnectionUnavailable != null)
                        ConnectionUnavailable(null, null);
                    break;
            }
        }

        #endregion


        #region Method Set D: Private execution logics

        /// <summary>
        /// Shared path of ExecuteScript and ExecuteProcedure: builds the command, wraps it in a
        /// provider data adapter and fills a DataSet with one table per result set. The return
        /// parameter is looked up after Fill, so its Value holds what the procedure returned.
        /// Failures are logged, passed to HandleException and rethrown as DataAccessException with
        /// the full script.
        /// </summary>
        private DataSetResult ExecuteDataSet(CommandType type, string script, List<DbParameter> parameters)
        {
            string InsertSql_patten = "^.*?(?=values)";
            LogManager.Logger.Debug("Execute a query script: \n" + Regex.Match(script, InsertSql_patten).Value);
            DataSetResult result = new DataSetResult();
            try
            {
                using (DbCommand command = BuildCommand(type, script, parameters))
                {
                    ClearMessage();

                    using (DbDataAdapter adapter = BuildAdapter(command))
                    {
                        DataSet dataset = new DataSet();
                        // Provide invariant CultureInfo so that such conversion to decimal 
                        // could be successful for string constant like '0.23'.
                        dataset.Locale = System.Globalization.CultureInfo.InvariantCulture;

                        adapter.Fill(dataset);

                        result.Dataset = dataset;

                        // Only the first parameter with ReturnValue direction is kept.
                        DbParameter returnParameter = GetReturnParameter(parameters);
                        if (null != returnParameter)
                        {
                            result.ReturnParameter = returnParameter;
                        }

                        LogManager.Logger.Debug("Execute query script successfully");
                        RecordConnectionStatus(ConnectionStatus.Successful);
                    }
                }


                return result;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Debug("Execute query script failed", ex);
                HandleException(ex);

                throw new DataAccessException("Execute script failed: \n" + script, ex);
            }
            finally
            {
                currentCommand = null;
                AttachMessage(result);
            }
        }


        private DbDataAdapter BuildAdapter(DbCommand command)
        {
            DbDataAdapter adapter = DataAccesserFactory.GetProviderFactory(GetDbServerType()).CreateDataAdapter();
            adapter.SelectCommand = command;
            return adapter;
        }

        /// <summary>
        /// Produces a command bound to this accessor's connection, with the helper's timeout and
        /// the given parameters in list order. The caller's parameter objects themselves are added,
        /// so output and return values can be read from them after execution.
        /// </summary>
        protected DbCommand BuildCommand(CommandType commandType, string commandText, List<DbParameter> parameters)
        {
            DbCommand command = DataAccesserFactory.GetProviderFactory(GetDbServerType()).CreateCommand();
            command.CommandType = commandType;
            // Currently trailing single-line comments in store procedure call 
            // would cause error while adding parameters to the command, 
            // hence we explicitly remove such comments here.
            if (commandType == CommandType.StoredProcedure
                && (commandText.Contains("--") || commandText.Contains("/*")))
            {
                // The comment-trimming helper is picked by
                // DbConnectionHelperFactory.CurrentDatabaseType, not by this accessor's
                // GetDbServerType.
                commandText = DataAccesserFactory.DatabaseHelper().TrimDbScriptComments(commandText);
            }
            command.CommandText = commandText;
            command.Connection = connection;
            command.CommandTimeout = DbConnectionHelperFactory.GetHelper(GetDbServerType()).CommandTimeout;

            // Add parameters.
            if (null != parameters)
            {
                foreach (DbParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
            }

            // Commands built while a transaction is available are enlisted in it, so
            // CommitTransaction and RollbackTransaction cover them.
            if (transaction.Available)
            {
                command.Transaction = transaction.InnerTransaction;
            }

            // Recorded so Cancel can reach the command while it runs.
            currentCommand = command;
            return command;
        }


        /// <summary>
        /// Returns null for a null list or when no parameter has ReturnValue direction.
        /// </summary>
        private static DbParameter GetReturnParameter(List<DbParameter> parameters)
        {
            if (null == parameters) return null;

            foreach (DbParameter parameter in parameters)
            {
                if (ParameterDirection.ReturnValue == parameter.Direction)
                {
                    return parameter;
                }
            }

            return null;
        }


        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the connection first and clears open, so by the time Dispose(true) reaches
        /// DisposeManagedResources the connection field is null and Close has nothing to do.
        /// Repeated calls skip the connection branch, and the disposed flag stops the rest.
        /// </summary>
        public void Dispose()
        {
            if (this.connection != null)
            {
                this.connection.Dispose();
                this.open = false;//set 'open' to false, in case accessing AP uses this object again
                this.connection = null;
            }
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    DisposeManagedResources();
                }

                // Call the appropriate methods to clean up 
                // unmanaged resources here.
                // If disposing is false, 
                // only the following code is executed.
                DisposeUnmanagedResources();

                // Note disposing has been done.
                disposed = true;
            }
        }

        /// <summary>
        /// When reached from Dispose(), the connection has already been disposed and the field set
        /// to null before OnConnectionDisposing runs.
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
            this.OnConnectionDisposing();
            Close();
        }

        protected virtual void DisposeUnmanagedResources()
        {


        }

        /// <summary>
        /// The finalizer runs only the unmanaged cleanup, which is empty in this class; the
        /// connection is not touched on this path.
        /// </summary>
        ~DataAccesser()
        {
            Dispose(false);
        }
        #endregion IDisposable Members

        #region ICancellable Members

        /// <summary>
        /// Returns false when no command is being built or run, and true after asking the current
        /// command to cancel; in both cases the finally block sets Cancelled, and an exception from
        /// DbCommand.Cancel still propagates after that.
        /// </summary>
        public bool Cancel()
        {
            try
            {
                if (null == currentCommand) return false;


                currentCommand.Cancel();
            }
            finally
            {
                cancelled = true;
            }


            return true;
        }

        public bool Cancelled
        {
            get { return cancelled; }
        }

        #endregion

    }

}
