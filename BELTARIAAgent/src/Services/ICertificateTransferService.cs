/*
 * Declares WCF certificate operations tied to companies, each able to return an RSPFault. They
 * read certificate information by guid, list connections for a target lawsset and system number,
 * install a certificate for one company by integer id, and import from a file name on the server.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services.Faults;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public interface ICertificateTransferService
	{
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        B1CertificationInformation GetCertificationInformation(string certificateGuid);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<B1ConnectionEntity> GetCompanyByLawsset(string targetLawsset, string systemNumber);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool InstallCertificate(string certificateGuid, int companyId);

		[OperationContract]
		[FaultContract(typeof(RSPFault))]
		bool ImportCertificateTask(string fileNameOnServer);
	}
}
