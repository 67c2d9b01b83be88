using System;
using System.Runtime.Serialization;

namespace SeldeRex.Entities
{
    /// <summary>
    /// What the screens show of a certificate from the machine's store.
    /// </summary>
    [Serializable]
    [DataContract]
    public class X509CertificateItem
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string IssuedTo { get; set; }
        [DataMember] public string IssuedBy { get; set; }
        [DataMember] public DateTime ExpirationDate { get; set; }
        [DataMember] public DateTime EffectiveDate { get; set; }
        [DataMember] public string SerialNumber { get; set; }
        [DataMember] public byte[] Hash { get; set; }
    }
}
