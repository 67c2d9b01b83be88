/*
 * Declares start, commit and rollback calls that implementers expose for transaction control.
 */
namespace BELTARIA.Agent.Common.DataAccessing
{
    public interface ITransaction
    {
        void StartTransaction();
        void CommitTransaction();
        void RollbackTransaction();
    }
}
