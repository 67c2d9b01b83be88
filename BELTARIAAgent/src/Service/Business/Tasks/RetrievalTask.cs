/*
 * Runs task retrieval. It reads the RetrievalType parameter and fires start and result
 * notifications. For the default type it lists the tasks waiting for the agent's system and
 * installation number, then fetches and imports each one's XML. A static flag shows that a
 * retrieval is under way. In the finally block the flag is cleared, the report is fired and the
 * immediate-task results queued meanwhile are distributed, whether retrieval succeeded or failed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Backend;
using BELTARIA.Agent.Service.Business.Backend.SupportHubProxy;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    /// <summary>
    /// The built-in task that fetches new and updated tasks from the vendor backend's postboxes
    /// (parameter RetrievalType "SAP", the default) for the agent's system number, imports each
    /// one, and reports what it did. While it runs, results of immediate tasks are queued in
    /// ImmeTaskResultQueue so they are not lost.
    /// </summary>
    public class RetrievalTask : Task
    {
        /// <summary>
        /// Static, so it is shared by every instance; volatile, so other threads see the change
        /// without locking.
        /// </summary>
        private static volatile bool isRetrievalTaskRunning;
        /// <summary>
        /// Concurrent, so results can be enqueued from other threads through ImmeTaskResultQueue
        /// while DistributeQueuedResults drains it.
        /// </summary>
        private static readonly ConcurrentQueue<ResultEntity> immeTaskResultQueue = new ConcurrentQueue<ResultEntity>();

        public static bool IsRetrievalTaskRunning
        {
            get { return isRetrievalTaskRunning; }
        }

        public static ConcurrentQueue<ResultEntity> ImmeTaskResultQueue
        {
            get { return immeTaskResultQueue; }
        }

        public RetrievalTask(TaskEntity entity)
            : base(entity)
        {
        }

        public override void SubExecute(TaskExecutionParameters taskExecutionParameters)
        {
            string retrievalType;
            // A missing parameter selects the default type.
            if (!taskExecutionParameters.Parameters.TryGetValue("RetrievalType", out retrievalType))
                retrievalType = "SAP";

            CallbackHelper.FireTaskNotificationEvent(ExecutionStatus.StartRunning, Name);
            TaskRetrieveReport report = new TaskRetrieveReport(Guid, Name);
            isRetrievalTaskRunning = true;
            try
            {
                if (retrievalType == "SAP")
                    RetrieveFromBackend(report);
                else
                    LogManager.Logger.Info("Retrieval type {0}: tasks of this channel arrive as results of the partner share", retrievalType);

                UpdateLastExecutionStatus(ExecutionStatus.Succeeded);
                CallbackHelper.FireTaskNotificationEvent(ExecutionStatus.Succeeded, Name);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Task retrieval failed", ex);
                UpdateLastExecutionStatus(ExecutionStatus.Failed);
                CallbackHelper.FireTaskNotificationEvent(ExecutionStatus.Failed, Name);
                // Rethrown after the failed status and notification are recorded, so the caller
                // still sees the error.
                throw;
            }
            finally
            {
                // Runs on success and failure alike: the flag is cleared, the report is fired even
                // when only partly filled, and the queued results are handed on.
                isRetrievalTaskRunning = false;
                CallbackHelper.FireTaskExecutionReportEvent(report);
                DistributeQueuedResults();
            }
        }

        private void RetrieveFromBackend(TaskRetrieveReport report)
        {
            // With the channel disabled nothing is listed, and the retrieval still succeeds.
            if (!AgentController.Current.ChannelConfig.SapChannel.Enabled)
            {
                LogManager.Logger.Info("SAP channel disabled, no task retrieved");
                return;
            }

            SystemNumberObject systemNumber = new SystemNumberObject(
                AgentController.Current.GetAgentLevelSystemNumber(true),
                AgentController.Current.GetAgentLevelInstallationNumber(true));
            BackendService backend = BackendService.GetInstance();
            BackendTaskNodeList nodes = new BackendTaskNodeList();
            // A failed listing aborts the whole retrieval with RetrieveTaskFailed, which is
            // handled and rethrown in SubExecute.
            if (!backend.ListTasks(systemNumber, nodes))
                throw new RemoteException(ErrorCodes.RetrieveTaskFailed);
            nodes.LogRetrievedTaskList();

            foreach (BackendTaskNode node in nodes.Nodes)
            {
                TaskEntity existing = AgentController.Current.GetTaskEntityByGUID(node.GUID);
                // A GUID the agent already knows is labelled an update, otherwise new; the label
                // is used only in the report row.
                RetrieveAction action = existing == null ? RetrieveAction.New : RetrieveAction.Update;
                // Stays Failed unless the fetch, the data checks and the import all succeed, so a
                // task without a data package is reported as failed without an exception.
                ExecutionStatus status = ExecutionStatus.Failed;
                try
                {
                    SupportHubData data;
                    // Prefers the postbox entry for this system number and falls back to the
                    // node's own entry.
                    PostboxEntry entry = node.GetPostboxEntry(systemNumber) ?? node.PostboxEntry;
                    if (backend.RetrieveTask(systemNumber.SystemNumber, entry, out data) && data != null && data.DataPckg != null && data.DataPckg.Data != null)
                    {
                        XmlDocument document = new XmlDocument();
                        document.LoadXml(data.DataPckg.Data.Content);
                        // A null stylesheet map is replaced by an empty one.
                        if (TaskImporter.Current.ImportTaskDocument(document, node.Stylesheets ?? new Dictionary<string, string>(), TaskSourceType.Backend, false))
                        {
                            status = ExecutionStatus.Succeeded;
                            node.wasSuccessfullyProcessed = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error on one task is logged and the loop continues, so the remaining
                    // tasks are still imported and reported.
                    LogManager.Logger.Error(string.Format("Retrieving task {0} failed", node.GUID), ex);
                }
                report.Add(node.Name, node.GUID, action, status);
            }
        }

        /// <summary>
        /// Results of immediate tasks that finished during the retrieval are distributed now.
        /// </summary>
        private void DistributeQueuedResults()
        {
            ResultEntity result;
            // Drains until the queue is empty, including results added while draining.
            while (immeTaskResultQueue.TryDequeue(out result))
                Distribute(result);
        }
    }
}
