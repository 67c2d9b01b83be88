namespace ARDGenerator.ARDTemplate
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// Per-platform settings serialized by XmlSerializer. AddonExe, AddonSig and ExeDir become
	/// attributes. Installation and Uninstallation are child elements and are left out of the XML
	/// when null.
	/// </summary>
	[Serializable]
	public class AddonPlatformConfigTag
	{
        // This attribute is mapped into a schema attribute.
        [XmlAttribute]
        public string AddonExe { get; set; }

        [XmlAttribute]
        public string AddonSig { get; set; }

        // This element is mapped into a schema element.
        public InstallationTag Installation { get; set; }
        // This element is mapped into a schema element.
        public UnInstallationTag Uninstallation { get; set; }

        // This attribute is mapped into a schema attribute.
        [XmlAttribute]
        public string ExeDir { get; set; }
	}
}
