using System.Collections.Generic;
using System.Data.Common;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Persisting
{
    #region GeneralSettingsProvider Class
    /// <summary>
    /// Represents Provider class which inherits from EntityProvider for the entity class GeneralSettingsEntity
    /// </summary>
    public class GeneralSettingsProvider : EntityProvider<GeneralSettingsEntity>
    {
        #region public GeneralSettingsProvider members
        /// <summary>
        /// Default constructor to instantiate GeneralSettingsProvider
        /// </summary>
        public GeneralSettingsProvider()
            : base()
        {
        }

        /// <summary>
        /// Parameterized constructor to instantiate GeneralSettingsProvider
        /// </summary>
        /// <param name="stringBuilder"></param>
        public GeneralSettingsProvider(DbConnectionStringBuilder stringBuilder) : base(stringBuilder)
        {
        }

        /// <summary>
        /// Gets the General settings entity instance.
        /// </summary>
        /// <returns>An entity instance of type GeneralSettingsEntity</returns>
        public GeneralSettingsEntity GetGeneralSettings()
        {
            // Settings are kept as a single row; an empty table makes this indexer throw instead
            // of returning null.
            List<GeneralSettingsEntity> entities = GetEntities();            
            return entities[0];
        }

        /// <summary>
        /// Saves the General settings entity instance.
        /// </summary>
        /// <param name="settingsEntity">An entity instance of type GeneralSettingsEntity.</param>
        /// <returns>True if the settings object is saved, false otherwise.</returns>
        public bool SaveGeneralSettings(GeneralSettingsEntity settingsEntity)
        {
            // Replaces the settings by deleting every existing row before saving, keeping the
            // table to one row.
            List<GeneralSettingsEntity> entities = GetEntities();
            foreach (GeneralSettingsEntity entity in entities)
            {
                Delete(entity);
            }            
            return Save(settingsEntity, false);
        }

        /// <summary>
        /// Gets the failed login limit.
        /// </summary>
        /// <returns>A string containing the failed login limit entry.</returns>
        public string GetFailedLogonLimit()
        {
            List<GeneralSettingsEntity> entities = GetEntities();
            // Like the other getters, this reads all rows and uses only the first, throwing when
            // none exist.
            return entities[0].FailedLogonLimit;
        }

        /// <summary>
        /// Gets the password expiry days.
        /// </summary>
        /// <returns>A string containing the password expiry days entry.</returns>
        public string GetPasswordExpiryDays()
        {
            List<GeneralSettingsEntity> entities = GetEntities();
            return entities[0].PasswordExpiryDays;
        }

        /// <summary>
        /// Gets the historical passwords count.
        /// </summary>
        /// <returns>A string containing the historical passwords count entry.</returns>
        public string GetHistoricalPasswordsCount()
        {
            List<GeneralSettingsEntity> entities = GetEntities();
            return entities[0].HistoricalPasswordsCount;
        }

        /// <summary>
        /// Gets the lock permanently status.
        /// </summary>
        /// <returns>A string containing the status of lock permanently entry.</returns>
        public string GetLockPermanentlyStatus()
        {
            List<GeneralSettingsEntity> entities = GetEntities();
            return entities[0].LockPermanently;
        }

        /// <summary>
        /// Gets the auto unlock time.
        /// </summary>
        /// <returns>A string containing auto unlock time.</returns>
        public string GetAutoUnlockTime()
        {
            List<GeneralSettingsEntity> entities = GetEntities();
            return entities[0].AutoUnlockTime;
        }

        #endregion
    }
    #endregion
}
