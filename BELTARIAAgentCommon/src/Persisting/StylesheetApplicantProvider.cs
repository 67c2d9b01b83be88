/*
 * Turns stylesheet applicant rows into applicants whose applied stylesheet list holds full
 * stylesheet records. The class reuses the base entity provider for queries and overrides its
 * ProcessChildren hook, which swaps each applicant's list for records looked up by ID.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Common.Persisting
{
    public class StylesheetApplicantProvider : EntityProvider<StylesheetApplicantEntity>
    {
        #region Constructors

        public StylesheetApplicantProvider() : base()
        { 
        }

        public StylesheetApplicantProvider(BELTARIA.Agent.Common.DataAccessing.DataAccesser dataAccesser) : base(dataAccesser)
        {
        }

        public StylesheetApplicantProvider(PersistTransaction transaction) : base(transaction) { }

        #endregion

        protected override void ProcessChildren(List<StylesheetApplicantEntity> list)
        {
            // A null or empty list needs no lookups, so it returns at once.
            if (list == null || list.Count < 1)
                return;

            // One stylesheet provider, built on this provider's DataAccesser, serves every
            // applicant and is disposed after the loop.
            using (EntityProvider<StylesheetEntity> styleSheetProvider = new EntityProvider<StylesheetEntity>(DataAccesser))
            {
                foreach (StylesheetApplicantEntity stylesheetApplicant in list)
                {
                    List<StylesheetEntity> applicantAppliedStylesheets = new List<StylesheetEntity>();
                    foreach(StylesheetEntity stylesheetEntity in stylesheetApplicant.AppliedStylesheets)
                    {
                        StylesheetEntity applicantStylesheet = styleSheetProvider.GetEntity(stylesheetEntity.ID);
                        // IDs with no matching row are dropped, so an applicant holding IDs 3 and
                        // 7, where 7 is missing, keeps one stylesheet.
                        if (applicantStylesheet != null)
                        {
                            applicantAppliedStylesheets.Add(applicantStylesheet);
                        }
                    }
                    // A new list is built and assigned afterwards because the old one is still
                    // being enumerated above.
                    stylesheetApplicant.AppliedStylesheets = applicantAppliedStylesheets;
                }
            }
        }
    }
}
