/*
 * Lets a WCF client channel read its endpoint from a chosen configuration file instead of the
 * application's own. The constructor stores the path before calling InitializeEndpoint, which
 * makes the base class call CreateDescription. That override opens the file's serviceModel section
 * and takes the first client endpoint whose contract matches. It then fills in the binding,
 * address and behaviours still unset, using RSPDuplexChannelFactory's static helpers. If the file
 * does not exist, the endpoint stays as the base class described it.
 */
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// ChannelFactory which supports to specify the configuration path; the request/reply
    /// counterpart of <see cref="RSPDuplexChannelFactory{T}"/>, reading the endpoint the same way.
    /// </summary>
    public class RSPChannelFactory<T> : ChannelFactory<T>
    {
        string _configurationPath = string.Empty;

        public RSPChannelFactory(string configurationPath)
            : base(typeof(T))
        {
            _configurationPath = configurationPath;
            // The path is assigned first because CreateDescription reads it. A null name and
            // address mean that no named endpoint is picked.
            this.InitializeEndpoint((string)null, (EndpointAddress)null);
        }

        /// <summary>
        /// Create endpoint with configuration file
        /// </summary>
        protected override ServiceEndpoint CreateDescription()
        {
            ServiceEndpoint serviceEndpoint = base.CreateDescription();

            // A missing file adds no endpoint data; the description is returned as the base class
            // built it.
            if (File.Exists(_configurationPath))
            {
                ServiceModelSectionGroup group = ServiceModelSectionGroup.GetSectionGroup(ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap() { ExeConfigFilename = _configurationPath }, ConfigurationUserLevel.None));
                foreach (ChannelEndpointElement selectedEndpoint in group.Client.Endpoints)
                {
                    // Endpoints are matched on the contract's configuration name; the break below
                    // means the first match wins.
                    if (selectedEndpoint.Contract != serviceEndpoint.Contract.ConfigurationName)
                    {
                        continue;
                    }
                    // Only values that are still unset are filled in from the file.
                    if (serviceEndpoint.Binding == null)
                    {
                        serviceEndpoint.Binding = RSPDuplexChannelFactory<T>.CreateBinding(selectedEndpoint.Binding, group);
                    }
                    if (serviceEndpoint.Address == null)
                    {
                        serviceEndpoint.Address = new EndpointAddress(selectedEndpoint.Address, RSPDuplexChannelFactory<T>.GetIdentity(selectedEndpoint.Identity), selectedEndpoint.Headers.Headers);
                    }
                    // Behaviours are added only when the endpoint has none and the element names a
                    // behaviour configuration.
                    if (serviceEndpoint.Behaviors.Count == 0 && !string.IsNullOrEmpty(selectedEndpoint.BehaviorConfiguration))
                    {
                        RSPDuplexChannelFactory<T>.AddBehaviors(selectedEndpoint.BehaviorConfiguration, serviceEndpoint, group);
                    }

                    // The endpoint takes the contract's name as its own name.
                    serviceEndpoint.Name = selectedEndpoint.Contract;
                    break;
                }
            }

            return serviceEndpoint;
        }
    }
}
