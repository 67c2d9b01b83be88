using System;
using System.Text;
using System.Data.Entity.Core.Objects;
using System.IO;
using System.Xml;
using System.Security;
using System.Security.Cryptography;
using System.Data.SqlClient;
using WelriVel;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace ElsaRia
{
    /// <summary>
    /// Settings live in static fields shared by every request in the app domain. Call Initialize
    /// first, otherwise CreateReportingDBContext receives the initial empty values.
    /// </summary>
    public class ReportingDBHelper
    {
        private static string ConfigrationPath = string.Empty;
        private static string dbserver = string.Empty;
        private static string dbname = string.Empty;
        private static bool isTrusted = false;
        private static string user = string.Empty;
        private static string password = string.Empty;


        /// <summary>
        /// 初始化方法，要在其他方法之前调用。
        /// </summary>
        public static void Initialize()
        {
            // When BaseDirectory ends with a separator, GetParent drops only that separator and
            // Parent goes up one level. "C:\App\Web\" gives
            // "C:\App\Config\BELTARIA.Agent.Common.System.config".
            string parent = Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName;
            ConfigrationPath = Path.Combine(parent, "Config", "BELTARIA.Agent.Common.System.config");
            // If the file or a property is missing, the field keeps its previous value.
            if (File.Exists(ConfigrationPath))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(ConfigrationPath);
                XmlNode propertyList = doc.SelectSingleNode("configuration/BELTARIAConfiguration/dbConnection/propertyList");
                if (propertyList != null)
                {
                    XmlNode nodeNow = propertyList.SelectSingleNode("property[@name='Server']/@value");
                    if (nodeNow != null)
                        dbserver = nodeNow.InnerText;

                    nodeNow = propertyList.SelectSingleNode("property[@name='Database']/@value");
                    if (nodeNow != null)
                        dbname = nodeNow.InnerText;

                    nodeNow = propertyList.SelectSingleNode("property[@name='UseTrustedConnection']/@value");
                    // bool.Parse accepts only "True" or "False", ignoring case and surrounding
                    // whitespace. Any other text throws FormatException out of Initialize.
                    if (nodeNow != null)
                        isTrusted = bool.Parse(nodeNow.InnerText);

                    nodeNow = propertyList.SelectSingleNode("property[@name='User ID']/@value");
                    if (nodeNow != null)
                    {
                        //解密Service用户名
                        string sUserName = ProtectedDataCryptographer.Decrypt(nodeNow.InnerText);
                        // When decryption yields null or empty, the raw attribute text is used as
                        // the user name.
                        user = string.IsNullOrEmpty(sUserName) ? nodeNow.InnerText : sUserName;
                    }
                    nodeNow = propertyList.SelectSingleNode("property[@name='Password']/@value");
                    if (nodeNow != null)
                        password = Decrypt(nodeNow.InnerText);
                }
            }
        }

        public static RSPSrvEntities CreateReportingDBContext()
        {
            return BELTARIASrvDBFactory.CreateDBContext(dbserver, dbname, isTrusted, user, password);
        }

        /// <summary>
        /// Input must be Base64 of data protected with LocalMachine scope and the same one-byte
        /// entropy. It therefore decrypts only on the machine that protected it.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            if (cipherText == "")
                return "";

            try
            {
                // convert base64 encoded string to encrypted byte array
                //
                // - the string is base64 encoded which wraps the encrypted data for transport;
                // no encoding like ascii or utf8 is done on this string which wouldn't work for
                // arbitarty encrypted byte arrays anyway
                byte[] encryptedData = Convert.FromBase64String(cipherText);

                // decrypt the byte array
                byte[] originalData = ProtectedData.Unprotect(encryptedData, new byte[1] { 0 }, DataProtectionScope.LocalMachine);

                // return the decrypted data as the original utf8 encoded string
                return System.Text.Encoding.UTF8.GetString(originalData);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
