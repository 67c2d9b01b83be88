/*
 * A WCF endpoint behavior that acts only on the client side: it adds an AgentConsoleInspector to
 * the client runtime's message inspectors, while the binding, dispatch and validation hooks do
 * nothing.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace BELTARIA.Agent.Common.Utilities.Communication
{
	public class AgentConsoleBehavior : IEndpointBehavior
	{
		void IEndpointBehavior.AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
		{
		}

		void IEndpointBehavior.ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
		{
			// Runs when the client runtime is built, so every request sent through this endpoint
			// carries the client address header.
			clientRuntime.MessageInspectors.Add(new AgentConsoleInspector());
		}

void IEndpointBehavior.ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
{
}

void IEndpointBehavior.Validate(ServiceEndpoint endpoint)
{
}
}
}
