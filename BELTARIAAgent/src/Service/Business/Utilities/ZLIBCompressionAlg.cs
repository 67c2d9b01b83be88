using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// Concrete class that implements the CompressionAlg interface.
    /// Avoid Microsoft .NET framework compression classes, which
    /// have issues handling unmanaged memory resources.
    /// Uses the 3rd party SharpZipLib.
    /// </summary>
    public class ZLIBCompressionAlg : CompressionAlg
    {
        /// <summary>
        /// UTF-8 is used so that UnCompressData restores the same text. A null string throws.
        /// </summary>
        byte[] CompressionAlg.CompressData(string toCompressString)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(toCompressString);

            using (MemoryStream ms = new MemoryStream())
            {
                using (DeflaterOutputStream dos = new DeflaterOutputStream(ms))
                {
                    dos.Write(buffer, 0, buffer.Length);
                }
                // The deflater must be disposed before this point so it flushes its last block and
                // the zlib checksum. Reading earlier would return truncated data. ToArray still
                // works even if the deflater has closed the memory stream.
                return ms.ToArray();
            }

        }

        string CompressionAlg.UnCompressData(byte[] compressedData)
        {
            using (MemoryStream ms = new MemoryStream(compressedData))
            using (InflaterInputStream iis = new InflaterInputStream(ms))
            using (MemoryStream outMemStream = new MemoryStream())
            {
                // The input must be zlib-format data, as CompressData produces.
                iis.CopyTo(outMemStream);
                var bufOut = outMemStream.ToArray();
                return Encoding.UTF8.GetString(bufOut, 0, bufOut.Length);
            }
        }
    }
}
