using System;
using System.Threading.Tasks;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    /// <summary>
    /// Contains the basic information of a Task.
    /// </summary>
    public class BasicCURInfo : BasicTaskInfo
	{
        /// <summary>
        /// Key of the CUR task
        /// </summary>
		public string Key;
		
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="guid">guid</param>
		/// <param name="name">name</param>
		/// <param name="version">version</param>
		/// <param name="category">category</param>
		/// <param name="publishStatus">publish status</param>
		/// <param name="taskDate">task date</param>        
		/// <param name="key">key</param>
		public BasicCURInfo(string guid, string name, int version, Category category, PublishStatus publishStatus, DateTime taskDate, string key)
			: base(guid, name, version, category, publishStatus, taskDate)
		{
			// Stored as given; may be null.
			Key = key;
		}
	}   
}
