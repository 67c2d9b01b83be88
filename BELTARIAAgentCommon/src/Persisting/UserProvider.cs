/*
 * Reads, saves and deletes users by name, refusing to save a new user whose name is already
 * stored; saves and deletes run through a separate EntityProvider that shares this provider's
 * DataAccesser.
 */
using BELTARIA.Agent.Common.DataAccessing;
using SeldeRex.Entities;
using System.Collections.Generic;
namespace BELTARIA.Agent.Common.Persisting
{
	public class UserProvider : EntityProvider<UserEntity>
	{
		public UserEntity GetUserByName(string name)
		{
			if (string.IsNullOrEmpty(name))
				throw new PersistException("NULL/Empty User name");
			List<UserEntity> list = GetEntities("WHERE \"Name\"='" + name.Replace("'", "''") + "'");
			if (list == null || list.Count <= 0)
				return null;

			return list[0];
		}

		public List<UserEntity> GetUsers()
		{
			// An empty result is returned as null, not as an empty list.
			List<UserEntity> list = GetEntities();
			if (list == null || list.Count <= 0)
				return null;
			return list;
		}

		public bool SaveUser(UserEntity user)
		{
			if (user == null)
				throw new PersistException("Invalid User object");
			UserEntity userEntity = GetUserByName(user.Name);

			// Only a new user that clashes with a stored name is refused; saving an existing user
			// under its own name passes.
			if (user.IsNew && userEntity != null && userEntity.Name == user.Name)
			{
				throw new PersistException("User already exists.");
			}

			// Starting at true makes the result equal to what Save returns.
			bool flag = true;
			using (EntityProvider<UserEntity> ep = new EntityProvider<UserEntity>(DataAccesser))
			{
				flag &= ep.Save(user, false);
			}
			return flag;
		}

		public bool DeleteUser(string userName)
		{
			if (userName == null)
				throw new PersistException("Invalid User object");
			UserEntity userByName = this.GetUserByName(userName);
			bool result = true;
			using (EntityProvider<UserEntity> entityProvider = new EntityProvider<UserEntity>(this.DataAccesser))
			{
				result &= entityProvider.Delete(userByName);
			}
			return result;
		}


		public bool SaveUserFromConfig(UserEntity user)
		{
			if (user == null)
				throw new PersistException("Invalid User object");
			// Unlike SaveUser, the duplicate check uses a new UserProvider made with its default
			// constructor rather than this provider's DataAccesser.
			UserEntity userEntity = new UserProvider().GetUserByName(user.Name);

			if (user.IsNew && userEntity != null && userEntity.Name == user.Name)
			{
				throw new PersistException("User already exists.");
			}

			bool flag = true;
			using (EntityProvider<UserEntity> ep = new EntityProvider<UserEntity>(DataAccesser))
			{
				flag &= ep.Save(user, false);
			}
			return flag;

		}
	}
}
