/*
 * Protects strings with Windows DPAPI in machine scope, so any user on the same machine can
 * unprotect them, and carries the protected bytes as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Utilities.Security
{
	public class ProtectedDataCryptographer
	{
		public string Encrypt(string clearText)
		{
			// Null input gives an empty string, and so does any failure after it is logged, so
			// callers cannot tell empty input from an error.
			if (clearText == null) return "";
			try
			{
				var clearData = Encoding.UTF8.GetBytes(clearText);
				// The one-byte entropy array must be passed in the same form to Unprotect, or
				// unprotecting fails.
				var encryptedData = ProtectedData.Protect(clearData, new byte[1], DataProtectionScope.LocalMachine);
				return Convert.ToBase64String(encryptedData);
			}
			catch (Exception ex)
			{
				LogManager.Logger.Error("Encrypt failed: ", ex);
				return "";
			}
		}

		public string Decrypt(string cipherText)
		{
			// Only the empty string returns early; null reaches FromBase64String, throws, is
			// logged, and gives an empty result.
			if (cipherText == "") return "";
			try
			{
				var encryptedData = Convert.FromBase64String(cipherText);
				var decryptedData = ProtectedData.Unprotect(encryptedData, new byte[1], DataProtectionScope.LocalMachine);
				return Encoding.UTF8.GetString(decryptedData);
			}
			catch (Exception ex)
			{
				LogManager.Logger.Error("Decrypt failed: ", ex);
				return "";
			}
		}
	}
}
