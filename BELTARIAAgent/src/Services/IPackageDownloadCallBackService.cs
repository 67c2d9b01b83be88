/*
 * Declares the callback through which the package download service tells clients that a package
 * changed, and which operation changed it.
 */
using BELTARIA.Agent.Common.Entities;
using System.ServiceModel;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(Namespace = SchemaNamespace.Uri)]
    public interface IPackageDownloadCallBackService
    {
        [OperationContract]
        void OnPackageChanged(PackageEntity packageEntity, RSPCallBackOperation operation);
    }
}
