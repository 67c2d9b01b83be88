/*
 * Step that asks the client, through a special event, whether database connections can be closed,
 * then clears the connection pool and switches the company database to single-user mode. The
 * integer the event returns drives everything: it is written to the step's single output parameter
 * if one is declared, and a negative value marks the task cancelled instead of switching. In
 * special mode the sessions that are already open are logged as a warning first. The context's
 * data accesser is created when needed and released after the switch, even if the switch throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.Steps
{
    /// <summary>
    /// Marks this step as belonging only to the B1Update category; see StepBelongTo.Contains.
    /// </summary>
    [StepBelongTo(TaskCategory.B1Update)]
    class SetSingleUserModeStep : InternalStep
    {
        public SetSingleUserModeStep(Task task, StepEntity stepEntity) : base(task, stepEntity)
        {
        }

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            LogManager.Logger.Info("Executing set single user mode step, Name = " + this.Name);

            // Fired before the context type check, so the client is asked even when the step then
            // fails on a wrong context. Zero or above means proceed; a negative value means the
            // user cancelled.
            int ret = this.Task.CallbackHelper.FireSpecialEvent(SpecialEventType.CheckDbConnection);

            DatabaseTaskStepExecutionContext dbContext = context as DatabaseTaskStepExecutionContext;
            // Only a DatabaseTaskStepExecutionContext carries the company, database name and data
            // accesser that this step needs, so any other context type ends the step with
            // StepParameterException.
            if (null == dbContext)
            {
                LogManager.Logger.Warning("Invalid step execution context, DbStepExecutionContext required");
                throw new StepParameterException("Invalid step execution context type, DbStepExecutionContext required");
            }

            // If parameter available, go to this part
            List<StepParameterEntity> parameters = this.Parameters;
            // The event result is exposed only when there is exactly one parameter and it is an
            // output; any other parameter layout is ignored without error.
            if (null != parameters && parameters.Count == 1 && parameters[0].DirectionType == ParaDirectionType.Output)
            {
                ParameterEntity outParameter = this.GetRefParameter(parameters[0]);
                outParameter.Value = ret.ToString();
            }

            // Example: a result of 0 goes on to switch the database, while -1 takes the else
            // branch and cancels the task.
            if (ret >= 0)
            {
                // A short-lived common accesser, built from the company's B1 connection and common
                // DB settings, is used only to clear pooled connections before the switch; the
                // using block disposes it straight away.
                using (DataAccesser da = DataAccesserFactory.CreateCommonDataAccesser(AgentController.Current.GetB1ConnectionEntityByCompany(dbContext.Company), AgentController.Current.GetB1CommonDBEntityByCompany(dbContext.Company)))
                {
                    LogManager.Logger.Info("Clear all connections in pool.");
                    da.ClearConnections();
                }

                LogManager.Logger.Info("Disable DB connection pooling");
                LogManager.Logger.Info("Switching database to single user mode.");

                if (AgentController.Current.InSpecialMode)
                {
                    // In special mode the sessions still open on the company database are listed
                    // so that they can be disconnected by hand. The warning names each session's
                    // application, host, login and status, but nothing here waits for them to
                    // close.
                    IList<DbSessionMemoryEntity> connList = AgentController.Current.GetDbConnections(dbContext.Company);
                    if (connList.Count > 0)
                    {
                        StringBuilder firendlyMsg = new StringBuilder();
                        firendlyMsg.AppendLine("--------------------------------------------------------------------------");
                        firendlyMsg.AppendLine("*********************************---NOTE!!---*****************************");
                        firendlyMsg.AppendLine("**************************************************************************");
                        firendlyMsg.AppendLine("--------------------------------------------------------------------------");
                        firendlyMsg.AppendLine(string.Format("*** There are already {0} connections to the database {1}.", connList.Count, dbContext.DbName));
                        firendlyMsg.AppendLine("*** Disconnect them all so that the corrective task can continue to be executed: ");

                        foreach (DbSessionMemoryEntity conn in connList)
                        {
                            firendlyMsg.Append("\t*** ").Append("Application:").Append("\t").AppendLine(conn.ProgramName);
                            firendlyMsg.Append("\t*** ").Append("Host Name:").Append("\t\t").AppendLine(conn.HostName);
                            firendlyMsg.Append("\t*** ").Append("User Name:").Append("\t\t").AppendLine(conn.LoginUserName);
                            firendlyMsg.Append("\t*** ").Append("Status:").Append("\t\t").AppendLine(conn.Status);
                        }
                       
                        LogManager.Logger.Warning(firendlyMsg);
                    }
                }

                // The context may not hold an accesser yet; one is created here and released in
                // finally, so it is not left held if SetSingleUserMode throws.
                if (null == dbContext.DataAccesser)
                {
                    dbContext.CreateDataAccesser();
                }
                try
                {
                    // The database helper is chosen by the server type of the accesser's
                    // connection, so each database engine applies its own single-user switch.
                    DataAccesserFactory.DatabaseHelper(dbContext.DataAccesser.ConnectionHelper.DbServerType).SetSingleUserMode(dbContext.DataAccesser);
                }
                finally
                {
                    dbContext.ReleaseDataAccesser();
                }

                this.SetResultMessage("Switching database to single user mode.");
            }
            else 
            {
                // Cancellation is recorded on the task rather than thrown. The step still returns
                // a normal result, marked Successful, that carries the cancel message.
                LogManager.Logger.Info("Close all DB connection canceled by user.");
                this.SetResultMessage("SetSingleUser canceled");
                this.Task.Cancelled = true;
            }

            // Wraps whichever result message was set above in the Step element, together with the
            // begin and end times.
            return this.GetExecutionResult();
        }
    }
}
