/*
 * Chooses how server certificates are checked for HttpWebRequest connections across the
 * application domain, and records what the last check saw. GlobalValidationCallback installs one
 * of two instance methods as the global ServicePointManager callback. Each run of that callback
 * overwrites certificateData and certificateRequired on the instance that installed it.
 * CurrentInstance creates that instance lazily under a lock.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace BELTARIA.Agent.Common.Utilities
{
    public class CertificateValidationCallback
    {
        /// <summary>
        /// certificateData property for getting certificate
        /// </summary>
        public Byte[] certificateData;
        /// <summary>
        /// Set to true only by OnCertificate, when the server certificate fails policy checks. Each
        /// callback resets it to false first.
        /// </summary>
        public bool certificateRequired = false;
        #region singleton
        private static CertificateValidationCallback instance;

        private static readonly object lockRoot = new object();

        public static CertificateValidationCallback CurrentInstance
        {
            get
            {
                lock (lockRoot)
                {
                    return instance ?? (instance = new CertificateValidationCallback());
                }
            }
        }
        #endregion

        /// <summary>
        /// global validation callback funtion to decide whether to validate certificate
        /// </summary>
        /// <param name="tobevalidated">true if using certificae validation, otherwise false</param>
        public void GlobalValidationCallback(bool tobevalidated)
        {
            if (tobevalidated)
                ServicePointManager.ServerCertificateValidationCallback = OnCertificate;
            else
                ServicePointManager.ServerCertificateValidationCallback = IgnoreCertificate;
        }

        /// <summary>
        /// validation callback method
        /// </summary>
        private bool OnCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            certificateRequired = false;
            // Stores the certificate in DER form before the policy result is known, so
            // certificateData is filled even when the connection is refused.
            this.certificateData = certificate.Export(X509ContentType.Cert);
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;
            else
            {
                certificateRequired = true;
                return false;
            }
        }

        /// <summary>
        /// ignore validation callback method
        /// </summary>
        private bool IgnoreCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Returns true whatever sslPolicyErrors holds, while still recording the presented
            // certificate.
            this.certificateData = certificate.Export(X509ContentType.Cert);
            certificateRequired = false;
            return true;
        }

        /// <summary>
        /// create callback instance
        /// </summary>
        public CertificateValidationCallback()
        {
            
        }
    }
}
