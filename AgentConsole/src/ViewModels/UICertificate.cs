/*
 * Wraps one X509CertificateItem for display in the certificate form, turning its subject, issuer,
 * validity dates and serial number into strings. The subject, issuer and validity strings carry
 * localized labels. Every getter checks for a null Certificate and falls back to empty text or
 * "N/A", so a wrapper with no certificate can still be bound without throwing.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UICertificate : RSPBasicViewModel
    {
        public UICertificate(X509CertificateItem certificate)
        {
            this.Certificate = certificate;
        }

        public X509CertificateItem Certificate { get; set; }

        /// <summary>
        /// Despite its name, this shows the IssuedTo value, prefixed with the localized "issued to"
        /// label.
        /// </summary>
        public string IssuerToString
        {
            get
            {
                var to = this.Certificate != null ? this.Certificate.IssuedTo : string.Empty;
                return $"{GeneralResources.Cert_IssuedTo}: {to}";
            }
        }

        public string IssuerByString
        {
            get
            {
                var by = this.Certificate != null ? this.Certificate.IssuedBy : string.Empty;
                return $"{GeneralResources.Cert_IssuedBy}: {by}";
            }
        }

        public string ValidFromString
        {
            get
            {
                // Both dates go into one range string, for example "label: start  to-label  end".
                // ToShortDateString formats each date using the current culture.
                if(this.Certificate != null)
                    return $"{GeneralResources.Studio_Certification_ValidFrom}: {this.Certificate.EffectiveDate.ToShortDateString()}  {GeneralResources.Certicate_To}  {this.Certificate.ExpirationDate.ToShortDateString()}";
                
                // With no certificate, the label is followed directly by "N/A", with no space
                // after the colon.
                return $"{GeneralResources.Studio_Certification_ValidFrom}:{"N/A"}";
            }
        }

        /// <summary>
        /// Unlabelled short date, or an empty string when there is no certificate, for views that
        /// show the dates separately.
        /// </summary>
        public string EffectiveDate
        {
            get
            {
                if (this.Certificate != null)
                    return this.Certificate.EffectiveDate.ToShortDateString();

                return "";
            }
        }

        public string ExpirationDate
        {
            get
            {
                if (this.Certificate != null)
                    return this.Certificate.ExpirationDate.ToShortDateString();

                return "";
            }
        }

        /// <summary>
        /// The form view model matches on this value to preselect a certificate. A wrapper with no
        /// certificate yields an empty string rather than null.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                if (this.Certificate == null)
                    return string.Empty;
                return this.Certificate.SerialNumber;
            }
        }
    }
}
