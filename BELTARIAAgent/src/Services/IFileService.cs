/*
 * Declares a duplex WCF file contract for checking files and folders, listing files and
 * sub-folders, reading sizes and free disk space, resolving package file names, and moving file
 * bytes in both directions. A location is given either as a plain name, as a
 * FileContentLocationType with a path, or as a FileCategory.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services.DataContracts;
using BELTARIA.Agent.Services.Faults;
using System.ServiceModel;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// Provide WebService methods with RSP service
    /// Use the 「ServiceContract」 attribute to indicate that any class that implement this interface
    /// </summary>
    [ServiceContract(Namespace = SchemaNamespace.Uri, CallbackContract = typeof(IFileServiceCallback))]
    public interface IFileService
    {
        /// <summary>
        /// bufferSize is a ref parameter, so WCF sends it in the request and returns the service's
        /// value for it in the reply, next to the returned bytes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        byte[] DownloadFile(string folderName, string fileName, long startPosition, ref int bufferSize);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool FileExists(string fileName);

        /// <summary>
        /// WCF needs a unique name for each operation, so each C# overload gets its own Name.
        /// Clients call this one as FileExistsByLocationType, and changing that Name breaks them.
        /// </summary>
        [OperationContract(Name = "FileExistsByLocationType")]
        [FaultContract(typeof(RSPFault))]
        bool FileExists(FileContentLocationType fileLocationType, string fileName);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool FolderExists(FileContentLocationType fileLocationType, string folder);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        long GetFileSize(string fileName);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string[] GetFilesInFolder(FileContentLocationType fileLocationType, string folder);

        [OperationContract(Name = "GetFilesInFolderByCategory")]
        [FaultContract(typeof(RSPFault))]
        string[] GetFilesInFolder(FileCategory category);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        long GetFreeDiskSpace(FileContentLocationType fileLocationType, string driverName);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string GetPackageFileName(string versionNumber);

        [OperationContract(Name = "GetPackageFileNameByPackage")]
        [FaultContract(typeof(RSPFault))]
        string GetPackageFileName(PackageEntity package);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string[] GetSubFolders(FileContentLocationType fileLocationType, string folder);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool IsFolderWriteable(FileContentLocationType fileLocationType, string folder);

        /// <summary>
        /// fileNameOnService is a ref parameter, so the service can send back the name it stored
        /// the data under; overwriteExistingFile is passed with each call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool UploadFile(FileCategory category, byte[] data, long startPosition, string fileName, ref string fileNameOnService, bool overwriteExistingFile);
    }
}
