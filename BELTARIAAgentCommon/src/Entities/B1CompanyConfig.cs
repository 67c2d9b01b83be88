/*
 * Holds two CompanyEntity lists under the config name "B1Company" and section "b1CompanyConfig".
 * The conversion methods read and write no keys, so loading leaves the lists as they were and
 * saving stores nothing for them. The lists change only through the setters or through edits to
 * the lists they return.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Known and selected companies (filled at run time, not stored in the file).
    /// </summary>
    [Serializable]
    public class B1CompanyConfig : ConfigEntity
    {
        private List<CompanyEntity> companies = new List<CompanyEntity>();
        /// <summary>
        /// A separate list instance; nothing in this class ties its items to Companies.
        /// </summary>
        private List<CompanyEntity> selectedCompanies = new List<CompanyEntity>();

        public List<CompanyEntity> Companies
        {
            get { return companies; }
            set { UpdateProperty("companies", (IList<CompanyEntity>)value); }
        }

        public List<CompanyEntity> SelectedCompanies
        {
            get { return selectedCompanies; }
            set { UpdateProperty("selectedCompanies", (IList<CompanyEntity>)value); }
        }

        protected override string ConfigName
        {
            get { return "B1Company"; }
        }

        protected override string ConfigSectionName
        {
            get { return "b1CompanyConfig"; }
        }

        /// <summary>
        /// Reads no keys, so Companies and SelectedCompanies keep their current contents across a
        /// load.
        /// </summary>
        protected override void ConfigToObject()
        {
            RSPConfigSection section = this.Section;
            string prefix = string.Empty;

        }

        protected override void ObjectToConfig()
        {
            RSPConfigSection section = this.Section;
            string prefix = string.Empty;

        }

        public override object Clone()
        {
            B1CompanyConfig copy = new B1CompanyConfig();
            // The copy shares both list instances, so a change to either list shows in the
            // original and in the clone.
            copy.companies = this.companies;
            copy.selectedCompanies = this.selectedCompanies;
            return copy;
        }
    }
}
