namespace ARDGenerator.ARDTemplate
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// An extra app shipped in the package: its file, the package folder holding it, its name and
	/// its package name.
	/// </summary>
	[Serializable]
	public class XAppTag
	{
		[XmlAttribute]
		public string FileName { get; set; }

		[XmlAttribute]
		public string Path { get; set; }

		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public string PkgName { get; set; }
	}

	[Serializable]
	public class UDQTag
	{
	}
}
