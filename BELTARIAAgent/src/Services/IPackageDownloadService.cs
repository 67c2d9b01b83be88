/*
 * Declares a duplex WCF contract for packages. It lists B1, RSP and pre-test packages and looks
 * them up by id, version or status. It drives each package by integer id through start, pause,
 * suspend, reject, resume, install and invalidation, and sets time limit handling. Each operation
 * declares RSPFault as its typed fault.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services.Faults;
using System.Collections.Generic;
using System.ServiceModel;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// CallbackContract makes the contract duplex, so a client must supply an
    /// IPackageDownloadCallBackService implementation over a binding that supports callbacks before
    /// the channel opens.
    /// </summary>
    [ServiceContract(Namespace = SchemaNamespace.Uri, CallbackContract = typeof(IPackageDownloadCallBackService))]
    public interface IPackageDownloadService
    {
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<PackageEntity> GetAllB1Packages();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<PackageEntity> GetAllRSPPackages();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<PackageEntity> GetAllPreTestPackages();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void RefreshB1Packages();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<PackageEntity> GetProcessingB1Packages();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<PackageEntity> GetProcessingRSPPackages();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        PackageEntity GetByID(int packageID);

        /// <summary>
        /// This is the only lookup that takes a version string; the other single-package operations
        /// take the int package id.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        PackageEntity GetByVersion(string versionNumber);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<PackageEntity> GetbyStatus(PackageStatus status);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool Start(int packageID);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool Pause(int packageID);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool Suspend(int packageID);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool Reject(int packageID);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool Resume(int packageID);

        /// <summary>
        /// Unlike Resume, ResumeAll takes no id and reports one bool for the whole call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ResumeAll();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool Install(int packageID);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool InvalidateAllLowerPackages(int packageID);

        /// <summary>
        /// Sets the ignore flag explicitly from the bool argument; PackageDownloadTimeLimitEnabled
        /// reads the time limit state for one package.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool UpdatePackageIgnoreTimeLimit(int packageID, bool ignoreTimeLimit);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool PackageDownloadTimeLimitEnabled(int packageID);
    }
}
