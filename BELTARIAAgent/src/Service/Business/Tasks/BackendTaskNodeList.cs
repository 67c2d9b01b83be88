using System.Text;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.Tasks
{
	/// <summary>
	/// A list of tasks received from the backend.
	/// </summary>
	public class BackendTaskNodeList
	{
        /// <summary>
        /// A list of tasks.
        /// </summary>
        private List<BackendTaskNode> nodes = new List<BackendTaskNode>();
				

        /// <summary>
		/// A new, empty, TaskNode list.
		/// </summary>
		public BackendTaskNodeList()
		{
            // Repeats the field initializer; either one alone gives an empty list.
            nodes = new List<BackendTaskNode>();
		}


        /// <summary>
        /// Returns the list of nodes.
        /// </summary>
		public List<BackendTaskNode> Nodes
		{ get { return nodes; } }

		/// <summary>
		/// Return a task node with the messageID.
		/// </summary>
		/// <param name="messageID">The message ID.</param>
		public BackendTaskNode this[string messageID]
		{
			// Linear scan that returns the first match only; throws for a node with no postbox
			// entry.
			get
			{
				foreach (BackendTaskNode node in nodes)
				{
					if (node.MessageID == messageID)
						return node;
				}
				return null;
			}
		}

		/// <summary>
        /// Check if a task with the messageGUID exists.
		/// </summary>
		/// <param name="messageGUID">The message GUID to search for.</param>
		/// <returns>true if the message exists, false otherwise.</returns>
        public bool MessageExists(string messageGUID)
		{
			foreach (BackendTaskNode node in nodes)
			{
                if (node.MessageID == messageGUID)
					return true;
			}
			return false;
		}

        /// <summary>
        /// Add the task to the container
        /// </summary>
        /// <param name="node">A task node</param>
        /// <returns>true if added</returns>
        public bool AddTask(BackendTaskNode node)
        {
            // Nodes that share a message ID are rejected, so the first one added wins.
            if (node == null ||  MessageExists(node.MessageID))
                return false;

            nodes.Add(node);
            return true;
        }



        /// <summary>
        /// Groups nodes by task GUID, in list order; each node's group becomes its ParentNodeGroup.
        /// </summary>
        public Dictionary<string,BackendTaskNodeGroup> GetNodeGroups()
        {
            Dictionary<string, BackendTaskNodeGroup> result = new Dictionary<string,BackendTaskNodeGroup> ();
            foreach (BackendTaskNode node in Nodes)
            {
                BackendTaskNodeGroup nodeGroup;
                if(result.TryGetValue(node.GUID, out nodeGroup))
                {
                    nodeGroup.AddBackendNode(node);
                }
                else
                {
                    nodeGroup = new BackendTaskNodeGroup(node.GUID);
                    nodeGroup.AddBackendNode(node);
                    result.Add(node.GUID, nodeGroup);
                }
            }
            return result;
        }

        /// <summary>
        /// Every node must have a postbox entry here, or IsGeneric throws.
        /// </summary>
        public BackendTaskNodeList GetGenericTasks()
        {
            BackendTaskNodeList result = new BackendTaskNodeList();
            foreach (BackendTaskNode node in Nodes)
            {
                if (node.PostboxEntry.IsGeneric())
                {
                    result.AddTask(node);
                }
            }
            return result;
        }

        /// <summary>
        /// Marks every node with this task GUID, across all of its system numbers.
        /// </summary>
        public void MarkAsProcessed(string TaskGUID)
        {
            foreach (BackendTaskNode node in Nodes) 
            {
                if (node.GUID == TaskGUID)
                {
                    node.wasSuccessfullyProcessed = true;
                }
            }
        }

        /// <summary>
        /// Builds the whole list into one debug message; an unassign flag shows as "UNASSIGN".
        /// </summary>
        public void LogRetrievedTaskList()
        {
            StringBuilder sb = new StringBuilder();
            foreach (BackendTaskNode node in Nodes)
            {
                if (node.PostboxEntry.IsGeneric())
			    {
                    sb.AppendLine(string.Format("{0} (GENERIC){1} - \"{2}\" {3}", node.GUID, node.IsUnassignFlag() ? "UNASSIGN" : "", node.MessageID, node.PostboxEntry.GenerationDateTime));    
			    }
                else
                {
                    sb.AppendLine(string.Format("{0} {1} - \"{2}\" {3}", node.GUID, node.IsUnassignFlag() ? "UNASSIGN" : "", node.MessageID, node.PostboxEntry.GenerationDateTime));
                }
            }
            LogManager.Logger.Debug("Retrieved tasks from backend:\r\n" + sb);
        }

    }
}
