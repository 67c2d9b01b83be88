/*
 * Writes audit records for tasks, results, backend, configuration and system events through one
 * lazily created shared instance. Each public method builds an action and memo text, picks a
 * source type and source, then calls the private Log overloads. The shorter overloads fill in
 * defaults for the fuller ones until the fullest formats a single XML-shaped entry and hands it to
 * LogManager.Logger.Audit, tagged with the current session user. Separately, LogToDatabase and
 * SaveAuditLog persist AuditLogEntity objects through AuditLogProvider. Both turn a broken
 * database connection into a RemoteException and log any other failure without rethrowing it.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Service.Business.Session;
using BELTARIA.Agent.Service.Business;
using BELTARIA.Agent.Service.Business.Utilities;

namespace BELTARIA.Agent.Service.Infrastructure
{
    internal class AuditLogService
    {
        /// <summary>
        /// Created on the first read of Instance and then reused for the life of the process.
        /// </summary>
        private static AuditLogService instance = null;

        public static AuditLogService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AuditLogService();
                }
                return instance;
            }
        }

        /// <summary>
        /// Placeholders {0} to {8} are filled in order and the values are inserted as given, with
        /// no escaping; the user name is read from the session at the moment of logging rather than
        /// passed in.
        /// </summary>
        private void Log(PersistTransaction trans, BELTARIA.Agent.Common.Entities.AuditType type,
            BELTARIA.Agent.Common.Entities.SourceType sourceType, string source, string action, string memo,
            DateTime startTime, DateTime endTime, string resultID)
        {
            // Slot {7} is either empty or a result element followed by a newline and tab: resultID
            // R1 yields <result>R1</result> before the type element, while a null or empty
            // resultID adds no result element.
            LogManager.Logger.Audit(
                                @"<audit>
                <user>{0}</user>
                <startTime>{1}</startTime>
                <endTime>{2}</endTime>
                <sourceType>{3}</sourceType>
                <source>{4}</source>
                <action>{5}</action>
                <memo>{6}</memo>
                {7}<type>{8}</type>
                </audit>",
                SessionManager.Instance.GetCurrentLoggedOnUserName(),
                startTime,
                endTime,
                sourceType,
                source,
                action,
                memo,
                string.IsNullOrEmpty(resultID) ? "" : string.Format("<result>{0}</result>\n\t", resultID),
                type);
        }

        /// <summary>
        /// Passing an empty resultID means the fullest overload writes no result element.
        /// </summary>
        private void Log(PersistTransaction trans, BELTARIA.Agent.Common.Entities.AuditType type,
            BELTARIA.Agent.Common.Entities.SourceType sourceType, string source, string action, string memo,
            DateTime startTime, DateTime endTime)
        {

            Log(trans, type, sourceType, source, action, memo, startTime, endTime, "");


        }
        /// <summary>
        /// The end time is set equal to the start time, so entries from this path show no duration.
        /// </summary>
        private void Log(PersistTransaction trans, BELTARIA.Agent.Common.Entities.AuditType type,
            BELTARIA.Agent.Common.Entities.SourceType sourceType, string source, string action, string memo,
            DateTime startTime)
        {
            Log(trans, type, sourceType, source, action, memo, startTime, startTime);
        }

        /// <summary>
        /// Both times come from a single DateTime.Now read, so they are identical.
        /// </summary>
        private void Log(PersistTransaction trans, BELTARIA.Agent.Common.Entities.AuditType type,
            BELTARIA.Agent.Common.Entities.SourceType sourceType, string source, string action, string memo)
        {
            Log(trans, type, sourceType, source, action, memo, DateTime.Now);
        }

        /// <summary>
        /// With a transaction, the provider is built on it so the audit row is saved within the
        /// caller's transaction; without one, the provider is created on its own; Save gets false
        /// as its second argument in both branches.
        /// </summary>
        private void LogToDatabase(PersistTransaction trans, AuditLogEntity audit)
        {
            try
            {
                if (trans != null)
                {
                    using (AuditLogProvider provider = new AuditLogProvider(trans))
                    {
                        provider.Save(audit, false);
                    }
                }
                else
                {
                    using (AuditLogProvider provider = new AuditLogProvider())
                    {
                        provider.Save(audit, false);
                    }
                }
            }
            catch (InvalidConnectionException ex)
            {
                LogManager.Logger.Error("DB connection for [" + ex.DbName + "] is broken", ex);
                throw new RemoteException(ErrorCodes.InvalidDbConnection, ex.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Save audit log failed", e);
            }

        }

        public void LogTaskExecution(AuditType type, string taskName, string taskGuid, DateTime startTime, DateTime endTime, string dbName, string result, string resultID)
        {
            // Example: task Sync, GUID g1, database DB1 and result succeeded give Task Sync
            // (GUID=g1) executes in company database DB1 succeeded; the task GUID is the audit
            // source and no transaction is used.
            string memo = string.Format("Task {0} (GUID={1}) executes in company database {2} {3}", taskName, taskGuid, dbName, result);
            Log(null, type, SourceType.Task, taskGuid, "Execute Task", memo, startTime, endTime, resultID);
        }


        public void LogResultUpdateOperation(PersistTransaction trans, AuditType type, string resultName, string resultID, ResultStatus newStatus, UploadChannelStatus uploadStatusPartner, UploadChannelStatus uploadStatusSAP)
        {
            string action = "Update Result";
            string memo;
            List<string> errorChannel = new List<string>();// Uploading channels that had an error
            // Any channel status other than None counts as an error; the list only appears in the
            // UploadFailed memo, e.g. a failed partner channel with SAP at None gives [Partner
            // WebDAV], and both give [Partner WebDAV, SAP Backend].
            if (uploadStatusPartner != UploadChannelStatus.None) errorChannel.Add("Partner WebDAV");
            if (uploadStatusSAP != UploadChannelStatus.None) errorChannel.Add("SAP Backend");

            switch (newStatus)
            {
                case ResultStatus.Approved:
                    action = "Confirm Result";
                    memo = string.Format("Result {0} (Result ID ={1}) confirmed", resultName, resultID);
                    break;
                case ResultStatus.Rejected:
                    action = "Reject Result";
                    memo = string.Format("Result {0} (Result ID ={1}) rejected", resultName, resultID);
                    break;
                case ResultStatus.Uploaded:
                    action = "Upload Result";
                    memo = string.Format("Result {0} (Result ID ={1}) uploaded to backend", resultName, resultID);
                    break;
                case ResultStatus.UploadFailed:
                    action = "Upload Result";
                    memo = string.Format("Failed to send task result {0} (Result ID ={1}) to [{2}]", resultName, resultID, string.Join(", ", errorChannel.ToArray()));
                    break;
                // Statuses other than the four handled ones write a warning and return without any
                // audit entry.
                default:
                    LogManager.Logger.Warning("Invalid result status: {0}", newStatus);
                    return;
            }
            // Start and end come from two separate DateTime.Now reads, so they may differ
            // slightly; the caller's transaction is passed through.
            Log(trans, type, SourceType.Task, "Task Manager", action, memo, DateTime.Now, DateTime.Now, resultID);
        }

        public void LogResultDeleteOperation(AuditType type, string taskName, string taskGuid, string resultID, DateTime resultCreateTime)
        {
            // The memo has a CR-LF line break and records both the removal time and the result's
            // creation time; the task GUID is the source and the result ID goes into the result
            // element.
            string memo = string.Format("Task results in directory channel exceeds the maximum size. \r\nOld task results removed on {0}, created on {1}, Task Name/ID: {2}/{3}", DateTime.Now, resultCreateTime, taskName, taskGuid);
            Log(null, type, SourceType.Task, taskGuid, "Delete", memo, DateTime.Now, DateTime.Now, resultID);
        }

        public void LogBackendOperation(AuditType type, string operation, string memo)
        {
            LogManager.Logger.Debug(string.Format("Record a backend audit log, operation = {0}, Memo = {1}", operation, memo));
            // The memo gets a Backend activity: prefix, and the short Log overload stamps start
            // and end with the same current time.
            Log(null, type, SourceType.Backend, "Backend", operation, string.Format("Backend activity:{0}", memo));
        }

        public void LogConfigSaveOperation(string configurationName, string properties, bool success)
        {
            // Example: configuration Upload, properties Port and success false give Upload
            // configuration - Failed to update, Updated properties: Port, which is audited as
            // AuditType.Error with the configuration name as source.
            string memo = string.Format("{0} configuration - {1} to update", configurationName, (success ? "Successful" : "Failed"));
            // Null or empty properties leave the memo without the Updated properties suffix.
            if (!string.IsNullOrEmpty(properties))
            {
                memo += string.Format(", Updated properties: {0}", properties);
            }
            LogManager.Logger.Debug(string.Format("Record a backend audit log, Config = {0}, Properties= {1}, Memo = {2}", configurationName, properties, memo));
            Log(null, success ? AuditType.Information : AuditType.Error, SourceType.System, configurationName, "Save Configuration", memo);
        }

        /// <summary>
        /// Log RP service operation, tray application operation and console operation
        /// </summary>
        public void LogSystemOperation(AuditType type, string operation, string memo)
        {
            LogManager.Logger.Debug("Record a system audit log, Operation = {0}, Memo = {1}", operation, memo);
            // The source is the literal System, whereas configuration saves, which also use
            // SourceType.System, use the configuration name as source.
            Log(null, type, SourceType.System, "System", operation, memo);
        }

        public void LogTaskOperation(PersistTransaction trans, string taskName, string taskGuid, string operation, string action, bool success)
        {
            // Example: success true, action Start, task T1 and GUID g1 give Successful to Start
            // for task T1 (GUID=g1); the type is Information on success and Error otherwise, and
            // the source is the literal Task.
            var memo = string.Format("{0} to {1} for task {2} (GUID={3})", (success ? "Successful" : "Failed"), action, taskName, taskGuid);
            LogManager.Logger.Debug(string.Format("Record a task audit log, Operation = {0}, Memo = {1}", operation, memo));
            Log(trans, success ? AuditType.Information : AuditType.Error, SourceType.Task, "Task", operation, memo);
        }

        public void LogTaskOperation(string taskName, string taskGuid, string operation, string action, bool success)
        {
            // Same as the transaction-taking overload, with no transaction.
            LogTaskOperation(null, taskName, taskGuid, operation, action, success);
        }

        // Save audit log and its other tables
        public void SaveAuditLog(AuditLogEntity audit, ResultEntity result = null, bool saveResultEntity = true)
        {
            // A null audit is ignored without error.
            if (audit == null)
                return;            
            try
            {
                // A given result is attached before saving; a null result leaves any result
                // already on the audit untouched.
                if (result != null)
                {
                    audit.Result = result;
                }

               using (AuditLogProvider provider = new AuditLogProvider())
               {
                    // saveResultEntity is forwarded to SaveAll unchanged; the provider here is
                    // always created without a transaction.
                    provider.SaveAll(audit, saveResultEntity);

               }
            }
            catch (InvalidConnectionException ex)
            {
                LogManager.Logger.Error("DB connection for [" + ex.DbName + "] is broken", ex);
                throw new RemoteException(ErrorCodes.InvalidDbConnection, ex.DbName);
            }
            catch (Exception e)
            {
                // Other failures are logged at warning level and swallowed, so callers only ever
                // see connection failures.
                LogManager.Logger.Warning("Save audit log failed", e);
            }


        }

    }
}
