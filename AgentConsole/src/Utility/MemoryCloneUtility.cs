/*
 * Makes a deep copy of an object by writing it to a memory stream with a DataContractSerializer
 * and reading it straight back. The serializer is built for the object's runtime type, so a
 * derived type comes back as that derived type. Only data the contract serializer handles is
 * copied, and a null input returns null.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Console.Utility
{
    public class MemoryCloneUtility
    {
        public static object MemoryClone(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractSerializer serializer = new DataContractSerializer(obj.GetType());
                    serializer.WriteObject(ms, obj);
                    // The stream must be rewound after writing, or ReadObject would start at the
                    // end and find no data.
                    ms.Position = 0;
                    return serializer.ReadObject(ms);
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
