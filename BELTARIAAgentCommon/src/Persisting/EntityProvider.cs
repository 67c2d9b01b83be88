/*
 * Persists and loads DBEntity subclasses by building SQL through Mapper for T (or the entity's
 * runtime type), running it on a DataAccesser and turning each result row into a new T. The
 * DataAccesser can come from three places: it is created and owned here (parameterless or builder
 * constructors, or a null argument), passed in by another provider, or borrowed from a
 * PersistTransaction. Dispose releases it only when this provider created it. Save chooses Insert
 * or Update through CalculateSaveEntityOperation, which may query by the mapper's unique condition
 * first. Insert wraps its statements in a transaction on the accesser and reads the generated ID
 * back. Subclasses extend loading and saving through ProcessChildren and the *AllChildren methods,
 * which do nothing here beyond a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.DataAccessing;
using System.Data;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.ORMapping;
using System.Data.Common;

namespace BELTARIA.Agent.Common.Persisting
{
    /// <summary>
    /// The new() constraint is what lets QueryEntities build one fresh T per result row before the
    /// mapper fills it.
    /// </summary>
    public class EntityProvider<T> : IDisposable where T : DBEntity, new()
    {
        #region Members

        protected ILogger logger = LogManager.Logger;

        /// <summary>
        /// Set only by the PersistTransaction constructor; while true, DisposeManagedResources
        /// leaves the accesser alone because the transaction owns it.
        /// </summary>
        private bool inTransaction = false;

        /// <summary>
        /// Only values 1 and 2 pass the setter; LoadSubObjects and SaveSubObjects test for a value
        /// above 1 but take no action on it here.
        /// </summary>
        protected int synchronizeLevel = 1;

        /// <summary>
        /// Becomes true only after a CreateDataAccesser overload succeeds, and it is the flag
        /// DisposeManagedResources checks before disposing.
        /// </summary>
        private bool isOwnDataAccesser = false;

        private DataAccesser dataAccesser = null;

        #endregion

        #region Properties

        protected bool InTransaction
        {
            get
            {
                return inTransaction;
            }
        }

        public int SynchronizeLevel
        {
            get
            {
                return synchronizeLevel;
            }
            set
            {
                // Examples: 0 and 3 both throw PersistException, while 1 and 2 are stored.
                if (value <= 0 || value > 2)
                    throw new PersistException("Invalid value for SynchronizeLevel:" + value);

                synchronizeLevel = value;
            }
        }

        protected DataAccesser DataAccesser
        {
            get
            {
                return dataAccesser;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// A non-null accesser is shared, not owned, so disposing this provider leaves it open for
        /// the caller. The package and postbox providers depend on this when they create
        /// short-lived child providers over their own accesser.
        /// </summary>
        protected internal EntityProvider(DataAccesser dataAccesser)
        {
            if (dataAccesser != null)
            {
                this.dataAccesser = dataAccesser;
            }
            else
            {
                CreateDataAccesser();
            }
        }

        public EntityProvider()
        {
            CreateDataAccesser();
        }

        public EntityProvider(DbConnectionStringBuilder builder)
        {
            CreateDataAccesser(builder);
        }

        private void CreateDataAccesser(DbConnectionStringBuilder builder)
        {
            try
            {
                // Any connection described by a builder is treated as an MSSQL server.
                dataAccesser = DataAccesserFactory.CreateDataAccesser(builder, DbServerType.MSSQL);
                isOwnDataAccesser = true;
            }
            catch (DataAccessException ex)
            {
                // Only DataAccessException is wrapped, so other failures from the factory
                // propagate unchanged.
                throw new PersistException("Cannot open data accesser", ex);
            }
        }

        private void CreateDataAccesser()
        {
            try
            {
                dataAccesser = DataAccesserFactory.CreateRSPDataAccesser();
                isOwnDataAccesser = true;
            }
            catch (DataAccessException ex)
            {
                throw new PersistException("Cannot open data accesser", ex);
            }
        }

        /// <summary>
        /// A null transaction fails on the property access with a NullReferenceException.
        /// isOwnDataAccesser stays false, so this provider never disposes the borrowed accesser.
        /// </summary>
        public EntityProvider(PersistTransaction transaction)
        {
            this.dataAccesser = transaction.DataAccesser;
            inTransaction = true;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Insert calls this after the ID has been fetched and before commit; an override that
        /// returns false makes Insert roll back and throw.
        /// </summary>
        protected virtual bool LoadSubObjects(T entity)
        {
            if (this.synchronizeLevel > 1)
            {
            }

            return true;
        }

        protected virtual bool SaveSubObjects(T entity)
        {
            if (this.synchronizeLevel > 1)
            {
            }

            return true;
        }

        /// <summary>
        /// A persisted entity that has not changed returns true without any SQL. The null check
        /// comes after that shortcut because the shortcut's first condition already excludes null.
        /// When saveChildren is set, children are saved before the parent's own row, so an override
        /// sees the parent's ID as it was before this call.
        /// </summary>
        public bool Save(T entity, bool saveChildren = false)
        {
            //just save for dirty entity, temporary
            if (entity != null && !entity.IsNew && !entity.IsDirty)
            {
                logger.Debug("Entity is not new or modified, ignore it:\n {0}", entity);
                return true;
            }

            logger.Debug("Save an entity:\n {0}", entity);

            if (entity == null)
                throw new PersistException("NULL entity");

            // OnSaving runs before children are saved and before any SQL is built.
            entity.OnSaving();

            if (saveChildren == true)
                SaveAllChildren(entity);

            try
            {
                if (CalculateSaveEntityOperation(entity) == SaveEntityOperation.Insert)
                    return Insert(entity);

                return Update(entity);
            }
            finally
            {
                // OnLoad runs whether the insert or update succeeded, returned false or threw.
                entity.OnLoad();
            }
        }

        /// <summary>
        /// Here the result is false only for a null parent; overrides load real children.
        /// </summary>
        public virtual bool LoadAllChildren(T parentEntity)
        {
            if (parentEntity == null)
                return false;

            return true;
        }

        public bool SaveAllChildren(T parentEntity)
        {
            return SaveAllChildren(parentEntity, false);
        }

        /// <summary>
        /// The overwritten flag has no effect in this base version.
        /// </summary>
        public virtual bool SaveAllChildren(T parentEntity, bool overwritten)
        {
            if (parentEntity == null)
                return false;

            return true;
        }

        public virtual bool DeleteAllChildren(T parentEntity)
        {
            if (parentEntity == null)
                return false;

            return true;
        }

        /// <summary>
        /// QueryEntities calls this once with the full list, after its reader has been closed, so
        /// an override can run further queries per entity.
        /// </summary>
        protected virtual void ProcessChildren(List<T> list)
        {
            // over write by descendant class
        }


        /// <summary>
        /// When ID is above 0 the result is Update with no query. Otherwise an entity with no
        /// unique condition is inserted. If rows match the condition, the first match's ID is
        /// copied onto the entity so Update targets that row. Example: an entity with ID 0 whose
        /// unique columns match stored row 7 gets ID 7 and is updated. The lookup goes through
        /// GetEntities, so ProcessChildren runs on the matched rows.
        /// </summary>
        protected virtual SaveEntityOperation CalculateSaveEntityOperation(T entity)
        {
            if (entity.ID > 0)
                return SaveEntityOperation.Update;

            Mapper m = Mapper.CreateInstance(entity.GetType());
            string condition = m.GetUniqueCondition(entity);

            if (string.IsNullOrEmpty(condition))
                return SaveEntityOperation.Insert;

            // The mapper's unique condition is used unchanged as the whereClause, so it must carry
            // its own WHERE keyword as other callers' clauses do.
            List<T> list = GetEntities(condition);
            if (list == null || list.Count < 1)
                return SaveEntityOperation.Insert;

            entity.ID = list[0].ID;

            return SaveEntityOperation.Update;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Null throws, and a failed statement gives false rather than an exception. Child rows are
        /// not touched; subclasses delete them through DeleteAllChildren.
        /// </summary>
        public bool Delete(T entity)
        {
            logger.Debug("Delete an entity:\n {0}", entity);

            if (entity == null)
                throw new PersistException("Invalid entity");

            string sql = Mapper.CreateInstance(entity.GetType()).GetDeleteScript(entity);

            return this.dataAccesser.ExecuteNonQueryScript(sql).Success;
        }

        /// <summary>
        /// A null result throws, but an empty one returns an empty list. The reader is disposed
        /// before ProcessChildren runs, and the whole result is disposed before the list is
        /// returned.
        /// </summary>
        private List<T> QueryEntities(string sql)
        {
            using (QueryDataResult result = this.dataAccesser.ExecuteQueryScript(sql))
            {
                if (result == null)
                    throw new PersistException("Invalid Query data result");

                List<T> list = new List<T>();

                using (IDataReader reader = result.Reader)
                {
                    while (reader.Read())
                    {
                        T t = new T();
                        // The mapper is resolved per row from the new instance's type, which is
                        // always T here.
                        Mapper m = Mapper.CreateInstance(t.GetType());
                        m.Load(reader, t);

                        t.OnLoad();

                        list.Add(t);
                    }
                }

                ProcessChildren(list);

                return list;
            }
        }

        /// <summary>
        /// Same row-to-entity loop as the overload above, but the SQL runs with bound parameters
        /// whose names must match the placeholders in the clauses.
        /// </summary>
        private List<T> QueryEntities(string sql, List<DbParameter> parameters)
        {
            using (QueryDataResult result = this.dataAccesser.ExecuteQueryScript(sql, parameters))
            {
                if (result == null)
                    throw new PersistException("Invalid Query data result");

                List<T> list = new List<T>();

                using (IDataReader reader = result.Reader)
                {
                    while (reader.Read())
                    {
                        T t = new T();
                        Mapper m = Mapper.CreateInstance(t.GetType());
                        m.Load(reader, t);

                        t.OnLoad();

                        list.Add(t);
                    }
                }

                ProcessChildren(list);

                return list;
            }
        }
        /// <summary>
        /// Each clause is passed to the mapper complete with its keyword; GetEntity(int), for
        /// example, passes "WHERE ...". Null clauses are logged as empty strings and handed to the
        /// mapper as null.
        /// </summary>
        public virtual List<T> GetEntities(string whereClause, string havingClause, string groupByClause, string orderByClause)
        {
            logger.Debug("Get entities:\r\n                Where Clause={0}, \r\n                Having Clause={1}, \r\n                GroupBy Clause={2}, \r\n                OrderBy Clause={3}",
                whereClause == null ? "" : whereClause, havingClause == null ? "" : havingClause, groupByClause == null ? "" : groupByClause, orderByClause == null ? "" : orderByClause);


            string sql = Mapper.CreateInstance(typeof(T)).GetSelectScript(whereClause, havingClause, groupByClause, orderByClause);

            return QueryEntities(sql);
        }

        public virtual List<T> GetEntities(string whereClause, List<DbParameter> parameters, string havingClause, string groupByClause, string orderByClause)
        {
            logger.Debug("Get entities:\r\n                Where Clause={0}, \r\n                Having Clause={1}, \r\n                GroupBy Clause={2}, \r\n                OrderBy Clause={3}",
                whereClause == null ? "" : whereClause, havingClause == null ? "" : havingClause, groupByClause == null ? "" : groupByClause, orderByClause == null ? "" : orderByClause);


            // Unlike the paged parameter overload, this one builds its SQL with the same mapper
            // method as the plain version and only adds the parameters at execution.
            string sql = Mapper.CreateInstance(typeof(T)).GetSelectScript(whereClause, havingClause, groupByClause, orderByClause);

            return QueryEntities(sql, parameters);
        }

        /// <summary>
        /// Paging is delegated to the mapper's paged select script; ascending picks the sort
        /// direction applied to orderByClause.
        /// </summary>
        public virtual List<T> GetEntities(int pageSize, int pageIndex, string whereClause, string orderByClause, bool ascending)
        {
            logger.Debug(@"Get entities with paging:
                Page size = {0}, 
                PageIndex = {1}
                Where Clause={2}, 
                OrderBy Clause={3}", pageSize, pageIndex, whereClause == null ? "" : whereClause, orderByClause == null ? "" : orderByClause);


            string sql = Mapper.CreateInstance(typeof(T)).GetSelectScript(pageSize, pageIndex, whereClause, orderByClause, ascending);

            return QueryEntities(sql);
        }

        public virtual List<T> GetEntities(int pageSize, int pageIndex, string whereClause, List<DbParameter> parameters, string orderByClause, bool ascending)
        {
            logger.Debug(@"Get entities with paging:
                Page size = {0}, 
                PageIndex = {1}
                Where Clause={2}, 
                OrderBy Clause={3}", pageSize, pageIndex, whereClause == null ? "" : whereClause, orderByClause == null ? "" : orderByClause);


            // Paged queries with parameters use a separate mapper script method,
            // GetSelectScriptForParam, rather than GetSelectScript.
            string sql = Mapper.CreateInstance(typeof(T)).GetSelectScriptForParam(pageSize, pageIndex, whereClause, orderByClause, ascending);

            return QueryEntities(sql, parameters);
        }

        public List<T> GetEntities(string whereClause)
        {
            return GetEntities(whereClause, null, null, null);
        }

        public List<T> GetEntities()
        {
            return GetEntities(null);
        }

        /// <summary>
        /// Only the first row is returned and nothing checks that the clause matches one row; no
        /// match gives null.
        /// </summary>
        public T GetEntity(string whereClause)
        {
            List<T> list = GetEntities(whereClause);
            if (list == null || list.Count < 1)
                return null;

            return list[0];
        }

        public T GetEntity(string whereClause, List<DbParameter> parameters)
        {
            List<T> list = GetEntities(whereClause, parameters, null, null, null);
            if (list == null || list.Count < 1)
                return null;

            return list[0];
        }

        /// <summary>
        /// IDs of 0 or below throw. Because id is an int, concatenating it into the clause gives a
        /// plain numeric literal, such as WHERE "ID" = 12.
        /// </summary>
        public T GetEntity(int id)
        {
            if (id <= 0)
                throw new PersistException("Invalid entity ID:" + id);

            List<T> entities = GetEntities("WHERE \"ID\" = " + id);
            if (entities == null || entities.Count <= 0)
                return null;

            return entities[0];
        }

        /// <summary>
        /// The whereClause is appended after one space to the mapper's count script. A failed or
        /// null result throws with the SQL in the message, and no row gives 0. The count column,
        /// named by MapScriptHelperFactory.Current, is read through its string form, so a stored
        /// value of 42 becomes "42" and then 42.
        /// </summary>
        public int GetEntityCount(string whereClause)
        {
            logger.Debug(string.Format(@"Get entities count:
                Where Clause={0}",
            whereClause == null ? "" : whereClause));

            Mapper m = Mapper.CreateInstance(typeof(T));
            string sql = m.GetCountScript();
            if (!string.IsNullOrEmpty(whereClause))
                sql = sql + " " + whereClause;

            int count = 0;

            using (QueryDataResult result = this.DataAccesser.ExecuteQueryScript(sql))
            {
                if (result == null || !result.Success)
                    throw new PersistException("Failed to query the count, SQL Script is \n" + sql);

                if (!result.Reader.Read())
                    return 0;

                string str = result.Reader[MapScriptHelperFactory.Current.CountColumnName].ToString();
                count = Convert.ToInt32(str);
            }
            return count;
        }

        /// <summary>
        /// Same as the overload above, with the clause's placeholders bound from parameters.
        /// </summary>
        public int GetEntityCount(string whereClause, List<DbParameter> parameters)
        {
            logger.Debug(string.Format(@"Get entities count:
                Where Clause={0}",
            whereClause == null ? "" : whereClause));

            Mapper m = Mapper.CreateInstance(typeof(T));
            string sql = m.GetCountScript();
            if (!string.IsNullOrEmpty(whereClause))
                sql = sql + " " + whereClause;

            int count = 0;

            using (QueryDataResult result = this.DataAccesser.ExecuteQueryScript(sql, parameters))
            {
                if (result == null || !result.Success)
                    throw new PersistException("Failed to query the count, SQL Script is \n" + sql);

                if (!result.Reader.Read())
                    return 0;

                string str = result.Reader[MapScriptHelperFactory.Current.CountColumnName].ToString();
                count = Convert.ToInt32(str);
            }
            return count;
        }

        public int GetEntityCount()
        {
            return GetEntityCount(null);
        }

        /// <summary>
        /// The insert and the ID fetch share one accesser transaction, so a failure in either
        /// undoes the row. ResetDirty runs only after commit, so an entity from a failed insert
        /// stays dirty.
        /// </summary>
        private bool Insert(T entity)
        {
            logger.Debug("Insert an entity, Type:" + entity.GetType().Name);

            Mapper m = Mapper.CreateInstance(typeof(T));
            try
            {
                this.dataAccesser.StartTransaction();

                // Insert
                string sql = m.GetInsertScript(entity);
                // A failed insert rolls back and returns false instead of throwing.
                if (!this.dataAccesser.ExecuteNonQueryScript(sql).Success)
                {
                    this.dataAccesser.RollbackTransaction();
                    return false;
                }

                // Fetch ID back
                string syncSql = m.GetFetchIDScript();
                using (IDataReader reader = this.dataAccesser.ExecuteQueryScript(syncSql).Reader)
                {
                    if (reader == null || !reader.Read())
                    {
                        this.dataAccesser.RollbackTransaction();
                        throw new PersistException("Fetch ID back failed, script:\n" + syncSql);
                    }

                    // The cast unboxes, so the ID column must hold an Int32; a long or decimal
                    // value throws InvalidCastException, which the handler below rethrows after
                    // rollback.
                    entity.ID = (int)reader["ID"];
                }

                if (!LoadSubObjects(entity))
                {
                    this.dataAccesser.RollbackTransaction();
                    throw new PersistException("Load sub objectes failed");
                }

                this.dataAccesser.CommitTransaction();
                //just save for dirty entity, temporary
                entity.ResetDirty();
                return true;

            }
            catch (EntityException ex)
            {
                // Rolls back quietly so that a rollback error cannot replace the original
                // exception.
                RollbackQuietly();
                throw new PersistException("Insert entity failed", ex);
            }
            catch (DataAccessException ex)
            {
                RollbackQuietly();
                throw new PersistException("Insert entity failed", ex);
            }
            catch (InvalidCastException)
            {
                // Cast failures roll back and are rethrown unchanged rather than wrapped.
                RollbackQuietly();
                throw;
            }
        }

        /// <summary>
        /// Swallows every exception from the rollback, including a rollback with no active
        /// transaction.
        /// </summary>
        private void RollbackQuietly()
        {
            try
            {
                this.dataAccesser.RollbackTransaction();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs without an explicit transaction. A statement that fails gives false and leaves the
        /// entity dirty, while EntityException and DataAccessException are wrapped.
        /// </summary>
        private bool Update(T entity)
        {
            logger.Debug("Update an entity, Type:" + entity.GetType().Name + ", ID= " + entity.ID);

            try
            {

                Mapper m = Mapper.CreateInstance(typeof(T));
                string sql = m.GetUpdateScript(entity);

                if (this.dataAccesser.ExecuteNonQueryScript(sql).Success)
                {
                    //just save for dirty entity, temporary
                    entity.ResetDirty();
                    return true;
                }
                return false;
            }
            catch (EntityException ex)
            {
                throw new PersistException("Update entity failed", ex);
            }
            catch (DataAccessException ex)
            {
                throw new PersistException("Update entity failed", ex);
            }
        }

        #endregion

        /// <summary>
        /// The provider factory is chosen by the accesser's server type, and a null value is stored
        /// as DBNull.Value. If the factory gives no parameter the method returns null, which every
        /// caller in these files checks before adding it to a list.
        /// </summary>
        public DbParameter CreateDbParameter(string name, object value)
        {
            DbProviderFactory factory = DataAccesserFactory.GetProviderFactory(this.DataAccesser.GetDbServerType());

            DbParameter param = factory.CreateParameter();

            if (param != null)
            {
                param.ParameterName = name;
                param.Value = value == null ? DBNull.Value : value;
            }
            return param;
        }

        public string GetParamName(string baseName)
        {
            if (this.DataAccesser.GetDbServerType() == DbServerType.HANA)
            {
                return "?";
            }
            else
            {
                return "@" + baseName;
            }
        }

        #region IDispose

        /// <summary>
        /// Makes repeated Dispose calls, and a finalizer run after Dispose, do nothing.
        /// </summary>
        bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// The finalizer passes false, so managed resources, including the accesser, are not
        /// touched during finalization.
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

        /// <summary>
        /// Implement your specific dispose managed resources procedure in 
        /// child class
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
            // The accesser is disposed only when this provider created it and did not borrow it
            // from a PersistTransaction, and it is nulled so later use fails at once.
            if (!this.inTransaction)
            {
                if (isOwnDataAccesser && this.dataAccesser != null)
                {
                    this.dataAccesser.Dispose();
                    this.dataAccesser = null;
                }
            }

        }

        /// <summary>
        /// Implement your specific dispose unmanaged resources procedure in 
        /// child class
        /// </summary>
        protected virtual void DisposeUnmanagedResources()
        {

        }


        ~EntityProvider()
        {
            Dispose(false);
        }

        #endregion  IDispose Interface
    }


}
