using System;
using System.Threading.Tasks;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    /// <summary>
    /// Contains the basic information of a Task.
    /// </summary>
    public class BasicTaskInfo
    {
        /// <summary>
        /// The guid
        /// </summary>
        public string GUID;
        /// <summary>
        /// The task name in English.
        /// </summary>
        public string Name;
        /// <summary>
        /// The task version.
        /// </summary>
        public int Version;
        /// <summary>
        /// The task's category.
        /// </summary>
        public Category Category;
        /// <summary>
        /// The task's status.
        /// </summary>
        public PublishStatus PublishStatus;
        /// <summary>
        /// The task's date.
        /// </summary>
        public DateTime TaskDate;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="guid">guid</param>
        /// <param name="name">name</param>
        /// <param name="version">version</param>
        /// <param name="category">category</param>
        /// <param name="publishStatus">publish status</param>
        /// <param name="taskDate">task date</param>
        public BasicTaskInfo(string guid, string name, int version, Category category, PublishStatus publishStatus, DateTime taskDate)
        {
            // Values are stored as given, with no checking; GUID is later compared against the
            // node GUID in SetTaskXMLs.
            GUID = guid;
            Version = version;
            Name = name;
            Category = category;
            PublishStatus = publishStatus;
            TaskDate = taskDate;
        }
    }   
}
