/*
 * Runs a step's script as a temporary stored procedure on a company database. It picks the HANA or
 * standard script, builds a procedure name unique to the task run and step, and turns the step's
 * '@' parameters into declarations. It then drops any leftover procedure, creates the new one,
 * executes it and finally drops it. Execution results become the step's XML result and return
 * value, and out parameters are copied back to task parameters through SQLStep helpers. The data
 * accesser is registered as the cancel target for the whole drop-create-execute sequence.
 */
using System;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Tasks;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;

namespace BELTARIA.Agent.Service.Business.Steps
{
    /// <summary>
    /// Quick store procedure step class
    /// </summary>
    [StepNotBelongTo(new TaskCategory[] { TaskCategory.GenericHealthCheck, TaskCategory.SpecificHealthCheck, TaskCategory.SQLSimpleTask, TaskCategory.Healing})]
    public class QuickStoreProcedureStep : SQLStep
    {
        public QuickStoreProcedureStep(Task task, StepEntity stepEntity) : base(task,stepEntity)
        {
        }

        /// <summary>
        /// To call this step of type DatabaseTaskExecutionContext is required.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            LogManager.Logger.Info("Executing quick stored procedure step, Name = " + Name);
            try
            {
                // Only a database task step context is accepted; it supplies the database name and
                // the data accesser wrapper.
                DatabaseTaskStepExecutionContext deContext = context as DatabaseTaskStepExecutionContext;
                if (deContext == null)
                {
                    LogManager.Logger.Warning("Invalid step execution context, DbtaskExecutionContext required");
                    throw new StepParameterException("Invalid step execution context type, DbStepExecutionContext required");                    
                }

                using (StepExecutionContextWrapper executionContext = new StepExecutionContextWrapper(deContext))
                {
                    // The script is chosen by server type, then task parameters are substituted
                    // and surrounding whitespace is trimmed, so the BEGIN/END test below sees the
                    // real first and last words.
                    string storedProcedureScript = context.EvaluateContext.ConsolidateParameter(executionContext.DataAccesser.GetDbServerType() == DbServerType.HANA ? StepEntity.HanaScript : StepEntity.Script).Trim();
                    // Fields are not zero-padded, so a month of 3 adds '3', not '03'. The GUID,
                    // step ID and run time down to milliseconds keep the names of different runs
                    // and steps apart.
                    string storedProcedureName = string.Format("RSP_T{0}S{1}_{2}{3}{4}{5}{6}{7}{8}",
                        Task.Guid,
                        StepEntity.ID,
                        Task.InstanceRunTime.Year,
                        Task.InstanceRunTime.Month,
                        Task.InstanceRunTime.Day,
                        Task.InstanceRunTime.Hour,
                        Task.InstanceRunTime.Minute,
                        Task.InstanceRunTime.Second,
                        Task.InstanceRunTime.Millisecond);
                    // Return-value parameters in this list are still passed to execution but are
                    // skipped in the declarations below.
                    List<DbParameter> parameterList = ExtractSPParamterList(executionContext.DataAccesser.GetDbServerType());

                    StringBuilder spParaDeclarationString = new StringBuilder();
                    string spParameterDeclaration = string.Empty;
                    int outputParaNumber = 0;
                    int inputParaNumber = 0;
                    string execParaString = "";
                    foreach (DbParameter spPara in parameterList)
                    {
                        if (spPara.Direction == ParameterDirection.ReturnValue)
                            continue;

                        // A parameter whose declaration string comes back empty is left out of the
                        // declarations and, on HANA, gets no '?' placeholder.
                        string dataTypeString = executionContext.DataAccesser.GetParameterDeclarationString(spPara);
                        if (dataTypeString.Length > 0)
                        {
                            spParaDeclarationString.AppendLine(dataTypeString);
                            if (spPara.Direction == ParameterDirection.Input)
                                inputParaNumber++;
                            else if (spPara.Direction == ParameterDirection.Output || spPara.Direction == ParameterDirection.InputOutput)
                                outputParaNumber++;
                            if (executionContext.DataAccesser.GetDbServerType() == DbServerType.HANA)
                            {
                                // HANA executes the procedure with positional placeholders, one
                                // '?' per declared parameter; for other servers execParaString
                                // stays empty.
                                execParaString += "?,";
                            }
                        }
                    }
                    // Trimming first removes the line break AppendLine added, so the character cut
                    // next is the last character of the final declaration itself.
                    spParameterDeclaration = spParaDeclarationString.ToString().Trim();
                    if (spParameterDeclaration.Length > 0)
                    {
                        spParameterDeclaration = spParameterDeclaration.Substring(0, spParameterDeclaration.Length - 1);
                    }
                    if (execParaString.Length > 0)
                    {
                        // Removes the trailing comma: three declared HANA parameters give '?,?,?,'
                        // and then '?,?,?'.
                        execParaString = execParaString.Substring(0, execParaString.Length - 1);
                    }

                    bool spCreated = false;
                    DataResult result = null;
                    // Built once and used both for the drop before creation and for the cleanup
                    // drop in the finally block.
                    string dropSPString = string.Format(executionContext.DataAccesser.DropSP, deContext.DbName, storedProcedureName);
                    try
                    {
                        // Registered before the first statement so Cancel can reach any of the
                        // drop, create and execute calls.
                        RegisterCancellableTarget(executionContext.DataAccesser);
                        if (executionContext.DataAccesser.NeedToCallDropSP(deContext.DbName,storedProcedureName))
                        {
                            LogManager.Logger.Info("Remove the stored procedure if it exists, stored procedure name = " + storedProcedureName);
                            // The empty using statement disposes the drop result at once; only the
                            // statement's side effects are wanted.
                            using (result = ExecuteSQLStatement(executionContext.DataAccesser, DataAccesser.TechNonQuerySql, dropSPString, null));
                        }

                        LogManager.Logger.Info("Create the stored procedure, stored procedure name = " + storedProcedureName);
                        string createOprNeededSp = "";
                        // A script with BEGIN anywhere and END in its last five characters, such
                        // as 'BEGIN SELECT 1; END', already has its own body block, so the
                        // header-only template is used; a plain 'SELECT 1' goes into the full
                        // CreateSP template.
                        if (storedProcedureScript.ToUpper().Contains("BEGIN") && storedProcedureScript.Substring(storedProcedureScript.Length - 5).Trim().ToUpper().Contains("END"))
                        {
                            createOprNeededSp = executionContext.DataAccesser.CreateSPHeaderOnly;

                        }
                        else
                        {
                            createOprNeededSp = executionContext.DataAccesser.CreateSP;
                        }
                        string createSPString = string.Format(createOprNeededSp, deContext.DbName, storedProcedureName, spParameterDeclaration, storedProcedureScript);
                        using (result = ExecuteSQLStatement(executionContext.DataAccesser, DataAccesser.TechNonQuerySql, createSPString, null));
                        // Set only after creation succeeds, so the finally block drops the
                        // procedure only when this step created it.
                        spCreated = true;

                        LogManager.Logger.Info("Execute the stored procedure, stored procedure name = " + storedProcedureName);
                        string execSPString = string.Format(executionContext.DataAccesser.ExecSP, deContext.DbName, storedProcedureName, execParaString);
                        using (result = ExecuteSQLStatement(executionContext.DataAccesser, DataAccesser.TechStoredProcedure, execSPString, parameterList))
                        {
                            // On HANA, when a generic health check returns no XML and has a single
                            // output parameter, the result XML is built here from that output
                            // value instead.
                            if (executionContext.DataAccesser is BELTARIA.Agent.Common.DataAccessing.Hana.HanaDataAccesser && result.Xml == string.Empty && this.Task.Category == TaskCategory.GenericHealthCheck && parameterList !=null && parameterList.Count ==1 && parameterList[0].Direction == ParameterDirection.Output)
                            {
                                // Hana

                                int returnValue=0;
                                // A value that is not an integer is reported as -1; an output of
                                // '7' gives a Data result containing 7.
                                if (!int.TryParse(parameterList[0].Value.ToString(), out returnValue))
                                {
                                    returnValue = -1;
                                }
                                this.strXmlStepResult = string.Format( @"
<Result Status=""{0}"" Type=""Data"">    
	{1}
</Result>", result.Success?"Successful":"Failed", returnValue);                                

                                context.RuntimeContext.StepReturnValue = string.Format("{0}", returnValue);

                            }
                            else
                            {
                                strXmlStepResult = result.Xml;
                                context.RuntimeContext.StepReturnValue = string.Format("{0}", result.ReturnValue);
                            }


                            // Copies return and out values into the referenced task parameters
                            // while the result is still open.
                            SinkSPReturnValueAndOutParameters(result, parameterList);
                        }
                    }
                    finally
                    {
                        // This drop runs even when execution threw, and the cancel target is
                        // cleared afterwards in every case.
                        if (spCreated)
                        {
                            LogManager.Logger.Info("Remove the stored procedure if it exists, stored procedure name = " + storedProcedureName);
                            using (result = ExecuteSQLStatement(executionContext.DataAccesser, DataAccesser.TechNonQuerySql, dropSPString, null));
                        }
                        UnregisterCancellableTarget();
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
    }
}
