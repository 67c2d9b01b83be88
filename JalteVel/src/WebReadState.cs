/*
 * Mutable holder grouping a WebRequest, a MemoryStream, another Stream and a byte buffer, all
 * unset at first.
 */
using System.Net;
using System.IO;

namespace JalteVel
{
    internal class WebReadState
    {
        public WebRequest webRequest = null;
        public MemoryStream memoryStream = null;
        public Stream readStream = null;
        public byte[] buffer;
    }
}
