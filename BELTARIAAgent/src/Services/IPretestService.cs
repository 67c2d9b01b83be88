using BELTARIA.Agent.Services.Faults;
using System.ServiceModel;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// 基础服务接口
    /// </summary>
    [ServiceContract(Namespace = SchemaNamespace.Uri)]
    public interface IPretestService
    {
        /// <summary>
        /// 检查指定包是否能执行预检
        /// </summary>
        /// <param name="packageId"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool CanPretestForPackage(int packageId);

        /// <summary>
        /// 检查指定包及公司的组合是否可以执行预检
        /// </summary>
        /// <param name="packageId"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool CanPretestForPair(int packageId, int companyId);

        /// <summary>
        /// 执行预检
        /// </summary>
        /// <param name="packageId"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string[] DoPretest(int packageId, int companyId);

        /// <summary>
        /// 获取指定RSP包的预检包ID
        /// </summary>
        /// <param name="packageId"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        int GetPretestPackage(int packageId);

        /// <summary>
        /// 获取指定RSP预检包对应的B1包ID
        /// </summary>
        /// <param name="packageId"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        int GetB1Package(int packageId);

        /// <summary>
        /// Carries no OperationContract, so it is not exposed over WCF and is callable only in
        /// process.
        /// </summary>
        TaskExecutionParameters GetExecutionParameters(int packageId);
    }
}
