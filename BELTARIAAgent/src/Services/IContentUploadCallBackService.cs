/*
 * Callback contract with two notifications, each pairing a changed entity with an
 * RSPCallBackOperation. ServiceKnownType registers three content detail types so the serializer
 * accepts them when they appear in callback data.
 */
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    [ServiceKnownType(typeof(DbContentDetails)), ServiceKnownType(typeof(FileContentDetails)), ServiceKnownType(typeof(B1LogContentDetails))]
    public interface IContentUploadCallBackService
    {
        [OperationContract]
        void OnUploadRequestChanged(CurUploadRequestEntity uploadRequestEntity, RSPCallBackOperation operation);

        [OperationContract]
        void OnCurContentUploadChanged(CurContentEntity curContentEntity, RSPCallBackOperation operation);
    }
}
