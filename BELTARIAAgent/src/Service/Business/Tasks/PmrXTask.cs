using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    /// <summary>
    /// A serializable class that encapsulates PMR settings for ONE task and the caller.
    /// </summary>
    internal class PmrXTask
    {
        /// <summary>
        /// The task's ID (from the backend)
        /// </summary>
        public string TaskId { get; set; }
        /// <summary>
        /// The PMR settings.
        /// </summary>
        public PMRSettings PmrSettings { get; set; }
        
        /// <summary>
        /// Constructor, a new task.
        /// </summary>
        public PmrXTask()
        { }

        /// <summary>
        /// Constructor, with an existing task.
        /// </summary>
        /// <param name="taskId">The task ID.</param>
        /// <param name="pmrSettings">The PMR settings.</param>
        public PmrXTask(string taskId, PMRSettings pmrSettings)
        {
            // Either value may be null; TaskId is not checked against PmrSettings.TaskID.
            TaskId = taskId; PmrSettings = pmrSettings;
        }
    }
    
    
}
