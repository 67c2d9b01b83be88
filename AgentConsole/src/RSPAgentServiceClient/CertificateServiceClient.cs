using System;
using System.Collections.ObjectModel;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace BELTARIA.Agent.Console.RSPAgentServiceClient
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CertificateServiceClient : System.ServiceModel.ClientBase<ICertificateService>, ICertificateService
    {
        
        public CertificateServiceClient()
        {
        }
        
        public CertificateServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CertificateServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CertificateServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CertificateServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public void InstallCertificateFromId(string certId)
        {
            base.Channel.InstallCertificateFromId(certId);
        }

        public void InstallCertificateFromData(Byte[] certData)
        {
            base.Channel.InstallCertificateFromData(certData);
        }

        public X509Certificate GetCertificate(string certId)
        {
            return base.Channel.GetCertificate(certId);
        }

        public ObservableCollection<CertificateEntity> GetCertificates()
        {
            return base.Channel.GetCertificates();
        }

        public ObservableCollection<X509CertificateItem> GetPersonalCertificates()
        {
            return base.Channel.GetPersonalCertificates();
        }

        public bool IsCertificateExist(string serialNumber)
        {
            return base.Channel.IsCertificateExist(serialNumber);
        }
    }
}
