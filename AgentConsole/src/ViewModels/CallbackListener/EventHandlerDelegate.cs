/*
 * Delegate signatures for the console's callback listeners: database, task, step and SQL
 * notifications, file transfer progress, alerts, remote faults and special events. The package,
 * task, content and upload change handlers each pair an entity with an RSPCallBackOperation saying
 * whether it was added, updated, deleted or added-or-updated.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels.BackupManagerViewModel;

namespace BELTARIA.Agent.Console.ViewModels.CallbackListener
{
    public delegate void DatabaseNotificationEventHandler(int companyID, ExecutionStatus executionStatus);

    /// <summary>
    /// Returns int, so when several handlers are attached, invoking the delegate yields only the
    /// last handler's return value.
    /// </summary>
    public delegate int ExternalViewEventHandler(string fileName);

    /// <summary>
    /// Both byte counts are long, so sizes above 2 GB fit without int overflow.
    /// </summary>
    public delegate void FileTransferEventHandler(string fileName, long totalBytes, long transferedBytes);

    public delegate void MessageAlertEventHandler(string message);

    public delegate void PackageChangedEventHandler(PackageEntity packageEntity, RSPCallBackOperation operation);

    public delegate void RemoteExceptionEventHandler(RSPFault ex);

    /// <summary>
    /// As with ExternalViewEventHandler, a multicast invocation returns only the last subscriber's
    /// int.
    /// </summary>
    public delegate int SpecialEventEventHandler(SpecialEventType specialEventType);

    public delegate void SqlNotificationEventHandler(string taskName, string content);

    public delegate void StepNotificationEventHandler(string stepName, StepNotificationEventType notificationType, System.Collections.Generic.Dictionary<string /* Property Name */, string /* Property Value */ > properties);

    public delegate void TaskExecutionReportEventHandler(TaskReport report);

    public delegate void TaskChangedEventHandler(TaskEntity taskEntity, RSPCallBackOperation operation);

    public delegate void TaskNotificationEventHandler(string taskName, ExecutionStatus executionStatus);

    public delegate void CurContentUploadChangedEventHandler(CurContentEntity curContentEntity, RSPCallBackOperation operation);

    public delegate void UploadChangedEventHandler(CurUploadRequestEntity curUploadRequestEntity, RSPCallBackOperation operation);
}
