/*
 * Runtime contract for a named item that runs against a RuntimeContext and reports its result and
 * any exception as XML strings. It flags whether it is interactive and takes start and finish
 * notifications, the finish notification with a StepExecutionReport. It also carries string-keyed
 * auxiliary StepProperty values.
 */
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime
{
	public interface IExecuteItem
	{
		string Name { get; }

		bool IsInteractive { get; }

		void NotifyInteractionStart();

		void NotifyInteractionFinish(StepExecutionReport stepReport);

		void Run(RuntimeContext runtimeContext);


		string GetResultXml();

		string GetExceptionXml(System.Exception exception);

		IDictionary<string, StepProperty> AuxiliaryProperties
		{
			get;
			set;
		}
	}
}
