/*
 * Items that can carry an OnErrorEntity handler, plus a read-only HasErrorHandler check.
 */
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Language
{
	public interface ErrorHandleEnable
	{
		OnErrorEntity ErrorHandler { get; set;}
		bool HasErrorHandler { get; }
	}
}
