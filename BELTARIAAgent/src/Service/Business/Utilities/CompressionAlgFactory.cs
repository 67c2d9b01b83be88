using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Logging;
using SharpSevenZip;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// Factory for Compression Algorithm
    /// </summary>
    public class CompressionAlgFactory
    {
        public static CompressionAlg GetCompressionAlg(CompressionAlgType type)
        {
            CompressionAlg ac = null;
            switch (type)
            {
                case CompressionAlgType.NONE: ac = new NoCompressionAlg();
                    break;
                case CompressionAlgType.ZIP: ac = new ZIPCompressionAlg();
                    break;
                case CompressionAlgType.GZ: ac = new GZIPCompressionAlg();
                    break;
            }
            return ac;
        }

    }

    /// <summary>
    /// NONE Compression algorithm. It does nothing to file nor cost extra memory&CPU.
    /// </summary>
    public class NoCompressionAlg : CompressionAlg
    {
        /// <summary>
        /// Only Byte Convert from Unicode char to Byte array.
        /// </summary>
        byte[] CompressionAlg.CompressData(string toCompressString)
        {
            return Encoding.UTF8.GetBytes(toCompressString);
        }

        /// <summary>
        /// Only Byte Convert from Byte array to Unicode char.
        /// </summary>
        string CompressionAlg.UnCompressData(byte[] compressedData)
        {
            return Encoding.UTF8.GetString(compressedData, 0, compressedData.Length);
        }
    }

    /// <summary>
    /// GZIP Compression algorithm. It has quick compress/decompress speed and normal compression rate.
    /// </summary>
    public class GZIPCompressionAlg : CompressionAlg
    {
        /// <summary>
        /// GZIP Compress.
        /// </summary>
        byte[] CompressionAlg.CompressData(string toCompressString)
        {
            byte[] data = Encoding.UTF8.GetBytes(toCompressString);

            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zw = new GZipStream(ms, System.IO.Compression.CompressionMode.Compress))
                {
                    zw.Write(data, 0, data.Length);
                    zw.Close();
                    data = ms.ToArray();
                }
            }
            return data;
        }

        /// <summary>
        /// GZIP UnCompress.
        /// </summary>
        string CompressionAlg.UnCompressData(byte[] compressedData)
        {
            StringBuilder strBuilder = new StringBuilder();
            Decoder decoder = Encoding.UTF8.GetDecoder();
            char[] chars = new char[Encoding.UTF8.GetMaxCharCount(64000)];
            using (MemoryStream stream = new MemoryStream(compressedData))
            {
                using (GZipStream zr = new GZipStream(stream, System.IO.Compression.CompressionMode.Decompress))
                {
                    byte[] data = new byte[64000];
                    int size;
                    while ((size = zr.Read(data, 0, data.Length)) != 0)
                    {
                        strBuilder.Append(chars, 0, decoder.GetChars(data, 0, size, chars, 0, false));
                    }                    
                }
            }
            strBuilder.Append(chars, 0, decoder.GetChars(new byte[0], 0, 0, chars, 0, true));
            return strBuilder.ToString();
        }
    }

    /// <summary>
    /// ZIP Compression algorithm. It has high compression rate, but long compression/decompression time. It uses SharpSevenZip.
    /// </summary>
    public class ZIPCompressionAlg : CompressionAlg
    {
        private const string defaultFileName = "TaskResult.xml";
        byte[] CompressionAlg.CompressData(string toCompressString)
        {
            // create compression temp path
            string compressionPath = Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(compressionPath);

            // write string to destination file
            string sourcefilePath = Path.Combine(compressionPath, defaultFileName);
            File.WriteAllText(sourcefilePath, toCompressString, Encoding.UTF8);

            // compress to a temp file
            string tempZipFile = Path.Combine(compressionPath, "data.zip");
            
            // Set the 7z library path to the bundled DLL in the binary folder
            try
            {
                string libraryPath = Path.Combine(Utility.BinaryFolder, "7z.dll");
                if (File.Exists(libraryPath))
                {
                    SharpSevenZipBase.SetLibraryPath(libraryPath);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to set 7z library path", ex);
            }
            
            SharpSevenZipCompressor sevenZipCompressor = new SharpSevenZipCompressor
            {
                ArchiveFormat = OutArchiveFormat.Zip,
                CompressionLevel = SharpSevenZip.CompressionLevel.Fast,
                CompressionMode = SharpSevenZip.CompressionMode.Create
            };

            sevenZipCompressor.CompressFiles(tempZipFile, sourcefilePath);

            // read compressed data from zip file
            // convert to byte[]               
            var data = File.ReadAllBytes(tempZipFile);

            // delete the whole temp extraction folder
            Directory.Delete(compressionPath, true);

            return data;
        }

        string CompressionAlg.UnCompressData(byte[] compressedData)
        {
            // create compression temp path
            string compressionPath = Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(compressionPath);

            // write compressed data to a temp zip file
            string tempZipFile = Path.Combine(compressionPath, "data.zip");
            File.WriteAllBytes(tempZipFile, compressedData);
            
            // Set the 7z library path to the bundled DLL in the binary folder
            try
            {
                string libraryPath = Path.Combine(Utility.BinaryFolder, "7z.dll");
                if (File.Exists(libraryPath))
                {
                    SharpSevenZipBase.SetLibraryPath(libraryPath);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to set 7z library path", ex);
            }
            
            using (SharpSevenZipExtractor sevenZipExtractor = new SharpSevenZipExtractor(tempZipFile))
            {
                sevenZipExtractor.ExtractArchive(compressionPath);
            }
            
            // get file path and read the incoming task file
            string filePath = Path.Combine(compressionPath, defaultFileName);
            var decompressedPayload = File.ReadAllText(filePath, Encoding.UTF8);
            
            // delete the whole temp extraction folder
            Directory.Delete(compressionPath, true);

            return decompressedPayload;
        }
    }
}
