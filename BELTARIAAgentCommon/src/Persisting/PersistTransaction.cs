/*
 * Owns one DataAccesser that is opened as soon as the object is built and forwards start, commit
 * and rollback calls to it. EntityProvider's transaction constructor borrows that accesser, so
 * several providers can work over the same connection inside one transaction. Disposing this
 * object disposes the accesser; providers built from it never do, because they mark themselves as
 * in a transaction.
 */
using System;
using BELTARIA.Agent.Common.DataAccessing;

namespace BELTARIA.Agent.Common.Persisting
{
    public sealed class PersistTransaction : IDisposable, ITransaction
    {
        internal DataAccesser DataAccesser
        {
            get
            {
                return this.dataAccesser;
            }
        }

        public PersistTransaction()
        {
            CreateDataAccesser();
        }


        private void CreateDataAccesser()
        {
            dataAccesser = DataAccesserFactory.CreateRSPDataAccesser();
            // Open is called here, while the providers' own CreateDataAccesser paths don't call
            // it.
            dataAccesser.Open();
        }


        private DataAccesser dataAccesser;

        #region IDispose

        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// The finalizer passes false, so the accesser is left alone during finalization.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                // Dispose managed resources
                DisposeManagedResources();
            }

            // Dispose unmanaged resources
            DisposeUnmanagedResources();

            disposed = true;
        }

        private void DisposeManagedResources()
        {
            this.dataAccesser.Dispose();
        }

        private void DisposeUnmanagedResources()
        {
        }


        ~PersistTransaction()
        {
            Dispose(false);
        }

        #endregion  IDispose Interface

        #region ITransaction Members

        /// <summary>
        /// All three transaction methods do nothing when no accesser is set.
        /// </summary>
        public void StartTransaction()
        {
            if (this.dataAccesser != null)
            {
                this.dataAccesser.StartTransaction();
            }
        }

        public void CommitTransaction()
        {
            if (this.dataAccesser != null)
            {
                this.dataAccesser.CommitTransaction();
            }
        }

        public void RollbackTransaction()
        {
            if (this.dataAccesser != null)
            {
                this.dataAccesser.RollbackTransaction();
            }
        }

        #endregion

    }
}
