/*
 * Generic pair of methods that attach a callback service of type T and get one back by type.
 */
namespace BELTARIA.Agent.Service.Business.Utilities
{
	public interface IServiceCallBackHelper
	{
		void AttachCallBackService<T>(T callBackService);
		T GetCallBackService<T>();
	}
}
