using System;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Base of every entity stored in a table with an int identity key named ID.
    /// </summary>
    [Serializable]
    public abstract class DBEntity : Entity
    {
        private int id = 0;

        [PrimaryKey]
        [PropertyMapping("[ID]", DbType.Int32)]
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Called by EntityProvider after a row is read into the entity and after a save: the
        /// entity then matches its row, so no property counts as changed.
        /// </summary>
        protected internal virtual void OnLoad()
        {
            ResetDirty();
        }

        /// <summary>
        /// Called by EntityProvider before the entity is written.
        /// </summary>
        protected internal virtual void OnSaving()
        {
        }

        public override string ToString()
        {
            return GetType().Name + "[ID=" + id + "]";
        }
    }
}
