/*
 * Maps the console's language between a configuration section and this object: ConfigToObject
 * fills the field from the section, ObjectToConfig writes it back only after the Language property
 * is marked as changed, and Clone copies it.
 */
namespace BELTARIA.Agent.Common.Entities
{
    public class ConsoleGeneralConfig : ConfigEntity
    {
        private string language = null;

        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                UpdateProperty<string>("language", value);
            }
        }

        protected override void ConfigToObject()
        {
            // No default is applied here, so an absent entry leaves language as whatever the
            // section returns for a missing key.
            language = Section["Language"];        
        }

        protected override void ObjectToConfig()
        {
            if (IsPropertyChanged("Language"))
                Section["Language"] = language;            
        }

        protected override string ConfigPrefixName
        {
            get { return AGENT_CONSOLE_CONFIG_PREFIX; }
        }

        protected override string ConfigName
        {
            get { return "General"; }
        }

        protected override string ConfigSectionName
        {
            get { return "generalConfig"; }
        }

        public override object Clone()
        {
            ConsoleGeneralConfig ret = new ConsoleGeneralConfig();
            ret.language = this.language;
            return ret;
        }
    }
}
