/*
 * Holds one entry on TxContext's stack: the participant whose commit or rollback is called, the
 * source object handed back to it, and an exception slot that the two-argument constructor leaves
 * null.
 */
namespace BELTARIA.Agent.Service.Infrastructure
{
    using System;

    internal struct TxRecord
    {
        private ITransaction transaction;
        private object source;
        private Exception exception;
        public TxRecord(ITransaction transaction, object source, Exception exception)
        {
            this.transaction = transaction;
            this.source = source;
            this.exception = exception;
        }

        public TxRecord(ITransaction transaction, object source) : this(transaction, source, null)
        {
        }

        public ITransaction Transaction
        {
            get { return this.transaction; }
        }

        public object Source
        {
            get { return this.source; }
        }

        public Exception Exception
        {
            get { return this.exception; }
        }
    }
}
