/*
 * Contract where Encrypt takes only the text, while Decrypt also takes key and iVector strings.
 */
using System;

namespace BELTARIA.Agent.Common.Utilities.Security
{
    public interface ICryptographer
    {
        String Encrypt(String toEncrypt);
        String Decrypt(String toDecrypt, String key, String iVector);
    }
}
