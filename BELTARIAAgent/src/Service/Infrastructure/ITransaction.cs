/*
 * Commit and rollback operations, each of which takes a source object.
 */
namespace BELTARIA.Agent.Service.Infrastructure
{
	public interface ITransaction
	{
		void commit(object source);
		void rollback(object source);
	}
}
