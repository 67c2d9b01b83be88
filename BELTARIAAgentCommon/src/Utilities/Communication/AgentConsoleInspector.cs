/*
 * Adds a ClientAddress header in the beltaria.wcf namespace, holding this machine's IP address, to
 * each outgoing WCF request.
 */
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace BELTARIA.Agent.Common.Utilities.Communication
{
	public class AgentConsoleInspector : IClientMessageInspector
	{
		public void AfterReceiveReply(ref Message reply, object correlationState)
		{
		}

public object BeforeSendRequest(ref Message request, IClientChannel channel)
{
	request.Headers.Add(MessageHeader.CreateHeader("ClientAddress", "beltaria.wcf", GetIPAddress()));
	// Null because AfterReceiveReply needs no correlation state.
	return null;
		}

		private static string GetIPAddress()
		{
			var host = Dns.Resolve(Dns.GetHostName());
			// Takes the first address DNS returns for the host name, whichever address family it
			// belongs to.
			var ipAddress = host.AddressList[0];
			return ipAddress.ToString();
		}
	}
}
