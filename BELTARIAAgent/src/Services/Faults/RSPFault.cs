/*
 * Holds an error code and optional arguments that travel as the detail of a typed service fault,
 * under the service's data-contract namespace.
 */
using System;
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Services.Faults {
	[DataContract(Namespace=ServiceConstants.ServiceNamespace)]
	internal class RSPFault
	{
		private int errorCode = 0;
		private Object[] parameters = null;

		/// <summary>
		/// When called with no extra arguments, params supplies an empty array, not null.
		/// </summary>
		public RSPFault(int errorCode, params object[] parameters)
		{
			this.errorCode = errorCode;
			this.parameters = parameters;
		}

		[DataMember]
		public int ErrorCode
		{
			get {return this.errorCode;}
			set {this.errorCode = value;}
		}

		[DataMember]
		public Object[] Parameters
		{
			get {return this.parameters;}
			set {this.parameters = value;}
		}
	}
}
