/*
 * Static front ends over the same-named classes one namespace up, so callers need no instance.
 * Each method builds a fresh instance for that one call and forwards its arguments unchanged. As a
 * result, no state is kept from one call to the next.
 */
using System.Collections.Generic;

namespace BELTARIA.Agent.Common.Utilities.Security.Cryptographer
{
	// Static entry points over the crypto classes of BELTARIA.Agent.Common.Utilities.Security
	// (this namespace takes the place of the abstract Cryptographer class that held them as
	// static properties; callers import the namespace and call the methods statically).

	public static class ProtectedDataCryptographer
	{
		public static string Encrypt(string clearText) { return new Security.ProtectedDataCryptographer().Encrypt(clearText); }
		public static string Decrypt(string cipherText) { return new Security.ProtectedDataCryptographer().Decrypt(cipherText); }
	}

	public static class SymmetricCryptographer
	{
		public static string Encrypt(string toEncrypt) { return new Security.SymmetricCryptographer().Encrypt(toEncrypt); }
		public static string Encrypt(string toEncrypt, string key, string iVector) { return new Security.SymmetricCryptographer().Encrypt(toEncrypt, key, iVector); }
		/// <summary>
		/// A call with one argument binds here, with key and iVector null. A call with two strings
		/// binds to the two-parameter overload below, because C# prefers a candidate that omits no
		/// optional parameters.
		/// </summary>
		public static string Decrypt(string toDecrypt, string key = null, string iVector = null) { return new Security.SymmetricCryptographer().Decrypt(toDecrypt, key, iVector); }
		public static string Decrypt(string toDecrypt, string key) { return new Security.SymmetricCryptographer().Decrypt(toDecrypt, key); }
		public static string Decrypt(string toDecrypt, LegacySymmetricAlgorithm symmetricAlgorithm) { return new Security.SymmetricCryptographer().Decrypt(toDecrypt, symmetricAlgorithm); }
		public static string DecryptX(string toDecrypt, string key) { return new Security.SymmetricCryptographer().DecryptX(toDecrypt, key); }
		public static Dictionary<string, string> KeyGeneration() { return new Security.SymmetricCryptographer().KeyGeneration(); }
	}

	public static class AsymmetricCryptographer
	{
		/// <summary>
		/// Takes back the cipher text, IV and salt that Encrypt returns as one tuple, together with
		/// the same sharedAttributes.
		/// </summary>
		public static string Decrypt(byte[] cipherText, byte[] iv, byte[] salt, string sharedAttributes) { return new Security.AsymmetricCryptographer().Decrypt(cipherText, iv, salt, sharedAttributes); }
		public static (byte[] cipherText, byte[] iv, byte[] salt) Encrypt(string toEncrypt, string sharedAttributes) { return new Security.AsymmetricCryptographer().Encrypt(toEncrypt, sharedAttributes); }
	}

	public static class HashCryptographer
	{
		public static string Encrypt(string clearText) { return new Security.HashCryptographer().Encrypt(clearText); }
	}

	public static class SCCTPCryptographer
	{
		/// <summary>
		/// The key and IV are derived from the salt, so Decrypt needs the same salt value that
		/// Encrypt was given.
		/// </summary>
		public static string Encrypt(string clearText, int salt) { return new Security.SCCTPCryptographer().Encrypt(clearText, salt); }
		public static string Decrypt(string cipherText, int salt) { return new Security.SCCTPCryptographer().Decrypt(cipherText, salt); }
	}
}
