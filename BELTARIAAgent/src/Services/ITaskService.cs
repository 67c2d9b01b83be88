/*
 * Declares the duplex WCF contract for managing tasks. It covers activation and approval state,
 * channels, parameters, schedules, running-state queries, lookups and counts by category, status
 * or priority, and parsing or importing task files. Its callback contract is ITaskCallBackService,
 * so a client opens the channel with a callback object and receives one-way OnTaskChanged calls
 * carrying the changed TaskEntity. Most operations address a task by GUID string, but
 * GetTaskChannels takes the numeric task ID. Every operation declares RSPFault as a typed fault.
 */
using System.Collections.Generic;
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services.Faults;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(CallbackContract = typeof (ITaskCallBackService),
        Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public interface ITaskService
    {
        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool ActivateTask(string taskGuid);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool InactivateTask(string taskGuid);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool ApproveTask(string taskGuid);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool RejectTask(string taskGuid);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        IList<TaskChannelEntity> GetTaskChannels(int taskID);

        /// <summary>
        /// The channel, parameter and schedule saves all take the whole TaskEntity. The matching
        /// getters take a task key and return only that part.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool SaveTaskChannels(TaskEntity taskEntity);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool SaveTaskAllChannels(TaskEntity taskEntity);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        IList<ParameterEntity> GetTaskParameters(string taskGUID);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool SaveTaskParameters(TaskEntity taskEntity);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        ScheduleEntity GetTaskSchedule(string taskGUID);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool SaveTaskSchedule(TaskEntity taskEntity);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool SaveTaskSchedules(TaskEntity taskEntity);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        IList<CompanyEntity> GetCompanyListOfRunningTask(string taskGuid);

        /// <summary>
        /// IsTaskRunning, GetRunningTasks and GetCompanyListOfRunningTask describe the current
        /// execution state rather than stored task settings.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool IsTaskRunning(string taskGuid);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        IList<TaskEntity> GetRunningTasks();

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        IList<TaskEntity> GetAllTasks();

        /// <summary>
        /// Each lookup by category, status or priority has a count counterpart below that returns a
        /// long instead of the list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        IList<TaskEntity> GetTasksByCategory(TaskCategory category);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        IList<TaskEntity> GetTasksByStatus(TaskStatus status);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        IList<TaskEntity> GetTasksByPriority(TaskPriority priority);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        TaskEntity GetTaskByGuid(string strGUID);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        long GetTasksCountByCategory(TaskCategory category);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        long GetTasksCountByStatus(TaskStatus status);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        long GetTasksCountByPriority(TaskPriority priority);

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        bool RefreshTasks();

        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        TaskEntity ParseTask(string taskFileName);

        /// <summary>
        /// The first parameter is named as a file name on the service host, so the package must
        /// already be there. The password is passed along with it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (RSPFault))]
        CustomizedSolutionPackageInformation ParseCustomizedSolutionPackage(string fileNameOnService,
                                                                            string password);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ImportTaskWithFullPath(string fullFileNameOnService, TaskSourceType type);

        /// <summary>
        /// Unlike ImportTaskWithFullPath, this carries the task XML and its string-keyed
        /// stylesheets in the message itself, together with a file path.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ImportTask(string taskXml, IDictionary<string, string> stylesheets, string filePath);
    }
}
