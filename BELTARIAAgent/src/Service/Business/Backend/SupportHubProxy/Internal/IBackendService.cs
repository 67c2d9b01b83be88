/*
 * Declares a WCF service contract whose operations take an untyped Message, so callers build and
 * parse the SOAP payloads themselves. Every operation except MI_O_AS_PUT_EXTERNAL also returns a
 * Message. All six operations share one SOAP action and accept any reply action. The last three
 * add XmlSerializer formatting with SOAP fault support.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace BELTARIA.Agent.Service.Business.Backend.SupportHubProxy.Internal
{
	[ServiceContract(Namespace = "urn:supporthub.service.sap.com")]
	public interface IBackendService
	{
		[OperationContract(Action = "http://sap.com/xi/WebService/soap1.1", ReplyAction = "*")]
		Message MI_O_S_SHB_LIST(Message request);

		[OperationContract(Action = "http://sap.com/xi/WebService/soap1.1", ReplyAction = "*")]
		Message MI_O_S_SHB_GET_EX(Message request);

		[OperationContract(Action = "http://sap.com/xi/WebService/soap1.1", ReplyAction = "*")]
		Message MI_O_S_SHB_REMOVE(Message request);

		/// <summary>
		/// This operation returns void, so the caller gets no response content from it.
		/// </summary>
		[OperationContract(Action = "http://sap.com/xi/WebService/soap1.1", ReplyAction = "*"),
		 XmlSerializerFormat(SupportFaults = true)]
		void MI_O_AS_PUT_EXTERNAL(Message request);

		[OperationContract(Action = "http://sap.com/xi/WebService/soap1.1", ReplyAction = "*"),
		 XmlSerializerFormat(SupportFaults = true)]
		Message _SVT_SBOP_GET_SWDC(Message request);

		[OperationContract(Action = "http://sap.com/xi/WebService/soap1.1", ReplyAction = "*"),
		 XmlSerializerFormat(SupportFaults = true)]
		Message _SVT_SBOP_SWDC_BY_FILEKEY(Message request);
	}
}
