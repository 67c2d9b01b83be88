namespace ARDGenerator.ARDTemplate
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// The host versions the add-on runs on, as From/To ranges.
	/// </summary>
	[Serializable]
	public class ValidityTag
	{
		[XmlElement("SBOCompatibility")]
		public SBOCompatibilityTag[] SBOCompatibility { get; set; }
	}

	[Serializable]
	public class SBOCompatibilityTag
	{
		[XmlAttribute]
		public string From { get; set; }

		[XmlAttribute]
		public string To { get; set; }
	}
}
