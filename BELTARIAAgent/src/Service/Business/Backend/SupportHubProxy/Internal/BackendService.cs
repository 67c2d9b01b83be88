/*
 * Sends SOAP requests to the support hub and patch-URL backends through a WCF client.
 * BackendServiceClient is a thin ClientBase wrapper whose methods forward raw Message objects to
 * the channel. BackendServiceMethod is the base for each operation: the protected method and
 * serviceURLsuffix fields feed GetServiceAddress, PrepareRequest builds the body, and
 * CallServiceMethod picks the client call. SendRequest drives the whole exchange: validation,
 * binding and proxy setup, credentials, the call, error-code checks and connection-status
 * recording. The two inspector classes capture request and reply text when debug output is
 * requested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Net;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using BELTARIA.Agent.Service.Business.TaskManagement;
using System.Text;
using BELTARIA.Agent.Common.Utilities;
using System.Security.Cryptography.X509Certificates;


namespace BELTARIA.Agent.Service.Business.Backend.SupportHubProxy.Internal
{
	public class BackendServiceClient : ClientBase<IBackendService>, IBackendService
	{
		public BackendServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
				base(binding, remoteAddress)
		{
		}
		
		public System.ServiceModel.Channels.Message MI_O_S_SHB_LIST(System.ServiceModel.Channels.Message request)
		{
			return base.Channel.MI_O_S_SHB_LIST(request);
		}
		
		public System.ServiceModel.Channels.Message MI_O_S_SHB_GET_EX(System.ServiceModel.Channels.Message request)
		{
			return base.Channel.MI_O_S_SHB_GET_EX(request);
		}
		
		public System.ServiceModel.Channels.Message MI_O_S_SHB_REMOVE(System.ServiceModel.Channels.Message request)
		{
			return base.Channel.MI_O_S_SHB_REMOVE(request);
		}

		/// <summary>
		/// One-way operation with no reply message, unlike the other client calls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void MI_O_AS_PUT_EXTERNAL(System.ServiceModel.Channels.Message request)
		{
			base.Channel.MI_O_AS_PUT_EXTERNAL(request);
		}

		public System.ServiceModel.Channels.Message _SVT_SBOP_GET_SWDC(System.ServiceModel.Channels.Message request)
		{
			return base.Channel._SVT_SBOP_GET_SWDC(request);
		}

		public System.ServiceModel.Channels.Message _SVT_SBOP_SWDC_BY_FILEKEY(System.ServiceModel.Channels.Message request)
		{
			return base.Channel._SVT_SBOP_SWDC_BY_FILEKEY(request);
		}
	}

	public abstract class BackendServiceMethod
	{
		/// <summary>
		/// Caps received SOAP messages at 5 * 1024 * 1024 = 5,242,880 bytes. A larger reply makes
		/// the call fail.
		/// </summary>
		private const int MAX_SOAP_MESSAGE_SIZE				= 5 * 1024 * 1024;

		/// <summary>
		/// GetPatchURL changes both the URL prefix and the authentication path in SendRequest. The
		/// member name is what appears in the success and failure log lines.
		/// </summary>
		public enum BackendRequestType { List = 0, Get, Remove, Put, Ping, GetPatchURL };

		private int operationTimeout;
		/// <summary>
		/// Filled at the end of SendRequest's try block, so it is updated only when nothing earlier
		/// in that block threw.
		/// </summary>
		public ServerCertificateInfo serverCertInfo;
		
		/// <summary>
		/// Rebuilt on each SendRequest, because the binding and credentials are chosen per request.
		/// </summary>
		protected BackendServiceClient ServiceClientProxy;
		
		/// <summary>
		/// Assigned only in debug mode. The debug dump after the call reads it.
		/// </summary>
		private SOAPInspectEndpointBehavior inspect;
		private BackendServiceConnection ParentConnection;

		// Emergancy mechanism. Due to SP 5 problem, sending parallel requests simultanusly
		// may cause the agent to crash. (see ticket 012002636600043659532014I)
		static object lockRequest = new object();

		protected BackendRequestType method;
		protected string serviceURLsuffix;

		/// <summary>
		/// Maps the reply's MessageHeader/ErrorCode values to log text. CheckErrCode looks codes up
		/// after trimming them, and codes missing from the table get a generic message.
		/// </summary>
		private Dictionary<String, String> ErrorCodesTable = new Dictionary<String, String>() { 							
		{"000000" , "Success"},
		{"AP0001" , "Application Check Error: Application does not exist"},
		{"AP0002" , "Application Check Error: is not a SHB application (wrong group)"},
		{"AP0003" , "Application Check Error: GenerationDateTime is empty"},
		{"AU0001" , "Authorization Error: Sender Party not found in Database"},
		{"AU0002" , "Authorization Error: UserID not found"},
		{"AU0003" , "Authorization Error: Systemnr. not found"},
		{"AU0004" , "Authorization Error: UserID does not match SenderParty"},
		{"AU0005" , "List Error: User has no authorization for LIST"},
		{"HD0001" , "Header Error: Required Field in message Header not filled"},
		{"HD0002" , "Header Error: Request message has expired"},
		{"XX0001" , "Internal Error: Parameter missing"},
		{"XX0002" , "Internal Error: unknown error"}		};

		/// <summary>
		/// The order here is list, get, put, remove, then the two patch-URL services. This differs
		/// from BackendRequestType, where Remove comes before Put.
		/// </summary>
		protected string[] urls_suffix_LGPR = new string [] {
			"/XISOAPAdapter/MessageServlet?senderParty=&senderService=BC_SHB_AGENT&interface=MI_O_S_SHB_LIST&interfaceNamespace=urn:supporthub.service.sap.com",
			"/XISOAPAdapter/MessageServlet?senderParty=&senderService=BC_SHB_AGENT&interface=MI_O_S_SHB_GET_EX&interfaceNamespace=urn:supporthub.service.sap.com",
			"/XISOAPAdapter/MessageServlet?senderParty=&senderService=BC_SHB_AGENT&interface=MI_O_AS_PUT_EXTERNAL&interfaceNamespace=urn:supporthub.service.sap.com",
			"/XISOAPAdapter/MessageServlet?senderParty=&senderService=BC_SHB_AGENT&interface=MI_O_S_SHB_REMOVE&interfaceNamespace=urn:supporthub.service.sap.com",
			"/sap/bc/srt/rfc/svt/sbop_get_swdc_url/001/sbop_get_swdc_url/sbop_get_swdc_url",
			"/sap/bc/srt/rfc/svt/sbop_get_swdc_url/001/sbop_get_swdc_url/sbop_get_swdc_url2",
		};


		/// <summary>
		/// Whole seconds. Zero, the constructor default, or any negative value keeps the binding's
		/// own timeout.
		/// </summary>
		public int OperationTimeout
		{
			get { return operationTimeout; }
			set { operationTimeout = value; }
		}

		public BackendRequestType Method{
			get { return method; }
		}

		public string ServiceURLsuffix {
			get { return serviceURLsuffix; }
		}

		public BackendServiceMethod(BackendServiceConnection conn)
		{
			ParentConnection 			= conn;

			serverCertInfo				= new ServerCertificateInfo();
			OperationTimeout			= 0;
		}

		/// <summary>
		/// GetPatchURL uses the patch service prefix and every other method the support hub prefix.
		/// The address is prefix + serviceURLsuffix, so the suffix has to be set before the first
		/// call or before reading Url.
		/// </summary>
		protected virtual System.ServiceModel.EndpointAddress GetServiceAddress() 
		{			
			ChannelConfig channelConfig = AgentController.Current.ChannelConfig;
	        string preURL;
		    if (Method == BackendRequestType.GetPatchURL) {
				preURL = channelConfig.SapChannel.GetURLprefix (SAPChannelConfig.BackendService.PATCH_SERVICE);
			} else {
				preURL = channelConfig.SapChannel.GetURLprefix (SAPChannelConfig.BackendService.SHB_SERVICE);
			}
			
			return new System.ServiceModel.EndpointAddress(preURL + serviceURLsuffix);
		}

		/// <summary>
		/// Called from SendRequest's catch after the exception is logged. The base does nothing, so
		/// by default no exception leaves SendRequest.
		/// </summary>
		protected virtual void ExceptionHandler (Exception ex)
		{
		}

		/// <summary>
		/// PrepareRequest returns the body XML as a string. CallServiceMethod may return null for
		/// one-way operations, and IsAsynchOp then tells SendRequest whether that null counts as
		/// success.
		/// </summary>
		protected abstract string PrepareRequest(RequestParams param);
		protected abstract System.ServiceModel.Channels.Message CallServiceMethod (System.ServiceModel.Channels.Message request);
		public abstract bool IsAsynchOp();
		
		protected bool ValidateRequest(RequestParams param)
		{
			return param.Validate();
		}

		/// <summary>
		/// Validates first, then does all network work under a static lock: binding, proxy, client,
		/// credentials, timeout, optional inspector, send, reply checks and proxy restore. After
		/// the lock it writes debug output, closes the client and records the connection status.
		/// The response parameter holds the raw reply text, or null for one-way calls and failures
		/// that happen before a reply arrives.
		/// </summary>
		public bool SendRequest (RequestParams param, out string response, bool isDebug, AuthenticationType authType)
		{

			response = null;
			bool retVal = false;

			string result = string.Empty;

		    if (!ValidateRequest(param))
		    {
		        LogManager.Logger.Error(String.Format("Failed to Validate Backend Request"));
		        return false;
		    }
		    
			// Serializes requests across all instances. This also keeps the temporary swap of the
			// process-wide WebRequest.DefaultWebProxy below from overlapping with another request.
			lock (lockRequest)
			{
				// Transport security means HTTPS. The client credential type is set later,
				// depending on the authentication mode.
				BasicHttpBinding httpBinding			= new BasicHttpBinding (BasicHttpSecurityMode.Transport);
				httpBinding.MaxReceivedMessageSize	= MAX_SOAP_MESSAGE_SIZE;

                System.Net.IWebProxy oldProxy = null;
                // Get General cradentials
                WebProxy proxy = AgentController.Current.GetProxy();

                // The system default proxy is used when configured. An explicit address without
                // credentials is put on the binding. An address with credentials swaps the
                // process-wide default proxy, and the finally block swaps it back. With no proxy
                // at all, the connection is direct.
                if (AgentController.Current.GeneralConfig.Proxy.Enabled &&
                    AgentController.Current.GeneralConfig.Proxy.UseDefaultSettings)
                {
                    // Get system default settings
                    httpBinding.UseDefaultWebProxy = true;
                }
                else if (proxy != null && proxy.Address != null && proxy.Credentials == null)
                {
                    // Specify a proxy that is not included in auto-detect mode
                    // If user is authenticated, http binding cosider only the ProxyAddress (Credentials is ignored)
                    // if user is not authenticated, http binding cosider the default proxy (ProxyAddress is ignored)
                    httpBinding.UseDefaultWebProxy = false;
                    httpBinding.ProxyAddress = new Uri(proxy.Address.AbsoluteUri);
                }
                else if (proxy != null && proxy.Address != null && proxy.Credentials != null)
                {
                    //Cuando tiene credenciales de usuario solo considera ua url del Proxy
                    httpBinding.UseDefaultWebProxy = true;
                    // Saved so the finally block can restore the previous process-wide proxy.
                    oldProxy = WebRequest.DefaultWebProxy;
                    WebRequest.DefaultWebProxy = proxy;

                }
                else if (proxy == null)
                {
                    httpBinding.UseDefaultWebProxy = false;
                    httpBinding.ProxyAddress = null;
                }
                else
                {
                    httpBinding.UseDefaultWebProxy = true;
                }
                

				// The endpoint address is resolved at this point from the current channel
				// configuration.
				ServiceClientProxy				= new BackendServiceClient (httpBinding, GetServiceAddress());

				// Patch-URL calls always use basic user-name/password authentication, whatever
				// authType is. Credentials carried on the request take precedence over the
				// connection's own.
				if (authType == AuthenticationType.Password || // Login and pwd authentication mode
					Method == BackendRequestType.GetPatchURL)
				{
                    var clientCradentials			= param.ClientCredentials ?? ParentConnection.ClientCredentials;
					
					httpBinding.Security.Transport.ClientCredentialType	= HttpClientCredentialType.Basic;

					ServiceClientProxy.ClientCredentials.UserName.UserName = clientCradentials.UserName.UserName;
					ServiceClientProxy.ClientCredentials.UserName.Password = clientCradentials.UserName.Password;
				} else {                    
                    // Uses the connection's certificate when the request carries no credentials,
                    // or otherwise a certificate looked up by the request's user name. If neither
                    // applies, cert stays null and the call goes out without a certificate after
                    // an error is logged.
                    X509Certificate2 cert = null;
                    // If request does not include client credential then sendrequest use the ParentConnection members
                    if (ParentConnection.ClientCertificate != null && param.ClientCredentials == null)
                    {
                        cert = ParentConnection.ClientCertificate;
                    }
                    else if (param.ClientCredentials != null &&	!String.IsNullOrEmpty(param.ClientCredentials.UserName.UserName))
					{
						cert = ParentConnection.GetCertificate	(param.ClientCredentials.UserName.UserName);
					}
					
					httpBinding.Security.Transport.ClientCredentialType	= HttpClientCredentialType.Certificate;
					if (cert != null)
					{
                        LogManager.Logger.Info	("Using certificate to send request.");
					}
					else
					{
						LogManager.Logger.Error	("SAP Backend certificate is not found");
					}
					ServiceClientProxy.ClientCredentials.ClientCertificate.Certificate = cert;
				}

				if (OperationTimeout > 0) {
					// Whole seconds; for example, 90 becomes a timeout of 00:01:30.
					ServiceClientProxy.InnerChannel.OperationTimeout = new TimeSpan (0, 0, OperationTimeout);
				}
				
				if (isDebug)
				{
					// The behavior installs its inspector only when the channel applies it, so
					// captured text exists only after the call.
					inspect = new SOAPInspectEndpointBehavior();
					ServiceClientProxy.Endpoint.Behaviors.Add(inspect);
				}
				try
				{
					result = PrepareRequest(param);

					// SOAP 1.1 envelope with a fixed action. The prepared string is handed to
					// DirectBodyWriter to form the body.
					Message request			= Message.CreateMessage(
                        System.ServiceModel.Channels.MessageVersion.Soap11, 
                        "http://sap.com/xi/WebService/soap1.1", 
                        new DirectBodyWriter(result));
                    
                    // Sets the process-wide protocol list before every call, allowing TLS 1.0
                    // through 1.2.
                    System.Net.ServicePointManager.SecurityProtocol	=  System.Net.SecurityProtocolType.Tls |
                                                                       System.Net.SecurityProtocolType.Tls11 |
                                                                       System.Net.SecurityProtocolType.Tls12;

					Message responseMsg		= CallServiceMethod (request);
					// Response messages are empty for asynch call methods 

					if (responseMsg != null) {
						response		= responseMsg.ToString ();
						// Success needs an ErrorCode of 0 or no ErrorCode at all, and no SOAP
						// fault. A reply that is not well-formed XML throws inside CheckErrCode
						// and lands in the catch.
						retVal 			= CheckErrCode (response) && !responseMsg.IsFault;
						if (responseMsg.IsFault) {
							// The reply text length is used as the buffer limit when the fault is
							// read. The exception thrown here goes to the catch below.
							MessageFault fault	= MessageFault.CreateFault (responseMsg, response.Length);
							throw new BackendFaultException (fault.Reason, fault.Code);
						}
					} else { 
						// On asynch call methods, response is considered always OK 
						retVal = IsAsynchOp();
					}

					// Stores the endpoint URL and the certificate state recorded by
					// CertificateValidationCallback during this connection.
					serverCertInfo.Url		    = Url;
		        	serverCertInfo.certData		= CertificateValidationCallback.CurrentInstance.certificateData;
		        	serverCertInfo.certificateRequired 	= CertificateValidationCallback.CurrentInstance.certificateRequired;
				}
				catch (Exception exc)
				{
					LogManager.Logger.Error(exc.Message + Environment.NewLine + exc.InnerException);
					ExceptionHandler(exc);
				}
                finally
                {
                    // Runs after failures too, so the swapped process-wide proxy does not outlive
                    // this request.
                    if (oldProxy != null)
                    {
                        WebRequest.DefaultWebProxy = oldProxy;
                    }
                }
			}

			if (isDebug)
			{
				StringBuilder buff = new StringBuilder();
				buff.AppendLine ("-------------------------  SOAP Request  ------------------------------------");
				buff.AppendLine (inspect.SoapRequest);
				buff.AppendLine (">>>>    Response:");
				buff.AppendLine (inspect.SoapResponse);
				buff.AppendLine ("-----------------------------------------------------------------------------");
				LogManager.Logger.Debug(buff.ToString());
			}

			// Closed outside the lock, and only when the client is open. A faulted client is not
			// closed here.
			if (ServiceClientProxy.State == CommunicationState.Opened)
				ServiceClientProxy.Close();

			// Each call updates the shared backend connection status, whether it succeeded or
			// failed.
			if (retVal) {
				BackendService.RecordConnectionStatus	(ConnectionStatus.Successful);
				LogManager.Logger.Info("Backend " + Enum.GetName (typeof (BackendRequestType), Method) + " request succeeded.");
			} else {
				BackendService.RecordConnectionStatus	(ConnectionStatus.Failed);
				LogManager.Logger.Error("Backend " + Enum.GetName (typeof (BackendRequestType), Method) + " request failed.");
			}

			return retVal;
		}
		
		/// <summary>
		/// Recomputed on every read from the current configuration.
		/// </summary>
		public string Url { get { return GetServiceAddress().Uri.AbsoluteUri; } }

		/// <summary>
		/// A missing ErrorCode element counts as success. For example, "AU0002" fails TryParse and
		/// is logged with its table text, while "000000" parses to 0 and passes. After that, any
		/// SOAP 1.1 Fault element anywhere in the document fails the check.
		/// </summary>
		private bool CheckErrCode ( string response )
		{			
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(response);
			
			XmlNode errCode = doc.SelectSingleNode("//MessageHeader/ErrorCode");
			int errCodeNum = -1;
			
			if (errCode != null)
			{
                string textErrCode = errCode.InnerText;
                
				if ( !( Int32.TryParse ( textErrCode, out errCodeNum )) || ( errCodeNum != 0 ))
				{
					string err = string.Empty;
					if (ErrorCodesTable.TryGetValue(textErrCode.Trim(), out err))
					{
						LogManager.Logger.Error(textErrCode + " - " + err);
					}
					else
					{
						LogManager.Logger.Error(textErrCode + " - " + "Unknown Error, not found in internal error table");
					}

					return false;
				}
			}

			// check for SOAP response fault
			XmlNamespaceManager xmlns = new XmlNamespaceManager (doc.NameTable);
			xmlns.AddNamespace ("SOAP", "http://schemas.xmlsoap.org/soap/envelope/");

			errCode = doc.SelectSingleNode ("//SOAP:Fault", xmlns);
			if (errCode != null) { 
				LogManager.Logger.Error(errCode.InnerXml);
				return false;
			}
			
			return true;
		}


		/// <summary>
		/// Serializes o without an XML declaration. The empty prefix mapping keeps xsi and xsd
		/// namespace declarations off the root. The resulting string can serve as a PrepareRequest
		/// body.
		/// </summary>
		protected string ConvertSOAPReq2XMLStr (object o)
		{
			XmlWriterSettings settings	= new XmlWriterSettings();
			settings.OmitXmlDeclaration	= true;

			XmlSerializerNamespaces ns	= new XmlSerializerNamespaces();
			ns.Add("", "");

			XmlSerializer Serializer	= new XmlSerializer (o.GetType());
			using (StringWriter buffer	= new StringWriter())
            using (XmlWriter writer = XmlWriter.Create(buffer, settings))
            {
				Serializer.Serialize (writer, o, ns);
				// Flushed before reading the buffer, because the return happens before the writer
				// is disposed.
				writer.Flush();
				return buffer.ToString();
			}
		}
	}

	/// <summary>
	/// Attached to the endpoint only in debug mode. Both properties return empty text until the
	/// client behavior has been applied.
	/// </summary>
	internal class SOAPInspectEndpointBehavior : IEndpointBehavior
	{
		SOAPMsgInspector inspector;

		public string SoapRequest {
			get { return inspector == null ? "" : inspector.SoapRequest; }
		}
		
		public string SoapResponse {
			get { return inspector == null ? "" : inspector.SoapResponse; }
		}


		public SOAPInspectEndpointBehavior()
		{
			inspector = null;
		}

		public void AddBindingParameters(ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
		{
		}

		public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
		{
			inspector = new SOAPMsgInspector();
			clientRuntime.MessageInspectors.Add(inspector);
		}

		public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
		{
		}

		public void Validate(ServiceEndpoint endpoint)
		{
		}
	}

	internal class SOAPMsgInspector : IClientMessageInspector
	{
		public string SoapRequest;
		public string SoapResponse;

		public SOAPMsgInspector()
		{
		}

		/// <summary>
		/// Each reply overwrites the previously stored text.
		/// </summary>
		public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
		{
			SoapResponse = reply.ToString();
		}

		public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, System.ServiceModel.IClientChannel channel)
		{
			SoapRequest = request.ToString();

			// No correlation state is needed, so null is passed through to AfterReceiveReply.
			return null;
		}
	}
}
