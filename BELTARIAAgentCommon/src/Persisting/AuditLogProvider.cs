using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Common.Persisting
{
    /// <summary>
    /// Entity Provider class. Saves objects to repository.
    /// </summary>
    public class AuditLogProvider : EntityProvider<AuditLogEntity>
    {
        /// <summary>
        /// Persist the class with associated DataAccesser.
        /// </summary>
        /// <param name="dataAccesser">The associated Data Accesser.</param>
        protected internal AuditLogProvider(DataAccesser dataAccesser) : base(dataAccesser) { }

        public AuditLogProvider() : base()
        {

        }
        public AuditLogProvider(PersistTransaction transaction) : base(transaction) { }

        /// <summary>
        /// Save the entity and result to persistant repository.
        /// </summary>
        /// <param name="entity">The enity to save</param>
        /// <param name="saveResultEntity">Whether the entity's result is saved as well</param>
        /// <returns>A boolean value to indicate the results was persisted.</returns>
        public bool SaveAll(AuditLogEntity entity, bool saveResultEntity = true)
        {
            bool executed = true;
            if (saveResultEntity && entity.Result != null)
            {
                using (EntityProvider<ResultEntity> resultProvider = new EntityProvider<ResultEntity>(this.DataAccesser))
                    executed &= resultProvider.Save(entity.Result, false);
            }
            // A non-short-circuiting &, so the audit entry is saved even after the result save
            // fails; the return is true only when both succeed.
            return executed & this.Save(entity, false);
        }
    }

}
