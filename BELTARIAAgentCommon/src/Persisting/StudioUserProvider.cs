using SeldeRex.Entities;
using System.Collections.Generic;
using System.Data.Common;

namespace BELTARIA.Agent.Common.Persisting
{
    /// <summary>
    /// Handles the local database CRUD for <see cref="StudioUserEntity"/>
    /// </summary>
    public class StudioUserProvider : EntityProvider<StudioUserEntity>
    {
        /// <summary>
        /// Default contructor
        /// </summary>
        public StudioUserProvider() : base()
        {

        }

        /// <summary>
        /// Calls base class constructor
        /// </summary>
        /// <param name="stringBuilder"></param>
        public StudioUserProvider(DbConnectionStringBuilder stringBuilder) : base(stringBuilder)
        { }

        /// <summary>
        /// Gets the user for the specified loginId
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public StudioUserEntity GetUserByName(string name)
        {
            // Null or empty names return null here instead of throwing.
            if (string.IsNullOrEmpty(name))
                return null;

            // Single quotes are doubled before the name is placed in the SQL literal.
            List<StudioUserEntity> list = GetEntities("WHERE \"Name\"='" + name.Replace("'", "''") + "'");

            if (list == null || list.Count <= 0)
                return null;

            // Only the first match is returned when several rows share the name.
            return list[0];
        }
        /// <summary>
        /// Gets All Users
        /// - if no Users exists then returns null else returns the list
        /// </summary>
        /// <returns>If no users are found returns null else returns the available users</returns>
        public List<StudioUserEntity> GetAllUsers()
        {
            // Returns whatever GetEntities returns. Unlike UserProvider.GetUsers, an empty result
            // is not turned into null here.
            return GetEntities();
        }

        /// <summary>
        /// Tries to save the User in the database
        /// </summary>
        /// <param name="userEntity"></param>
        /// <returns></returns>
        public bool SaveUser(StudioUserEntity userEntity)
        {
            // Saves without the extra flag behaviour; the false argument matches every other Save
            // call in these providers.
            return this.Save(userEntity, false);
        }
    }
}
