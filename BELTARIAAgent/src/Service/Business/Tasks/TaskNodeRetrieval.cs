using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    /// <summary>
    /// A container for tasks retrieved from the backend - to check if assigment or unassigment task.
    /// </summary>
    class WebDavTaskNode
    {
        /// <summary>
        /// A GUID of the task.
        /// </summary>
        public string Guid
        {
            // Plain accessors with no checks; null is allowed.
            get
            {
                return guid;
            }
            set
            {
                guid = value;
            }

        }

        /// <summary>
        /// A name of the task.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }

        }

        /// <summary>
        /// A version of the task.
        /// </summary>
        public int Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }

        }

        /// <summary>
        /// The setter may replace the list with null.
        /// </summary>
        public List<SystemNumberObject> SupportedSystemNumbers
        {
            get { return supportedSystemNumbers; }
            set { supportedSystemNumbers = value; }
        }
        /// <summary>
        /// Null until LoadFromXml finds a TaskID attribute.
        /// </summary>
        private string guid = null;
        private string name = null;
        /// <summary>
        /// Zero means no Version attribute was read.
        /// </summary>
        private int version = 0;
        private List<SystemNumberObject> supportedSystemNumbers = new List<SystemNumberObject>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public WebDavTaskNode()
        {
        }

    }

    /// <summary>
    /// A list of tasks with which the device works or it has an assignment. Used for cleaning the file system.
    /// </summary>
    class WebDavTaskNodeList
    {
        /// <summary>
        /// A list of tasks.
        /// </summary>
        public List<WebDavTaskNode> Nodes
        {
            get { return nodes; }
        }
        private List<WebDavTaskNode> nodes = new List<WebDavTaskNode>();

        /// <summary>
        /// Get the task with the taskGUID.
        /// </summary>
        /// <param name="taskGuid">The task's GUID.</param>
        public WebDavTaskNode this[string taskGuid]
        {
            get
            {
                foreach (WebDavTaskNode node in nodes)
                {
                    // Nodes without a TaskID attribute have a null Guid and match a null search
                    // key.
                    if (node.Guid == taskGuid)
                        return node;
                }
                return null;
            }
        }

        /// <summary>
        /// Check if a task GUID within the list.
        /// </summary>
        /// <param name="taskGuid">this GUID to be searched for.</param>
        /// <returns>true if the GUID found, false otherwise.</returns>
        public bool TaskExists(string taskGuid)
        {
            foreach (WebDavTaskNode node in nodes)
            {
                if (node.Guid == taskGuid)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Add the task to the container
        /// </summary>
        /// <param name="node">A task node</param>
        /// <returns>true if added</returns>
        public bool AddTask(WebDavTaskNode node)
        {
            // The first node with a given GUID wins; a second node with no TaskID is dropped,
            // because the null GUID already exists.
            if (node == null || TaskExists(node.Guid))
                return false;

            nodes.Add(node);
            return true;
        }


        /// <summary>
        /// Load the list from an XML.
        /// </summary>
        /// <param name="xml">The XML to be loaded from.</param>
        public void LoadFromXml(string xml)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // Bad XML is caught below and leaves the list unchanged.
                doc.LoadXml(xml);
                // Relative path: this only matches when the root element is Assignment.
                XmlNodeList taskNodes = doc.SelectNodes("Assignment/Task");
                foreach (XmlNode taskNode in taskNodes)
                {
                    if (taskNode != null)
                    {
                        WebDavTaskNode node = new WebDavTaskNode();
                        XmlNode n;
                        n = taskNode.SelectSingleNode("@TaskID");
                        if (n != null) node.Guid = n.Value.Trim();
                        n = taskNode.SelectSingleNode("@TaskName");
                        if (n != null) node.Name = n.Value.Trim();
                        n = taskNode.SelectSingleNode("@Version");
                        // A Version that is not an integer throws and stops the load at this task,
                        // while tasks added before it stay in the list.
                        if (n != null) node.Version = int.Parse(n.Value.Trim());
                        AddTask(node);
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is logged; the error is not passed on to the caller.
                LogManager.Logger.Error(e.Message);
            }
        }
    }
}
