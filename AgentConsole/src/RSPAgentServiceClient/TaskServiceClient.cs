using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace BELTARIA.Agent.Console.RSPAgentServiceClient
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TaskServiceClient : System.ServiceModel.DuplexClientBase<ITaskService>, ITaskService
    {
        public TaskServiceClient(System.ServiceModel.InstanceContext callbackInstance) :
            base(callbackInstance)
        {
        }

        public TaskServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) :
                base(callbackInstance, endpointConfigurationName)
        {
        }

        public TaskServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) :
                base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        public TaskServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        public TaskServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(callbackInstance, binding, remoteAddress)
        {
        }
        
        public bool ActivateTask(string taskGuid)
        {
            return base.Channel.ActivateTask(taskGuid);
        }
        
        public bool InactivateTask(string taskGuid)
        {
            return base.Channel.InactivateTask(taskGuid);
        }
        
        public bool ApproveTask(string taskGuid)
        {
            return base.Channel.ApproveTask(taskGuid);
        }
        
        public bool RejectTask(string taskGuid)
        {
            return base.Channel.RejectTask(taskGuid);
        }
        
        public ObservableCollection<TaskChannelEntity> GetTaskChannels(int taskID)
        {
            return base.Channel.GetTaskChannels(taskID);
        }
        
        public bool SaveTaskChannels(TaskEntity taskEntity)
        {
            return base.Channel.SaveTaskChannels(taskEntity);
        }
        
        public bool SaveTaskAllChannels(TaskEntity taskEntity)
        {
            return base.Channel.SaveTaskAllChannels(taskEntity);
        }

        public ObservableCollection<ParameterEntity> GetTaskParameters(string taskGUID)
        {
            return base.Channel.GetTaskParameters(taskGUID);
        }
        
        public bool SaveTaskParameters(TaskEntity taskEntity)
        {
            return base.Channel.SaveTaskParameters(taskEntity);
        }
        
        public ScheduleEntity GetTaskSchedule(string taskGUID)
        {
            return base.Channel.GetTaskSchedule(taskGUID);
        }
        
        public bool SaveTaskSchedule(TaskEntity taskEntity)
        {
            return base.Channel.SaveTaskSchedule(taskEntity);
        }

        public bool SaveTaskSchedules(TaskEntity taskEntity)
        {
            return base.Channel.SaveTaskSchedules(taskEntity);
        }
 
        public ObservableCollection<CompanyEntity> GetCompanyListOfRunningTask(string taskGuid)
        {
            return base.Channel.GetCompanyListOfRunningTask(taskGuid);
        }
        
        public bool IsTaskRunning(string taskGuid)
        {
            return base.Channel.IsTaskRunning(taskGuid);
        }

        public ObservableCollection<TaskEntity> GetRunningTasks()
        {
            return base.Channel.GetRunningTasks();
        }

        public ObservableCollection<TaskEntity> GetAllTasks()
        {
            return base.Channel.GetAllTasks();
        }

        public ObservableCollection<TaskEntity> GetTasksByCategory(TaskCategory category)
        {
            return base.Channel.GetTasksByCategory(category);
        }
        
        public ObservableCollection<TaskEntity> GetTasksByStatus(TaskStatus status)
        {
            return base.Channel.GetTasksByStatus(status);
        }
        
        public ObservableCollection<TaskEntity> GetTasksByPriority(TaskPriority priority)
        {
            return base.Channel.GetTasksByPriority(priority);
        }
        public TaskEntity GetTaskByGuid(string strGUID)
        {
            return base.Channel.GetTaskByGuid(strGUID);
        }
        public long GetTasksCountByCategory(TaskCategory category)
        {
            return base.Channel.GetTasksCountByCategory(category);
        }
        
        public long GetTasksCountByStatus(TaskStatus status)
        {
            return base.Channel.GetTasksCountByStatus(status);
        }
        
        public long GetTasksCountByPriority(TaskPriority priority)
        {
            return base.Channel.GetTasksCountByPriority(priority);
        }

        public bool RefreshTasks()
        {
            return base.Channel.RefreshTasks();
        }

        public TaskEntity ParseTask(string taskFileName)
        {
            return base.Channel.ParseTask(taskFileName);
        }

        public CustomizedSolutionPackageInformation ParseCustomizedSolutionPackage(string fileNameOnService, string password)
        {
            return base.Channel.ParseCustomizedSolutionPackage(fileNameOnService, password);
        }

        public bool ImportTaskWithFullPath(string fullFileNameOnService, TaskSourceType type)
        {
            return base.Channel.ImportTaskWithFullPath(fullFileNameOnService, type);
        }

        public bool ImportTask(string taskXml, Dictionary<string, string> stylesheets, string filePath)
        {
            return base.Channel.ImportTask(taskXml, stylesheets, filePath);
        }
    }
}
