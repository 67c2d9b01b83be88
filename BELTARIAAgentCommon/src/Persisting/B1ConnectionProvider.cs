/*
 * Stores B1 connection records so that passwords are encrypted in the store and plain in memory,
 * and manages each connection's child B1 instance rows. Save and both GetEntities overloads get a
 * key and IV from AlgoKeyProvider. Save encrypts before the base save and decrypts afterwards; the
 * reads decrypt after the base query. The child load, save and delete methods each open a
 * B1CommonDBProvider or RSPInfoProvider on this provider's DataAccesser. Every child method throws
 * on a null connection and returns true without touching the store when the connection ID is zero
 * or below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace BELTARIA.Agent.Common.Persisting
{
    public class B1ConnectionProvider:EntityProvider<B1ConnectionEntity>
    {
        #region constructor
        protected internal B1ConnectionProvider(DataAccesser dataAccesser):base(dataAccesser){}
        public B1ConnectionProvider() : base() { }
        public B1ConnectionProvider(PersistTransaction transaction) : base(transaction) { }
        #endregion

        #region public method

        /// <summary>
        /// Declared with new rather than override, so the password encryption runs only when the
        /// call is made through a B1ConnectionProvider-typed reference; a call through an
        /// EntityProvider reference reaches the base Save directly.
        /// </summary>
        public new bool Save(B1ConnectionEntity entity)
        {
            string algorithmKey = string.Empty;
            string ivValue = string.Empty;
            // Only the last key/IV pair that the dictionary enumerates is kept, because each loop
            // pass overwrites both variables.
            using (AlgoKeyProvider m = new AlgoKeyProvider())
            {
                Dictionary<string, string> result = m.GetAlgoKey();

                foreach (KeyValuePair<string, string> r in result)
                {
                    algorithmKey = r.Key;
                    ivValue = r.Value;
                }
            }
            // Null or empty passwords are saved unchanged; any other password is replaced by its
            // ciphertext on the caller's own entity object.
            entity.Password = string.IsNullOrEmpty(entity.Password) ? entity.Password : SymmetricCryptographer.Encrypt(entity.Password, algorithmKey, ivValue);
            // Resolves to the inherited two-argument Save, not to this method, so there is no
            // recursion.
            bool b = this.Save(entity, false);
            // Restores the plain password on the caller's entity whatever the save returned; if
            // the base Save throws, this line is skipped and the entity keeps the encrypted value.
            entity.Password = string.IsNullOrEmpty(entity.Password) ? entity.Password : SymmetricCryptographer.Decrypt(entity.Password, algorithmKey, ivValue);
            return b;
        }

        /// <summary>
        /// The base read returns passwords as stored, so each returned entity's non-empty password
        /// is decrypted in place before the list is handed back.
        /// </summary>
        public override List<B1ConnectionEntity> GetEntities(string whereClause, string havingClause, string groupByClause, string orderByClause)
        {
            List<B1ConnectionEntity> b1ConnectionEntities = base.GetEntities(whereClause, havingClause, groupByClause, orderByClause);
            string algorithmKey = string.Empty;
            string ivValue = string.Empty;
            using (AlgoKeyProvider m = new AlgoKeyProvider())
            {
                Dictionary<string, string> result = m.GetAlgoKey();

                foreach (KeyValuePair<string, string> r in result)
                {
                    algorithmKey = r.Key;
                    ivValue = r.Value;
                }
            }
            foreach (B1ConnectionEntity b in b1ConnectionEntities)
            {
                b.Password = string.IsNullOrEmpty(b.Password) ? b.Password : SymmetricCryptographer.Decrypt(b.Password, algorithmKey, ivValue);
            }
            return b1ConnectionEntities;
        }

        /// <summary>
        /// Paged read; the page is fetched first, then only that page's passwords are decrypted,
        /// the same way as the unpaged overload.
        /// </summary>
        public override List<B1ConnectionEntity> GetEntities(int pageSize, int pageIndex, string whereClause, string orderByClause, bool ascending)
        {
            List<B1ConnectionEntity> b1ConnectionEntities = base.GetEntities(pageSize, pageIndex, whereClause, orderByClause, ascending);
            string algorithmKey = string.Empty;
            string ivValue = string.Empty;
            using (AlgoKeyProvider m = new AlgoKeyProvider())
            {
                Dictionary<string, string> result = m.GetAlgoKey();

                foreach (KeyValuePair<string, string> r in result)
                {
                    algorithmKey = r.Key;
                    ivValue = r.Value;
                }
            }
            foreach (B1ConnectionEntity b in b1ConnectionEntities)
            {
                b.Password = string.IsNullOrEmpty(b.Password) ? b.Password : SymmetricCryptographer.Decrypt(b.Password, algorithmKey, ivValue);
            }
            return b1ConnectionEntities;
        }

        /// <summary>
        /// Loads only the B1 instances; RSP instances are loaded separately through
        /// LoadRSPInstances.
        /// </summary>
        public override bool LoadAllChildren(B1ConnectionEntity connection)
        {
            bool result = true;

            result &= LoadB1Instances(connection);

            return result;
        }

        /// <summary>
        /// Fills B1Instances with rows whose B1ConnectionID equals the connection ID. It returns
        /// false and leaves B1Instances unchanged when no row matches.
        /// </summary>
        private bool LoadB1Instances(B1ConnectionEntity connection)
        {
            if (connection == null)
                throw new PersistException("Invalid B1Connection object");

            if (connection.ID <= 0)
            {
                LogManager.Logger.Debug("B1Connection " + connection.GetFullAddress(true) + " connection ID = 0");
                return true;
            }

            using (B1CommonDBProvider provider = new B1CommonDBProvider(DataAccesser))
            {
                List<B1CommonDBEntity> b1Instances = provider.GetEntities("WHERE \"B1ConnectionID\" = " + connection.ID);
                
                if (b1Instances.Count <= 0)
                    return false;

                connection.B1Instances = b1Instances;
            }

            return true;
        }

        /// <summary>
        /// Same pattern as LoadB1Instances, but it reads RSPInfo rows into RSPInstances. It returns
        /// false when none exist.
        /// </summary>
        public bool LoadRSPInstances(B1ConnectionEntity connection)
        {
            if (connection == null)
                throw new PersistException("Invalid B1Connection object");

            if (connection.ID <= 0)
            {
                LogManager.Logger.Debug("B1Connection " + connection.GetFullAddress(true) + " connection ID = 0");
                return true;
            }

            using (RSPInfoProvider provider = new RSPInfoProvider(DataAccesser))
            {
                List<RSPInfoEntity> rspInstances = provider.GetEntities("WHERE \"B1ConnectionID\" = " + connection.ID);

                if (rspInstances.Count <= 0)
                    return false;

                connection.RSPInstances = rspInstances;
            }

            return true;
        }

        /// <summary>
        /// When overwritten is true, the existing children are deleted first, but the result of
        /// that delete is not part of the returned value.
        /// </summary>
        public override bool SaveAllChildren(B1ConnectionEntity connection, bool overwritten=false)
        {
            bool result = true;
            if (overwritten)
                this.DeleteAllChildren(connection);

            result &= SaveB1Instance(connection);

            return result;
        }

        /// <summary>
        /// Each instance is relinked to this connection ID and then saved together with its own
        /// children. Because &amp;= does not stop early, every instance is attempted: with three
        /// instances where the second fails, all three are still written and the method returns
        /// false.
        /// </summary>
        private bool SaveB1Instance(B1ConnectionEntity connection)
        {
            if (connection == null)
                throw new PersistException("Invalid B1Connection object");

            if (connection.ID <= 0)
            {
                LogManager.Logger.Debug("B1Connection " + connection.GetFullAddress(true) + " connection ID = 0");
                return true;
            }

            IList<B1CommonDBEntity> b1Instances = connection.B1Instances;
            if (b1Instances == null)
                return true;

            bool result = true;
            using (B1CommonDBProvider provider = new B1CommonDBProvider(this.DataAccesser))
            {
                foreach (B1CommonDBEntity entity in b1Instances)
                {
                    entity.B1ConnectionID = connection.ID;

                    result &= provider.Save(entity, false);
                    result &= provider.SaveAllChildren(entity, false);
                }
            }

            return result;
        }

        public override bool DeleteAllChildren(B1ConnectionEntity connection)
        {
            bool result = true;

            // Deletes only the instances present in the in-memory B1Instances list, one Delete
            // call each; stored rows missing from that list are left in place.
            result &= DeleteB1Instance(connection);
            // IDs are reset so a following save reinserts the instances; the loop is skipped
            // when B1Instances is null.
            if (connection.B1Instances != null)
            foreach (B1CommonDBEntity e in connection.B1Instances)
            {
                e.ID = 0;
            }

            return result;
        }

        private bool DeleteB1Instance(B1ConnectionEntity connection)
        {
            if (connection == null)
                throw new PersistException("Invalid B1Connection object");

            if (connection.ID <= 0)
            {
                LogManager.Logger.Debug("B1Connection " + connection.GetFullAddress(true) + " connection ID = 0");
                return true;
            }

            IList<B1CommonDBEntity> b1Instances = connection.B1Instances;
            if (b1Instances == null)
                return true;

            bool result = true;
            using (B1CommonDBProvider provider = new B1CommonDBProvider(this.DataAccesser))
            {
                foreach (B1CommonDBEntity entity in b1Instances)
                {
                    result &= provider.Delete(entity);
                }
            }

            return result;
        }
        #endregion
    }
}
