using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Backend.SupportHubProxy;

namespace BELTARIA.Agent.Service.Business.Tasks
{
	/// <summary>
	/// Represents a task node on the backend.
	/// </summary>
	public class BackendTaskNode
	{
        /// <summary>
        /// Was this backend task successfully processed - i.e. either successfully execute or there is notification for local database? 
        /// </summary>
        public bool wasSuccessfullyProcessed = false;

        /// <summary>
        /// Compares the application ID exactly and case-sensitively; throws if the node has no
        /// postbox entry yet.
        /// </summary>
        public bool IsCUR
        {
            get { return this.PostboxEntry.ApplicationID == "SHBRSPCURFROMTEC";}
        }

        /// <summary>
        /// PostboxEntry dictionary containing connections per SystemNumber
        /// </summary>
        private Dictionary<SystemNumberObject, PostboxEntry> postboxEntriesPerSysNum = new Dictionary<SystemNumberObject, PostboxEntry>();
        /// <summary>
        /// Task's GUID from the backend 
        /// </summary>
		private string taskGUID;
		/// <summary>
		/// Thread safe creation Date retrieval.
		/// </summary>
		private DateTime lastCreationDate;
        /// <summary>
        /// Task's XML document.
        /// </summary>
		private XmlDocument taskDocument;
        /// <summary>
        /// Stylesheet paths.
        /// </summary>
		private Dictionary<string, string> stylesheets;
        /// <summary>
        /// Task's basic information.
        /// </summary>
        private BasicTaskInfo taskInfo;
				

        /// <summary>
        /// The Task's GUID from the backend.
        /// </summary>
        public string GUID
        { get { return taskGUID; } }
		/// <summary>
		/// Thread safe creation date retrieval.
		/// </summary>
		public DateTime LastCreationDate
		{ get { return lastCreationDate; } }
        /// <summary>
        /// Check for unassignement flag within the notification header. 
        /// </summary>
        /// <returns>true if the node is an unassignment node, has no postbox entry or the notification header contains an unassign flag</returns>
        public bool IsUnassignFlag()
        {
            // Read once into a local, because each access to PostboxEntry looks it up again in the
            // dictionary.
            PostboxEntry entry = PostboxEntry; 
            // An entry that is missing counts as an unassignment, so a node with no system number
            // added is never picked as content or counted as assigned.
            return this is UnassignmentBackendTaskNode || entry == null || entry.IsUnassignFlag();
        }

        /// <summary>
		/// The postbox entry of the task.
        /// If there are multiple system numbers, the first one is used.
		/// </summary>
        public PostboxEntry PostboxEntry
        { 
            // Dictionary key order is not a documented contract, so "first" means whichever key
            // enumeration yields first, usually the first one added.
            get { return GetPostboxEntry(SystemNumber); }
        }

        public SystemNumberObject SystemNumber
        {
            // Null when no system number has been added yet; GetPostboxEntry then returns null as
            // well.
            get { return postboxEntriesPerSysNum.Keys.FirstOrDefault(); }
        }

        /// <summary>
        /// A task ID within the message from the backend to send acknoledgement
        /// </summary>
        public string MessageID
        {
            // Throws NullReferenceException when the node has no postbox entry, and
            // BackendTaskNodeList uses this value to spot duplicates.
            get { return PostboxEntry.NotificationID; }
        }

        public List<SystemNumberObject> SupportedSystemNumbers
        {
            // A fresh copy on every call, so callers may change it without touching the node.
            get { return postboxEntriesPerSysNum.Keys.ToList(); }
        }

		/// <summary>
		/// Constructor, sets the Task's Guid.
		/// </summary>
		/// <param name="_taskGUID"></param>
		public BackendTaskNode(string _taskGUID)
		{
			taskGUID = _taskGUID;
			// MinValue lets the first AddSystemNumber call always set the date.
			lastCreationDate = DateTime.MinValue;
			taskDocument = null;
			stylesheets = null;
			taskInfo = null;
            wasSuccessfullyProcessed = false;
            // Filled in later by BackendTaskNodeGroup.AddBackendNode.
            ParentNodeGroup = null;
		}

        /// <summary>
        /// Returns the P/E based on the sytem number
        /// </summary>
        /// <param name="systemNumberObj">AS/400 serial number</param>
        /// <returns>P/E entry</returns>
        public PostboxEntry GetPostboxEntry(SystemNumberObject systemNumberObj)
        {
            PostboxEntry r = null;
            // A null system number returns null here instead of letting TryGetValue throw.
            if (postboxEntriesPerSysNum != null && systemNumberObj != null && postboxEntriesPerSysNum.TryGetValue(systemNumberObj, out r))
            {
                return r;
            }
            return null;
        }
		/// <summary>
		/// Add th data for a system number to the task.
		/// </summary>
		/// <param name="systemNumberObj">AS/400 serial number</param>
		/// <param name="pe">P/E entry</param>
        public void AddSystemNumber(SystemNumberObject systemNumberObj, PostboxEntry pe)
        {
			// Keeps the newest generation time seen across all entries, even entries that are then
			// dropped as duplicates below.
			if (lastCreationDate < pe.GenerationDateTime)
				lastCreationDate = pe.GenerationDateTime;

            // The first entry for a system number wins; later entries for the same number are
            // ignored, apart from their date.
            if (!postboxEntriesPerSysNum.ContainsKey(systemNumberObj))
            {
                postboxEntriesPerSysNum.Add(systemNumberObj, pe);
            }
        }

			// Properties follow.
			///////////////////////////////
        /// <summary>
        /// Returns the task's XML document.
        /// </summary>
        public XmlDocument TaskDocument
        { get { return taskDocument; } }
        /// <summary>
        /// Returns the task's stylesheet paths
        /// </summary>
        public Dictionary<string, string> Stylesheets
        { get { return stylesheets; } }
        /// <summary>
        /// Returns the task's basic information.
        /// </summary>
		public BasicTaskInfo TaskInfo
	    { get { return taskInfo; } }

        /// <summary>
        /// Returns the task's name in English.
        /// </summary>
        public string Name
        { get { return (taskInfo == null) ? null : taskInfo.Name; } }
        /// <summary>
        /// Returns the task's Version.
        /// </summary>
        public int Version
        { get { return (taskInfo == null) ? -1 : taskInfo.Version; } }
        /// <summary>
        /// Returns the task's category.
        /// </summary>
        public virtual Category Category
        { get { return (taskInfo == null) ? Category.Other : taskInfo.Category; } }
        /// <summary>
        /// Returns the task's status.
        /// </summary>
		public virtual PublishStatus PublishStatus
		{ get
        { 
          // With no task info the status is Unknown, even when an unassign flag is present.
          return (taskInfo == null) ? PublishStatus.Other : 
                ((IsUnassignFlag()) ? PublishStatus.ToBeDeleted : taskInfo.PublishStatus); 
        }
        }
        /// <summary>
        /// Returns the task's Date.
        /// </summary>
        public DateTime TaskDate
        { get { return (taskInfo == null) ? DateTime.MinValue : taskInfo.TaskDate; } }


        /// <summary>
        /// Set all of the parameters for the task.
        /// </summary>
        /// <param name="taskDoc">Task's XMl Document.</param>
        /// <param name="xsls">Paths to the stylesheets.</param>
        /// <param name="info">basic task information.</param>
		public void SetTaskXMLs(XmlDocument taskDoc, Dictionary<string,string> xsls, BasicTaskInfo info)
		{
			this.stylesheets = xsls;
			this.taskDocument = taskDoc;
			this.taskInfo = info;
            // A mismatch is only logged as a warning; the node keeps the constructor GUID and
            // still stores the info.
            if (taskInfo != null && taskInfo.GUID != this.taskGUID)
            {
                LogManager.Logger.Warning(string.Format("Task GUID in postbox entry Object ID ({0}) does not match task GUID ({1}) in note header.", this.taskGUID, taskInfo.GUID));
            }
		}
		/// <summary>
		/// The parent node group.
		/// </summary>
		public  BackendTaskNodeGroup ParentNodeGroup { get; set; }
	}
}
