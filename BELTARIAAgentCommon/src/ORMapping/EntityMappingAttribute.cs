using System;

namespace BELTARIA.Agent.Common.ORMapping 
{
	/// <summary>
	/// Maps an entity to a particular table
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	class EntityMappingAttribute : Attribute
	{
        /// <summary>
        /// gets or sets the table name to map to
        /// </summary>
        public string TableName { get { return tableName; } set { tableName = value; } }
        /// <summary>
        /// Defaults to empty until the constructor sets the table name.
        /// </summary>
        private string tableName = "";

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tableName"> Table Name </param>
		public EntityMappingAttribute( string tableName )
		{
			this.tableName = tableName;
		}
	}
}
