using System.Data;
using System.Data.Common;

namespace BELTARIA.Agent.Common.DataAccessing
{
    /// <summary>
    /// Wraps the one transaction a DataAccesser's connection may hold. Available is true between
    /// StartTransaction and Commit/Rollback; a start while one is open joins it, and only the
    /// outermost commit or rollback ends it.
    /// </summary>
    public class Transaction : ITransaction
    {
        private readonly DbConnection connection;
        private DbTransaction innerTransaction = null;
        private int depth = 0;

        public Transaction(DbConnection connection)
        {
            this.connection = connection;
        }

        public bool Available
        {
            get { return innerTransaction != null; }
        }

        public DbTransaction InnerTransaction
        {
            get { return innerTransaction; }
        }

        public void StartTransaction()
        {
            if (innerTransaction == null)
            {
                innerTransaction = connection.BeginTransaction();
                depth = 0;
            }
            depth++;
        }

        public void CommitTransaction()
        {
            if (innerTransaction == null)
                return;
            if (--depth > 0)
                return;
            try
            {
                innerTransaction.Commit();
            }
            finally
            {
                innerTransaction.Dispose();
                innerTransaction = null;
                depth = 0;
            }
        }

        public void RollbackTransaction()
        {
            if (innerTransaction == null)
                return;
            try
            {
                innerTransaction.Rollback();
            }
            finally
            {
                innerTransaction.Dispose();
                innerTransaction = null;
                depth = 0;
            }
        }
    }
}
