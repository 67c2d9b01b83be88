using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Backend.SupportHubProxy;
using BELTARIA.Agent.Service.Business.Utilities;

namespace BELTARIA.Agent.Service.Business.Tasks
{
	/// <summary>
	/// Rersents a list of task nodes with the same guid. (for evry device)
	/// </summary>
	public class BackendTaskNodeGroup  
	{
		/// <summary>
		/// Grouping key; nodes whose GUID differs are refused by AddBackendNode.
		/// </summary>
		private string _TaskGUID; 
		/// <summary>
		/// Holds the newest node per system number; ties keep the node that arrived first.
		/// </summary>
		public Dictionary<SystemNumberObject, BackendTaskNode> AssignmentMap; 
		/// <summary>
		/// Newest node that is not an unassignment; stays null when every node is an unassignment.
		/// </summary>
		private BackendTaskNode _ContentNode;

		/// <summary>
		/// TASK GUID is same for all nodes in this group
		/// </summary>
		public string TaskGUID { get { return _TaskGUID; } }
		/// <summary>
		/// task containing report content, may be null
		/// </summary>
		public BackendTaskNode ContentNode { get { return _ContentNode; } }
		/// <summary>
		/// category of the task
		/// </summary>
		public Category Category 
		{ 
			// Falls back to an assignment node when no content node exists, and to Other when the
			// group is empty.
			get 
            {
                if (ContentNode == null)
                {
                    // no content node
                    // this means the task is a generic BBP unassignment task
                    BackendTaskNode anyNode = AssignmentMap.Values.FirstOrDefault();
                    if (anyNode == null)
                    {
                        LogManager.Logger.Error("Task node group is empty, cannot determine Task Category - treating as Other");                        
                        return Category.Other;
                    }

                    // all "assignment nodes" in this task have the same category 
                    return anyNode.Category;
                }
                else             
                {
                    return ContentNode.Category;        
			    }
		    }
        }

		/// <summary>
		/// Returns whether the task node group contains any nodes which reference an assigned task
		/// </summary>
		/// <returns></returns>
		public bool TaskHasAssignment()
		{
			// Copies the values first, so the loop works on a snapshot.
			List<BackendTaskNode> nodes = AssignmentMap.Values.ToList<BackendTaskNode>();
			foreach(BackendTaskNode iNode in nodes)
			{
				// Both checks are needed: PublishStatus reports Unknown, not Unassigning, when
				// taskInfo is null, even when an unassign flag is present.
				if(iNode.PublishStatus != PublishStatus.ToBeDeleted && !iNode.IsUnassignFlag())
				{
					return true;
				}
			}
			return false;
		}
			   

		public BackendTaskNodeGroup(string taskGUID)
        {
            _TaskGUID = taskGUID;
            AssignmentMap = new Dictionary<SystemNumberObject,BackendTaskNode>();
            _ContentNode = null;
        }

        /// <summary>
        /// Adds a node to the group and updates all moving pointers (like content node)
        /// Returns true for task assignment operations
        /// </summary>
        /// <param name="backendNode"></param>
        /// <returns></returns>
		public bool AddBackendNode(BackendTaskNode backendNode)
		{
			// Only for TryGetValue below; its earlier value does not matter.
			BackendTaskNode currentAssignmentNodeForSysNum;
			bool taskChanged = false;
			/// Trivial case - incorrect group/nodes combination
			if(!backendNode.GUID.Equals(TaskGUID))
			{
				/// something went terribly wrong here
				return taskChanged; 
			}
			else
			{
				/// Store parent node group so we can check  the combined category from the BackendTaskNode (other)
				backendNode.ParentNodeGroup = this;

				/// Update content node
				/// Content node should never be an unassignment node
				if(!backendNode.IsUnassignFlag() && (_ContentNode == null || backendNode.PostboxEntry.GenerationDateTime > _ContentNode.PostboxEntry.GenerationDateTime))
				{
					// Ties keep the node already held; a strictly newer generation time is
					// required to replace it.
					_ContentNode = backendNode;
				}

				foreach(SystemNumberObject sysNum in backendNode.SupportedSystemNumbers)
				{
					/// check for existing node
					if(AssignmentMap.TryGetValue(sysNum, out currentAssignmentNodeForSysNum))
					{
						/// Check for more recent nodes
						if(currentAssignmentNodeForSysNum.PostboxEntry.GenerationDateTime < backendNode.PostboxEntry.GenerationDateTime)
						{
							/// Replaces node in dictionary, this may be an assign /unassign operation
							AssignmentMap[sysNum] = backendNode;
                            // the "replaced" node is not relevant anymore
                            currentAssignmentNodeForSysNum.wasSuccessfullyProcessed = true;
							// The replaced node is marked processed so it is not handled again; an
							// equal timestamp changes nothing.
							taskChanged = true;
						}
					}
					else
					{
						/// No existing node for this system number
						AssignmentMap.Add(sysNum, backendNode);
						// The result is true if any system number gained or replaced a node.
						taskChanged = true;
					}     
				}
				return taskChanged;
			}
		}
    }
}
