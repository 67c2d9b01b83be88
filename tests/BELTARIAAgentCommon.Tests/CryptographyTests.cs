using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using Xunit;

namespace BELTARIAAgentCommon.Tests
{
    public class CryptographyTests
    {
        // Passwords in config files go through DPAPI, connection passwords through AES with the
        // per-installation key pair, user passwords through the hash.
        [Fact]
        public void ProtectedSymmetricAndHashRoundTripsAsCallersUseThem()
        {
            string protectedText = ProtectedDataCryptographer.Encrypt("Stand1n!");
            Assert.NotEqual("Stand1n!", protectedText);
            Assert.Equal("Stand1n!", ProtectedDataCryptographer.Decrypt(protectedText));

            Assert.Equal("secret", SymmetricCryptographer.Decrypt(SymmetricCryptographer.Encrypt("secret")));
            KeyValuePair<string, string> keyPair = SymmetricCryptographer.KeyGeneration().Single();
            string cipher = SymmetricCryptographer.Encrypt("secret", keyPair.Key, keyPair.Value);
            Assert.Equal("secret", SymmetricCryptographer.Decrypt(cipher, keyPair.Key, keyPair.Value));

            Assert.Equal(HashCryptographer.Encrypt("password"), HashCryptographer.Encrypt("password"));
            Assert.NotEqual(HashCryptographer.Encrypt("password"), HashCryptographer.Encrypt("Password"));

            var sealedText = AsymmetricCryptographer.Encrypt("payload", "shared");
            Assert.Equal("payload", AsymmetricCryptographer.Decrypt(sealedText.cipherText, sealedText.iv, sealedText.salt, "shared"));
        }

        [Fact]
        public void ProtectedDataDecryptOfTextThatIsNoCipherGivesEmpty()
        {
            // DbConnectionHelper relies on this to accept a plain user name in the config file.
            Assert.Equal("", ProtectedDataCryptographer.Decrypt("sa"));
        }
    }
}
