/*
 * Maps the studio's WebDAV server address between the webdavConnection section of the System
 * config and a ConfigEntity object: ConfigToObject reads the webdav.address entry, the setter
 * records changes through UpdateProperty, and ObjectToConfig writes the entry back.
 */
using System;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Studio.Class.Help
{
    /// <summary>
    /// The studio's WebDAV server (RSP.Agent.Studio.System.config, section webdavConnection, the
    /// webdav.* properties the agent's config upgrade carries over).
    /// </summary>
    [Serializable]
    public class StudioSystemConfig : ConfigEntity
    {
        private string webdavAddress;

        public string WebdavAddress
        {
            get { return webdavAddress; }
            set { UpdateProperty("webdavAddress", value); }
        }

        protected override void ConfigToObject()
        {
            webdavAddress = Section["webdav.address"];
        }

        protected override void ObjectToConfig()
        {
            // The entry is written only when the base class reports a change, so an address that
            // was never set leaves the stored value untouched.
            if (IsPropertyChanged("WebdavAddress"))
                Section["webdav.address"] = webdavAddress;
        }

        protected override string ConfigName
        {
            get { return "System"; }
        }

        protected override string ConfigSectionName
        {
            get { return "webdavConnection"; }
        }

        protected override string ConfigPrefixName
        {
            get { return "RSP.Agent.Studio"; }
        }

        public override object Clone()
        {
            StudioSystemConfig config = new StudioSystemConfig();
            // The copy gets only the address field.
            config.webdavAddress = this.webdavAddress;
            return config;
        }
    }
}
