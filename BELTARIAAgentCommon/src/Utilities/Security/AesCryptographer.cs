/*
 * Encrypts and decrypts strings with AES and exchanges the ciphertext as Base64. The one-argument
 * Encrypt and Decrypt derive key and IV from the class's fixed key material with PBKDF2, using a
 * fixed salt and iteration count, so they reverse each other. The three-argument pair instead
 * takes a Base64 key and IV from the caller, in the form KeyGeneration returns. Failures are
 * logged at debug level and return an empty string, except that ciphertext that is not valid
 * Base64 makes Decrypt throw, because it is decoded before the try.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Utilities.Security
{
   internal sealed class AesCryptographer : ICryptographer
   {
      // Placeholder: supply the static key material here.
      private static readonly byte[] B1StaticKey = new byte[128];

      /// <summary>
      /// The salt and iteration count must match between Encrypt(string) and Decrypt(string),
      /// because the derivation has to yield identical bytes on both sides.
      /// </summary>
      private static readonly int iterations = 10000;
      private static readonly byte[] salt = new byte[16];

      /// <summary>
      /// Returns a dictionary with exactly one entry, mapping the Base64 key to the Base64 IV. A
      /// caller takes that single pair and passes it as key and iVector to the three-argument
      /// methods. With the default 256-bit key and 128-bit block, this gives a 44-character key
      /// string and a 24-character IV string.
      /// </summary>
      public Dictionary<string, string> KeyGeneration()
      {
         var result = new Dictionary<string, string>();
         using (Aes aesAlg = Aes.Create())
         {
            aesAlg.GenerateKey();
            aesAlg.GenerateIV();

            string keParam = Convert.ToBase64String(aesAlg.Key);
            string ivParam = Convert.ToBase64String(aesAlg.IV);
            result[keParam] = ivParam;

            return result;
         }
      }

      public string Encrypt(string toEncrypt)
      {
         try
         {
            using (Aes aesAlg = Aes.Create())
            {
               using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(B1StaticKey, salt, iterations))
               {
                  // Key and IV are read one after the other from the same PBKDF2 stream, first
                  // KeySize/8 bytes and then BlockSize/8 bytes (for example 32 and then 16).
                  // Decrypt(string) must read them in this same order.
                  aesAlg.Key = pbkdf2.GetBytes(aesAlg.KeySize / 8);
                  aesAlg.IV = pbkdf2.GetBytes(aesAlg.BlockSize / 8);
               }

               using (MemoryStream msEncrypt = new MemoryStream())
               {
                  using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, aesAlg.CreateEncryptor(), CryptoStreamMode.Write))
                  {
                     // Disposing the writer flushes it and closes the CryptoStream, which writes
                     // the final padded block. Reading the MemoryStream only after that point
                     // ensures the last block is included.
                     using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                     {
                        swEncrypt.Write(toEncrypt);
                     }
                     // The UTF-8 text is padded up to the next multiple of 16 bytes. For example,
                     // "hello" (5 bytes) becomes 16 bytes of ciphertext, which is 24 Base64
                     // characters.
                     return Convert.ToBase64String(msEncrypt.ToArray());
                  }
               }
            }
         }
         catch (Exception ex)
         {
            LogManager.Logger.Debug("Unable to encrypt string with AesCryptographer", ex);
            // Even an empty input encrypts to one full block, so an empty result can only mean
            // failure.
            return string.Empty;
         }
      }


      public string Encrypt(string toEncrypt, string key, string iVector)
      {
         try
         {
            using (Aes aesAlg = Aes.Create())
            {
               // The key must decode to 16, 24 or 32 bytes and the IV to 16 bytes. Any other
               // length makes the setter throw, and the catch below turns that into an empty
               // result.
               aesAlg.Key = Convert.FromBase64String(key);
               aesAlg.IV = Convert.FromBase64String(iVector);

               using (MemoryStream msEncrypt = new MemoryStream())
               {
                  using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, aesAlg.CreateEncryptor(), CryptoStreamMode.Write))
                  {
                     using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                     {
                        swEncrypt.Write(toEncrypt);
                     }

                     return Convert.ToBase64String(msEncrypt.ToArray());
                  }
               }
            }
         }
         catch (Exception ex)
         {
            LogManager.Logger.Debug("Unable to encrypt string with AesCryptographer", ex);
            return string.Empty;
         }
      }

      public string Decrypt(string toDecrypt, string key, string iVector)
      {
         // This decode sits outside the try, so malformed Base64 reaches the caller as a
         // FormatException instead of an empty string.
         var toDecryptBytes = Convert.FromBase64String(toDecrypt);

         try
         {
            using (Aes aesAlg = Aes.Create())
            {
               aesAlg.Key = Convert.FromBase64String(key);
               aesAlg.IV = Convert.FromBase64String(iVector);

               using (MemoryStream msDecrypt = new MemoryStream(toDecryptBytes))
               {
                  using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, aesAlg.CreateDecryptor(), CryptoStreamMode.Read))
                  {
                     using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                     {
                        // ReadToEnd decrypts the data and strips the padding. A wrong key or IV
                        // typically fails the padding check, which is caught and returned as an
                        // empty string.
                        return srDecrypt.ReadToEnd();
                     }
                  }
               }
            }
         }
         catch (Exception ex)
         {
            LogManager.Logger.Debug("Unable to decrypt string with AesCryptographer", ex);
            return string.Empty;
         }
      }

      public string Decrypt(string toDecrypt)
      {
         var toDecryptBytes = Convert.FromBase64String(toDecrypt);

         try
         {
            using (Aes aesAlg = Aes.Create())
            {
               using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(B1StaticKey, salt, iterations))
               {
                  // Same derivation and order as Encrypt(string), so the same key and IV come out.
                  aesAlg.Key = pbkdf2.GetBytes(aesAlg.KeySize / 8);
                  aesAlg.IV = pbkdf2.GetBytes(aesAlg.BlockSize / 8);
               }

               using (MemoryStream msDecrypt = new MemoryStream(toDecryptBytes))
               {
                  using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, aesAlg.CreateDecryptor(), CryptoStreamMode.Read))
                  {
                     using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                     {
                        return srDecrypt.ReadToEnd();
                     }
                  }
               }
            }
         }
         catch (Exception ex)
         {
            LogManager.Logger.Debug("Unable to decrypt string with AesCryptographer", ex);
            return string.Empty;
         }
      }
   }
}
