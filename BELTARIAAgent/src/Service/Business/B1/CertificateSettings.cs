/*
 * Builds a one-row XML result that describes a certificate. The certificate is built from the
 * bytes decoded from Base64 text, and six of its properties become String-typed Column elements.
 * The columns are wrapped in Row Id 1 inside a Result with status Successful.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;

using BELTARIA.Agent.Service.Globalization;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.Data;


namespace BELTARIA.Agent.Service.Business.B1 
{
    public class CertificateSettings
    {

        public static string GetCertificate(string companyDbName)
        {
            string strDefault = string.Empty;
            // Convert.FromBase64String throws FormatException for text that is not valid Base64.
            // The X509Certificate2 constructor throws if the bytes are not a readable certificate.
            // Neither exception is caught here, so both reach the caller.
            byte[] by = Convert.FromBase64String(strDefault);
            X509Certificate2 xCertSend = new X509Certificate2(by);
            
            StringBuilder row = new StringBuilder();
            // GetNameInfo with true reads the issuer's simple name, and with false it reads the
            // subject's simple name.
            row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Issued By", "String", xCertSend.GetNameInfo(X509NameType.SimpleName, true)));
            row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Issued To", "String", xCertSend.GetNameInfo(X509NameType.SimpleName, false)));
            // In the MM/dd/yyyy custom format the slash stands for the current culture's date
            // separator, so the text can differ between machines. NotBefore and NotAfter are given
            // in local time.
            row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Valid From", "String", xCertSend.NotBefore.ToString("MM/dd/yyyy")));
            row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Valid To", "String", xCertSend.NotAfter.ToString("MM/dd/yyyy")));
            row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Friendly Name", "String", xCertSend.FriendlyName));
            row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Serial Number", "String", xCertSend.SerialNumber));

            String rows = string.Format(
@"
<Row Id=""{0}"">    
	{1}
</Row>",
                "1", row.ToString());

            String result = string.Format(
@"
<Result Status=""{0}"" Type=""Data"">    
	{1}
</Result>",
                "Successful", rows);

            return result;
        }
    }
}
