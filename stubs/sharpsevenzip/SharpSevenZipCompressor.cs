// Stand-in for the SharpSevenZip package off Windows: the compressor, as the suite calls it. It writes
// zip archives through SharpZipLib; with a password each entry is AES-256 encrypted. See SharpSevenZip.csproj.
using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using SharpSevenZip.EventArguments;

namespace SharpSevenZip
{
    public class SharpSevenZipCompressor
    {
        public OutArchiveFormat ArchiveFormat { get; set; }
        public CompressionLevel CompressionLevel { get; set; } = CompressionLevel.Normal;
        public CompressionMode CompressionMode { get; set; }
        /// <summary>Zip archives keep their entry names in the clear; only the contents are encrypted.</summary>
        public bool EncryptHeaders { get; set; }
        public ZipEncryptionMethod ZipEncryptionMethod { get; set; }

        public event EventHandler<ProgressEventArgs> Compressing;

        /// <summary>Each file is stored under its own name.</summary>
        public void CompressFiles(string archiveName, params string[] fileFullNames)
        {
            CompressFilesEncrypted(archiveName, 0, null, fileFullNames);
        }

        public void CompressFilesEncrypted(string archiveName, string password, params string[] fileFullNames)
        {
            CompressFilesEncrypted(archiveName, 0, password, fileFullNames);
        }

        /// <summary>Each file is stored under its path less the first commonRootLength characters (its name when 0).</summary>
        public void CompressFilesEncrypted(string archiveName, int commonRootLength, string password, params string[] fileFullNames)
        {
            long total = fileFullNames.Sum(f => new FileInfo(f).Length), done = 0;
            using (var zip = new ZipOutputStream(File.Create(archiveName)))
            {
                zip.SetLevel(CompressionLevel == CompressionLevel.None ? 0 : CompressionLevel == CompressionLevel.Fast ? 1 : 5);
                if (!string.IsNullOrEmpty(password)) zip.Password = password;
                foreach (string file in fileFullNames)
                {
                    string name = commonRootLength > 0 ? file.Substring(commonRootLength).TrimStart('/', '\\') : Path.GetFileName(file);
                    var entry = new ZipEntry(ZipEntry.CleanName(name)) { DateTime = File.GetLastWriteTime(file), Size = new FileInfo(file).Length };
                    if (!string.IsNullOrEmpty(password)) entry.AESKeySize = 256;
                    zip.PutNextEntry(entry);
                    using (var input = File.OpenRead(file)) input.CopyTo(zip);
                    done += entry.Size;
                    Compressing?.Invoke(this, new ProgressEventArgs(done, total));
                }
            }
        }
    }
}
