using System;
using System.Security.Cryptography;
using System.Text;

namespace BELTARIA.Agent.Common.Utilities.Security
{
	/// <summary>
	/// One-way hash used for stored passwords, task checksums and security codes: SHA-256 over the
	/// UTF-8 text, Base64 encoded. A null text hashes as the empty text.
	/// </summary>
	public class HashCryptographer
	{
		public string Encrypt(string clearText)
		{
			using (SHA256 sha = SHA256.Create())
			{
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(clearText ?? string.Empty)));
			}
		}
	}
}
