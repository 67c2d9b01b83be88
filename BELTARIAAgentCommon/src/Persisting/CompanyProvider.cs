/*
 * Stores company records together with their child corruption-flag rows, which are linked through
 * CompanyID. Loading reads the flags through a generic provider on the shared DataAccesser. Saving
 * with overwritten set first removes every stored flag for the company in one DELETE statement. It
 * then resets the in-memory flag IDs before saving each flag with the company ID set. Companies
 * with an ID of zero or below are logged and skipped by each child method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Persisting
{
    public class CompanyProvider : EntityProvider<CompanyEntity>
    {
        #region constructor
        protected internal CompanyProvider(DataAccesser dataAccesser):base(dataAccesser){}
        public CompanyProvider() : base() { }
        public CompanyProvider(PersistTransaction transaction) : base(transaction) { }

        #endregion

        #region public method

        public override bool LoadAllChildren(CompanyEntity company)
        {
            bool result = true;

            result &= LoadCorruptionFlag(company);

            return result;
        }

        /// <summary>
        /// Sets CorruptionFlags from the rows whose CompanyID equals the company ID. It returns
        /// false and leaves the property unchanged when the result is null or empty.
        /// </summary>
        private bool LoadCorruptionFlag(CompanyEntity company)
        {
            if (company == null)
                throw new PersistException("Invalid Company object");

            if (company.ID <= 0)
            {
                LogManager.Logger.Debug("DB " + company.DbName + " company ID = 0");
                return true;
            }

            using (EntityProvider<CorruptionFlagEntity> provider = new EntityProvider<CorruptionFlagEntity>(DataAccesser))
            {
                List<CorruptionFlagEntity> corruptionFlags = provider.GetEntities("WHERE \"CompanyID\" = " + company.ID);

                if (corruptionFlags == null || corruptionFlags.Count <= 0)
                    return false;

                company.CorruptionFlags = corruptionFlags;
            }

            return true;
        }

        public override bool SaveAllChildren(CompanyEntity company, bool overwritten = false)
        {
            bool result = true;

            // The delete result is not folded into the returned value; only the flag saves decide
            // it.
            if (overwritten)
                this.DeleteAllChildren(company);

            result &= SaveCorruptionFlags(company);

            return result;
        }

        /// <summary>
        /// A null or empty flag list counts as success and writes nothing.
        /// </summary>
        private bool SaveCorruptionFlags(CompanyEntity company)
        {
            if (company == null)
                throw new PersistException("Invalid Company object");

            if (company.ID <= 0)
            {
                LogManager.Logger.Debug("DB " + company.DbName + " company ID = 0");
                return true;
            }

            
            List<CorruptionFlagEntity> corruptionFlag = company.CorruptionFlags;

            if (corruptionFlag == null || corruptionFlag.Count <= 0)
                return true;

            bool result = true;
            using (EntityProvider<CorruptionFlagEntity> provider = new EntityProvider<CorruptionFlagEntity>(this.DataAccesser))
            {
                
                // Each flag gets the company's ID before it is saved, and &= lets later flags be
                // saved after an earlier one fails.
                foreach (CorruptionFlagEntity flag in corruptionFlag)
                {
                    flag.CompanyID = company.ID;

                    result &= provider.Save(flag, false);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the bulk delete and then sets each in-memory flag's ID to 0, so a following save
        /// writes the flags as new rows instead of targeting the deleted ones.
        /// </summary>
        public override bool DeleteAllChildren(CompanyEntity company)
        {
            bool result = true;

            result &= DeleteCorruptionFlags(company);
            foreach (CorruptionFlagEntity flag in company.CorruptionFlags)
            {
                flag.ID = 0;
            }

            return result;
        }

        private bool DeleteCorruptionFlags(CompanyEntity company)
        {
            if (company == null)
                throw new PersistException("Invalid Company object");

            if (company.ID <= 0)
            {
                LogManager.Logger.Debug("DB " + company.DbName + " company ID = 0");
                return true;
            }

            

            // Removes every stored flag of the company, including ones not in the in-memory list.
            string query = "DELETE FROM \"CorruptionFlag\" WHERE \"CompanyID\" = " + company.ID;
            return this.DataAccesser.ExecuteNonQueryScript(query).Success;

            
        }
        #endregion

    }
}
