namespace ARDGenerator.ARDTemplate
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// One add-on of the registration file: its name and the 32-bit and 64-bit platform settings.
	/// </summary>
	[Serializable]
	public class AddonTag
	{
		[XmlAttribute]
		public string AddonName { get; set; }

		public AddonPlatformConfigTag X86Config { get; set; }

		public AddonPlatformConfigTag X64Config { get; set; }
	}
}
