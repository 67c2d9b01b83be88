using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BELTARIA.Agent.Common.Utilities
{
    public static class ExtendMemoryCloneUtility
    {
        /// <summary>  
        /// Deep clone by memory stream
        /// </summary>  
        /// <param name="obj"></param>  
        /// <returns></returns>  
        public static object MemoryClone(object obj)
        {
            // Every type in the object graph must be [Serializable], otherwise Serialize throws.
            if (obj != null)
            {
                //Clone each object by seializer and deserialize
                using (MemoryStream RamStream = new MemoryStream())
                {
                    BinaryFormatter BinFormatter = new BinaryFormatter();
                    BinFormatter.Serialize(RamStream, obj);
                    // Rewinds to the start, because Serialize leaves the position at the end.
                    RamStream.Position = 0;
                    return BinFormatter.Deserialize(RamStream);
                }
            }
            else return null;
        }
    }
}
