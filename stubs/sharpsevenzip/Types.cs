// Stand-in for the SharpSevenZip package off Windows: the enums, entry data, progress arguments and
// exception the suite uses, as its callers use them. See SharpSevenZip.csproj.
using System;

namespace SharpSevenZip
{
    public enum OutArchiveFormat { Zip }
    public enum CompressionLevel { None, Fast, Normal }
    public enum CompressionMode { Create }
    public enum ZipEncryptionMethod { Aes256 }

    /// <summary>Nothing to load: the archives are made and read by SharpZipLib.</summary>
    public class SharpSevenZipBase
    {
        public static void SetLibraryPath(string libraryPath) { }
    }

    public class ArchiveFileInfo
    {
        public string FileName { get; internal set; }
        public ulong Size { get; internal set; }
        public bool IsDirectory { get; internal set; }
        public int Index { get; internal set; }
        public bool Encrypted { get; internal set; }
    }
}

namespace SharpSevenZip.EventArguments
{
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(long done, long total) { PercentDone = (byte)(total == 0 ? 100 : done * 100 / total); }
        public byte PercentDone { get; }
    }
}

namespace SharpSevenZip.Exceptions
{
    /// <summary>Thrown for an archive that can't be read, and for a missing or wrong password.</summary>
    public class SharpSevenZipException : Exception
    {
        public SharpSevenZipException(string message, Exception inner = null) : base(message, inner) { }
    }
}
