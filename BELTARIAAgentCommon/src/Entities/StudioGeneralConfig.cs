/*
 * Holds the studio's language and recipient list, loaded from and saved to a configuration
 * section. ConfigToObject fills both fields from the section, ObjectToConfig writes them back, and
 * Clone gives the copy its own recipient list.
 */
using BELTARIA.Agent.Common.Utilities;
using System;
using System.Collections.Generic;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public class StudioGeneralConfig : ConfigEntity
    {
        private string language;
        private IList<string> recipients = new List<string>();     

        public string Language
        {
            get
            {
                return this.language;
            }
            set
            {
                this.UpdateProperty<string>("language", value);
            }
        }

        public IList<string> Recipients
        {
            get
            {
                return recipients;
            }
            set
            {
                UpdateProperty<string>("recipients", value);
            }
        }

        protected override void ConfigToObject()
        {
            // Only a null entry falls back to "en-US"; an empty string is kept as it is.
            language = Section["Language"] ?? "en-US";
            recipients = StringUtility.ParseStringList(Section["Recipients"]);
        }

        protected override void ObjectToConfig()
        {
            if (IsPropertyChanged("Language"))
                Section["Language"] = Language;

            // Unlike Language, recipients are written on every save, whether or not they changed.
            Section["Recipients"] = StringUtility.MergeStringList(Recipients);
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
            StudioGeneralConfig ret = new StudioGeneralConfig();
            ret.language = this.language;
            // A new List keeps edits to the clone's recipients from reaching this instance; a null
            // list stays null.
            ret.recipients = this.recipients == null ? null : new List<string>(this.recipients);
            return ret;
        }
    }
}
