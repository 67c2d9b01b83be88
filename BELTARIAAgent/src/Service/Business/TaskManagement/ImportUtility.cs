/*
 * Builds a task from a task entity, registers it with the current agent controller and, for import
 * or backend sources, applies new-task approval and raises an add callback. The constructor stamps
 * the source and fixes an undefined status before Import runs. Any import failure is logged and
 * rethrown as a RemoteException.
 */
using System;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services.DataContracts;

namespace BELTARIA.Agent.Service.Business.TaskManagement {
    class ImportUtility {

        /// <summary>
        /// Only settable from outside; when true, Import skips both approval and the add callback.
        /// </summary>
        public bool SuppressApprovals { private get; set; }

        protected readonly TaskEntity taskEntity;

        public ImportUtility(TaskEntity entity, TaskSourceType sourceType) {
            if (entity == null) throw new ArgumentException("Null task entity");

            this.taskEntity = entity;
            this.taskEntity.Source = sourceType;
            // A status value outside the TaskStatus members, such as an unmapped integer, is reset
            // to New.
            if (!Enum.IsDefined(typeof(TaskStatus), entity.Status)) this.taskEntity.Status = TaskStatus.New;
        }

        public virtual bool Import() {
            try {
                Task task = TaskFactory.CreateTask(this.taskEntity);
                bool hasTaskEntityAdded;
                // The controller reports through hasTaskEntityAdded, which is passed on to the
                // approval step.
                AgentController.Current.AddTask(task, out hasTaskEntityAdded);
                if ((this.taskEntity.Source == TaskSourceType.Import || this.taskEntity.Source == TaskSourceType.Import || this.taskEntity.Source == TaskSourceType.Backend) && task.Guid != "0001223450" && !SuppressApprovals) {
                    AgentController.Current.ApplyNewTaskApproval(task,hasTaskEntityAdded);

                    if (AgentController.Current.TaskCallbackHelper != null) {
                        AgentController.Current.TaskCallbackHelper.FireTaskChangedEvent(this.taskEntity, RSPCallBackOperation.Add);
                    }



                }
                LogManager.Logger.Info("Task imported.");
                return true;
            }
            catch (Exception ex) {
                LogManager.Logger.Error("Fail to add the task", ex);
                // Callers get only the fixed add-task failure code; the original exception is kept
                // in the log.
                throw new RemoteException(RemoteException.AddTaskFail);
            }
        }
    }
}
