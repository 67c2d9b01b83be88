/*
 * Builds TripleDesCryptographer instances with fixed key material, each tagged with the
 * LegacySymmetricAlgorithm value that names it in debug logs. CryptoUtility sets a fixed key
 * string and IV directly. DESCryptographer and CompanyHistoryUtility both derive the key from
 * b1StaticKey with PasswordDeriveBytes and differ only in how the IV is set.
 */
using System.Security.Cryptography;
using System.Text;

namespace BELTARIA.Agent.Common.Utilities.Security
{
	internal static class LegacyCryptographerFactory
	{
		public static TripleDesCryptographer CryptoUtility()
		{
			var tripleDES = new TripleDesCryptographer();
			var key = "KEY_HERE";
			var iv = new byte[] { 176, 162, 184, 163, 218, 204, 218, 204 };
			// The key string is encoded as UTF-16, two bytes per character, so the key's byte
			// length is twice its character count.
			tripleDES.Key = Encoding.Unicode.GetBytes(key);
			tripleDES.IV = iv;
			tripleDES.Legacy = LegacySymmetricAlgorithm.CryptoUtility;
			return tripleDES;
		}

		public static TripleDesCryptographer DESCryptographer()
		{
			var tripleDES = new TripleDesCryptographer();

			using (var pdb = new PasswordDeriveBytes(b1StaticKey, null))
			using (var symmetricAlgorithm = new TripleDESCryptoServiceProvider())
			{
				// The key length comes from the provider's KeySize; the provider is used only for
				// this size and an IV argument.
				tripleDES.Key = pdb.CryptDeriveKey("TripleDES", "MD5", symmetricAlgorithm.KeySize, symmetricAlgorithm.IV);
				// The IV is 8 more bytes from the same derivation object, read after the key is
				// derived.
				tripleDES.IV = pdb.GetBytes(8);
				tripleDES.Legacy = LegacySymmetricAlgorithm.DESCryptographer;
			}

			return tripleDES;
		}

		public static TripleDesCryptographer CompanyHistoryUtility()
		{
			var tripleDES = new TripleDesCryptographer();
			using (var pdb = new PasswordDeriveBytes(b1StaticKey, null))
			using (var symmetricAlgorithm = new TripleDESCryptoServiceProvider())
			{
				tripleDES.Key = pdb.CryptDeriveKey("TripleDES", "MD5", symmetricAlgorithm.KeySize, symmetricAlgorithm.IV);
				// A zeroed 8-byte IV; apart from this, the setup matches DESCryptographer.
				tripleDES.IV = new byte[8];
				tripleDES.Legacy = LegacySymmetricAlgorithm.CompanyHistoryUtility;
			}
			return tripleDES;
		}

		/// <summary>
		/// Password bytes shared by both derived-key factories, encoded as ASCII.
		/// </summary>
		private static readonly byte[] b1StaticKey = Encoding.ASCII.GetBytes("STATIC_KEY_PLACEHOLDER");
	}
}
