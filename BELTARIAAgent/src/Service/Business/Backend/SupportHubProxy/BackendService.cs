/*
 * Defines request-parameter classes that validate themselves before a Support Hub call, and the
 * per-operation wrappers that turn those parameters into SOAP calls. Each wrapper sets an
 * operation type and a URL-suffix index in its constructor. PrepareRequest casts the generic
 * parameters to the expected subclass and fills a typed request object, which
 * ConvertSOAPReq2XMLStr turns into a string. CallServiceMethod sends the prepared message through
 * ServiceClientProxy. DirectBodyWriter lets such ready-made strings be written straight into a
 * message body. Ping and patch-URL wrappers override ExceptionHandler, either to flag that a
 * certificate is needed or to rethrow backend faults.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;

using BELTARIA.Agent.Service.Business.Backend.SupportHubProxy.Internal;

namespace BELTARIA.Agent.Service.Business.Backend.SupportHubProxy
{
    #region request params

    /// <summary>
    /// Common base holding the target system number and credentials; subclasses extend Validate
    /// with their own checks.
    /// </summary>
    public abstract class RequestParams
    {
        #region globals

        /// <summary>
        /// Starts as an empty string but is overwritten by the constructor, possibly with null.
        /// </summary>
        public String SystemNumber = "";

        public ClientCredentials ClientCredentials;

        #endregion

        public RequestParams(ClientCredentials cred, String sysNum)
        {
            SystemNumber = sysNum;
            ClientCredentials = cred;
        }

        /// <summary>
        /// Requires a non-blank system number of at most 18 characters. For example, a 19-character
        /// number fails and logs the SystemNumber error.
        /// </summary>
        public virtual bool Validate()
        {
            bool validatedParams = !String.IsNullOrWhiteSpace(SystemNumber) &&
                                   SystemNumber.Length <= 18;
            if (!validatedParams)
            {
                LogManager.Logger.Error("Validation of backend request params failed - invalid SystemNumber.");
            }

            return validatedParams;
        }
    }

    /// <summary>
    /// Params for listing tasks.
    /// </summary>
    public class RequestParamsList : RequestParams
    {

        #region global fields

        /// <summary>
        /// The application ID is required by Validate; the application action may be empty.
        /// </summary>
        public String ApplicationID = "";
        public String ApplicationAction = "";

        #endregion

        public RequestParamsList(ClientCredentials cred, String sysNum, String appID, String appAction)
            : base(cred, sysNum)
        {

            ApplicationID = appID;
            ApplicationAction = appAction;

        }

        /// <summary>
        /// Each level logs its own message whenever the combined result is false. So a bad system
        /// number logs the SystemNumber error here and the ApplicationID error as well.
        /// </summary>
        public override bool Validate()
        {
            bool validatedParams = base.Validate() &&
                                   !String.IsNullOrWhiteSpace(ApplicationID);
            if (!validatedParams)
            {
                LogManager.Logger.Error("Validation of backend request params failed - invalid ApplicationID");
            }

            return validatedParams;
        }
    }

    /// <summary>
    /// Params for retrieving tasks. Needs notification id, object id or object type
    /// </summary>
    public class RequestParamsGet : RequestParams
    {
        /// <summary>
        /// The postbox entries to fetch or remove; Validate requires at least one.
        /// </summary>
        public PostboxEntries Entries;

        /// <summary>
        /// Wraps the single entry in a new collection so the Get and Remove wrappers always work on
        /// a list.
        /// </summary>
        public RequestParamsGet(ClientCredentials cred, String sysNum, PostboxEntry entry)
            : base(cred, sysNum)
        {
            Entries = new PostboxEntries();
            Entries.Add(entry);
        }

        /// <summary>
        /// Keeps the caller's collection itself, so later changes to it are seen by this request.
        /// </summary>
        public RequestParamsGet(ClientCredentials cred, String sysNum, PostboxEntries entries)
            : base(cred, sysNum)
        {
            Entries = entries;
        }

        /// <summary>
        /// Rejects a null or empty Entries collection after the base system-number check.
        /// </summary>
        public override bool Validate()
        {
            bool validatedParams = base.Validate() &&
                                   Entries != null &&
                                   Entries.Count > 0;
            if (!validatedParams)
            {
                LogManager.Logger.Error("Validation of backend request params failed - no Entries");
            }

            return validatedParams;
        }
    }

    /// <summary>
    /// Params for put requests
    /// </summary>
    public class RequestParamsPut : RequestParamsList
    {

        #region fields
        public String Data;
        /// <summary>
        /// Set to NONE by the five-argument constructor and overwritten only by the six-argument
        /// one.
        /// </summary>
        public CompressionAlgType CompresionType;
        #endregion
        /// <summary>
        /// Chains to the five-argument constructor first, which sets NONE, and then replaces it
        /// with the given type.
        /// </summary>
        public RequestParamsPut(ClientCredentials cred, String sysNum, String appID, String appAction,
                                String payload, CompressionAlgType comprType)
            : this(cred, sysNum, appID, appAction, payload)
        {
            this.CompresionType = comprType;
        }

        public RequestParamsPut(ClientCredentials cred, String sysNum, String appID, String appAction,
                                String payload)
            : base(cred, sysNum, appID, appAction)
        {

            this.Data = payload;
            this.CompresionType = CompressionAlgType.NONE;
        }

        /// <summary>
        /// A failure at any level logs up to three messages. For example, a blank system number
        /// logs the SystemNumber, ApplicationID and empty Data errors.
        /// </summary>
        public override bool Validate()
        {
            bool validatedParams = base.Validate() &&
                                   !String.IsNullOrWhiteSpace(Data);
            if (!validatedParams)
            {
                LogManager.Logger.Error("Validation of backend request params failed - empty Data");
            }

            return validatedParams;
        }

    }

    /// <summary>
    /// Params for multiple put requests.
    /// </summary>
    public class RequestParamsMultiPut : RequestParams
    {
        #region fields

        /// <summary>
        /// Each item carries its own application ID, action, payload and compression, and is sent
        /// as one entry of a single put.
        /// </summary>
        public List<RequestParamsPut> PutRequests;

        #endregion

        public RequestParamsMultiPut(ClientCredentials cred, String sysNum, List<RequestParamsPut> putRequests)
            : base(cred, sysNum)
        {
            PutRequests = putRequests;
        }

        /// <summary>
        /// A null list fails, but an empty list passes. Once one item fails, the &amp;&amp; stops
        /// calling Validate on the rest, so their errors are not logged. The outer object logs
        /// nothing of its own.
        /// </summary>
        public override bool Validate()
        {
            bool validatedParams = base.Validate() &&
                                   PutRequests != null;
            if (validatedParams)
            {
                foreach (var req in PutRequests)
                {
                    validatedParams = validatedParams && req.Validate();
                }
            }

            return validatedParams;
        }
    }

    /// <summary>
    /// Params for removal of tasks from the backend
    /// </summary>
    public class RequestParamsRemove : RequestParamsGet
    {
        /// <summary>
        /// Adds nothing to the Get parameters; validation is the same at least-one-entry check.
        /// </summary>
        public RequestParamsRemove(ClientCredentials cred, String sysNum, PostboxEntry entry)
            : base(cred, sysNum, entry)
        { }

        public RequestParamsRemove(ClientCredentials cred, String sysNum, PostboxEntries entries)
            : base(cred, sysNum, entries)
        { }
    }

    /// <summary>
    /// Params for ping requests.
    /// </summary>
    public class RequestParamsPing : RequestParamsList
    {
        /// <summary>
        /// Uses the list parameters unchanged, so the Ping wrapper can reuse the list request
        /// building.
        /// </summary>
        public RequestParamsPing(ClientCredentials cred, String sysNum, String appID, String appAction)
            : base(cred, sysNum, appID, appAction)
        { }
    }

    /// <summary>
    /// Params for retrieving a URL for downloading a cumulative patch from the Support Hub.
    /// </summary>
    public class GetURLRequestParams : RequestParams
    {

        /// <summary>
        /// The initializer value is always replaced by the constructor argument.
        /// </summary>
        public PackageURLKeyType keyType = PackageURLKeyType.FASTKEY;
        public string key;

        /// <summary>
        /// Passes a null system number, which is possible only because Validate below does not call
        /// the base check.
        /// </summary>
        public GetURLRequestParams(ClientCredentials cred, String urlKey, PackageURLKeyType type)
            : base(cred, null)
        {
            key = urlKey;
            keyType = type;
        }

        /// <summary>
        /// Checks only the key and names the key type in the log, so a null system number is
        /// accepted.
        /// </summary>
        public override bool Validate()
        {
            bool validatedParams = !String.IsNullOrWhiteSpace(key);
            if (!validatedParams)
            {
                LogManager.Logger.Error("Validation of backend request params failed - empty " + keyType.ToString());
            }

            return validatedParams;
        }
    }

    #endregion

    #region soap message
    /// <summary>
    /// Enables to send pre-created message strings instead of service objects too
    /// </summary>
    public class DirectBodyWriter : BodyWriter
    {
        /// <summary>
        /// A complete pre-serialized body string.
        /// </summary>
        private string message;

        /// <summary>
        /// Passes true to the BodyWriter base, marking the body as buffered so it can be written
        /// more than once.
        /// </summary>
        public DirectBodyWriter(string msg)
            : base(true)
        {

            message = msg;
        }

        protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
        {
            // WriteRaw inserts the string verbatim with no escaping, so it must already be
            // well-formed XML.
            writer.WriteRaw(message);
        }
    }
    #endregion

    #region backend service wrappers

    /// <summary>
    /// Synchronous list call, using suffix entry 0.
    /// </summary>
    public class BackendServiceListMethod : BackendServiceMethod
    {
        public BackendServiceListMethod(BackendServiceConnection conn) : base(conn)
        {
            method = BackendRequestType.List;
            serviceURLsuffix = urls_suffix_LGPR[0];
        }

        public override bool IsAsynchOp()
        {
            return false;
        }

        /// <summary>
        /// The cast accepts RequestParamsList and its subclasses, which include the ping and put
        /// parameters. Any other type throws InvalidCastException.
        /// </summary>
        protected override String PrepareRequest(RequestParams param)
        {
            SupportHubListRequest req = new SupportHubListRequest();

            req.MessageHeader.SystemNumber = ((RequestParamsList)param).SystemNumber;
            req.DirRequest.ApplicationID = ((RequestParamsList)param).ApplicationID;
            req.DirRequest.ApplicationAction = ((RequestParamsList)param).ApplicationAction;

            return ConvertSOAPReq2XMLStr(req);
        }

        protected override Message CallServiceMethod(Message request)
        {
            return ServiceClientProxy.MI_O_S_SHB_LIST(request);
        }
    }//end class

    /// <summary>
    /// Synchronous get call, using suffix entry 1.
    /// </summary>
    public class BackendServiceGetMethod : BackendServiceMethod
    {
        public BackendServiceGetMethod(BackendServiceConnection conn)
            : base(conn)
        {
            method = BackendRequestType.Get;
            serviceURLsuffix = urls_suffix_LGPR[1];
        }
        public override bool IsAsynchOp()
        {
            return false;
        }

        /// <summary>
        /// Also accepts RequestParamsRemove, since it derives from RequestParamsGet.
        /// </summary>
        protected override String PrepareRequest(RequestParams param)
        {
            SupportHubGetRequest req = new SupportHubGetRequest();

            req.MessageHeader.SystemNumber = ((RequestParamsGet)param).SystemNumber;
            req.GetRequest.PostboxEntries = ((RequestParamsGet)param).Entries;

            return ConvertSOAPReq2XMLStr(req);
        }

        protected override Message CallServiceMethod(Message request)
        {
            return ServiceClientProxy.MI_O_S_SHB_GET_EX(request);
        }
    }//end class

    /// <summary>
    /// The only wrapper reporting an asynchronous operation, using suffix entry 2.
    /// </summary>
    public class BackendServicePutMethod : BackendServiceMethod
    {
        public BackendServicePutMethod(BackendServiceConnection conn)
            : base(conn)
        {
            method = BackendRequestType.Put;
            serviceURLsuffix = urls_suffix_LGPR[2];
        }

        public override bool IsAsynchOp()
        {
            return true;
        }

        /// <summary>
        /// Builds one put request with one data entry per parameter object; a single put is treated
        /// as a list of one.
        /// </summary>
        protected override String PrepareRequest(RequestParams param)
        {
            SupportHubPutRequest req = new SupportHubPutRequest();

            List<RequestParamsPut> reqParams;
            if (param is RequestParamsMultiPut)
            {
                reqParams = ((RequestParamsMultiPut)param).PutRequests;
            }
            else
            {
                reqParams = new List<RequestParamsPut>();
                reqParams.Add((RequestParamsPut)param);
            }

            // The customer party in the header repeats the outer system number, and the recipient
            // party is sent empty.
            req.MessageHeader.SystemNumber = param.SystemNumber;
            req.MessageHeader.RecipientParty = "";
            req.MessageHeader.CustomerPartyID = req.MessageHeader.SystemNumber;

            List<SupportHubData> dataEntries = new List<SupportHubData>();

            foreach (var reqParam in reqParams)
            {
                // Each entry gets the fixed filter value, version "1.0" and its own UTC generation
                // time, taken as the loop reaches it.
                SupportHubData dataEntry = new SupportHubData(true);
                dataEntry.FilterValues = new FilterValues("B1RSP");
                dataEntry.ApplicationID = reqParam.ApplicationID;
                dataEntry.ApplicationAction = reqParam.ApplicationAction;
                dataEntry.ApplicationVersion = "1.0";
                dataEntry.GenerationDateTime = DateTime.UtcNow;
                dataEntry.RecipientPartyID = req.MessageHeader.RecipientParty;
                dataEntry.CustomerPartyID = req.MessageHeader.SystemNumber;
                dataEntry.AdditionalInfo = new DataAdditionalInfo();
                // The sender is each item's own system number, while the customer party stays the
                // outer one.
                dataEntry.AdditionalInfo.SenderParty = reqParam.SystemNumber;
                // The user name always comes from the outer parameters' credentials, so they must
                // be non-null, or a NullReferenceException is thrown.
                dataEntry.AdditionalInfo.UserID = param.ClientCredentials.UserName.UserName;
                dataEntry.DataPckg.Data.Base64content = reqParam.Data;
                // Stores the payload as given and only records the compression type; no
                // compression is applied here.
                dataEntry.DataPckg.Data.SetCompression(reqParam.CompresionType);
                dataEntries.Add(dataEntry);
            }

            req.PutRequest.PutEntries = dataEntries.ToArray();

            return ConvertSOAPReq2XMLStr(req);
        }

        /// <summary>
        /// Sends one-way and always returns null, since the put operation returns no reply message.
        /// </summary>
        protected override Message CallServiceMethod(Message request)
        {
            ServiceClientProxy.MI_O_AS_PUT_EXTERNAL(request);

            return null;
        }
    }//end class

    /// <summary>
    /// Synchronous removal call, using suffix entry 3.
    /// </summary>
    public class BackendServiceRemoveMethod : BackendServiceMethod
    {
        public BackendServiceRemoveMethod(BackendServiceConnection conn)
            : base(conn)
        {
            method = BackendRequestType.Remove;
            serviceURLsuffix = urls_suffix_LGPR[3];
        }

        public override bool IsAsynchOp()
        {
            return false;
        }

        protected override String PrepareRequest(RequestParams param)
        {
            SupportHubRemoveRequest req = new SupportHubRemoveRequest();

            // Requires RequestParamsRemove specifically; plain get parameters throw
            // InvalidCastException here.
            RequestParamsRemove reqParam = (RequestParamsRemove)param;

            req.MessageHeader.SystemNumber = reqParam.SystemNumber;
            req.RemoveRequest.PostboxEntries = reqParam.Entries;

            return ConvertSOAPReq2XMLStr(req);
        }

        protected override Message CallServiceMethod(Message request)
        {
            return ServiceClientProxy.MI_O_S_SHB_REMOVE(request);
        }
    }//end class

    /// <summary>
    /// Reuses the list request building, call and suffix entry 0; only the operation type and the
    /// exception handling differ.
    /// </summary>
    public class BackendServicePingMethod : BackendServiceListMethod
    {
        private bool pingWithCertificate;

        public BackendServicePingMethod(BackendServiceConnection conn, bool _pingWithCertificate)
            : base(conn)
        {
            method = BackendRequestType.Ping;
            pingWithCertificate = _pingWithCertificate;
        }

        /// <summary>
        /// A WebException during a certificate ping is recorded by setting certificateRequired;
        /// other exceptions, and non-certificate pings, add nothing here.
        /// </summary>
        protected override void ExceptionHandler(Exception ex)
        {
            if (ex is System.Net.WebException && pingWithCertificate)
            {
                serverCertInfo.certificateRequired = true;
            }
        }
    }//end class

    /// <summary>
    /// Picks the wrapper for the key type and returns null for any value other than FASTKEY or
    /// FILEKEY.
    /// </summary>
    public abstract class BackendServiceGetURLMethodFactory
    {
        public static BackendServiceGetURLMethodInt CreateBackendServiceGetURLMethod(BackendServiceConnection conn, PackageURLKeyType type)
        {
            switch (type)
            {
                case PackageURLKeyType.FASTKEY:
                    return new BackendServiceGetURLMethodFastkey(conn);
                case PackageURLKeyType.FILEKEY:
                    return new BackendServiceGetURLMethodFilekey(conn);
            }
            return null;
        }
    }//end class

    /// <summary>
    /// Base class for BackendServiceGetURLMethodFastkey and -Filekey to implement factory behaviour
    /// </summary>
    public abstract class BackendServiceGetURLMethodInt : BackendServiceMethod
    {
        /// <summary>
        /// Sets the operation type only; each subclass picks its own URL suffix.
        /// </summary>
        public BackendServiceGetURLMethodInt(BackendServiceConnection conn) : base(conn)
        {
            method = BackendRequestType.GetPatchURL;
        }

        public override bool IsAsynchOp()
        {
            return false;
        }

        /// <summary>
        /// The request object comes from PatchDownloadUrlReqFactory for the key type, and the
        /// single key is added to it before serialization.
        /// </summary>
        protected override String PrepareRequest(RequestParams param)
        {
            PatchDownloadUrlReqInt req = PatchDownloadUrlReqFactory.CreatePatchDownloadReqParam(((GetURLRequestParams)param).keyType);

            req.Add(((GetURLRequestParams)param).key);

            return ConvertSOAPReq2XMLStr(req);
        }

        protected override Message CallServiceMethod(Message request)
        {
            return ServiceClientProxy._SVT_SBOP_GET_SWDC(request);
        }

        /// <summary>
        /// Rethrows backend faults so callers can read the error code from them; other exceptions
        /// get no extra handling here.
        /// </summary>
        protected override void ExceptionHandler(Exception ex)
        {
            BackendFaultException bex = ex as BackendFaultException;
            if (null != bex)
                throw bex;
        }
    }

    /// <summary>
    /// Calls the backend fastkey function, which triggers a check and if needed dispatch for new patches in the support hub
    /// and return a URL for downloading cumulative fixes, which are available for the key.
    /// </summary>
    public class BackendServiceGetURLMethodFastkey : BackendServiceGetURLMethodInt
    {
        /// <summary>
        /// Uses suffix entry 4.
        /// </summary>
        public BackendServiceGetURLMethodFastkey(BackendServiceConnection conn)
            : base(conn)
        {
            serviceURLsuffix = urls_suffix_LGPR[4];
        }

        protected override Message CallServiceMethod(Message request)
        {
            return ServiceClientProxy._SVT_SBOP_GET_SWDC(request);
        }
    }//end class

    /// <summary>
    /// Calls the backend filekey function, which triggers a check and if needed dispatch for new patches in the support hub
    /// and return a URL for downloading cumulative fixes, which are available for the key.
    /// </summary>    
    public class BackendServiceGetURLMethodFilekey : BackendServiceGetURLMethodInt
    {
        /// <summary>
        /// Uses suffix entry 5 and calls the filekey operation in place of the fastkey one.
        /// </summary>
        public BackendServiceGetURLMethodFilekey(BackendServiceConnection conn)
            : base(conn)
        {
            serviceURLsuffix = urls_suffix_LGPR[5];
        }

        protected override Message CallServiceMethod(Message request)
        {
            return ServiceClientProxy._SVT_SBOP_SWDC_BY_FILEKEY(request);
        }
    }//end class

    /// <summary>
    /// Carries certificate details for a connection test; the ping wrapper sets only the
    /// certificateRequired flag.
    /// </summary>
    public class ServerCertificateInfo
    {
        public bool certificateRequired;
        public Byte[] certData;
        public String Url;

        /// <summary>
        /// Starts out with no certificate required, no certificate data and no URL.
        /// </summary>
        public ServerCertificateInfo()
        {
            certificateRequired = false;
            certData = null;
            Url = null;
        }
    }
    #endregion
}//end namespace
