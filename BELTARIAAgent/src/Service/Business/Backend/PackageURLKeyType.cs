/*
 * Names two package URL key kinds, with fixed numeric values 0 and 1.
 */
namespace BELTARIA.Agent.Service.Business.Backend
{
	public enum PackageURLKeyType
	{
		FASTKEY = 0,
		FILEKEY = 1,
	}
}
