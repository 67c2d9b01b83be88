using System.Security.Cryptography;
using System.Text;

namespace BELTARIA.Agent.Common.Utilities.Security
{
    /// <summary>
    /// MD5 digest as text, used for the recording archive password (SyveTia) and the SSR upload hash (agent
    /// service).
    /// </summary>
    public static class MD5Cryptographer
    {
        /// <summary>
        /// Returns the MD5 digest of the bytes as 32 lower-case hex digits.
        /// </summary>
        public static string GetMD5String(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in md5.ComputeHash(data))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
