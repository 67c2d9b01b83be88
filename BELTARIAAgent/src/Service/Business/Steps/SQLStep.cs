using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.DataAccessing.Hana;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.Steps
{
    /// <summary>
    /// SQL step class
    /// </summary>
    [StepNotBelongTo(new TaskCategory[] { TaskCategory.GenericHealthCheck, TaskCategory.SpecificHealthCheck, TaskCategory.SQLSimpleTask })]
    public class SQLStep : Step
    {
        // Holds the data accesser that Cancel forwards to; null means no statement is registered
        // for cancelling.
        private ICancellable cancellableTarget = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public SQLStep(Task task, StepEntity stepEntity) : base(task, stepEntity)
        {
        }

        /// <summary>
        /// Extract the SQL parameters
        /// </summary>
        /// <returns>Parameters list</returns>
        protected List<DbParameter> ExtractSPParamterList(DbServerType dbServerType)
        {
            // Returns an empty list, never null, when the step has no parameters.
            List<DbParameter> paraList = new List<DbParameter>();

            List<StepParameterEntity> spParas = Parameters;
            if (spParas != null && 0 < spParas.Count)
            {
                foreach (StepParameterEntity parameter in spParas)
                {
                    // Only parameters whose Reference starts with '@' become database parameters,
                    // and the Reference is used unchanged as the parameter name.
                    if (!parameter.Reference.StartsWith("@"))
                        continue;
                    ParameterEntity refPara = GetRefParameter(parameter);
                    // A referenced task parameter that cannot be found stops the whole extraction
                    // with an exception.
                    if (refPara == null)
                    {
                        throw new Exception("missing task parameter");
                    }
                    // The provider factory for the server type creates the parameter, so its
                    // concrete class matches the target server.
                    DbParameter dbPara = DataAccesserFactory.GetProviderFactory(dbServerType).CreateParameter();
                    dbPara.ParameterName = parameter.Reference;
                    dbPara.Direction = DataAccesser.StepParaDirection2DbParaDirection(parameter.DirectionType);
                    dbPara.DbType = DataAccesser.ParaType2DbType(refPara.Type);
                    dbPara.Value = refPara.Value;
                    // Input string size is set to the current value length; output strings use
                    // the unlimited size.
                    if (refPara.Type == ParameterType.String)
                        dbPara.Size = dbPara.Direction == ParameterDirection.Input ? (refPara.Value ?? string.Empty).Length : -1;
                    // HANA receives return values as output parameters, so the direction is
                    // switched after sizing; SinkSPReturnValueAndOutParameters then handles it as
                    // an out parameter.
                    if (dbPara.Direction == ParameterDirection.ReturnValue && dbServerType == DbServerType.HANA)
                        dbPara.Direction = ParameterDirection.Output;
                    paraList.Add(dbPara);
                }
            }
            return paraList;
        }

        /// <summary>
        /// Execute SQL statement.
        /// </summary>
        /// <param name="dao">Data accesser</param>
        /// <param name="techType">SQL technical type</param>
        /// <param name="sql">SQL statement</param>
        /// <param name="dbParams">Parameter list</param>
        protected DataResult ExecuteSQLStatement(DataAccesser dao, string techType, string sql, List<DbParameter> dbParams)
        {
            DataResult result = dao.Execute(techType, sql, dbParams);
            // The flag passed to FetchData is true only for generic health check tasks.
            result.FetchData(Task.Category == TaskCategory.GenericHealthCheck);

            ////添加todo事件出发
            string todoPattern = @"(?<=TODO\[{3}).*(?=\]{3})";
            var r = new Regex(todoPattern);
            var matches = r.Matches(result.Message);
            foreach (var m in matches)
            {
                var todoInfo = m.ToString();
                LogManager.Logger.Info("Fire TODO event:" + todoInfo);
                // One event is fired per match, tagged with the task name.
                Task.CallbackHelper.FireSqlNotifyingEvent(SqlNotificationEventType.Todo, todoInfo, Task.Name);
            }
            // Set after each statement, so the property holds the count from the most recent
            // statement this method ran for the task.
            this.Task.SetTaskRuntimeProperty(TaskRuntimeProperty.this_last_selected_row_count, ParameterType.Int, result.SelectedRowCount);

            return result;
        }

        /// <summary>
        /// Sink return value and out parameters
        /// </summary>
        /// <param name="result">Execution result</param>
        /// <param name="dbParams">parameters</param>
        protected void SinkSPReturnValueAndOutParameters(DataResult result, List<DbParameter> dbParams)
        {
            // Without a parameter list, as for non-procedure tech types, nothing is written back.
            if (dbParams == null)
                return;

            int returnValue = result.ReturnValue;
            List<ParameterEntity> modifiedParameters = new List<ParameterEntity>();
            foreach (DbParameter spPara in dbParams)
            {
                // Matched by the DbParameter name, which ExtractSPParamterList took from the step
                // parameter's '@' reference; parameters with no matching task parameter are
                // skipped.
                ParameterEntity taskPara = GetRefParameter(spPara.ParameterName);
                if (taskPara == null)
                    continue;
                // Input parameters fall through both branches and are left unchanged.
                if (spPara.Direction.Equals(ParameterDirection.ReturnValue))
                {
                    taskPara.Value = returnValue.ToString();
                    modifiedParameters.Add(taskPara);
                }
                else if (spPara.Direction.Equals(ParameterDirection.InputOutput) || spPara.Direction.Equals(ParameterDirection.Output))
                {
                    taskPara.Value = spPara.Value.ToString();
                    modifiedParameters.Add(taskPara);
                }
            }

            // In special mode the new values stay on the in-memory task parameters and are not
            // persisted.
            if (AgentController.Current.InSpecialMode)
                return;

            // Only the parameters changed above are saved, each through one shared provider.
            using (EntityProvider<ParameterEntity> provider = new EntityProvider<ParameterEntity>())
            {
                foreach (ParameterEntity taskPara in modifiedParameters)
                {
                    provider.Save(taskPara, false);
                }
            }
        }

        /// <summary>
        /// Execute this step of type DatabaseExecutionContext required
        /// </summary>
        /// <param name="context">Step execution context</param>
        /// <returns></returns>
        protected override StepExecutionResult Execute(StepExecutionContext context)
        {                                   
            bool spCreated = false;
            // The 'E' before the run time keeps this name distinct from the one
            // QuickStoreProcedureStep builds from the same GUID, step ID and run time.
            string storedProcedureName = string.Format("RSP_T{0}S{1}E_{2}{3}{4}{5}{6}{7}{8}",
                Task.Guid,
                StepEntity.ID,
                Task.InstanceRunTime.Year,
                Task.InstanceRunTime.Month,
                Task.InstanceRunTime.Day,
                Task.InstanceRunTime.Hour,
                Task.InstanceRunTime.Minute,
                Task.InstanceRunTime.Second,
                Task.InstanceRunTime.Millisecond);
            try
            {
                bool isRSPDatabase = IsRSPStep;
                DatabaseTaskStepExecutionContext deContext = context as DatabaseTaskStepExecutionContext;
                // An RSP step may run with any context type; other steps need a database context.
                if (deContext == null && !isRSPDatabase)
                {
                    throw new StepParameterException("Invalid step execution context type, DbStepExecutionContext needed");
                }

                // RSP steps use the server type of the agent's own connection config, while others
                // use the connection for the context's company.
                DbServerType dbServerType = isRSPDatabase ? AgentController.Current.DbConnectionConfig.Type : AgentController.Current.GetB1ConnectionEntityByCompany(deContext.Company).DbServerType;

                string storeProcedureScript = string.Empty;
                storeProcedureScript = context.EvaluateContext.ConsolidateParameter(dbServerType == DbServerType.HANA ? StepEntity.HanaScript : StepEntity.Script);
                
                if (isRSPDatabase)
                {//Task needs to be executed in RSP database
                    // The context is replaced by one with no company, which later makes
                    // databaseName the RSP database name.
                    deContext = new DatabaseTaskStepExecutionContext(context.EvaluateContext, null);
                    // A leading 'USE RSP' is stripped case-insensitively, so 'use rsp SELECT 1'
                    // becomes ' SELECT 1'.
                    if (storeProcedureScript.StartsWith("USE RSP", StringComparison.OrdinalIgnoreCase))
                    {
                        storeProcedureScript = storeProcedureScript.Substring("USE RSP".Length);
                    }
                }

                // An empty script after substitution runs nothing, and the step still returns its
                // execution result.
                if (storeProcedureScript != string.Empty)
                {
                    List<DbParameter> parameterList = null;
                    // Only the stored-procedure tech type gets parameters; every other type
                    // executes with a null list, so nothing is written back afterwards.
                    switch (TechType)
                    {
                        case DataAccesser.TechStoredProcedure:
                            parameterList = ExtractSPParamterList(dbServerType);
                            break;
                        default:
                            break;
                    }
                                        
                    using (StepExecutionContextWrapper executionContext = new StepExecutionContextWrapper(deContext))
                    {
                        RegisterCancellableTarget(executionContext.DataAccesser);

                        // Direct execution passes the step's own tech type, while the fallback
                        // below always executes as a stored procedure.
                        if (executionContext.DataAccesser.MultipleStatementsSupported || this.IsHANABuiltinProcedure)
                        {
                            using (DataResult result = ExecuteSQLStatement(executionContext.DataAccesser, TechType, storeProcedureScript, parameterList))
                            {
                                // The target is cleared as soon as the statement returns, before
                                // the results are processed.
                                UnregisterCancellableTarget();
                                strXmlStepResult = result.Xml;

                                if (TechType == DataAccesser.TechStoredProcedure)
                                {
                                    SinkSPReturnValueAndOutParameters(result, parameterList);
                                }
                            }
                        }
                        else
                        {
                            // With no company, which is the RSP case, the temporary procedure is
                            // created in the RSP database.
                            string databaseName = deContext.Company == null ? DatabaseHelper.RSPDatabaseName : deContext.Company.DbName;
                            try
                            {

                                #region 20100908 MSSQL的注入不支持异常处理，修改代码的时候发现这里少个";", 这个;不可少

                                //-------20100908注入不支持异常处理
                                if (!(storeProcedureScript.Trim().LastIndexOf(";") == storeProcedureScript.Trim().Length - 1))
                                {
                                    // The semicolon goes after the untrimmed script, so 'SELECT 1
                                    // ' becomes 'SELECT 1 ;'.
                                    storeProcedureScript = storeProcedureScript + ";";
                                }

                                #endregion

                                LogManager.Logger.Info("Create the stored procedure, stored procedure name = " + storedProcedureName);
                                // CreateQuerySP is given only the database, name and script, so no
                                // parameter declarations are passed into the created procedure.
                                string createSPString = string.Format(executionContext.DataAccesser.CreateQuerySP, databaseName, storedProcedureName, storeProcedureScript);
                                using (DataResult result = ExecuteSQLStatement(executionContext.DataAccesser, DataAccesser.TechNonQuerySql, createSPString, null))
                                { }
                                // Marked after creation so that a failed create leaves nothing for
                                // the finally block to drop.
                                spCreated = true;

                                LogManager.Logger.Info("Execute the stored procedure, stored procedure name = " + storedProcedureName);
                                string execSPString = string.Format(executionContext.DataAccesser.ExecuteQuerySP, databaseName, storedProcedureName);
                                using (DataResult result = ExecuteSQLStatement(executionContext.DataAccesser, DataAccesser.TechStoredProcedure, execSPString, parameterList))
                                {
                                    UnregisterCancellableTarget();
                                    strXmlStepResult = result.Xml;

                                    if (TechType == DataAccesser.TechStoredProcedure)
                                    {
                                        SinkSPReturnValueAndOutParameters(result, parameterList);
                                    }

                                }
                            }
                            finally
                            {
                                if (spCreated)
                                {
                                    string dropSPString = string.Format(executionContext.DataAccesser.DropSP, databaseName, storedProcedureName);
                                    LogManager.Logger.Info("Remove the stored procedure, stored procedure name = " + storedProcedureName);
                                    using (DataResult result = executionContext.DataAccesser.Execute(DataAccesser.TechNonQuerySql, dropSPString, null))
                                    { }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Error execute SQL step! Step: {0}", Name));
                SetResultMessage(ex);
                throw;
            }
            return GetExecutionResult();
        }

        public override bool Cancel()
        {
            // Nothing registered means nothing to cancel, which is reported as false.
            if (cancellableTarget == null)
                return false;

            return cancellableTarget.Cancel();
        }

        /// <summary>
        /// Register cancellable object
        /// </summary>
        /// <param name="target">Cancellable object </param>
        protected void RegisterCancellableTarget(ICancellable target)
        {
            // Only one target is kept; registering again replaces the previous one.
            cancellableTarget = target;
        }

        /// <summary>
        /// Unregister cancellable object
        /// </summary>
        protected void UnregisterCancellableTarget()
        {
            cancellableTarget = null;
        }        
    }    
}
