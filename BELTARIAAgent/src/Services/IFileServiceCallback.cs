/*
 * Declares the callback through which the file service reports transfer progress as total and
 * transferred bytes.
 */
using System.ServiceModel;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(Namespace = SchemaNamespace.Uri)]
    public interface IFileServiceCallback
    {
        [OperationContract]
        void OnFileTransfer(string fileName, long totalBytes, long transferedBytes);
    }
}
