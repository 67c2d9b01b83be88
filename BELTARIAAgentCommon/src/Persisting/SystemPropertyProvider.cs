/*
 * Stores named string properties as SystemPropertyEntity rows. Each method looks the row up by
 * PropertyName with the name bound as a parameter. The class has no explicit constructor, so each
 * instance creates and owns its accesser.
 */
using BELTARIA.Agent.Common.Entities;
using System.Collections.Generic;
using System.Data.Common;

namespace BELTARIA.Agent.Common.Persisting
{
    public class SystemPropertyProvider : EntityProvider<SystemPropertyEntity>
    {
        public string GetSystemProperty(string name)
        {
            List<DbParameter> listParameters = new List<DbParameter>();
            string whereClause = "WHERE \"PropertyName\"=" + GetParamName("Name");
            DbParameter param = this.CreateDbParameter(GetParamName("Name"), name);
            if (param != null)
            {
                listParameters.Add(param);
            }

            SystemPropertyEntity property = GetEntity(whereClause, listParameters);

            // A missing property and a stored null value both come back as null.
            return property == null ? null : property.Value;
        }

        /// <summary>
        /// With forceInsert false, a missing property throws. With true, a new entity is created
        /// and Save decides between insert and update. Example: setting "A" when no row exists and
        /// forceInsert is true inserts a row with the new value.
        /// </summary>
        public bool SetSystemProperty(string name, string value, bool forceInsert )
        {
            List<DbParameter> listParameters = new List<DbParameter>();
            string whereClause = "WHERE \"PropertyName\"=" + GetParamName("Name");
            DbParameter param = this.CreateDbParameter(GetParamName("Name"), name);
            if (param != null)
            {
                listParameters.Add(param);
            }

            SystemPropertyEntity property = GetEntity(whereClause, listParameters);
            if (forceInsert == false)
            {
                if (property == null)
                    throw new PersistException("Invalid SystemProperty object");
            }
            else if (property == null)
            {
                property = new SystemPropertyEntity();
                property.Name = name;
            }
            property.Value = value;

            // Save returns true without SQL when the entity is neither new nor dirty.
            return Save(property);
        }

        /// <summary>
        /// Returns false both when no row has the name and when the delete statement fails.
        /// </summary>
        public bool DeleteSystemProperty(string name)
        {
            List<DbParameter> listParameters = new List<DbParameter>();
            string whereClause = "WHERE \"PropertyName\"=" + GetParamName("Name");
            DbParameter param = this.CreateDbParameter(GetParamName("Name"), name);
            if (param != null)
            {
                listParameters.Add(param);
            }

            SystemPropertyEntity property = GetEntity(whereClause, listParameters);

            if (property != null)
                return Delete(property);

            return false;
        }
    }
}
