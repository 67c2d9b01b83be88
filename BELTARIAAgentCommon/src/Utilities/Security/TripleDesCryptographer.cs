/*
 * Decrypts Base64 TripleDES ciphertexts in three ways, each returning an empty string and logging
 * at debug level when decryption fails. The optional-argument Decrypt uses the Key and IV set by
 * LegacyCryptographerFactory and reads the result as UTF-16. The two-argument Decrypt splits a
 * 32-character key string into key and IV and reads the result with the default encoding. DecryptX
 * stretches a key string with DeriveKey and PasswordDeriveBytes and reads UTF-8. Encryption is not
 * supported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Utilities.Security
{
	internal sealed class TripleDesCryptographer : ICryptographer
	{
		public byte[] Key { get; internal set; }
		public byte[] IV { get; internal set; }
		public LegacySymmetricAlgorithm Legacy { get; internal set; }

		public string Encrypt(string toEncrypt)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The key and iVector arguments are not read; only the Key and IV properties are used.
		/// </summary>
		public string Decrypt(string toDecrypt, string key = null, string iVector = null)
		{
			// Checked before the try, so empty key material throws InvalidOperationException
			// instead of returning empty; unset (null) properties throw NullReferenceException
			// here.
			if (Key.Length == 0 || IV.Length == 0) throw new InvalidOperationException();
			try
			{
				using (var algorithm = new TripleDESCryptoServiceProvider())
				{
					var input = Convert.FromBase64String(toDecrypt);

					using (var ms = new MemoryStream())
					{
						using (var cs = new CryptoStream(ms, algorithm.CreateDecryptor(Key, IV), CryptoStreamMode.Write))
						{
							cs.Write(input, 0, input.Length);
							// Strips the provider's default PKCS7 padding; with wrong key material
							// this usually throws, and the catch turns that into an empty result.
							cs.FlushFinalBlock();

							var bytes = ms.ToArray();

							ms.Close();

							return new UnicodeEncoding().GetString(bytes);
						}
					}
				}
			}
			catch (Exception e)
			{
				LogManager.Logger.Debug(string.Format("Unable to decrypt string with TripleDesCryptographer (legacy code of {0})", Legacy), e);
				return string.Empty;
			}
		}

		private bool ValidateKey(string key)
		{
			if (string.IsNullOrEmpty(key)) return false;
			// Exactly 32 characters: 24 become the key and 8 the IV.
			return key.Length == 32;
		}

		public string Decrypt(string toDecrypt, string key)
		{
			if (!ValidateKey(key))
			{
				return string.Empty;
			}

			try
			{
				var algorithm = new TripleDESCryptoServiceProvider();
				var input = Convert.FromBase64String(toDecrypt);

				// ASCII gives one byte per character, so the first 24 characters make a 24-byte
				// (192-bit) key and the last 8 a 64-bit IV; characters outside ASCII become '?'.
				algorithm.Key = Encoding.ASCII.GetBytes(key.Substring(0, 24));
				algorithm.IV = Encoding.ASCII.GetBytes(key.Substring(24));

				var ms = new MemoryStream();
				var cs = new CryptoStream(ms, algorithm.CreateDecryptor(), CryptoStreamMode.Write);

				cs.Write(input, 0, input.Length);
				cs.FlushFinalBlock();

				var bytes = ms.ToArray();

				ms.Close();

				// Encoding.Default is platform dependent: the system ANSI code page on .NET
				// Framework and UTF-8 on .NET Core.
				return Encoding.Default.GetString(bytes);
			}
			catch (Exception e)
			{
				LogManager.Logger.Debug("Unable to decrypt string with TripleDesCryptographer", e);
				return string.Empty;
			}
		}

		public string DecryptX(string toDecrypt, string keyString)
		{
			try
			{
				var algorithm = new TripleDESCryptoServiceProvider();
				var input = Convert.FromBase64String(toDecrypt);
				// The UTF-8 bytes of keyString pass through DeriveKey, and its 40-byte output
				// becomes the password for PasswordDeriveBytes.
				var hashKey = DeriveKey(Encoding.UTF8.GetBytes(keyString));
				var pdb = new PasswordDeriveBytes(hashKey, null);
				// CryptDeriveKey with MD5 gives the final TripleDES key, which is used with a
				// zeroed 8-byte IV.
				var cryptKey = pdb.CryptDeriveKey("TripleDES", "MD5", algorithm.KeySize, algorithm.IV);
				var iv = new byte[8];
				var memoryStream = new MemoryStream();
				var cryptStream = new CryptoStream(memoryStream, algorithm.CreateDecryptor(cryptKey, iv), CryptoStreamMode.Write);

				cryptStream.Write(input, 0, input.Length);
				cryptStream.FlushFinalBlock();

				var bytes = memoryStream.ToArray();

				memoryStream.Close();

				return new UTF8Encoding().GetString(bytes);
			}
			catch (Exception e)
			{
				LogManager.Logger.Debug("Unable to decrypt string with TripleDesCryptographer", e);
				return string.Empty;
			}
		}

		/// <summary>
		/// Stretches the input into 40 bytes: the input's MD5 hash is XORed into one 64-byte block
		/// of 0x5C and one of 0x36, each block is hashed with SHA-1, and the two 20-byte digests
		/// are interleaved.
		/// </summary>
		private byte[] DeriveKey(byte[] plainData)
		{
			var md5 = MD5.Create();

			var hkr1 = md5.ComputeHash(plainData);

			var hkr2 = new byte[64];
			var hkr3 = new byte[64];
			for (var i = 0; i < 64; i++)
			{
				hkr2[i] = 0x5C;
				hkr3[i] = 0x36;

				// MD5 gives 16 bytes, so only the first 16 positions of each block are XORed, and
				// positions 16 to 63 keep their constant.
				if (i < hkr1.Length)
				{
					hkr2[i] ^= hkr1[i];
					hkr3[i] ^= hkr1[i];
				}
			}

			var sha1 = SHA1.Create();

			hkr2 = sha1.ComputeHash(hkr2);
			hkr3 = sha1.ComputeHash(hkr3);

			var combinedKey = new List<byte>(128);

			// Interleaves the digests byte by byte as hkr2[0], hkr3[0], hkr2[1], hkr3[1] and so
			// on.
			for (var i = 0; i < hkr2.Length; i++)
			{
				combinedKey.Add(hkr2[i]);
				combinedKey.Add(hkr3[i]);
			}

			// The range covers the whole list, 20 * 2 = 40 bytes, well under the initial capacity
			// of 128.
			return combinedKey.GetRange(0, hkr2.Length * 2).ToArray();
		}
	}
}
