using System.Collections.Generic;
using System.ServiceModel;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Services.DataContracts;
using BELTARIA.Agent.Services.Faults;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// Operations the service calls back on the client while a task runs, covering task, step,
    /// database and SQL progress as well as alerts and faults.
    /// The void ones are one-way: Mono's net.tcp duplex hands a callback's reply to the service
    /// dispatcher instead of the waiting caller, so a two-way callback times out there.
    /// </summary>
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    internal interface ITaskExecutionServiceCallback
    {
        #region Public methods

        [OperationContract(IsOneWay = true)]
        void OnTaskNotification(string taskName, BELTARIA.Agent.Common.Entities.ExecutionStatus executionStatus);

        [OperationContract(IsOneWay = true)]
        void OnTaskExecutionReport(TaskReport report);

        /// <summary>
        /// The properties dictionary carries extra step details as free-form key and value strings.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnStepNotification(string stepName, StepNotificationEventType notificationType,
                                Dictionary<string, string> properties);

        [OperationContract(IsOneWay = true)]
        void OnDatabaseNotification(string databaseName, int companyID,
                                    BELTARIA.Agent.Common.Entities.ExecutionStatus executionStatus);

        [OperationContract(IsOneWay = true)]
        void OnMessageAlert(string message);

        /// <summary>
        /// Hands a server-side fault to the client through the callback instead of raising it on
        /// the original call.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnRemoteException(RSPFault fault);

        [OperationContract(IsOneWay = true)]
        void OnSqlNotification(string taskName, string content);

        /// <summary>
        /// Returns an int so the client can answer the event, for example a user confirmation.
        /// </summary>
        [OperationContract]
        int OnSpecialEvent(SpecialEventType specialEventType);

        [OperationContract]
        int OnExternalView(string fileName);

        #endregion
    }
}
