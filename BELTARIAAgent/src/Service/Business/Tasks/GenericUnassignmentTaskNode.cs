using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Tasks
{
	/// <summary>
	/// BackendTaskNode for generic unassingment tasks
	/// </summary>
	public class GenericUnassignmentTaskNode : UnassignmentBackendTaskNode
	{
		/// <summary>
		/// Creates a node that represents a generic unassignment task
		/// </summary>
		/// <param name="_taskGUID">The task's GUID</param>
		public GenericUnassignmentTaskNode(string _taskGUID)
			: base(_taskGUID)
		{
		}
	}

	/// <summary>
	/// BackendTaskNode for generic unassingments
	/// </summary>
	public class GenericUnassignmentPackageTaskNode : GenericUnassignmentTaskNode
	{
		/// <summary>
		/// Public field with no default; it holds whatever version string the constructor was
		/// given, including null.
		/// </summary>
		public string PackageVersionNumber;
		private Category category;

		/// <summary>
		/// Creates a node that represents a package unassignment 
		/// </summary>
		/// <param name="_taskGUID">The task's GUID</param>
		/// <param name="_category">task category</param>
		/// <param name="versionNumber">package's version number</param>
		public GenericUnassignmentPackageTaskNode(string _taskGUID, Category _category, string versionNumber)
			: base(_taskGUID)
		{
			// The stored category replaces the base lookup through taskInfo, so a package
			// unassignment reports its category even before SetTaskXMLs is called.
			this.category = _category;
			this.PackageVersionNumber = versionNumber;
		}

		/// <summary>
		/// task's category
		/// </summary>
		public override Category Category
		{
			get { return category; }
		}
	}
}
