using System;
using System.Security.Cryptography;
using System.Text;

namespace BELTARIA.Agent.Common.Utilities.Security
{
	/// <summary>
	/// Encrypts a password handed to the service connection tool beside a numeric salt: AES-CBC
	/// with key and IV derived from the salt (PBKDF2-SHA256), Base64 encoded. Decrypt reverses it.
	/// </summary>
	public class SCCTPCryptographer
	{
		private const string Passphrase = "SCCTP";
		private const int Iterations = 10000;

		public string Encrypt(string clearText, int salt)
		{
			using (Aes aes = CreateAes(salt))
			using (ICryptoTransform encryptor = aes.CreateEncryptor())
			{
				byte[] data = Encoding.UTF8.GetBytes(clearText ?? string.Empty);
				return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
			}
		}

		public string Decrypt(string cipherText, int salt)
		{
			using (Aes aes = CreateAes(salt))
			using (ICryptoTransform decryptor = aes.CreateDecryptor())
			{
				byte[] data = Convert.FromBase64String(cipherText);
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
			}
		}

		private static Aes CreateAes(int salt)
		{
			byte[] saltBytes = BitConverter.GetBytes(salt);
			byte[] paddedSalt = new byte[8];
			Array.Copy(saltBytes, paddedSalt, saltBytes.Length);
			using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(Passphrase, paddedSalt, Iterations, HashAlgorithmName.SHA256))
			{
				Aes aes = Aes.Create();
				aes.Key = derive.GetBytes(32);
				aes.IV = derive.GetBytes(16);
				return aes;
			}
		}
	}
}
