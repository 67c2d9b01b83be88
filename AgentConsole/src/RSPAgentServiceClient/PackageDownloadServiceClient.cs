using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace BELTARIA.Agent.Console.RSPAgentServiceClient
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PackageDownloadServiceClient : System.ServiceModel.DuplexClientBase<IPackageDownloadService>, IPackageDownloadService
    {
        public PackageDownloadServiceClient(System.ServiceModel.InstanceContext callbackInstance) :
            base(callbackInstance)
        {
        }

        public PackageDownloadServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) :
                base(callbackInstance, endpointConfigurationName)
        {
        }

        public PackageDownloadServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) :
                base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        public PackageDownloadServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        public PackageDownloadServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(callbackInstance, binding, remoteAddress)
        {
        }
        public ObservableCollection<PackageEntity> GetAllB1Packages()
        {
            return base.Channel.GetAllB1Packages();
        }

        public ObservableCollection<PackageEntity> GetAllRSPPackages()
        {
            return base.Channel.GetAllRSPPackages();
        }

        public ObservableCollection<PackageEntity> GetAllPreTestPackages()
        {
            return base.Channel.GetAllPreTestPackages();
        }

        public void RefreshB1Packages()
        {
            base.Channel.RefreshB1Packages();
        }

        public ObservableCollection<PackageEntity> GetProcessingB1Packages()
        {
            return base.Channel.GetProcessingB1Packages();
        }

        public ObservableCollection<PackageEntity> GetProcessingRSPPackages()
        {
            return base.Channel.GetProcessingRSPPackages();
        }

        public PackageEntity GetByID(int packageID)
        {
            return base.Channel.GetByID(packageID);
        }

        public PackageEntity GetByVersion(string versionNumber)
        {
            return base.Channel.GetByVersion(versionNumber);
        }

        public ObservableCollection<PackageEntity> GetbyStatus(PackageStatus status)
        {
            return base.Channel.GetbyStatus(status);
        }


        public bool Start(int packageID)
        {
            return base.Channel.Start(packageID);
        }

        public bool Pause(int packageID)
        {
            return base.Channel.Pause(packageID);
        }

        public bool Suspend(int packageID)
        {
            return base.Channel.Suspend(packageID);
        }

        public bool Reject(int packageID)
        {
            return base.Channel.Reject(packageID);
        }

        public bool Resume(int packageID)
        {
            return base.Channel.Resume(packageID);
        }

        public bool ResumeAll()
        {
            return base.Channel.ResumeAll();
        }

        public bool Install(int packageID)
        {
            return base.Channel.Install(packageID);
        }

        public bool InvalidateAllLowerPackages(int packageID)
        {
            return base.Channel.InvalidateAllLowerPackages(packageID);
        }

        public bool UpdatePackageIgnoreTimeLimit(int packageID, bool ignoreTimeLimit)
        {
            return base.Channel.UpdatePackageIgnoreTimeLimit(packageID, ignoreTimeLimit);
        }

        public bool PackageDownloadTimeLimitEnabled(int packageID)
        {
            return base.Channel.PackageDownloadTimeLimitEnabled(packageID);
        }
    }
}
