namespace BELTARIA.Agent.Common.Persisting
{
    using System;
    using System.Collections.Generic;
    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.Logging;
    using System.Diagnostics;

    /// <summary>
    /// Session parameter data provider, responsible for operations
    /// on the SessionParameter table.
    /// </summary>
    public class SessionParamterProvider : EntityProvider<SessionParameterEntity>
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="dataAccesser">Data accesser object.</param>
        protected internal SessionParamterProvider(BELTARIA.Agent.Common.DataAccessing.DataAccesser dataAccesser)
            : base(dataAccesser)
        {
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public SessionParamterProvider()
        {
        }

        /// <summary>
        /// Uses the given transaction, so reads run inside it.
        /// </summary>
        public SessionParamterProvider(PersistTransaction transaction) : base(transaction) { }

        /// <summary>
        /// Some parameter is stored in Task while the update operation happens in Session (history)
        /// This function is used to get the Session parameter by name.
        /// </summary>
        /// <param name="sessionID">The ID of the session.</param>
        /// <param name="parameterName">The name of the parameter.</param>
        /// <returns>The session parameter or null.</returns>
        public SessionParameterEntity GetByParameterName(int sessionID, string parameterName)
        {
            //Get session
            TaskSessionEntity sessionInstance;
            // A task parameter is looked up in three steps: session, then its task by GUID, then
            // the parameter by name. Each step returns null if its row is missing.
            using (TaskSessionProvider sessionProvider = new TaskSessionProvider(DataAccesser))
            {
                sessionInstance = sessionProvider.GetEntity(sessionID);
            }

            if (sessionInstance == null)
            {
                // The session ID goes only to the debug log, while the error log gets a generic
                // message.
                LogManager.Logger.Debug(string.Format("Failed to get session instance, Session ID: {0}", sessionID));
                LogManager.Logger.Error("Session instance retrieval failed.");
                return null;
            }

            //Get Task
            TaskEntity taskInstance;
            // GetByGuid throws a PersistException when the session's TaskGuid is null or empty, so
            // that case does not return null here.
            using (TaskProvider taskProvider = new TaskProvider(DataAccesser))
                taskInstance = taskProvider.GetByGuid(sessionInstance.TaskGuid);

            if (taskInstance == null)
            {
                LogManager.Logger.Error(string.Format("Failed to get task, GUID: {0}", sessionInstance.TaskGuid));
                return null;
            }

            //Get parameter
            ParameterEntity paramInstance;
            using (EntityProvider<ParameterEntity> parameterProvider = new EntityProvider<ParameterEntity>(DataAccesser))
                paramInstance = parameterProvider.GetEntity(string.Format("WHERE \"TaskID\" = {0} AND \"Name\"= '{1}'", taskInstance.ID, EscapeLiteral(parameterName)));

            if (paramInstance == null)
            {
                LogManager.Logger.Error(string.Format("Failed to get parameter, Task:{0}({1}), Parameter {2}",
                                                    taskInstance.Name, taskInstance.Guid, parameterName));
                return null;
            }

            //Get session parameter
            return GetEntity(string.Format("WHERE \"SessionID\" = {0} AND \"ParameterID\" = {1}",
                                            sessionInstance.ID, paramInstance.ID));

        }

        /// <summary>
        /// Retrieves all session parameter by session ID
        /// </summary>
        /// <param name="sessionID">The ID of the session</param>
        /// <returns>All matching session parameters.</returns>
        public List<SessionParameterEntity> GetBySessionID(int sessionID)
        {
            // Returns the list from GetEntities as it is.
            return GetEntities(string.Format("WHERE \"SessionID\" = {0}", sessionID));
        }

        /// <summary>
        /// Doubles single quotes so the parameter name can be placed inside a quoted SQL literal. A
        /// null value stays null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
