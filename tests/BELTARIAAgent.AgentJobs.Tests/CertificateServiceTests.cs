/*
 * Generates a self-signed certificate with openssl and sends its DER bytes to the certificate
 * service. It checks that the current user's Root store holds the certificate by thumbprint, then
 * removes it. Finally it shows that lookups by serial number do not see a certificate installed
 * this way.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class CertificateServiceTests
    {
        private readonly AgentHost agent;
        public CertificateServiceTests(AgentHost agent) { this.agent = agent; }

        [Fact]
        public void CertificateSentAsDataIsInstalledInTheUsersRootStore()
        {
            string cer = Path.Combine(AgentHost.Work, "agentjobs-cert.cer");
            // The key is unencrypted (-nodes), the certificate is valid for two days, and the
            // output is DER, so X509Certificate2 can load the raw bytes.
            AgentHost.Run("openssl", "req -x509 -newkey rsa:2048 -nodes -subj /CN=agentjobs.example.org -days 2 -outform DER -keyout "
                + Path.Combine(AgentHost.Work, "agentjobs-cert.key") + " -out " + cer);
            X509Certificate2 certificate = new X509Certificate2(File.ReadAllBytes(cer));

            ICertificateService service = AgentHost.Channel<ICertificateService>("CertService");
            service.InstallCertificateFromData(File.ReadAllBytes(cer));

            // The CurrentUser store is per user, so the check below passes only when the agent
            // runs as the same user as the test.
            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            try
            {
                Assert.NotEmpty(store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false));
                // Removing the certificate keeps reruns from finding an old copy.
                store.Remove(certificate);
            }
            finally
            {
                store.Close();
            }
            // Only certificates the agent keeps in its archive folder are known by serial number.
            Assert.False(service.IsCertificateExist(certificate.SerialNumber));
            Assert.Null(service.GetCertificate(certificate.SerialNumber));
        }
    }
}
