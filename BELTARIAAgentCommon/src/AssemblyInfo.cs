using System.Reflection;

// Utility.VersionNumber reads the product version of this assembly: 3.2.0.20 is 320020
// (3.20 SP00 PL20), the version of the newest database upgrade script.
[assembly: AssemblyTitle("BELTARIAAgentCommon")]
[assembly: AssemblyProduct("BELTARIA")]
[assembly: AssemblyVersion("3.2.0.20")]
[assembly: AssemblyFileVersion("3.2.0.20")]
[assembly: AssemblyInformationalVersion("3.2.0.20")]
