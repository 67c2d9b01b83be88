using System;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace SeldeRex.Entities
{
    /// <summary>
    /// A certificate shipped for a backend URL and whether it is installed in the trusted root store.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CertificateEntity
    {
        [DataMember] public string ID { get; set; }
        [DataMember] public X509Certificate Certificate { get; set; }
        [DataMember] public bool Installed { get; set; }
        [DataMember] public string Url { get; set; }
    }
}
