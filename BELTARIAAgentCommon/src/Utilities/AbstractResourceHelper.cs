using System;
using System.Text;
using System.Resources;

namespace BELTARIA.Agent.Common.Utilities
{
    /// <summary>
    /// Common base for the *Helper classes.
    /// </summary>
    public abstract class AbstractResourceHelper
    {
        /// <summary>
        /// Return the ResourceManager object used to fetch the localized
        /// strings for the current instance.
        /// </summary>
        /// <returns>the ResourceManager object used to fetch the localized
        /// strings for the current instance</returns>
        protected abstract ResourceManager InnerResourceManager
        {
            get;
        }

        /// <summary>
        /// Equivalent of the ResourceManager.GetString().
        /// </summary>
        /// <param name="key">the key to search</param>
        /// <returns>the localized string</returns>
        protected string GetString(string key)
        {
            // ResourceManager.GetString returns null for a missing key, and FormatResourceString
            // passes null through, so a missing key comes back as null and does not throw here.
            return this.FormatResourceString(this.InnerResourceManager.GetString(key));
        }
        /// <summary>
        /// Equivalent of the ResourceManager.GetString().
        /// </summary>
        /// <param name="key">the key to search</param>
        /// <param name="parameters">The parameters of the resource.</param>
        /// <returns>the localized string</returns>
        protected string GetString(string key, params object[] parameters)
        {
            // The normalized text is the format string, so any literal braces in the resource must
            // be doubled.
            return string.Format(this.GetString(key), parameters);
        }
        /// <summary>
        /// Normalize the localized string.
        /// </summary>
        /// <param name="source">The source of the resource.</param>
        /// <returns>The format of the resource.</returns>
        public string FormatResourceString(string source)
        {
            if (string.IsNullOrEmpty(source))
                return source;
            // Order matters: real CRLF breaks are removed first, then the two-character marker \n
            // becomes CRLF. For example "a\r\nb\\nc" gives "ab", CRLF, "c". Swapping the calls
            // would delete the breaks just inserted.
            return source.Replace("\r\n", "").Replace("\\n", "\r\n");
        }
    }
}
