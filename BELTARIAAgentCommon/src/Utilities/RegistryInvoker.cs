/*
 * Thin pass-through to the static Registry methods, where keyName is a full path starting with a
 * root hive name.
 */
using Microsoft.Win32;

namespace BELTARIA.Agent.Common.Utilities
{
    public static class RegistryInvoker
    {
        public static object GetValue(string keyName, string valueName, object defaultValue)
        {
            // defaultValue comes back when the value name is absent from an existing key.
            return Registry.GetValue(keyName, valueName, defaultValue);
        }

        public static void SetValue(string keyName, string valueName, object value)
        {
            Registry.SetValue(keyName, valueName, value);
        }

        public static void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind)
        {
            Registry.SetValue(keyName, valueName, value, valueKind);
        }
    }
}
