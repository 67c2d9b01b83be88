/*
 * A WCF duplex channel factory that reads its client endpoint from a config file at a given path
 * instead of the application's own config. CreateDescription matches a client endpoint by contract
 * name. It then fills in the binding, address with identity, and behaviors only where the base
 * description left them unset. CreateBinding, GetIdentity and AddBehaviors translate the config
 * elements into runtime objects, and GetBinding picks the binding class from the element's type.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// ChannelFactory which supports to specify the configuration path
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RSPDuplexChannelFactory<T> : DuplexChannelFactory<T>
    {
        string _configurationPath = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configurationPath">Specify the configuration path</param>
        /// <param name="callbackInstance">Callback class.</param>
        public RSPDuplexChannelFactory(string configurationPath, InstanceContext callbackInstance)
            : base(callbackInstance)
        {
            // The path must be stored before InitializeEndpoint runs, because InitializeEndpoint
            // builds the description through CreateDescription, which reads this field.
            _configurationPath = configurationPath;
            this.InitializeEndpoint((string)null, (EndpointAddress)null);
        }

        /// <summary>
        /// Create endpoint with configuration file
        /// </summary>
        protected override ServiceEndpoint CreateDescription()
        {
            ServiceEndpoint serviceEndpoint = base.CreateDescription();

            // If the file is missing or no endpoint matches, the base description is returned
            // unchanged.
            if (File.Exists(_configurationPath))
            {
                ServiceModelSectionGroup group = ServiceModelSectionGroup.GetSectionGroup(ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap() { ExeConfigFilename = _configurationPath }, ConfigurationUserLevel.None));
                ChannelEndpointElement selectedEndpoint = null;
                foreach (ChannelEndpointElement endpoint in group.Client.Endpoints)
                {
                    // The first client endpoint whose contract equals the contract's configuration
                    // name is used, and any later matches are ignored.
                    if (endpoint.Contract == serviceEndpoint.Contract.ConfigurationName)
                    {
                        selectedEndpoint = endpoint;
                        break;
                    }
                }
                if (selectedEndpoint != null)
                {
                    if (serviceEndpoint.Binding == null)
                    {
                        serviceEndpoint.Binding = CreateBinding(selectedEndpoint.Binding, group);
                    }
                    if (serviceEndpoint.Address == null)
                    {
                        serviceEndpoint.Address = new EndpointAddress(selectedEndpoint.Address, GetIdentity(selectedEndpoint.Identity), selectedEndpoint.Headers.Headers);
                    }
                    // Config behaviors are added only when the description has none yet, so
                    // existing behaviors are never mixed with configured ones.
                    if (serviceEndpoint.Behaviors.Count == 0 && !string.IsNullOrEmpty(selectedEndpoint.BehaviorConfiguration))
                    {
                        AddBehaviors(selectedEndpoint.BehaviorConfiguration, serviceEndpoint, group);
                    }

                    serviceEndpoint.Name = selectedEndpoint.Contract;
                }
            }

            return serviceEndpoint;
        }

        internal static Binding CreateBinding(string bindingName, ServiceModelSectionGroup group)
        {
            // bindingName is the binding type section name, such as netTcpBinding. Only the first
            // configured entry of that type is applied, so with two named entries, the first one
            // listed wins. Returns null when the section has no entries.
            BindingCollectionElement bindingElementCollection = group.Bindings[bindingName];
            if (bindingElementCollection.ConfiguredBindings.Count > 0)
            {
                IBindingConfigurationElement bindingConfigurationElement = bindingElementCollection.ConfiguredBindings[0];
                Binding binding = GetBinding(bindingConfigurationElement);

                if (bindingConfigurationElement != null)
                {
                    bindingConfigurationElement.ApplyConfiguration(binding);
                }

                return binding;
            }

            return null;
        }

        internal static void AddBehaviors(string behaviorConfiguration, ServiceEndpoint serviceEndpoint,
            ServiceModelSectionGroup group)
        {
            EndpointBehaviorElement behaviorElement = group.Behaviors.EndpointBehaviors[behaviorConfiguration];

            for (int i = 0; i < behaviorElement.Count; i++)
            {
                BehaviorExtensionElement behaviorExtension = behaviorElement[i];

                // CreateBehavior is not public on BehaviorExtensionElement, so it is invoked
                // through reflection with NonPublic binding flags.
                object extension = behaviorExtension.GetType().InvokeMember("CreateBehavior", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, behaviorExtension, null);

                if (extension != null)
                {
                    serviceEndpoint.Behaviors.Add((IEndpointBehavior)extension);
                }
            }
        }


        /// <summary>
        /// Returns an identity from the first identity setting that was explicitly set in the file,
        /// checked in this order: UPN, SPN, DNS, RSA, certificate. Returns null when none is set.
        /// </summary>
        internal static EndpointIdentity GetIdentity(IdentityElement element)
        {
            EndpointIdentity identity = null;

            System.Configuration.PropertyInformationCollection properties = element.ElementInformation.Properties;

            if (properties["userPrincipalName"].ValueOrigin != System.Configuration.PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateUpnIdentity(element.UserPrincipalName.Value);
            }
            if (properties["servicePrincipalName"].ValueOrigin != System.Configuration.PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateSpnIdentity(element.ServicePrincipalName.Value);
            }
            if (properties["dns"].ValueOrigin != System.Configuration.PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateDnsIdentity(element.Dns.Value);
            }
            if (properties["rsa"].ValueOrigin != System.Configuration.PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateRsaIdentity(element.Rsa.Value);
            }
            if (properties["certificate"].ValueOrigin != System.Configuration.PropertyValueOrigin.Default)
            {
                X509Certificate2Collection supportingCertificates = new X509Certificate2Collection();
                // The certificate value is base64-decoded and imported. The first certificate
                // becomes the primary identity and the rest are passed as supporting certificates.
                // An empty import throws.
                supportingCertificates.Import(Convert.FromBase64String(element.Certificate.EncodedValue));
                if (supportingCertificates.Count == 0)
                {
                    throw new System.InvalidOperationException("UnableToLoadCertificateIdentity");
                }
                X509Certificate2 primaryCertificate = supportingCertificates[0];
                supportingCertificates.RemoveAt(0);
                return EndpointIdentity.CreateX509CertificateIdentity(primaryCertificate, supportingCertificates);
            }
            return identity;
        }

        /// <summary>
        /// Creates a default binding of the class that matches the config element's type, ready for
        /// ApplyConfiguration. An unrecognized element type yields null.
        /// </summary>
        private static Binding GetBinding(IBindingConfigurationElement configurationElement)
        {
            if (configurationElement is CustomBindingElement)
            {
                return new CustomBinding();
            }
            else if (configurationElement is BasicHttpBindingElement)
            {
                return new BasicHttpBinding();
            }
            else if (configurationElement is NetMsmqBindingElement)
            {
                return new NetMsmqBinding();
            }
            else if (configurationElement is NetNamedPipeBindingElement)
            {
                return new NetNamedPipeBinding();
            }
            else if (configurationElement is NetPeerTcpBindingElement)
            {
                return new NetPeerTcpBinding();
            }
            else if (configurationElement is NetTcpBindingElement)
            {
                return new NetTcpBinding();
            }
            else if (configurationElement is WSDualHttpBindingElement)
            {
                return new WSDualHttpBinding();
            }
            else if (configurationElement is WSHttpBindingElement)
            {
                return new WSHttpBinding();
            }
            else if (configurationElement is WSFederationHttpBindingElement)
            {
                return new WSFederationHttpBinding();
            }

            return null;
        }
    }
}
