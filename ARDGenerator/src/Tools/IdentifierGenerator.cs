using System.Security.Cryptography;
using System.Text;

namespace ARDGenerator.Tools
{
    /// <summary>
    /// Derives an add-on identifier from its name: the same name always gives the same identifier.
    /// </summary>
    public class IdentifierGenerator
    {
        /// <summary>
        /// The first 8 uppercase hex digits of the MD5 of the UTF-8 name; null gives null.
        /// </summary>
        public string GetIdetifier(string name)
        {
            if (name == null)
            {
                return null;
            }
            using (MD5 md5 = MD5.Create())
            {
                return Utility.ConvertToHexString(md5.ComputeHash(Encoding.UTF8.GetBytes(name))).Substring(0, 8).ToUpper();
            }
        }
    }
}
