/*
 * Converts a string to Base64 of its UTF-8 bytes and back; FromBase64Encoding throws on text that
 * is not valid Base64.
 */
using System;
using System.Text;

namespace BELTARIA.Agent.Common.Utilities
{
    public class EncodingUtility
    {
        public static string ToBase64Encoding(string text)
        {            
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));      
        }

        public static string FromBase64Encoding(string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }
    }
}
