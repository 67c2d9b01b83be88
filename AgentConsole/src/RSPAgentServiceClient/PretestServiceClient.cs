using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace BELTARIA.Agent.Console.RSPAgentServiceClient
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PretestServiceClient : System.ServiceModel.ClientBase<IPretestService>, IPretestService
    {
        
        public PretestServiceClient()
        {
        }
        
        public PretestServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public PretestServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public PretestServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public PretestServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public bool CanPretestForPackage(int packageId)
        {
            return base.Channel.CanPretestForPackage(packageId);
        }

        public bool CanPretestForPair(int packageId, int companyId)
        {
            return base.Channel.CanPretestForPair(packageId, companyId);
        }

        public ObservableCollection<string> DoPretest(int packageId, int companyId)
        {
            return base.Channel.DoPretest(packageId, companyId);
        }

        public int GetPretestPackage(int packageId)
        {
            return base.Channel.GetPretestPackage(packageId);
        }

        public int GetB1Package(int packageId)
        {
            return base.Channel.GetB1Package(packageId);
        }
    }
}
