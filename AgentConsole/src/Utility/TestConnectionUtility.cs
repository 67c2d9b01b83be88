/*
 * Runs connection tests against the agent service from the console and, when the caller passes
 * settings that are not yet stored, swaps them into the service while the test runs. Each public
 * test picks one of three private runners (Test, TestDBConnection, TestCertificate). A runner
 * fetches the general service channel, reloads the agent-level license, makes the call, and turns
 * any exception into a UI report plus a fixed failure value. Settings are swapped through
 * SetConfig, which reads the stored section, writes the caller's copy and returns what it read.
 * The caller writes that value back after the test, so the stored settings on the service differ
 * from the saved ones only between those two calls.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;

namespace BELTARIA.Agent.Console.Utility
{
    /// <summary>
    /// Has no state; every member is static and each call fetches its channel from
    /// AgentConsoleController.Instance.
    /// </summary>
    public class TestConnectionUtility
    {
        /// <summary>
        /// Each test delegate wraps one service call, so that the runners can add the license
        /// reload and error handling around it; the three test delegates differ only in result
        /// type.
        /// </summary>
        private delegate bool TestCore(IGeneralSerivceChannel channel);
        private delegate int TestCoreConnection(IGeneralSerivceChannel channel);
        private delegate ConnectionResult TestCertificateCore(IGeneralSerivceChannel channel);
        /// <summary>
        /// Read and write halves of one settings swap, passed to SetConfig as a pair for the same
        /// configuration section.
        /// </summary>
        private delegate T GetConfig<T>(IConfigurationServiceChannel channel);
        private delegate void SetConfigHandler<T>(IConfigurationServiceChannel channel, T config);

        /// <summary>
        /// Returns the integer the service reports for the database test; TestDBConnection returns
        /// 0 when the call throws.
        /// </summary>
        public static int TestDatabase(DbServerType type, string server, bool usedSecureConnection,
            string userName, string password, string instance = "", string tenant = "", string sslHostName = "")
        {
            return TestDBConnection(channel => channel.TestConnectionDatabaseServer(type, server, usedSecureConnection, userName, password, instance, tenant, sslHostName));
        }

        /// <summary>
        /// Tests like this one and the next two use the settings already stored on the service and
        /// swap nothing.
        /// </summary>
        public static bool TestSLD(string serverUri, string userName, string password, bool useProxy)
        {
            return Test(channel => channel.TestConnectionSLDServer(serverUri, userName, password, useProxy));
        }

        public static bool TestNetworkFolder(string uncPath, string userName, string password)
        {
            return Test(channel => channel.TestConnectionNetworkFolder(uncPath, userName, password));
        }

        public static bool TestInternet(bool proxyEnabled, bool proxyUseDefault, string proxyServer, int proxyPort, string userName, string password)
        {
            return Test(channel => channel.TestConnectionProxyServer(proxyEnabled, proxyUseDefault, proxyServer, proxyPort, userName, password));
        }

        /// <summary>
        /// Settings are swapped only when both configs are given; if either is null, the test runs
        /// against the stored settings and the other config is not used.
        /// </summary>
        public static bool TestSAPChannel(string userName, string password, B1ServerConfig b1Config, GeneralConfig generalConfig)
        {
            if (generalConfig != null && b1Config != null)
            {
                // Each swap returns the value the service held before, which is what is written
                // back after the test; null means the read failed and nothing was kept.
                var tempGeneralConfig = SetConfig(generalConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));
                var tempB1ServerConfig = SetConfig(b1Config, c => c.GetB1ServerConfig(), (c, conf) => c.SetB1ServerConfig(conf));
                // Runs after both writes, so the service tests with the caller's settings;
                // SetConfig reports and swallows its own errors, so the test still runs if a write
                // failed.
                var result = Test(channel => channel.TestConnectionSAPChannel(userName, password));

                // Restores the settings read before the test, in the same order they were applied.
                // If the earlier read failed, the kept value is null and nothing is written back.
                if (tempGeneralConfig != null)
                    SetConfig(tempGeneralConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));
                if (tempB1ServerConfig != null)
                    SetConfig(tempB1ServerConfig, c => c.GetB1ServerConfig(), (c, conf) => c.SetB1ServerConfig(conf));

                // The result is taken before the restore, so a failed restore cannot change it;
                // restore errors only reach UIExceptionHandler.
                return result;
            }
            // Without both configs there is no read or write, only the test.
            return Test(channel => channel.TestConnectionSAPChannel(userName, password));
        }

        /// <summary>
        /// Here generalConfig alone decides whether settings are swapped; when it is given,
        /// b1Config is written as well.
        /// </summary>
        public static ConnectionResult TestSAPChannelCertificate(string userName, string password, AuthenticationType authType, B1ServerConfig b1Config, GeneralConfig generalConfig)
        {
            if (generalConfig != null)
            {
                var tempGeneralConfig = SetConfig(generalConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));
                var tempB1ServerConfig = SetConfig(b1Config, c => c.GetB1ServerConfig(), (c, conf) => c.SetB1ServerConfig(conf));
                // TestCertificate returns the service's ConnectionResult, or a new result with
                // Status Failed if the call throws.
                var result = TestCertificate(channel => channel.TestConnectionSAPChannelWithCertificate(userName, password, authType));

                if (tempGeneralConfig != null)
                    SetConfig(tempGeneralConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));
                if (tempB1ServerConfig != null)
                    SetConfig(tempB1ServerConfig, c => c.GetB1ServerConfig(), (c, conf) => c.SetB1ServerConfig(conf));

                return result;
            }
            return TestCertificate(channel => channel.TestConnectionSAPChannelWithCertificate(userName, password, authType));
        }

        /// <summary>
        /// Only the general section is swapped; the partner channel values travel as call
        /// arguments.
        /// </summary>
        public static bool TestPartnerChannel(string webDavUrl, string userName, string password, string certificateSerialNumber, GeneralConfig generalConfig)
        {
            if (generalConfig != null)
            {
                var tempGeneralConfig = SetConfig(generalConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));
                var result = Test(channel => channel.TestConnectionPartnerChannel(webDavUrl, userName, password, certificateSerialNumber));
                if (tempGeneralConfig != null)
                    SetConfig(tempGeneralConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));

                return result;
            }
            return Test(channel => channel.TestConnectionPartnerChannel(webDavUrl, userName, password, certificateSerialNumber));
        }

        public static ConnectionResult TestPartnerChannelCertificate(string webDavUrl, string userName, string password, string certificateSerialNumber, AuthenticationType authType, GeneralConfig generalConfig)
        {
            if (generalConfig != null)
            {
                var tempGeneralConfig = SetConfig(generalConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));
                // Runs between swap and restore, so the certificate test sees the caller's general
                // settings.
                var test = TestCertificate(channel => channel.TestConnectionPartnerChannelWithCertificate(webDavUrl, userName, password, certificateSerialNumber, authType));
                if (tempGeneralConfig != null)
                    SetConfig(tempGeneralConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));

                return test;
            }
            return TestCertificate(channel => channel.TestConnectionPartnerChannelWithCertificate(webDavUrl, userName, password, certificateSerialNumber, authType));
        }

        /// <summary>
        /// Reads the stored section through getConfig, writes generalConfig through setConfig, and
        /// returns what was read; T is whatever section the delegates handle, such as
        /// B1ServerConfig or DownloadConfig.
        /// </summary>
        private static T SetConfig<T>(T generalConfig, GetConfig<T> getConfig, SetConfigHandler<T> setConfig)
        {
            // Uses the configuration service, not the general service used by the runners, and
            // does not reload the license.
            IConfigurationServiceChannel channel = AgentConsoleController.Instance.ConfigurationService;
            // Stays default(T), null for the config classes, if the read throws; if only the write
            // throws, the read value is still returned, so the caller later writes it back.
            T result = default(T);
            try
            {
                result = getConfig(channel);
                // The read must come first, or the returned value would be the caller's settings
                // instead of the stored ones and the restore would change nothing.
                setConfig(channel, generalConfig);
            }
            catch (FaultException<RSPFault> faultEx)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(faultEx);
                if (channel != null)
                {
                    channel.Close();
                }
            }
            catch (System.TimeoutException timeoutEx)
            {
                UIExceptionHandler.HandleUIException(timeoutEx);
                // Close on a channel that has timed out may throw as well; that second error is
                // dropped so the method can still return.
                try
                {
                    if (channel != null)
                    {
                        channel.Close();
                    }
                }
                catch
                {
                }
            }
            catch (System.Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                if (channel != null)
                {
                    channel.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Only the general section is swapped; the SMTP values go as arguments, and the optional
        /// client values default to null with Basic authentication.
        /// </summary>
        public static bool SendTestEmail(ObservableCollection<string> recipients, string from, string smtpServer, int smtpPort, string smtpUserName, string smtpPassword, SmtpSecurityLevel securityLevel, GeneralConfig generalConfig, string clientID = null, string clientSecret = null, SmtpAuthenticationType smtpAuthType = SmtpAuthenticationType.Basic)
        {
            if (generalConfig != null)
            {
                var tempGeneralConfig = SetConfig(generalConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));
                var result = Test(channel => channel.SendTestEmail(recipients, from, smtpServer, smtpPort, smtpUserName, smtpPassword, securityLevel, clientID, clientSecret, smtpAuthType));
                if (tempGeneralConfig != null)
                    SetConfig(tempGeneralConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));

                return result;
            }
            return Test(channel => channel.SendTestEmail(recipients, from, smtpServer, smtpPort, smtpUserName, smtpPassword, securityLevel, clientID, clientSecret, smtpAuthType));
        }

        /// <summary>
        /// Shared runner for tests that report a bool; any exception is reported, the channel is
        /// closed and false is returned, so false covers both a failed test and a failed call.
        /// </summary>
        private static bool Test(TestCore testMethod)
        {
            IGeneralSerivceChannel channel = null;
            try
            {
                channel = AgentConsoleController.Instance.GeneralService;
                // The license reload runs before every test, and its exceptions are handled like
                // those of the test itself.
                channel.ReloadAgentLevelLicense();

                return testMethod(channel);
            }
            catch (FaultException<RSPFault> faultEx)
            {
                // Caught before the general handler because FaultException derives from
                // CommunicationException, which HandleUIException would treat as a lost connection
                // and shut the console down.
                UIExceptionHandler.HandleRSPServiceFaultException(faultEx);
                if (channel != null)
                {
                    channel.Close();
                }
            }
            catch (System.TimeoutException timeoutEx)
            {
                UIExceptionHandler.HandleUIException(timeoutEx);
                // As in SetConfig, an error from closing a timed-out channel is swallowed.
                try
                {
                    if (channel != null)
                    {
                        channel.Close();
                    }
                }
                catch
                {
                }
            }
            catch (System.Exception ex)
            {
                // Other exceptions, including communication errors, go to HandleUIException, which
                // may show the relogon notice and shut down.
                UIExceptionHandler.HandleUIException(ex);
                if (channel != null)
                {
                    channel.Close();
                }
            }
            // Reached only after one of the handlers above has run.
            return false;
        }

        /// <summary>
        /// Same pattern as Test, for the database test that returns an int; the failure value is 0.
        /// </summary>
        private static int TestDBConnection(TestCoreConnection testMethod)
        {
            IGeneralSerivceChannel channel = null;
            try
            {
                channel = AgentConsoleController.Instance.GeneralService;
                channel.ReloadAgentLevelLicense();
                return testMethod(channel);
            }
            catch (FaultException<RSPFault> faultEx)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(faultEx);
                if (channel != null)
                {
                    channel.Close();
                }
            }
            catch (System.TimeoutException timeoutEx)
            {
                UIExceptionHandler.HandleUIException(timeoutEx);
                try
                {
                    if (channel != null)
                    {
                        channel.Close();
                    }
                }
                catch
                {
                }
            }
            catch (System.Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                if (channel != null)
                {
                    channel.Close();
                }
            }
            return 0;
        }
        /// <summary>
        /// Same pattern as Test, for tests that return a ConnectionResult.
        /// </summary>
        private static ConnectionResult TestCertificate(TestCertificateCore testMethod)
        {
            IGeneralSerivceChannel channel = null;
            try
            {
                channel = AgentConsoleController.Instance.GeneralService;
                channel.ReloadAgentLevelLicense();

                return testMethod(channel);
            }
            catch (FaultException<RSPFault> faultEx)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(faultEx);

                if (channel != null)
                {
                    channel.Close();
                }
            }
            catch (System.TimeoutException timeoutEx)
            {
                UIExceptionHandler.HandleUIException(timeoutEx);
                try
                {
                    if (channel != null)
                    {
                        channel.Close();
                    }
                }
                catch
                {
                }
            }
            catch (System.Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                if (channel != null)
                {
                    channel.Close();
                }
            }

            // A new object on each failure, with only Status set to Failed.
            return new ConnectionResult() { Status = TestConnectionStatus.Failed };
        }

        /// <summary>
        /// Both the general and the download section are swapped, and only when both are given.
        /// </summary>
        public static bool TestSoftwareDownload(string techUser, string techPassword, string userName, string password, GeneralConfig generalConfig, DownloadConfig downloadConfig)
        {
            if (generalConfig != null && downloadConfig != null)
            {
                var tempGeneralConfig = SetConfig(generalConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));
                var tempDownloadConfig = SetConfig(downloadConfig, c => c.GetDownloadConfig(), (c, conf) => c.SetDownloadConfig(conf));

                // Runs between the two writes and the two restores.
                var result = Test(channel => channel.TestConnectionSoftwareDownload(techUser, techPassword, userName, password));

                if (tempGeneralConfig != null)
                    SetConfig(tempGeneralConfig, c => c.GetGeneralConfig(), (c, conf) => c.SetGeneralConfig(conf));
                if (tempDownloadConfig != null)
                    SetConfig(tempDownloadConfig, c => c.GetDownloadConfig(), (c, conf) => c.SetDownloadConfig(conf));

                return result;
            }

            return Test(channel => channel.TestConnectionSoftwareDownload(techUser, techPassword, userName, password));
        }
    }
}
