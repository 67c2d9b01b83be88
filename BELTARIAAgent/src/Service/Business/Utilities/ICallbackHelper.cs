/*
 * Declares one Fire method per event kind. The events cover database and task execution status,
 * package download size, file transfer byte counts, message boxes, remote exceptions, special
 * events, SQL and step notifications, and task execution reports. Every method returns an int.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Services;
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Business.Utilities
{
	interface ICallbackHelper
	{
		int FireDatabaseNotificationEvent(ExecutionStatus executionStatus, string databaseName);

		int FireDownloadEvent(int packageID, long downloadSize);

		int FireExternalViewerEvent(string fileName);

		int FireFileTransferEvent(string fileName, long totalBytes, long transferedBytes);

		int FireMessageBoxEvent(string msgContent);

		int FireRemoteExceptionEvent(RemoteException ex);

		int FireSpecialEvent(SpecialEventType specialEventType);

		int FireSqlNotifyingEvent(SqlNotificationEventType sqlNotifyingType, string content, string taskName);

		int FireStepNotifyingEvent(string stepName, StepNotificationEventType notifyType, Dictionary<string, string> properties);

		int FireTaskExecutionReportEvent(TaskReport report);

		int FireTaskNotificationEvent(ExecutionStatus executionStatus, string taskName);
	}
}
