/*
 * Loads, saves and deletes the companies that belong to a B1 common database entity, and hands
 * each company's own children to CompanyProvider. Save and delete build their CompanyProvider on
 * this provider's DataAccesser, so they share its connection or transaction. Load builds one with
 * the default constructor. Entities whose ID is zero or below are skipped with a debug log and
 * count as success. SaveAllChildren with overwritten set first deletes the current companies and
 * resets their IDs, so the save that follows inserts them as new rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Persisting
{
    public class B1CommonDBProvider:EntityProvider<B1CommonDBEntity>
    {
        #region constructor
        /// <summary>
        /// This overload lets parent providers such as B1ConnectionProvider pass in their
        /// DataAccesser, so nested saves stay on one connection.
        /// </summary>
        protected internal B1CommonDBProvider(DataAccesser dataAccesser):base(dataAccesser){}
        public B1CommonDBProvider() : base() { }
        public B1CommonDBProvider(PersistTransaction transaction) : base(transaction) { }
        #endregion

        #region public method

        public override bool LoadAllChildren(B1CommonDBEntity common)
        {
            bool result = true;

            // Only one kind of child exists, so the result is just the company load; further child
            // loaders would be ANDed in here the same way.
            result &= LoadB1Companies(common);

            return result;
        }

        private bool LoadB1Companies(B1CommonDBEntity common)
        {
            if (common == null)
                throw new PersistException("Invalid B1 Common object");

            if (common.ID<=0)
            {
                LogManager.Logger.Debug("DB " + common.CommonDBName + " company ID = 0");
                return true;
            }

            List<CompanyEntity> companies;

            // Every company is loaded together with its corruption flags.
            using (CompanyProvider provider = new CompanyProvider())
            {
                // The company's parent ID is written straight into the clause text as a number.
                companies = provider.GetEntities("WHERE \"B1CommonDBID\" = " + common.ID);
                // Children are loaded while the provider is still open, before the using block
                // disposes it.
                companies.ForEach(o => provider.LoadAllChildren(o));
            }

            // A stored common database with no companies is reported as failure.
            if (companies == null || companies.Count <= 0)
                return false;

            // B1Commpanies is replaced only when at least one company was found, so an empty
            // result leaves the old list in place.
            common.B1Commpanies = companies;

            return true;
        }

        public override bool SaveAllChildren(B1CommonDBEntity common, bool overwritten=false)
        {
            bool result = true;
            // Deleting first also sets every company ID to 0, which makes the Save calls below
            // insert rows instead of updating them.
            if (overwritten)
                this.DeleteAllChildren(common);

            result &= SaveB1Companies(common);

            return result;
        }

        private bool SaveB1Companies(B1CommonDBEntity common)
        {
            if (common == null)
                throw new PersistException("Invalid B1 Common object");

            if (common.ID <= 0)
            {
                LogManager.Logger.Debug("DB " + common.CommonDBName + " company ID = 0");
                return true;
            }

            IList<CompanyEntity> companies = common.B1Commpanies;
            if (companies == null)
                return true;

            // Starts true and is cleared when saving any company's children fails.
            bool result = true;
            using (CompanyProvider provider = new CompanyProvider(this.DataAccesser))
            {
                foreach (CompanyEntity company in companies)
                {
                    // The parent ID is copied into each company before saving, so the stored row
                    // points at this common database even if it came from elsewhere.
                    company.B1CommonDBID=common.ID;
                    provider.Save(company, false);
                    // Companies are saved before their flags so the company ID exists for the
                    // flags' foreign key.
                    result &= provider.SaveAllChildren(company);
                }
            }

            return result;
        }

        public override bool DeleteAllChildren(B1CommonDBEntity common)
        {
            bool result = true;

            // DeleteB1Companies throws on a null entity, so the null check on B1Commpanies below
            // is reached only for a real entity.
            result &= DeleteB1Companies(common);

            // IDs are reset so a later save inserts the companies again; a null B1Commpanies
            // is skipped.
            if (common.B1Commpanies != null)
            {
                foreach (CompanyEntity e in common.B1Commpanies)
                {
                    e.ID = 0;                
                }
            }

            return result;
        }

        private bool DeleteB1Companies(B1CommonDBEntity common)
        {
            if (common == null)
                throw new PersistException("Invalid common db object");

            if (common.ID <= 0)
            {
                LogManager.Logger.Debug("DB " + common.CommonDBName + " company ID = 0");
                return true;
            }

            IList<CompanyEntity> companies = common.B1Commpanies;
            // A null list means nothing was loaded or attached, so there is nothing to delete.
            if (companies == null)
                return true;

            using (CompanyProvider provider = new CompanyProvider(this.DataAccesser))
            {
                foreach (CompanyEntity company in companies)
                {
                    // Individual delete results are ignored; the method reports success
                    // regardless.
                    provider.Delete(company);
                }
            }

            return true;
        }
        #endregion
    }
}
