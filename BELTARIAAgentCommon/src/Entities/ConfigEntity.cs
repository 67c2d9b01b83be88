/*
 * Gives every settings class a common Load/Save cycle over one section of a configuration file.
 * Derived classes name the file and section and supply ConfigToObject and ObjectToConfig. Load
 * opens the section, fills the fields and resets dirty tracking. Save writes the fields into the
 * section and saves the file. The opened configuration and section are not serialized and are
 * reopened when needed.
 */
using System;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.ORMapping;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Base of the settings kept in a component's .config file:
    /// Utility.ConfigurationFolder + ConfigPrefixName + "." + ConfigName + ".config", section
    /// RSPConfiguration/ConfigSectionName.
    /// </summary>
    [Serializable]
    public abstract class ConfigEntity : Entity, IFileEntity, ICloneable
    {
        public const string AGENT_CONSOLE_CONFIG_PREFIX = "RSP.Agent.Console";
        public const string AGENT_SERVICE_CONFIG_PREFIX = "RSP.Agent.Service.Config";
        public const string CONFIG_GROUP_NAME = "RSPConfiguration";

        /// <summary>
        /// Set when the instance is constructed and never changed afterwards.
        /// </summary>
        private DateTime createTime = DateTime.Now;

        /// <summary>
        /// Not serialized: after deserialization both fields are null, and Section or Save reopens
        /// them.
        /// </summary>
        [NonSerialized]
        private RSPConfiguration configuration;
        [NonSerialized]
        private RSPConfigSection section;

        [NonPersist]
        public DateTime CreateTime
        {
            get { return createTime; }
        }

        protected RSPConfigSection Section
        {
            get
            {
                // Opens lazily, so derived code can use the section before any Load has run.
                if (section == null)
                    OpenSection();
                return section;
            }
        }

        protected abstract void ConfigToObject();
        protected abstract void ObjectToConfig();
        protected abstract string ConfigName { get; }
        protected abstract string ConfigSectionName { get; }

        protected virtual string ConfigPrefixName
        {
            get { return AGENT_SERVICE_CONFIG_PREFIX; }
        }

        /// <summary>
        /// Called before ObjectToConfig on save; derived configs that rewrite whole lists clear them here.
        /// </summary>
        protected virtual void ClearBeforeSave()
        {
        }

        public abstract object Clone();

        private void OpenSection()
        {
            configuration = ConfigurationManager.getConfiguration(ConfigPrefixName, ConfigName);
            section = configuration.getRSPConfigSection(CONFIG_GROUP_NAME, ConfigSectionName);
        }

        public void Load()
        {
            // Load reopens even when a section is already open, unlike Save.
            OpenSection();
            ConfigToObject();
            // Dirty state is reset after filling, so the values just read don't count as changes,
            // and IsNew false marks the entity as loaded.
            ResetDirty();
            IsNew = false;
        }

        public void Save()
        {
            // OpenSection sets configuration together with section, so checking section alone
            // guards the configuration.save call below.
            if (section == null)
                OpenSection();
            ClearBeforeSave();
            ObjectToConfig();
            configuration.save();
            ResetDirty();
        }
    }
}
