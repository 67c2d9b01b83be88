/*
 * Opens XML configuration files by explicit path and wraps each opened configuration in an
 * RSPConfiguration. Every file name is component + "." + name + ".config". getConfiguration looks
 * in Utility.ConfigurationFolder, and the two workPath variants look in the Studio\Config or
 * Service\Config subfolder under workPath. ConfigurationExists checks only the ConfigurationFolder
 * location, so it tells nothing about the workPath files.
 */
using System;
using System.Configuration;
using System.IO;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.Configuration
{
    public class ConfigurationManager
    {      
        public static RSPConfiguration getConfiguration(String component, string name)
        {
            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
            // Plain concatenation, so ConfigurationFolder must already end with a separator; e.g.
            // component "Agent" and name "Main" give ConfigurationFolder + "Agent.Main.config".
            configFile.ExeConfigFilename = Utility.ConfigurationFolder + component + "." + name + ".config";
            // OpenMappedExeConfiguration accepts a path that does not exist yet and returns an
            // empty configuration, which a later Save can write out.
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

            return new RSPConfiguration(config, component, name);
        }

        public static bool ConfigurationExists(string component, string name)
        {
            string configFile = Utility.ConfigurationFolder + component + "." + name + ".config";
            FileInfo fileInfo = new FileInfo(configFile);
            return fileInfo.Exists;
        }

        public static RSPConfiguration GetRSPStudioConfiguration(string workPath, String component, string name)
        {
            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();            
            // Path.Combine adds separators between the parts, but the backslash inside
            // Studio\Config is literal, so this subfolder path assumes Windows separators.
            configFile.ExeConfigFilename = Path.Combine(Path.Combine(workPath, "Studio\\Config"), component + "." + name + ".config");
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

            // RSPConfiguration rebuilds its own fileName from ConfigurationFolder, not from
            // workPath, and its save and delete use that fileName.
            return new RSPConfiguration(config, component, name);
        }

        public static RSPConfiguration GetRSPDBConfiguration(string workPath, String component, string name)
        {
            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
            configFile.ExeConfigFilename = Path.Combine(Path.Combine(workPath, "Service\\Config"), component + "." + name + ".config");
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

            return new RSPConfiguration(config, component, name);
        }
    }
}
