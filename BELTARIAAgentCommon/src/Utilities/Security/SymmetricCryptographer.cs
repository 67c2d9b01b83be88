/*
 * A front end over AesCryptographer and the TripleDES setups from LegacyCryptographerFactory.
 * Encryption and key generation always go to AesCryptographer. The three-argument Decrypt tries
 * several schemes in turn and returns the first non-empty result, while the other overloads choose
 * one scheme by enum value or use the DESCryptographer setup with a key from the caller.
 */
using System;
using System.Collections.Generic;

namespace BELTARIA.Agent.Common.Utilities.Security
{
	public sealed class SymmetricCryptographer : ICryptographer
	{
		public string Decrypt(string toDecrypt, string key = null, string iVector = null)
		{
			string result;

			// The fallback order is AES with the given key and IV, AES without key arguments, then
			// the fixed-key CryptoUtility and CompanyHistoryUtility setups; DESCryptographer is
			// not tried. The TripleDES attempts catch their own errors and return empty, and any
			// scheme whose result is empty counts as a miss and falls through.
			result = new AesCryptographer().Decrypt(toDecrypt, key, iVector);
			if (!string.IsNullOrEmpty(result)) { return result; }

			result = new AesCryptographer().Decrypt(toDecrypt);
			if (!string.IsNullOrEmpty(result)) { return result; }

			result = LegacyCryptographerFactory.CryptoUtility().Decrypt(toDecrypt);
			if (!string.IsNullOrEmpty(result)) { return result; }

			result = LegacyCryptographerFactory.CompanyHistoryUtility().Decrypt(toDecrypt);
			if (!string.IsNullOrEmpty(result)) { return result; }

			// Reached only when every scheme returned null or empty.
			return string.Empty;
		}

		public string Decrypt(string toDecrypt, LegacySymmetricAlgorithm symmetricAlgorithm)
		{
			switch (symmetricAlgorithm)
			{
				case LegacySymmetricAlgorithm.Aes:
					return new AesCryptographer().Decrypt(toDecrypt);

				case LegacySymmetricAlgorithm.DESCryptographer:
					return LegacyCryptographerFactory.DESCryptographer().Decrypt(toDecrypt);

				case LegacySymmetricAlgorithm.CryptoUtility:
					return LegacyCryptographerFactory.CryptoUtility().Decrypt(toDecrypt);

				case LegacySymmetricAlgorithm.CompanyHistoryUtility:
					return LegacyCryptographerFactory.CompanyHistoryUtility().Decrypt(toDecrypt);

				default:
					// Enum values without a case here throw NotSupportedException.
					throw new NotSupportedException();
			}
		}

		public string Decrypt(string toDecrypt, string key)
		{
			// TripleDesCryptographer splits the 32-character key into a 24-character TripleDES key
			// and an 8-character IV; the factory's own Key and IV are not used on this path.
			return LegacyCryptographerFactory.DESCryptographer().Decrypt(toDecrypt, key);
		}

		public string DecryptX(string toDecrypt, string key)
		{
			// DecryptX derives its key from keyString instead, and again ignores the factory's Key
			// and IV.
			return LegacyCryptographerFactory.DESCryptographer().DecryptX(toDecrypt, key);
		}

		public string Encrypt(string toEncrypt)
		{
			return new AesCryptographer().Encrypt(toEncrypt);
		}

		public string Encrypt(string toEncrypt, string key, string iVector)
		{
			return new AesCryptographer().Encrypt(toEncrypt, key, iVector);
		}

		public Dictionary<string, string> KeyGeneration()
		{
			return new AesCryptographer().KeyGeneration();
		}
	}
}
