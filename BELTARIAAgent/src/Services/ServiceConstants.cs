/*
 * Holds the XML namespace used by the service's data contracts and faults.
 */
namespace BELTARIA.Agent.Services {
	internal class ServiceConstants
	{
		public const string ServiceNamespace = "http://service.vendor.example/smb/sbo/rsp/";
	}
}
