using System;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Imports a content upload request's task and stores the request itself, deciding whether it
    /// is auto-approved or waits for user approval.
    /// </summary>
    internal class ContentUploadRequestImportUtility : ImportUtility
    {
        private CurUploadRequestEntity request;

        /// <summary>
        /// The request must not be null here, since request.Task is read before the body runs.
        /// </summary>
        public ContentUploadRequestImportUtility(CurUploadRequestEntity request, TaskSourceType sourceType) : base(request.Task, sourceType)
        {
            this.request = request;
        }

        /// <summary>
        /// Imports the CUR task, saves the CUR request and sends an approval notification when needed.
        /// </summary>
        public override bool Import()
        {
            // Check if the CUR task has been added to Agent already
            if (AgentController.Current.GetTaskByGUID(this.taskEntity.Guid) != null)
            {
                // A GUID already known to the agent is rejected, so the same request can never
                // create a second task.
                LogManager.Logger.Error(string.Format("The CUR task {0}(GUID: {1}) already imported, cannot import it again", this.taskEntity.Name, this.taskEntity.Guid));
                throw new RemoteException(CommErrors.CUR_DATA_ERROR);
            }

            // Convert the task entity to task object in Agent.
            Task task = TaskFactory.CreateTask(this.taskEntity);

            // Find the CurInformationStep in the CUR task.
            StepEntity curInforStep = null;
            // Only the first CurInformationStep is used; its script later becomes the request's
            // information text.
            foreach (Step step in task.StepList)
            {
                if (step is CurInformationStep)
                {
                    curInforStep = step.StepEntity;
                    break;
                }
            }
            // Without this step there is no information text, so the task is rejected before
            // anything is written to the database.
            if (curInforStep == null)
            {
                LogManager.Logger.Error("Fail to add the CUR task: CurInformationStep not found");
                throw new RemoteException(CommErrors.CUR_DATA_ERROR);
            }

            //add the RCU task to the agent itself
            try
            {
                // Status and notes are set before AddTask so the stored record already carries
                // them.
                task.Entity.Status = TaskStatus.New;
                task.Entity.Notes = request.Information.IncidentUrl; // The URL to CUR feedback
                // Add CUR task into database.
                bool isDBSuccess;
                // The isDBSuccess flag is not checked; only an exception counts as failure here.
                AgentController.Current.AddTask(task, out isDBSuccess);
                LogManager.Logger.Info("CUR Task imported.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Fail to add the CUR task", ex);
                throw new RemoteException(CommErrors.CUR_DATA_ERROR);
            }

            // If there isn't a request, create a minimum request for following processing.
            if (request == null)
                request = new CurUploadRequestEntity();
            // Relinking to taskEntity ties the saved request to the task that was just added.
            request.Task = this.taskEntity;
            request.TaskID = this.taskEntity.ID;
            request.InformationText = curInforStep.Script;

            // For a PUSH task, the request should be auto-approved. Not neccsarily for a PULL one.
            if (!string.IsNullOrEmpty(request.EncryptionKey) && request.Task.Source != TaskSourceType.Backend)
            {
                // Approved only when an encryption key is present and the task did not come from
                // the backend; every other case waits for approval.
                request.Status = CurUploadRequestStatus.Approved;
            }
            else
            {
                request.Status = CurUploadRequestStatus.WaitingForApproval;
            }
            // Loaded after the status is set and the information text is assigned, so it sees
            // both.
            request.LoadStepInformation();

            try
            {
                AgentController.Current.SaveCurRequest(request); // Updates existed record or writes a new one
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to save CUR request", ex);
                // The task is already in the database at this point, so a false result leaves it
                // there without a saved request.
                return false;
            }
            // If the request is pending approval for end user send notification email to end user.
            if (request.Status == CurUploadRequestStatus.WaitingForApproval && request.Task.Source == TaskSourceType.Backend)
            {
                // The email goes out only for backend requests waiting for approval, and only
                // after the save succeeded.
                LogManager.Logger.Info("Send email notification for a CUR request which is retrieved from backend automatically");
                NotificationService.Instance.NotifyNewCurRequestApproval(request);
            }
            // Success
            return true;
        }
    }
}
