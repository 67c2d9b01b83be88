using System;

namespace BELTARIA.Agent.Common.ORMapping 
{
	#region ChildEntityOperation
	/// <summary>
	/// Operation that is applied to child entities when saving/deleting the parent
	/// </summary>
	public enum ChildEntityOperation
	{
		/// <summary>
		/// default operation, child entities are completely ignored in save/copy/delete
		/// operations
		/// </summary>
		Ignore,

		/// <summary>
		/// a child entity is deleted along with parent if null
		/// </summary>
		Delete,

		/// <summary>
		/// a child entity is saved and and parent is updated with new child ID
		/// if child entity ID is null.
		/// Not applicable for ChildEntityList type, which calls Save for each child entity
		/// in the list wich will throw an exception, unless all children entities have their ID
		/// set already (i.e. they're saved)
		/// </summary>
		Save
	}
	#endregion

	/// <summary>
	/// Defaults to Ignore when no operation is given.
	/// </summary>
	[Serializable]
	public class ChildEntityAttribute : Attribute
	{
		private ChildEntityOperation operation = ChildEntityOperation.Ignore;

		public ChildEntityOperation Operation { get { return operation; } set { operation = value; } }

		/// <summary>
		/// Constructor
		/// </summary>
		public ChildEntityAttribute() : this (ChildEntityOperation.Ignore)
		{}

		/// <summary>
		/// The operation decides whether children are deleted or saved along with the parent.
		/// </summary>
		public ChildEntityAttribute(ChildEntityOperation operation)
		{
			this.operation = operation;
		}
	}
}
