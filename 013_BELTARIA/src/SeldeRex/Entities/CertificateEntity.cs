using System;
using System.Security.Cryptography.X509Certificates;

namespace SeldeRex.Entities
{
    /// <summary>
    /// A certificate shipped for a backend URL and whether it is installed in the trusted root store.
    /// </summary>
    [Serializable]
    public class CertificateEntity
    {
        public string ID { get; set; }
        public X509Certificate Certificate { get; set; }
        public bool Installed { get; set; }
        public string Url { get; set; }
    }
}
