using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Tasks
{
	/// <summary>
	/// BackendTaskNode for unassignment tasks
	/// </summary>
	public abstract class UnassignmentBackendTaskNode : BackendTaskNode
	{
		/// <summary>
		/// Creates a node that represents an unassignment task
		/// </summary>
		/// <param name="_taskGUID">The task's GUID</param>
		public UnassignmentBackendTaskNode(string _taskGUID)
			: base(_taskGUID)
		{
		}

		/// <summary>
		/// task's publish status
		/// </summary>
		public override PublishStatus PublishStatus
		{
			// Fixed for every unassignment node, whatever taskInfo holds, so these nodes never
			// count as assignments in a node group.
			get { return PublishStatus.ToBeDeleted; }
		}
	}
}
