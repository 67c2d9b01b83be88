using System;

namespace BELTARIA.Agent.Common.ORMapping 
{
	// Build copy of ChildEntityAttribute.cs without its ChildEntityOperation enum (ChildEntityOperation.cs holds the one Mapper uses).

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
