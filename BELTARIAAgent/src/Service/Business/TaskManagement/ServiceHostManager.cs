/*
 * Hosts two WCF services, an internal one and a public one, and in Full mode opens both. Stop
 * closes both whatever mode was used. The public host can also be restarted alone, and its state
 * can be queried. After opening the public host, an SSL certificate is bound to its port when the
 * configuration asks for it. Every start and stop method catches and logs its errors and returns
 * true.
 */
using System;
using System.ServiceModel;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Services;
using BELTARIA.Agent.Service.Services.Implementations;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    internal class ServiceHostManager : IManager
    {
        #region Variables
        /// <summary>
        /// Both hosts are null until first started; after Close, the field keeps the closed
        /// instance.
        /// </summary>
        ServiceHost internalService;
        ServiceHost publicService;
        #endregion

        #region Methods
        /// <summary>
        /// Modes other than Full open nothing and still report success.
        /// </summary>
        public bool Start(ManagerMode mode)
        {
            if (mode == ManagerMode.Full)
            {
                StartInteralService();
                StartPublicService();
            }
            return true;
        }

        public bool Stop()
        {
            StopInteralService();
            StopPublicService();
            return true;
        }

        public bool Initialize()
        {
            return true;
        }

        public void Dispose()
        {
        }

        public void RestartPublicService() 
        {
            StopPublicService();
            StartPublicService();
        }
        public bool StartPublicService()
        {
            LogManager.Logger.Info("BELTARIA Service is starting public WCF services...");
            try
            {
                // Any previous host is closed before it is replaced, so opening again does not
                // leave the old listener open.
                if (publicService != null) publicService.Close();
                publicService = new BELTARIAServiceHost(typeof(BELTARIAService_Generic));
                publicService.Open();

                // Assigin SSL certificate to BELTARIA Service Listening Port
                var remotingConfig = AgentController.Current.GetConfig<RemotingConfig>();
                var generalConfig = AgentController.Current.GeneralConfig;
                // The certificate is bound only when remoting uses HTTPS, SSL is enabled and a
                // certificate is selected; otherwise the port keeps whatever binding it already
                // had.
                if (remotingConfig.IsHttps && generalConfig.SslEnabled && generalConfig.SelectedCertificate != null)
                {
                    var hash = generalConfig.SelectedCertificate.Hash;
                    var addr = System.Net.IPAddress.Parse("0.0.0.0");
                    var port = remotingConfig.GetPort();
                    CertificateUtility.AssignCetificateTo(addr, port, hash);
                }

                LogManager.Logger.Info("BELTARIA Service started public WCF services succeed.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("BELTARIA Service started public WCF services failed.", ex);
            }

            // Returns true even when opening or binding failed, so callers must use
            // GetPublicServiceStatus to learn the outcome.
            return true;
        }

        /// <summary>
        /// A host that was never created reports Closed; a closed or faulted host reports its own
        /// state.
        /// </summary>
        public CommunicationState GetPublicServiceStatus() 
        {
            if (publicService == null) 
                return CommunicationState.Closed;
            return publicService.State;
        }
        public bool StopPublicService()
        {
            LogManager.Logger.Info("BELTARIA Service is stopping public WCF services...");
            try
            {
                // A null host is skipped, so calling stop before any start only writes the log
                // lines.
                if (publicService != null) publicService.Close();
                LogManager.Logger.Info("BELTARIA Service stopped public WCF services succeed.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("BELTARIA Service stopped public WCF services failed.", ex);
            }

            return true;
        }

        private bool StartInteralService()
        {
            LogManager.Logger.Info("BELTARIA Service is starting internal WCF services...");
            try
            {
                if (internalService != null) internalService.Close();
                // Hosts a different implementation type from the public service, but through the
                // same host class.
                internalService = new BELTARIAServiceHost(typeof(BELTARIA.Agent.Services.Implementations.BELTARIAService));
                internalService.Open();
                LogManager.Logger.Info("BELTARIA Service started public WCF services succeed.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("BELTARIA Service started public WCF services failed.", ex);
            }

            return true;
        }

        private bool StopInteralService()
        {
            LogManager.Logger.Info("BELTARIA Service is stopping internal WCF services...");
            try
            {
                if (internalService != null) internalService.Close();
                LogManager.Logger.Info("BELTARIA Service stopped public WCF services succeed.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("BELTARIA Service stopped public WCF services failed.", ex);
            }

            return true;
        }
        #endregion
    }
}
