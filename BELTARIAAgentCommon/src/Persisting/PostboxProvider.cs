/*
 * Reads PostboxEntity rows, looking one up by message ID bound as a parameter or returning all of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
namespace BELTARIA.Agent.Common.Persisting
{
    public class PostboxProvider : EntityProvider<PostboxEntity>
    {
        /// <summary>
        /// Shares an existing accesser without owning it; passing null makes the base create and
        /// own one.
        /// </summary>
        protected internal PostboxProvider(DataAccesser dataAccesser)
            : base(dataAccesser)
        {
        }

        public PostboxProvider()
        {
        }

        public PostboxProvider(PersistTransaction transaction)
            : base(transaction)
        {
        }

        /// <summary>
        /// A null or empty ID throws. The ID is bound as a parameter and only the first matching
        /// message is returned, or null when none match.
        /// </summary>
        public PostboxEntity GetByID(string msgID)
        {
            if (string.IsNullOrEmpty(msgID))
                throw new PersistException("NULL/Empty message ID");

            List<DbParameter> listParameters = new List<DbParameter>();
            DbParameter param = this.CreateDbParameter(GetParamName("MessageID"), msgID);
            if (param != null)
            {
                listParameters.Add(param);
            }

            List<PostboxEntity> list = GetEntities("WHERE \"MessageID\"=" + GetParamName("MessageID"), listParameters, null, null, null);
            if (list == null || list.Count < 1)
                return null;

            return list[0];
        }

        public List<PostboxEntity> GetAllMessages()
        {
            return GetEntities();
        }
    }
}
