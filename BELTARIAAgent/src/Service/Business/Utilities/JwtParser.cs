/*
 * Reads the expiry time from a JWT. Only the middle, base64url-encoded part is decoded to JSON,
 * and its exp claim is converted from Unix seconds to a UTC DateTime.
 */
using System;
using System.Text.Json;
using System.Text;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    public class JwtParser
    {
        public static DateTime ExtractExp(string token)
        {
            DateTime exp = DateTime.MinValue;
            string[] tokenParts = token.Split('.');
            // Anything other than three dot-separated parts, or a payload with no exp, yields
            // DateTime.MinValue.
            if (tokenParts.Length != 3)
            {
                return exp;
            }

            var payloadPart = tokenParts[1];
            var decodedPayload = Base64UrlDecode(payloadPart);
            JsonDocument payloadDoc = JsonDocument.Parse(decodedPayload);
            if (payloadDoc.RootElement.TryGetProperty("exp", out JsonElement expElement))
            {
                long expTimestamp = expElement.GetInt64();
                DateTime expDateTime = DateTimeOffset.FromUnixTimeSeconds(expTimestamp).UtcDateTime;
                exp = expDateTime;
            }
            return exp;
        }

        private static string Base64UrlDecode(string input)
        {
            var output = input.Replace('-', '+').Replace('_', '/');
            // Pads to a multiple of 4: a 10-character part gets "==" and an 11-character part gets
            // "=".
            switch (output.Length % 4)
            {
                case 2: output += "=="; break;
                case 3: output += "="; break;
            }
            var bytes = Convert.FromBase64String(output);
            return Encoding.UTF8.GetString(bytes);
        }        
    }
}
