/*
 * Declares a WCF REST contract that returns file contents as streams for HTTP GET paths of one to
 * four segments.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.IO;
using System.Web;
using System.Security;
using System.ServiceModel.Web;

namespace BELTARIA.Agent.Service.Services
{
	/// <summary>
	   /// This module defines OperationContract interface for WebServer
	///
      /// It serves files requested by path over HTTP GET
	   /// </summary>
	[ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
	public interface IWebServer
	{
		#region GUI methods forwarding
		/// <summary>
		/// The four operations differ only in path depth. A request such as /a/b binds "a" and "b"
		/// to GetFile1. A path with five or more segments matches none of these templates.
		/// </summary>
		[OperationContract]
        [WebGet(UriTemplate = "/{path0}")]
		Stream GetFile0(string path0);
        [WebGet(UriTemplate = "/{path0}/{path1}")]
        [OperationContract]
        Stream GetFile1(string path0, string path1);
        [WebGet(UriTemplate = "/{path0}/{path1}/{path2}")]
        [OperationContract]
        Stream GetFile2(string path0, string path1, string path2);
        [WebGet(UriTemplate = "/{path0}/{path1}/{path2}/{path3}")]
        [OperationContract]
        Stream GetFile3(string path0, string path1, string path2, string path3);
		#endregion
	}
}
