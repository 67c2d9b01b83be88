using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Common.Persisting
{
	/// <summary>
	/// Manages Upgrade entity (besides Company/Task)
	/// </summary>
	public class UpgradeProvider : EntityProvider<UpgradeEntity>
	{
		/// <summary>
		/// Saves the latest Configuration - Upgrade status
		/// </summary>
		/// <param name="upgrade"></param>
		/// <returns></returns>
		public bool SaveUpgrade(UpgradeEntity upgrade)
		{
			// A negative ID is rejected; 0 is allowed and stands for an unsaved entity.
			if (upgrade == null || upgrade.ID < 0)
				throw new PersistException("Invalid upgrade entity");

			// Saves through a plain EntityProvider that shares this provider's DataAccesser.
			using (EntityProvider<UpgradeEntity> ep = new EntityProvider<UpgradeEntity>( DataAccesser))
			{
				return ep.Save(upgrade, false);
			}
		}
	}
}
