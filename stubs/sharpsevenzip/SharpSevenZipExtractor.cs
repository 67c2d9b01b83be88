// Stand-in for the SharpSevenZip package off Windows: the extractor, as the suite calls it. It reads zip
// archives through SharpZipLib (AES or classic encryption with the given password); an unreadable archive
// and a missing or wrong password throw SharpSevenZipException. See SharpSevenZip.csproj.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using SharpSevenZip.EventArguments;
using SharpSevenZip.Exceptions;

namespace SharpSevenZip
{
    public class SharpSevenZipExtractor : IDisposable
    {
        private readonly string archiveFullName;
        private readonly string password;

        public SharpSevenZipExtractor(string archiveFullName) : this(archiveFullName, null) { }

        public SharpSevenZipExtractor(string archiveFullName, string password)
        {
            this.archiveFullName = archiveFullName;
            this.password = password;
        }

        public event EventHandler<ProgressEventArgs> Extracting;

        /// <summary>The entries; their names are in the clear, also in an archive with encrypted entries.</summary>
        public IList<ArchiveFileInfo> ArchiveFileData
        {
            get
            {
                return Open(zip => zip.Cast<ZipEntry>().Select((e, i) => new ArchiveFileInfo { FileName = e.Name, Size = (ulong)e.Size, IsDirectory = e.IsDirectory, Index = i, Encrypted = e.IsCrypted }).ToList());
            }
        }

        public void ExtractArchive(string directory)
        {
            ExtractFiles(directory, null);
        }

        /// <summary>Extracts the entries of the given indexes (all when null).</summary>
        public void ExtractFiles(string directory, params int[] indexes)
        {
            Open(zip =>
            {
                if (string.IsNullOrEmpty(password) && zip.Cast<ZipEntry>().Any(e => e.IsCrypted))
                    throw new SharpSevenZipException("The archive " + archiveFullName + " is encrypted and no password was given.");
                var entries = zip.Cast<ZipEntry>().Where((e, i) => indexes == null || indexes.Contains(i)).ToList();
                long total = entries.Sum(e => e.Size), done = 0;
                Directory.CreateDirectory(directory);
                foreach (ZipEntry entry in entries)
                {
                    string target = Path.Combine(directory, entry.Name);
                    Directory.CreateDirectory(entry.IsDirectory ? target : Path.GetDirectoryName(target));
                    if (entry.IsDirectory) continue;
                    using (var input = zip.GetInputStream(entry))
                    using (var output = File.Create(target))
                        input.CopyTo(output);
                    done += entry.Size;
                    Extracting?.Invoke(this, new ProgressEventArgs(done, total));
                }
                return true;
            });
        }

        private T Open<T>(Func<ZipFile, T> work)
        {
            try
            {
                using (var zip = new ZipFile(archiveFullName))
                {
                    zip.Password = password;
                    return work(zip);
                }
            }
            catch (SharpZipBaseException e)
            {
                throw new SharpSevenZipException("The archive " + archiveFullName + " can't be read: " + e.Message, e);
            }
        }

        public void Dispose() { }
    }
}
