/*
 * Looks up content upload requests and manages their content rows and linked task. Lookups build
 * WHERE clauses by incidents, task GUID or status and pass them to the base GetEntities/GetEntity.
 * LoadAllChildren fills Contents from CURContent rows and loads Task with its own children through
 * TaskProvider. Saving with overwritten set first deletes all CURContent rows for the request and
 * resets the in-memory content IDs, then saves each content. Unlike the other providers here, the
 * child methods throw on a request with an ID of zero or below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Persisting
{
    /// <summary>
    /// A series of misc rapper function of EntityProvider class for CurUploadRequestEntity object.
    /// Reserved for future growth.
    /// </summary>
    public class ContentUploadRequestProvider : EntityProvider<CurUploadRequestEntity>
    {
        #region constructor
        protected internal ContentUploadRequestProvider(DataAccesser dataAccesser) : base(dataAccesser) { }
        public ContentUploadRequestProvider() : base() { }
        public ContentUploadRequestProvider(PersistTransaction transaction) : base(transaction) { }
        #endregion public method
        public CurUploadRequestEntity GetByIncidentNumber(string incidentNumber)
        {
            if (string.IsNullOrEmpty(incidentNumber))
                throw new PersistException("NULL/Empty Task name");

            // Single quotes are doubled so the value stays inside the quoted SQL literal; for
            // example O'Neil becomes O''Neil.
            return GetEntity("WHERE \"IncidentNumber\"='" + incidentNumber.Replace("'", "''") + "'");
        }

        public CurUploadRequestEntity GetByGuid(string guid)
        {
            if (string.IsNullOrEmpty(guid))
                throw new PersistException("NULL/Empty Task GUID");

            // Matches a request through its task: the inner query finds Task IDs with this GUID,
            // and quotes in the GUID are doubled as above.
            return GetEntity(String.Format("WHERE \"TaskID\" IN (SELECT ID FROM \"Task\" WHERE \"GUID\" = '{0}')",guid.Replace("'", "''")));
        }

        public List<CurUploadRequestEntity> GetByStatus(params CurUploadRequestStatus[] statusList)
        {
            if (statusList == null || statusList.Length < 1)
            {
                LogManager.Logger.Warning("No status specified.");
                throw new PersistException("No status specified");
            }

            // Each status is written as its integer value and joined with OR, each on a new line.
            // For example, statuses casting to 1 and 3 give WHERE "Status" = 1, then a line with
            // OR Status = 3.
            StringBuilder whereClause = new StringBuilder("WHERE \"Status\" = ");
            whereClause.Append((int)statusList[0]);

            for (int i = 1; i < statusList.Length; i++)
            {
                whereClause.AppendLine();
                whereClause.Append(" OR Status = ").Append((int)statusList[i]);
            }

            return this.GetEntities(whereClause.ToString());
        }

        public override bool LoadAllChildren(CurUploadRequestEntity request)
        {
            bool result = true;

            // &= evaluates both calls, so the task is loaded even when loading the contents fails,
            // and the result is false if either failed.
            result &= LoadContents(request);
            result &= LoadTask(request);

            return result;
        }

        public override bool SaveAllChildren(CurUploadRequestEntity request, bool overwritten)
        {
            bool result = true;

            // Only contents are saved as children; the linked task is not written here.
            if (overwritten)
                this.DeleteAllChildren(request);

            result &= SaveContents(request);

            return result;
        }

        public override bool DeleteAllChildren(CurUploadRequestEntity request)
        {
            bool result = true;

            result &= DeleteContents(request);

            return result;
        }

        private bool SaveContents(CurUploadRequestEntity request)
        {
            // A request without a positive ID throws instead of being skipped, so the request
            // itself must be saved before its contents.
            if (request == null || request.ID <= 0)
                throw new PersistException("Invalid request object");

            List<CurContentEntity> contents = request.Contents;
            if (contents == null || contents.Count <= 0)
                return true;

            bool result = true;
            using (EntityProvider<CurContentEntity> provider = new EntityProvider<CurContentEntity>(this.DataAccesser))
            {
                foreach (CurContentEntity content in contents)
                {
                    content.RequestID = 0;
                    content.RequestID = request.ID;

                    result &= provider.Save(content, false);
                }
            }

            return result;
        }

        private bool LoadContents(CurUploadRequestEntity request)
        {
            if (request == null || request.ID <= 0)
                throw new PersistException("Invalid Request object");

            List<CurContentEntity> contents;
            using (EntityProvider<CurContentEntity> provider = new EntityProvider<CurContentEntity>(this.DataAccesser))
            {
                contents = provider.GetEntities("WHERE \"RequestID\" = "+request.ID);
            }

            // Only a null result counts as failure; an empty list is assigned and true is
            // returned.
            if (contents == null)
                return false;

            request.Contents = contents;
            return true;
        }

        private bool DeleteContents(CurUploadRequestEntity request)
        {
            if (request == null || request.ID <= 0)
                throw new PersistException("Invalid Request object");

            // IDs are reset before the bulk delete so that later saves insert the contents as new
            // rows; this loop requires Contents to be non-null.
            foreach (DBEntity e in request.Contents)
            {
                e.ID = 0;
            }

            return this.DataAccesser.ExecuteNonQueryScript("DELETE FROM \"CURContent\" WHERE \"RequestID\" = " + request.ID).Success;
        }

        private bool LoadTask(CurUploadRequestEntity request)
        {
            if (request == null || request.ID <= 0)
                throw new PersistException("Invalid Request object");

            using (TaskProvider provider = new TaskProvider(this.DataAccesser))
            {
                // The task is looked up by the request's TaskID; if none is found, Task is set to
                // null and false is returned before any task children are loaded.
                request.Task = provider.GetEntity("WHERE \"ID\" = " + request.TaskID);
                if (request.Task == null)
                    return false;
                if (!provider.LoadAllChildren(request.Task))
                {
                    return false;
                }
            }
            
            return true;
        }
    }
}
