/*
 * Wraps RSPFault in a typed WCF fault, so service code can raise an error code and its arguments
 * to callers.
 */
using System.ServiceModel;

using BELTARIA.Agent.Services.Faults;

namespace BELTARIA.Agent.Services {
	internal partial class RemoteException : FaultException<RSPFault>
	{
		/// <summary>
		/// Only this overload gives its own reason text, with error code 0.
		/// </summary>
		public RemoteException() : base(new RSPFault(0), new FaultReason("RSP default fault")) {}
		
		public RemoteException(int errorCode, params object[] parameters)
			: base(new RSPFault(errorCode, parameters)) {}
		
		public RemoteException(int errorCode) : base(new RSPFault(errorCode)) {}
	}
}
