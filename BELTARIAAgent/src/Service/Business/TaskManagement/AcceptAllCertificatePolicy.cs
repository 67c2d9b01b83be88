/*
 * Provides a TLS certificate validation callback that decides whether a remote certificate is
 * accepted.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    class AcceptAllCertificatePolicy
    {
        public AcceptAllCertificatePolicy()
        {
        }
        public bool RemoteCertificateValidationCallback(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            // Accepts only when no policy errors are reported; a name mismatch, chain error or
            // missing certificate returns false.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
