using System;
using System.Collections.Generic;
using System.Linq;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// Records transactional work in a stack so it can be committed in order or rolled back as a
    /// whole. Every record is cleared after either step.
    /// </summary>
    public class TxContext
    {
        private Stack<TxRecord> transactionItems;
        private bool isRollback = false;

        public TxContext()
        {
            transactionItems = new Stack<TxRecord>();
        }

        public bool IsRollback
        {
            get { return isRollback; }
            set { isRollback = value; }
        }

        public void writeTxRecord(ITransaction transaction, object source)
        {
            TxRecord record = new TxRecord(transaction, source);
            this.transactionItems.Push(record);
        }


        /// <summary>
        /// Rolls back every recorded item, newest first, because stack enumeration runs from the
        /// top. Each item is passed its own recorded source. The transaction, source and exception
        /// arguments are not used.
        /// </summary>
        public void writeTxRecord(ITransaction transaction, object source, Exception exception)
        {
            foreach (TxRecord record in this.transactionItems)
            {
                record.Transaction.rollback(record.Source);
            }
            this.transactionItems.Clear();
        }

        public void commit()
        {
            // ToArray returns the newest item first, so walking backwards commits in the order the
            // items were recorded.
            TxRecord[] transactions = this.transactionItems.ToArray();
            for (int i = transactions.Length - 1; i >= 0; i--)
            {
                transactions[i].Transaction.commit(transactions[i].Source);
            }
            this.transactionItems.Clear();
        }
    }
}
