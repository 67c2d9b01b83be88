using System;
using System.IO;
using System.Security.Cryptography;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.B1
{
    public static class CompanyHistoryUtility
    {
        /// <summary>
        /// Expects Base64 text. Malformed input throws FormatException, which reaches the caller
        /// because the catch below only rethrows.
        /// </summary>
        public static string DecodeCompanyHistory(string source)
        {
            try
            {
                // Shared secret placeholder
                var para = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                // des.KeySize sets the length of the derived key, which is 192 bits by default for
                // TripleDES.
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(para, null);

                // Generate the key from the shared secret
                byte[] key = pdb.CryptDeriveKey("TripleDES", "MD5", des.KeySize, des.IV);

                var data = Convert.FromBase64String(source);

                return DecryptTextFromMemory(data, key, des.IV);
            }
            catch
            {
                throw;
            }

        }
        public static string DecryptTextFromMemory(Byte[] Data, Byte[] Key, Byte[] IV)
        {
            try
            {
                // Create a new MemoryStream using the passed byte array.
                using (MemoryStream msDecrypt = new MemoryStream(Data))
                {
                    // Create a new TripleDESCryptoServiceProvider object.
                    TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();

                    // Create a CryptoStream using the MemoryStream,
                    // the passed key and a zero initialization vector.
                    byte[] temp = new byte[8];

                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, tdsp.CreateDecryptor(Key, temp), CryptoStreamMode.Read))
                    {
                        // Create buffer to hold the decrypted data.
                        Byte[] result = new byte[Data.Length];

                        // Read the decrypted data out of the crypto stream
                        // and place it into the temporary buffer.
                        int count = -1;
                        int index = 0;
                        // ReadByte returns -1 at end of stream. The plaintext is never longer than
                        // the ciphertext, so a buffer of Data.Length cannot overrun. For example,
                        // 16 cipher bytes give at most 16 bytes, which is 8 UTF-16 characters.
                        while ((count = csDecrypt.ReadByte()) >= 0)
                        {
                            result[index] = (byte)count;
                            index++;
                        }

                        // Convert the buffer value to a string and return.
                        return System.Text.Encoding.Unicode.GetString(result, 0, index);
                    }
                }
            }
            catch (CryptographicException e)
            {
                // Only CryptographicException, such as bad padding or a wrong key, is turned into
                // a null result. Callers must handle null.
                LogManager.Logger.Error($"A Cryptographic error occurred: {e.Message}");
                return null;
            }
        }
    }
}
