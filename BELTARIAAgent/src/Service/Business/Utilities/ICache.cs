using System;

namespace BELTARIA.Agent.Service.Business.Utilities
{
	/// <summary>
	/// Cache contract with object keys and an expiry set in seconds. GetItem reports a hit through
	/// its bool and returns the value through an out parameter.
	/// </summary>
	public interface ICache
	{
		int SetValueExpiration(int timeToExpireInSec);
		Type GetItemType();
		Type GetCacheType();

		bool GetItem(object key, out object value);
		object SaveItem<CACHE_TYPE>(object key, object value);
	}
}
