/*
 * Pairs an opened configuration with the file path it is tied to. It offers section lookup with
 * creation, section removal, save, save-as and delete. A section is addressed by a group name plus
 * a section name, and getRSPConfigSection creates either one when it is missing. Changes stay in
 * memory until save or saveAs.
 */
using System.Collections.Generic;
using System.Configuration;
using BELTARIA.Agent.Common.Utilities;
using System.IO;

namespace BELTARIA.Agent.Common.Configuration
{
    public class RSPConfiguration
    {
        private System.Configuration.Configuration config;
        private string fileName;

        internal RSPConfiguration(System.Configuration.Configuration config, string component, string name)
        {
            this.config = config;
            // The path is rebuilt from ConfigurationFolder whatever file the configuration was
            // opened from, and save and delete use it.
            fileName = Utility.ConfigurationFolder + component + "." + name + ".config";
        }
        
        public System.Configuration.Configuration Config
        {
            get { return config; }
        }
       
        public RSPConfigSection getRSPConfigSection(string groupName, string sectionName)
        {
            ConfigurationSectionGroup sectionGroup = config.RootSectionGroup.SectionGroups[groupName];
            if (sectionGroup == null)
            {
                config.RootSectionGroup.SectionGroups.Add(groupName, new ConfigurationSectionGroup());
                // The group is fetched again after Add, so the section added next goes into the
                // instance the configuration holds.
                sectionGroup = config.RootSectionGroup.SectionGroups[groupName];
            }
            if (sectionGroup.Sections[sectionName] == null)
            {
                sectionGroup.Sections.Add(sectionName, new RSPConfigSection());                
            }
            // Sections are addressed as group/section; e.g. group "a" and section "b" give "a/b".
            // A section of another type there yields null through the as cast.
            return config.GetSection(groupName + "/" + sectionName) as RSPConfigSection;
        }

        public void removeRSPConfigSection(string groupName, string sectionName, bool keepGroup)
        {
            ConfigurationSectionGroup sectionGroup = config.RootSectionGroup.SectionGroups[groupName];
            if (sectionGroup != null)
            {
                if (sectionGroup.Sections[sectionName] != null)
                {
                    sectionGroup.Sections.Remove(sectionName);
                }
            }
            // Without keepGroup the whole group is removed, with any other sections in it. When
            // the group is missing, nothing is removed.
            if ( ! keepGroup )
            {
                if (sectionGroup != null)
                {
                    config.RootSectionGroup.SectionGroups.Remove(groupName);
                }
            }
        }

        public void save()
        {
            Utility.RemoveFileReadOnlyAttribute(fileName);
            // Save writes to the file the configuration was opened from; only the read-only
            // clearing above uses fileName.
            config.Save();
        }

        public void saveAs(string component, string name)
        {
            string newFile = Utility.ConfigurationFolder + component + "." + name + ".config";
            Utility.RemoveFileReadOnlyAttribute(newFile);            
            // SaveAs does not change fileName, so a later save or delete still uses the first
            // path.
            config.SaveAs(newFile);
        }

        public void delete()
        {
            Utility.RemoveFileReadOnlyAttribute(fileName);
            // File.Delete does not throw when the file is absent, and the in-memory configuration
            // stays as it was.
            File.Delete(fileName);
        }
    }
}
