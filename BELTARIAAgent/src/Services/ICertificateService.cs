/*
 * Declares WCF certificate operations, each able to return an RSPFault. They install a certificate
 * by id or from raw bytes, fetch one certificate by id, list certificate entities and personal
 * certificate items, and check existence by serial number.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;

using BELTARIA.Agent.Services.Faults;

using SeldeRex.Entities;

namespace BELTARIA.Agent.Services
{
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public interface ICertificateService
	{
		[OperationContract]
        [FaultContract(typeof(RSPFault))]
        void InstallCertificateFromId(string certId);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        void InstallCertificateFromData(byte[] certData);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        X509Certificate GetCertificate(string certId);

        [OperationContract]
		[FaultContract(typeof(RSPFault))]
		List<CertificateEntity> GetCertificates();

		[OperationContract]
		[FaultContract(typeof(RSPFault))]
		List<X509CertificateItem> GetPersonalCertificates();

		/// <summary>
		/// This looks a certificate up by serial number, not by the id that the other operations
		/// take.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(RSPFault))]
		bool IsCertificateExist(string serialNumber);
	}
}
