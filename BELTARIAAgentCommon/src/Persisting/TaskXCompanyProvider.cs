using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.ORMapping;
using BELTARIA.Agent.Common.Utilities;
using System.Collections.Generic;
using System.Data;

namespace BELTARIA.Agent.Common.Persisting
{
	/// <summary>
	/// Task class supports 3 levels (task->company->agent)
	/// This provider contains algorithm to determine the correct entity to read/save
	/// while dealing with 2 TaskX levels
	/// </summary>
	public class TaskXCompanyProvider : EntityProvider<TaskXCompanyEntity>
	{
		internal protected TaskXCompanyProvider(DataAccesser dataAccesser) : base(dataAccesser) { }

		public TaskXCompanyProvider() { }

		public TaskXCompanyProvider(PersistTransaction transaction) : base(transaction) { }

		/// <summary>
		/// Turns an insert into an update when a row already exists for the same task and level.
		/// This keeps one row per task and SystemNumber.
		/// </summary>
		protected override SaveEntityOperation CalculateSaveEntityOperation(TaskXCompanyEntity entity)
		{
			// specific entity already saved?
			var op = base.CalculateSaveEntityOperation(entity);
			if (op == SaveEntityOperation.Update) return op;

			// check based on SN, if it's agent level or company level

			// obtain the SN for agent level x, all agent levels Xs use the same SN
			string agentSN = string.Empty;
			var mapper = new MapHelper();
			// The NullValue declared on SystemNumber marks the agent-level row. Without that
			// attribute the empty string is used.
			var nullValueSN = mapper.GetNullValueAttribute(entity.GetType(), "SystemNumber");
			if (null != nullValueSN)
				agentSN = (string)nullValueSN.NullValue;

			TaskXCompanyEntity existingX = null;
			if (entity.SystemNumber == agentSN) // agent level
				existingX = GetAgentLevelTaskX(entity.TaskID, false);
			else
				existingX = GetCompanyLevelTaskX(entity.TaskID, entity.SystemNumber, false);

			if (existingX != null) // need to update
			{
				// Takes over the existing row's ID so the save overwrites it instead of adding a
				// duplicate.
				entity.ID = existingX.ID;
				return SaveEntityOperation.Update;
			}
			// otherwise (add new record)
			return SaveEntityOperation.Insert;
		}

		/// <summary>
		/// gets company level Task X for a specific company
		/// null if not found
		/// includes generic Task X (company generic Task X, which is applied to all companies)
		/// </summary>
		/// <param name="task"></param>
		/// <param name="systemNumber"></param>
		public TaskXCompanyEntity GetCompanyLevelTaskX(TaskEntity task, string systemNumber, bool includeGeneric)
		{
			if (task == null || systemNumber == null)
				return null;

			return GetCompanyLevelTaskX(task.ID, systemNumber, includeGeneric);
		}

		/// <summary>
		/// gets the agent level Custom field for a specific task
		/// null if not found
		/// </summary>
		/// <param name="task"></param>
		public TaskXCompanyEntity GetAgentLevelTaskX(TaskEntity task, bool includeGeneric)
		{
			if (task == null)
				return null;

			return GetAgentLevelTaskX(task.ID, includeGeneric);
		}

		/// <summary>
		/// Removes all Task X entities at the agent level only (does not include company desk level
		/// and/or generic company entities)
		/// </summary>
		public void ResetAgentLevelX()
		{
			// Agent-level rows are the ones with an empty SystemNumber. Company rows and the "*"
			// generic rows are left alone.
			DeleteXList(GetEntities(string.Format("WHERE \"SystemNumber\"=''")));
		}

		/// <summary>
		/// Removes all task X entities for a specific company
		/// </summary>
		/// <param name="company"></param>
		public void ResetCompanyLevelX(CompanyEntity company)
		{
			if (company == null)
				return;
			// The N prefix makes the literal Unicode so non-ASCII system numbers still match.
			DeleteXList(GetEntities(string.Format("WHERE \"SystemNumber\" = N'{0}'", EscapeSqlString(company.SystemNumber))));
		}

		/// <summary>
		/// Removes all task X entities for a task (both agent and company level)
		/// </summary>
		public void ResetTaskLevelX(TaskEntity task)
		{
			if (task == null)
				return;
			DeleteXList(GetEntities(string.Format("WHERE \"TaskID\" = {0}", task.ID)));
		}

		/// <summary>
		/// Only the row for this exact company is removed. The "*" generic row is kept because
		/// includeGeneric is false.
		/// </summary>
		public void ResetCompanyLevelTaskX(TaskEntity task, string systemNumber)
		{
			if (task == null)
				return;

			// try assuming there is specific company TaskX
			TaskXCompanyEntity existing = GetCompanyLevelTaskX(task.ID, systemNumber, false);
			if (existing != null)
			{
				Delete(existing);
			}
		}

		public void ResetAgentLevelTaskX(TaskEntity task)
		{
			if (task == null)
				return;

			// try assuming there is specific agent level TaskX
			TaskXCompanyEntity existing = GetAgentLevelTaskX(task.ID, false);
			if (existing != null)
			{
				Delete(existing);
			}
		}

		/// <summary>
		/// Delete all entities in the input list
		/// </summary>
		/// <param name="list"></param>
		private void DeleteXList(IList<TaskXCompanyEntity> list)
		{
			// A null list is ignored; each entity is deleted one at a time.
			if (list == null) return;
			foreach (TaskXCompanyEntity x in list)
			{
				Delete(x);
			}
		}
		/// <summary>
		/// gets the company level Task X entity for a specific company
		/// </summary>
		/// <param name="taskID"></param>
		/// <param name="systemNumber"></param>
		/// <returns></returns>
		private TaskXCompanyEntity GetCompanyLevelTaskX(int taskID, string systemNumber, bool includeGeneric)
		{
			string where;
			// With includeGeneric, the "*" row that applies to all companies also matches.
			// The company's own row is tried first, so the "*" row is used only when it is missing.
			if (includeGeneric)
			{
				TaskXCompanyEntity specific = GetCompanyLevelTaskX(taskID, systemNumber, false);
				if (specific != null) return specific;
				where = string.Format("WHERE \"TaskID\"={0} AND (\"SystemNumber\"=N'{1}' OR \"SystemNumber\"=N'{2}')",
					taskID, EscapeSqlString(systemNumber), "*");
			}
			else
			{
				where = string.Format("WHERE \"TaskID\"={0} AND \"SystemNumber\"=N'{1}'",
					taskID, EscapeSqlString(systemNumber));
			}
			return GetEntity(where);
		}

		/// <summary>
		/// gets the agent level Custom entity for the object 
		/// </summary>
		/// <param name="taskID"></param>
		/// <returns></returns>
		private TaskXCompanyEntity GetAgentLevelTaskX(int taskID, bool includeGeneric)
		{
			string where;
			// With includeGeneric, the agent row ('') or the generic "*" row can match.
			if (includeGeneric)
			{
				TaskXCompanyEntity specific = GetAgentLevelTaskX(taskID, false);
				if (specific != null) return specific;
				where = string.Format("WHERE \"TaskID\"={0} AND (\"SystemNumber\"='' OR \"SystemNumber\"=N'{1}')",
					taskID, "*");
			}
			else
			{
				where = string.Format("WHERE \"TaskID\"={0} AND \"SystemNumber\"=''", taskID);
			}
			return GetEntity(where);
		}

		/// <summary>
		/// Get the Task X for both agent desk and company desk level
		/// </summary>
		/// <param name="taskID"></param>
		/// <returns></returns>
		public List<TaskXCompanyEntity> GetTaskXs(int taskID)
		{
			return GetEntities(string.Format("WHERE \"TaskID\"={0}", taskID));
		}

		/// <summary>
		/// Get the Task X for the company desk level
		/// </summary>
		/// <param name="systemNumber"></param>
		/// <returns></returns>
		public IList<TaskXCompanyEntity> GetTaskXs(string systemNumber)
		{
			string sqlStatement = string.Format("WHERE \"SystemNumber\"=N'{0}'", EscapeSqlString(systemNumber));
			return GetEntities(sqlStatement);
		}

		/// <summary>
		/// Get all the SystemNumber for both agent desk and company desk level
		/// </summary>
		/// <param name="taskID"></param>
		/// <returns></returns>
		public List<string> GetSystemNumberTaskX(int taskID)
		{
			// Reads only the SystemNumber column straight from the TaskXCompany table, without
			// mapping whole entities.
			string sqlStatement = string.Format("select \"SystemNumber\" from \"TaskXCompany\" WHERE \"TaskID\" = {0}", taskID);
			using (QueryDataResult qdr = DataAccesser.ExecuteQueryScript(sqlStatement))
			{
				List<string> SnList = new List<string>();
				// Disposing the reader and the query result frees the connection resources even if
				// reading throws.
				using (IDataReader reader = qdr.Reader)
				{
					while (reader.Read())
					{
						SnList.Add((reader["SystemNumber"].ToString()));
					}
				}
				return SnList;
			}
		}

		private static string EscapeSqlString(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
