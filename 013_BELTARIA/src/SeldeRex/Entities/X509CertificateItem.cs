using System;

namespace SeldeRex.Entities
{
    /// <summary>
    /// What the screens show of a certificate from the machine's store.
    /// </summary>
    [Serializable]
    public class X509CertificateItem
    {
        public string Name { get; set; }
        public string IssuedTo { get; set; }
        public string IssuedBy { get; set; }
        public DateTime ExpirationDate { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string SerialNumber { get; set; }
        public byte[] Hash { get; set; }
    }
}
