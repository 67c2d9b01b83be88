/*
 * Looks up task sessions by session key, task ID or task GUID, newest first, and can keep only the
 * sessions older than a given number of days. Lookups by task ID first go through a ResultProvider
 * or TaskProvider built on this provider's own DataAccesser, then query sessions by result ID or
 * task GUID.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Common.Persisting
{
	public class TaskSessionProvider : EntityProvider<TaskSessionEntity>
	{
		internal protected TaskSessionProvider(DataAccesser dataAccesser) : base(dataAccesser) { }

		public TaskSessionProvider() { }

		public TaskSessionProvider(PersistTransaction transaction) : base(transaction) { }

		public TaskSessionEntity GetSessionByKey(string sessionKey)
		{
			return GetEntity(string.Format("WHERE \"SessionKey\"= '{0}'", EscapeSqlString(sessionKey)));
		}

		public TaskSessionEntity GetSessionByTaskID(int taskID)
		{
			ResultEntity lastResult; 
			// The result provider shares this DataAccesser and is disposed before the session
			// query runs; a missing result or an ID below 1 yields null.
			using (var resultProv = new ResultProvider (DataAccesser))
            {
				lastResult = resultProv.GetLatestResultByTaskID(taskID);
				if (lastResult == null || lastResult.ID < 1) return null;
            }
			return GetEntity(string.Format("WHERE \"ResultID\" = {0} ORDER BY \"CreateTime\" DESC", lastResult.ID));
		}

		public TaskSessionEntity GetSessionByTaskGuid(string taskGuid)
		{
			// A count of 0 skips trimming, and the descending CreateTime order makes the first
			// item the newest session.
			var sessions = GetLatestSessions(taskGuid, 0);
			if (sessions == null || sessions.Count < 1) return null;
			return sessions[0];
		}

		public List<TaskSessionEntity> GetLatestSessions(int taskID, int count)
		{
			TaskEntity task;
			using (var taskProv = new TaskProvider(DataAccesser))
            {
				task = taskProv.GetEntity(taskID);
				if (task == null) return null;
            }
			return GetLatestSessions(task.Guid, count);
		}

		public List<TaskSessionEntity> GetLatestSessions(string taskGuid, int count)
		{
			var list = GetEntities(string.Format ("WHERE \"TaskGuid\" = '{0}' ORDER BY \"CreateTime\" DESC", EscapeSqlString(taskGuid)));
			// A zero or negative count returns every session; otherwise the oldest are trimmed
			// from the end, e.g. 5 sessions with count 2 keep the two newest.
			if (count <= 0) return list;
			while (list.Count > count)
				list.RemoveAt(list.Count - 1);
			return list;
		}

		public List<TaskSessionEntity> GetSessionsBeforeDays(int taskID, int days)
		{
			var sessions = GetLatestSessions(taskID, 0);
			FilterSessionBeforeDays(days, sessions);
			return sessions;
		}

		public List<TaskSessionEntity> GetSessionsBeforeDays(string taskGuid, int days)
		{
			var sessions = GetLatestSessions(taskGuid, 0);
			FilterSessionBeforeDays(days, sessions);
			return sessions;
		}

		private static void FilterSessionBeforeDays(int days, List<TaskSessionEntity> list)
		{
			if (list == null || list.Count < 1 || days <= 0) return;
			var fromDate = DateTime.Today.AddDays(-days);
			// Keeps only sessions created before midnight today minus the given days; with days 7,
			// a session from 3 days ago is removed and one from 10 days ago stays. Walking
			// backwards keeps RemoveAt from shifting items not yet visited.
			for (var index = list.Count - 1; index >= 0; index--)
			{
				if (list[index].CreateTime >= fromDate)
					list.RemoveAt(index);
			}
		}

		private static string EscapeSqlString(string value)
		{
			// Doubles single quotes so the value stays inside its quoted SQL literal; null passes
			// through unchanged.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
