/*
 * Stores web sessions: it saves a session entity, refreshes the last activity time of the session
 * matching an id and user name, and removes every session of a user. The update looks the row up
 * with bound parameters and saves the changed entity back. Deletion loads all matching rows first
 * and deletes them one at a time.
 */
namespace SeldeRex.Persisting
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using BELTARIA.Agent.Common.Persisting;
    using SeldeRex.Entities;

    public class SessionProvider : EntityProvider<SessionEntity>
    {
        public bool Save(SessionEntity entity)
        {
            if (entity == null)
            {
                throw new PersistException("Invalid Session entity");
            }

            return this.Save(entity, false);
        }

        public bool UpdateLastActivityTime(string sessionId, string username, DateTime lastActivityTime)
        {
            List<DbParameter> paraList = new List<DbParameter>();
            string condition = "WHERE \"SessionId\" =" + this.GetParamName("SessionId") + " AND \"Username\" =" + this.GetParamName("Username");

            paraList.Add(this.CreateDbParameter(this.GetParamName("SessionId"), sessionId));
            paraList.Add(this.CreateDbParameter(this.GetParamName("Username"), username));
            SessionEntity entity = this.GetEntity(condition, paraList);

            if (entity == null)
            {
                // No session with that id and user name raises an error instead of creating a new
                // row.
                throw new PersistException("Invalid Session object");
            }

            entity.LastActivityTime = lastActivityTime;
            return this.Save(entity, false);
        }

        public void DeleteSession(string username)
        {
            // The user name is placed straight into the SQL text, so single quotes are doubled;
            // for example, O'Neil becomes O''Neil. A null name becomes empty and matches only
            // sessions with an empty user name.
            string escapedUsername = (username ?? string.Empty).Replace("'", "''");
            var sessionEntities = this.GetEntities(string.Format("WHERE \"Username\" = '{0}'", escapedUsername), null, null, null);
            foreach (var sessionEntity in sessionEntities)
            {
                if (sessionEntity != null)
                {
                    this.Delete(sessionEntity);
                }
            }
        }
    }
}
