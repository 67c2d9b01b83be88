
/*
 * Backs up a company database during update tasks. It runs a transaction-log backup when the
 * task's this_full_backup runtime property parses to false, and a full backup otherwise. Execute
 * requires a database context and skips the whole step in special mode when backup and restore
 * steps are ignored. It opens a wrapper whose data accesser is registered as the cancellable
 * target until the finally block. The result message names the database and backup path, and for
 * MSSQL it adds timing and size from the backup statistics. Any exception fires BackupFailed,
 * becomes the result message and is rethrown; a successful full backup fires FullBackupSucceed.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.B1;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Services;
using System;
using System.IO;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Services.DataContracts;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.DataAccessing;

namespace BELTARIA.Agent.Service.Business.Steps
{
	[StepBelongTo(TaskCategory.RSPUpdate, TaskCategory.B1Update)]
	internal class DBBackUpStep : SQLStep
    {
		public DBBackUpStep(BELTARIA.Agent.Service.Business.Tasks.Task task, StepEntity stepEntity)
			: base(task, stepEntity)
		{
		}

		protected override StepExecutionResult Execute(StepExecutionContext context)
		{
			DatabaseTaskStepExecutionContext dbContext = context as DatabaseTaskStepExecutionContext;
			if (dbContext == null)
			{
				LogManager.Logger.Warning("Invalid step execution context, DbStepExecutionContext required");
				throw new ApplicationException("Invalid step execution context type, DbStepExecutionContext needed");
			}

			if (AgentController.Current.InSpecialMode && AgentController.Current.IgnoreBackupRestoreStepsInSpecialMode)
			{
				this.SetResultMessage("Task is executed under SPECIAL mode with \" IgnoreBackupRestoreSteps\" on, ignore database backup step.");
				return GetExecutionResult();
			}

			try
			{
				LogManager.Logger.Info("Check backup file existence for DB " + dbContext.DbName);

				// The wrapper is disposed when the block ends, while the cancellable target is
				// unregistered in finally even after a failure.
				using (StepExecutionContextWrapper wrapper = new StepExecutionContextWrapper(dbContext))
				{
					RegisterCancellableTarget(wrapper.DataAccesser);
					CompanyEntity company = dbContext.Company;
					if (company == null)
						throw new StepParameterException("Invalid company.");
					string backupPath = null;
					// A false return becomes an exception, so it also reaches the catch below and
					// fires BackupFailed.
					if (!DoBackup(wrapper.DataAccesser, company, out backupPath))
						throw new ApplicationException("Database backup failed for DB " + dbContext.DbName);
					string strResultMessage = string.Format("{0} to backup.\r\nDatabase Name:{1}\r\nBackup Path:  {2}",
													   "Successful", dbContext.DbName, backupPath);

					if(wrapper.DataAccesser.ConnectionHelper.DbServerType == DbServerType.MSSQL)
					{
						DbBackupInfo lastDbBackupInfo = null;

						DbBackupInfoList backupInfoList = DatabaseManagerFactory.CurrentByCompany(dbContext.Company).GetDbBackupStatistic(dbContext.Company);
						if (backupInfoList != null && backupInfoList.Count > 0)
						{
							// Only the first entry of the statistics list is used for the timing
							// and size details.
							lastDbBackupInfo = backupInfoList[0];
						}
						if (lastDbBackupInfo != null)
						{
							// These placeholders are filled by the second string.Format; the first
							// one already consumed {0} to {2}.
							strResultMessage += "\r\nBegin At:     {0}\r\nEnd At:       {1}\r\nBackup Size:  {2}M Bytes";

							strResultMessage = string.Format(strResultMessage,
														   lastDbBackupInfo.StartDate, lastDbBackupInfo.FinishDate, lastDbBackupInfo.BackupSize);
						}
						else
						{
							// With no statistics available, the message is rewritten to "Failed"
							// even though DoBackup returned true and no exception is thrown.
							strResultMessage = string.Format("{0} to backup.\r\nDatabase Name:{1}\r\nBackup Path:  {2}",
														  "Failed", dbContext.DbName, backupPath);
						}
					}

					this.SetResultMessage(strResultMessage);
				}
			}
			catch (Exception e)
			{
				Task.CallbackHelper.FireSpecialEvent(SpecialEventType.BackupFailed);
				LogManager.Logger.Error("database backup execution failed", e);
				this.SetResultMessage(e);
				throw;
			}
			finally
			{
                UnregisterCancellableTarget();
			}
			return this.GetExecutionResult();
		}
        private bool DoBackup(DataAccesser dao, CompanyEntity company, out string strBackupPath)
        {
            // The step takes no parameters of its own; the error names the first parameter's value
            // and name.
            if (Parameters.Count > 0)
            {
                var parm = GetRefParameter(Parameters[0]);
                throw new StepParameterException(string.Format("Invalid value {0} for parameter {1}", 
                    parm.Value, parm.Name));
            }

            var param = GetRefParameter(TaskRuntimeProperty.this_full_backup.ToString());
            bool fb;
            // "False" selects the log backup, while "True", a missing property or an unparseable
            // value such as "x" all fall through to a full backup.
            if (param != null && bool.TryParse(param.Value, out fb) && !fb)
            {
				LogManager.Logger.Info("seqNum != 0, run transaction log backup");
				return DatabaseManagerFactory.CurrentByCompany(company).TransactionLogBackup(dao, company, out strBackupPath);
            }
            else
            {

				LogManager.Logger.Info("seqNum = 0, run full backup");

				var result = DatabaseManagerFactory.CurrentByCompany(company).FullBackup(dao, company, out strBackupPath);

				// Only a successful full backup fires FullBackupSucceed; a log backup never does.
				if (result) FireEventsAfterBackupSucceded();

				return result;
            }
        }

        private void FireEventsAfterBackupSucceded()
        {
            Task.CallbackHelper.FireSpecialEvent(SpecialEventType.FullBackupSucceed);
        }
    }
}
