namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/", ConfigurationName="RSPAgentServiceClient.IPretestService")]
    public interface IPretestService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPretestService/CanPretestForPackage", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPretestService/CanPretestForPackageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPretestService/CanPretestForPackageRSPFaultFault", Name="RSPFault")]
        bool CanPretestForPackage(int packageId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPretestService/CanPretestForPair", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPretestService/CanPretestForPairResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPretestService/CanPretestForPairRSPFaultFault", Name="RSPFault")]
        bool CanPretestForPair(int packageId, int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPretestService/DoPretest", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPretestService/DoPretestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPretestService/DoPretestRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<string> DoPretest(int packageId, int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPretestService/GetPretestPackage", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPretestService/GetPretestPackageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPretestService/GetPretestPackageRSPFaultFault", Name="RSPFault")]
        int GetPretestPackage(int packageId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IPretestService/GetB1Package", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IPretestService/GetB1PackageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IPretestService/GetB1PackageRSPFaultFault", Name="RSPFault")]
        int GetB1Package(int packageId);
    }
}
