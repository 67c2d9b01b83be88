/*
 * Builds a synchronous backend request that asks for a patch download URL for one fastkey.
 * RequestParamsFastkey carries the fastkey and rejects a blank one in Validate. PrepareRequest
 * wraps the fastkey in a PatchDownloadUrlReq and turns it into an XML string. CallServiceMethod
 * forwards the message to the proxy's _SVT_SBOP_GET_SWDC operation.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using BELTARIA.Agent.Service.Business.Backend.SupportHubProxy.Internal;
using BELTARIA.Agent.Common.Logging;
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Business.Backend.SupportHubProxy
{
	/// <summary>
	/// Request parameters for reading data by fastkey
	/// </summary>
	public class RequestParamsFastkey : RequestParams
	{
		#region public members
		/// <summary>
		/// Fastkey value
		/// </summary>
		public String Fastkey;
		#endregion
		public RequestParamsFastkey (ClientCredentials cred, String fastkey) : base(cred, null) { this.Fastkey = fastkey; }
		/// <summary>
		/// Parameters validation
		/// </summary>
		public override bool Validate () {
			// Null, empty and whitespace-only fastkeys all fail, so a value such as "  " is logged
			// and rejected instead of being sent.
			bool result = String.IsNullOrWhiteSpace(Fastkey) == false;
			if(result == false)
				LogManager.Logger.Error("Validation of backend request params failed - empty Fastkey");
			return result;
		}
	}

	/// <summary>
	/// Get PathURL from fastkey
	/// </summary>
	public class BackendServiceGetURLMethod : BackendServiceMethod
	{
		#region ctor
		/// <summary>
		/// Method constructor
		/// </summary>
		/// <param name="conn">Connection to backend service</param>
		public BackendServiceGetURLMethod(BackendServiceConnection conn) : base(conn)
		{
			this.method = BackendRequestType.Get;
			this.method = BackendRequestType.GetPatchURL;
            serviceURLsuffix = urls_suffix_LGPR[4];
		}
		#endregion
		#region BackendServiceMethod members
		public override bool IsAsynchOp()
		{
			return false;
		}
		protected override string PrepareRequest (RequestParams param)
		{
			// The cast throws InvalidCastException for any other RequestParams subtype, so this
			// method must be given a RequestParamsFastkey.
			String fastkeyVal = ((RequestParamsFastkey)param).Fastkey;
            PatchDownloadUrlReq req = new PatchDownloadUrlReq ();
			// Only one fastkey goes into each request, and it is serialized as a single item
			// element inside IT_FASTKEY.
			req.FastkeyList.Add(fastkeyVal);
			return ConvertSOAPReq2XMLStr(req);
		}
		protected override Message CallServiceMethod (Message request)
		{
			return ServiceClientProxy._SVT_SBOP_GET_SWDC(request);
		}
		#endregion
	}
    /// <summary>
    /// Class to help creating a request fastkey to obtain PatchDownloadUrl from fastkey
    /// </summary>
    [XmlRoot("_-SVT_-SBOP_GET_SWDC", Namespace = "urn:sap-com:document:sap:rfc:functions")]
    public class PatchDownloadUrlReq
    {
        [XmlArray("IT_FASTKEY", Namespace = "", IsNullable = false)]
        [XmlArrayItem("item", Namespace = "")]
        public List<String> FastkeyList;
        public PatchDownloadUrlReq () {
            // The list is created here so that PrepareRequest can add to it right after
            // construction.
            FastkeyList = new List<string>();
        }
    }
}
