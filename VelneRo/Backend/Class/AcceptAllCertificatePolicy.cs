/*
 * Supplies a certificate validation callback that accepts a server certificate only when the
 * platform reports no TLS policy errors.
 */
using System;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows;

namespace BELTARIA.Studio.Backend.Class
{
   class AcceptAllCertificatePolicy { 
      public AcceptAllCertificatePolicy() {
      }

      public bool RemoteCertificateValidationCallback(
         Object                  sender,
         X509Certificate         certificate,
         X509Chain               chain,
         SslPolicyErrors         sslPolicyErrors
      ) {
         // Any reported problem, such as a name mismatch or untrusted chain, returns false.
         return sslPolicyErrors == SslPolicyErrors.None;
      }
   }
}
