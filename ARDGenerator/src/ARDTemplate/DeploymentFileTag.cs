namespace ARDGenerator.ARDTemplate
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// One file to install or uninstall, named relative to the platform folder. Actions is never
	/// null, so callers can attach register and unregister actions at once.
	/// </summary>
	[Serializable]
	public class DeploymentFileTag
	{
		[XmlAttribute]
		public string FileName { get; set; }

		public DeploymentActionsTag Actions { get; set; } = new DeploymentActionsTag();
	}

	/// <summary>
	/// COM actions for a file; an action that is null is left out of the XML.
	/// </summary>
	[Serializable]
	public class DeploymentActionsTag
	{
		public Register32bitTag Register32bit { get; set; }

		public Register64bitTag Register64bit { get; set; }

		public UnRegister32bitTag Unregister32bit { get; set; }

		public UnRegister64bitTag Unregister64bit { get; set; }
	}

	[Serializable]
	public class Register32bitTag
	{
	}

	[Serializable]
	public class Register64bitTag
	{
	}

	[Serializable]
	public class UnRegister32bitTag
	{
	}

	[Serializable]
	public class UnRegister64bitTag
	{
	}

	/// <summary>
	/// Files copied when the add-on is installed.
	/// </summary>
	[Serializable]
	public class InstallationTag
	{
		[XmlArrayItem("File")]
		public DeploymentFileTag[] Files { get; set; } = new DeploymentFileTag[0];
	}

	/// <summary>
	/// Files removed when the add-on is uninstalled.
	/// </summary>
	[Serializable]
	public class UnInstallationTag
	{
		[XmlArrayItem("File")]
		public DeploymentFileTag[] Files { get; set; } = new DeploymentFileTag[0];
	}
}
