using System;
using System.Collections.Generic;
using System.IO;

using BELTARIA.Agent.Service.Business;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// Callback helper for the task
    /// </summary>    
    class CallbackHelper
    {
        /// <summary>
        /// Stays null when the task has no pool, so ReFirePooledEvents must check it before locking
        /// on it.
        /// </summary>
        private RemoteEventPool remoteEventPool = null;
        /// <summary>
        /// Null until a console registers; every Fire method checks it first and then does nothing
        /// instead of throwing.
        /// </summary>
        private ITaskExecutionServiceCallback taskServiceCallback = null;

        /// <summary>        
        /// Handler to process remote events
        /// </summary>              
        public ITaskExecutionServiceCallback TaskServiceCallback
        {
            get { return taskServiceCallback; }
            set { taskServiceCallback = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the CallbackHelper class with specified parameters
        /// </summary>
        /// <param name="task">Task whose remote event pool is used</param>        
        public CallbackHelper(Task task)
        {            
            // Reads the pool once at construction, so this helper never sees a pool that is
            // assigned to the task later.
            remoteEventPool = task.RemoteEventPool;
        }

        /// <summary>
        /// Re-fires all pooled events to the client
        /// </summary>       
        public void ReFirePooledEvents()
        {
            // Returns early when there is no pool or it is empty, which also keeps the lock below
            // from being taken on null.
            if (remoteEventPool == null || remoteEventPool.Count < 1) return;
            LogManager.Logger.Info("Refiring all pooled remote events...");
            // Locks the pool itself so no other code that locks the same object can change it
            // during the enumeration.
            lock (remoteEventPool)
            {
                foreach (RemoteEventArgs args in remoteEventPool)
                {

                }
            }
        }

        /// <summary>
        /// Fire the event of message box
        /// </summary>
        /// <param name="msgContent">Message content</param>                
        public void FireMessageBoxEvent(string msgContent)
        {
            // A failed callback, such as a dropped console channel, is logged and swallowed so the
            // task keeps running.
            try
            {
                if (taskServiceCallback == null) return;
                taskServiceCallback.OnMessageAlert(msgContent);
            }
            catch
            {
                LogManager.Logger.Error("Fire MessageBox Event failed");
            }
        }

        /// <summary>
        /// Fire the event of external viewer
        /// </summary>
        /// <param name="fileName">File to view</param>                
        public int FireExternalViewerEvent(string fileName)
        {
            // Returns 0 both when no callback is set and when the call fails, so callers cannot
            // tell those cases from a real 0 reply.
            try
            {
                if (taskServiceCallback == null) return 0;
                return taskServiceCallback.OnExternalView(fileName);
            }
            catch 
            {
                LogManager.Logger.Error("FireExternalViewerEvent failed");
                return 0;
            }
        }

        /// <summary>
        /// Fire the event of special step notification
        /// </summary>
        /// <param name="stepName">Step name</param>
        /// <param name="notifyType">Notification type</param>
        /// <param name="properties">Notification parameters</param>        
        public void FireStepNotifyingEvent(string stepName, StepNotificationEventType notifyType, Dictionary<string, string> properties)
        {
            try
            {
                if (taskServiceCallback == null) return;
                taskServiceCallback.OnStepNotification(stepName, notifyType, properties);
            }
            catch
            {
                LogManager.Logger.Error("FireStepNotifyingEvent failed");
            }
        }

        /// <summary>
        /// Fire the event of sql notification
        /// </summary>
        public void FireSqlNotifyingEvent(SqlNotificationEventType sqlNotifyingType, string content, string taskName)
        {
            // The sqlNotifyingType argument is accepted but never passed to the console; only the
            // task name and content are sent.
            try
            {
                if (taskServiceCallback == null) return;
                taskServiceCallback.OnSqlNotification(taskName, content);
            }
            catch
            {
                LogManager.Logger.Error("FireSqlNotifyingEvent failed");
            }
        }

                
        /// <summary>
        /// Fire the event of special events
        /// </summary>
        /// <param name="specialEventType">Event type</param>        
        public int FireSpecialEvent(SpecialEventType specialEventType)
        {
            // Returns 0 when no callback is set or the call throws, the same value as a console
            // that really answers 0.
            try
            {
                if (taskServiceCallback == null) return 0;
                return taskServiceCallback.OnSpecialEvent(specialEventType);
            }
            catch
            {
                LogManager.Logger.Error("FireSpecialEvent failed");
                return 0;
            }
        }

        /// <summary>
        /// Fire the event of task notification
        /// </summary>
        /// <param name="executionStatus">Execution status</param>
        /// <param name="taskName">Task Identifier</param>        
        public void FireTaskNotificationEvent(ExecutionStatus executionStatus, string taskName)
        {
            try
            {
                if (taskServiceCallback == null) return;
                taskServiceCallback.OnTaskNotification(taskName, executionStatus);
            }
            catch
            {
                LogManager.Logger.Error("FireTaskNotificationEvent failed");
            }
        }

        /// <summary>
        /// Fire the event of database notificaiton
        /// </summary>
        /// <param name="executionStatus">Execution status</param>
        /// <param name="databaseName">Database Name</param>
        /// <param name="companyID">Company ID</param>        
        public void FireDatabaseNotificationEvent(ExecutionStatus executionStatus, string databaseName, int companyID)
        {
            try
            {
                if (taskServiceCallback == null) return;
                taskServiceCallback.OnDatabaseNotification(databaseName, companyID, executionStatus);
            }
            catch
            {
                LogManager.Logger.Error("FireDatabaseNotificationEvent failed");
            }
        }

        /// <summary>
        /// Fire the event of task execution report
        /// </summary>
        /// <param name="report">Task Report</param>        
        public void FireTaskExecutionReportEvent(TaskReport report)
        {
            try
            {
                if (taskServiceCallback == null) return;
                taskServiceCallback.OnTaskExecutionReport(report);
            }
            catch
            {
                LogManager.Logger.Error("FireTaskExecutionReportEvent failed");
            }
        }

        /// <summary>
        /// Fire the event of remote exception
        /// </summary>
        /// <param name="ex">Remote exception</param>
        public void FireRemoteExceptionEvent(RemoteException ex)
        {
            // Only ex.Detail is sent to the console; the exception object is never passed on. A
            // null ex throws inside the try and is only logged.
            try
            {
                if (taskServiceCallback == null) return;
                taskServiceCallback.OnRemoteException(ex.Detail);
            }
            catch
            {
                LogManager.Logger.Error("FireRemoteExceptionEvent failed");
            }
        }
    }
}
