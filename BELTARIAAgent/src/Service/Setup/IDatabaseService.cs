/*
 * Declares a WCF contract whose two operations accept or clear a database username and password,
 * each declaring RSPFault as its typed fault.
 */
using BELTARIA.Agent.Services.Faults;
using System.ServiceModel;

namespace BELTARIA.Agent.Service.Setup
{
    /// <summary>
    /// This namespace qualifies the SOAP messages, so clients must use the same value.
    /// </summary>
    [ServiceContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public interface IDatabaseService
    {
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool SaveDBCredential(string username, string password);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool DeleteDBCredential();
    }
}
