/*
 * Stores RSP info rows using only the inherited EntityProvider behaviour.
 * B1ConnectionProvider.LoadRSPInstances uses it through the DataAccesser constructor.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.DataAccessing;

namespace BELTARIA.Agent.Common.Persisting
{
    public class RSPInfoProvider:EntityProvider<RSPInfoEntity>
    {
        #region constructor
        protected internal RSPInfoProvider(DataAccesser dataAccesser):base(dataAccesser){}
        public RSPInfoProvider() : base() { }
        public RSPInfoProvider(PersistTransaction transaction) : base(transaction) { }
        #endregion
    }
}
