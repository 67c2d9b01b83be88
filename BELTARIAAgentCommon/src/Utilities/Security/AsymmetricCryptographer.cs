/*
 * Encrypts and decrypts strings with AES-256 in CBC mode, using a key derived from a shared string
 * with PBKDF2 (SHA-256, 100,000 iterations) and a random 16-byte salt. Encrypt returns the
 * ciphertext, IV and salt, and Decrypt needs all three plus the same shared string to rebuild the
 * key. The string-only ICryptographer methods throw NotSupportedException.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BELTARIA.Agent.Common.Utilities.Security
{
	public class AsymmetricCryptographer : ICryptographer
	{
		public string Decrypt(string toDecrypt, string key = null, string iVector = null)
		{
			throw new NotSupportedException();
		}

		public string Encrypt(string clearText)
		{
			throw new NotSupportedException();
		}

		public string Decrypt(byte[] cipherText, byte[] iv, byte[] salt, string sharedAttributes)
		{
			// Must match Encrypt's derivation exactly, with the same iterations, hash and 32-byte
			// length; otherwise the key differs and unpadding usually fails with a
			// CryptographicException.
			var deriveBytes = new Rfc2898DeriveBytes(sharedAttributes, salt, 100000, HashAlgorithmName.SHA256);
			var key = deriveBytes.GetBytes(32);

			var aes = Aes.Create();
			aes.KeySize = 256;
			aes.Key = key;
			aes.IV = iv;
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;

			var decrypter = aes.CreateDecryptor();
			var clearBytes = decrypter.TransformFinalBlock(cipherText, 0, cipherText.Length);
			// Decoded as UTF-8, the encoding Encrypt uses for the clear text.
			return Encoding.UTF8.GetString(clearBytes);
		}

		public (byte[] cipherText, byte[] iv, byte[] salt) Encrypt(string toEncrypt, string sharedAttributes)
		{
			var salt = CreateSalt();
			var deriveBytes = new Rfc2898DeriveBytes(sharedAttributes, salt, 100000, HashAlgorithmName.SHA256);
			var key = deriveBytes.GetBytes(32);

			var aes = Aes.Create();
			aes.KeySize = 256;
			aes.Key = key;
			// A new random IV on each call, so encrypting the same text twice gives different
			// ciphertexts.
			aes.GenerateIV();
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;

			var encrypter = aes.CreateEncryptor();
			var clearText = Encoding.UTF8.GetBytes(toEncrypt);
			var cipherText = encrypter.TransformFinalBlock(clearText, 0, clearText.Length);
			return (cipherText, aes.IV, salt);
		}

		private byte[] CreateSalt()
		{
			// 16 bytes from the cryptographic random generator, new for each Encrypt call.
			var salt = new byte[16];
			using (var rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(salt);
			}

			return salt;
		}
	}
}
