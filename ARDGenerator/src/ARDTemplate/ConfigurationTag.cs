/*
 * XML shapes of the configuration section: three groups of Property items, each item holding Name,
 * Value and Description as attributes and its allowed values as nested ValidValue items.
 */
namespace ARDGenerator.ARDTemplate
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// The add-on's parameters: shared (Deployment), per-company (Assignment) and repository ones.
	/// </summary>
	[Serializable]
	public class ConfigurationTag
	{
		/// <summary>
		/// Created with the object, so the configuration builder can set each group's array without
		/// a null check.
		/// </summary>
		public DeploymentTag Deployment { get; set; } = new DeploymentTag();

		public AssignmentTag Assignment { get; set; } = new AssignmentTag();

		public RepositoryTag Repository { get; set; } = new RepositoryTag();
	}

	[Serializable]
	public class DeploymentTag
	{
		/// <summary>
		/// Starts empty rather than null, so a new group serializes as an empty wrapper element.
		/// </summary>
		[XmlArrayItem("Property")]
		public PropertyTag[] Properties { get; set; } = new PropertyTag[0];
	}

	[Serializable]
	public class AssignmentTag
	{
		[XmlArrayItem("Property")]
		public PropertyTag[] Properties { get; set; } = new PropertyTag[0];
	}

	[Serializable]
	public class RepositoryTag
	{
		[XmlArrayItem("Property")]
		public PropertyTag[] Properties { get; set; } = new PropertyTag[0];
	}

	/// <summary>
	/// One parameter. ValueList, when not empty, lists the values Value may take.
	/// </summary>
	[Serializable]
	public class PropertyTag
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public string Value { get; set; }

		[XmlAttribute]
		public string Description { get; set; }

		/// <summary>
		/// Unlike the group arrays, this is left null when unset, so no ValueList element is
		/// written.
		/// </summary>
		[XmlArrayItem("ValidValue")]
		public ValidValueTag[] ValueList { get; set; }
	}

	[Serializable]
	public class ValidValueTag
	{
		[XmlAttribute]
		public string DisplayValue { get; set; }

		[XmlAttribute]
		public string Value { get; set; }
	}
}
