/*
 * Wraps SharpSevenZip to build AES-256 zip archives from a file or a directory, to split archives
 * larger than SegmentSize into numbered .zNN chunk files, and to extract archives, either whole or
 * filtered by a manifest. Progress goes out through events, and each progress callback checks the
 * shared Cancel flag and throws to abort the library call. ChunkCount and CompressedSize are
 * instance results reset at the start of each compress call, so an instance should run one
 * operation at a time. A separate pair of methods packs and unpacks solution packages, keeping
 * only .xml, .key and .xsl files and checking paths through ValidateRules.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SharpSevenZip;
using SharpSevenZip.EventArguments;
using System.Linq;
using System.Data;
using BELTARIA.Agent.Common.Logging;


namespace BELTARIA.Agent.Common.Utilities
{
    public class ZipWrapper
    {
        #region Members

        /// <summary>
        /// syncRoot is used as a lock object to handle thread safety
        /// </summary>
        private object syncRoot = new object();

        /// <summary>
        /// At int.MaxValue an archive is split only when it exceeds about 2 GiB.
        /// </summary>
        private int segmentSize = int.MaxValue;  // Default segment size

        // Gets or sets the segment size for chunking.
        public int SegmentSize
        {
            get { return segmentSize; }
            set
            {
                // Small values are raised to the 64 KB floor; for example, setting 1000 stores
                // 65536.
                if (value < 65536) // Minimum segment size (64 KB)
                {
                    value = 65536;
                }
                else if (value > int.MaxValue) // Check if the value exceeds 2 GB
                {
                    value = int.MaxValue; // Set to Int32.MaxValue if it exceeds 2 GB
                }
                segmentSize = value;
            }
        }

        /// <summary>
        /// Used by CompressFile, CompressDirectory and the ExtractFile overloads. The
        /// solution-package methods take their own password argument instead.
        /// </summary>
        public string Password { get; set; } = "";

        /// <summary>
        /// Gets or sets the compression level
        /// </summary>
        public CompressionLevel CompressionLevel { get; set; } = CompressionLevel.BestCompression;

        /// <summary>
        /// Gets the compressed file size
        /// </summary>
        public long CompressedSize { get; private set; } = 0;

        /// <summary>
        /// Gets the chunk count of the compressed file
        /// </summary>
        public int ChunkCount { get; private set; } = 1;

        /// <summary>
        /// Gets or sets a reference to the user state object
        /// </summary>
        private object content = null;

        // Gets or sets the user state object
        public object Content
        {
            // Passed as user state in compression progress events. Extraction progress and
            // extraction error events pass null instead.
            get { return content; }
            set { content = value; }
        }

        /// <summary>
        /// Gets or sets a value to cancel the compression
        /// </summary>
        public bool Cancel { get; set; } = false;
        #endregion


        /// <summary>
        /// Suffix for single-piece archive names, shared by GetArchiveName and both compress
        /// methods.
        /// </summary>
        public static string ArchiveExtension
        {
            get { return ".zip"; }
        }

        #region Events

        // Occurs when the compression progress has changed
        public event EventHandler<CompressProgressEventArgs> CompressProgressChanged;

        // Occurs when the extraction progress has changed
        public event EventHandler<ExtractProgressEventArgs> ExtractProgessChanged;

        // Occurs when the zip process is stopped with error
        public event EventHandler<ZipErrorEventArgs> ZipError;
        #endregion

        #region Protected methods

        private void OnCompressProgressChanged(CompressProgressEventArgs e)
        {
            // With no subscribers the call does nothing, so progress reporting is optional for
            // callers.
            CompressProgressChanged?.Invoke(this, e);
        }

        private void OnExtractProgressChanged(ExtractProgressEventArgs e)
        {
            ExtractProgessChanged?.Invoke(this, e);
        }

        private void OnZipErrored(ZipErrorEventArgs e)
        {
            ZipError?.Invoke(this, e);
        }
        #endregion

        #region GetArchive Name

        /// <summary>
        /// Predicts the archive path that CompressFile writes for a file. For example,
        /// ("C:\data\log.txt", "D:\out") gives "D:\out\log.txt.zip".
        /// </summary>
        public static string GetArchiveName(string fullName, string baseDirectory)
        {
            return Path.Combine(baseDirectory, Path.GetFileName(fullName) + ArchiveExtension);
        }
        #endregion

        static  ZipWrapper()
        {
            // Runs once before the type is first used. It fills the extension list read by
            // GetCompressionLevel.
            CompressionExtNames = new List<string>();
            CompressionExtNames.Add(".zip");
            CompressionExtNames.Add(".rar");
            CompressionExtNames.Add(".bz2");
            CompressionExtNames.Add(".gz");
            CompressionExtNames.Add(".7z");
            CompressionExtNames.Add(".tar");
            CompressionExtNames.Add(".cab");
            CompressionExtNames.Add(".z");
            CompressionExtNames.Add(".zz");
            CompressionExtNames.Add(".car");
            try {
                // The native 7z.dll is looked up beside the program's binaries. If it is absent,
                // the library keeps its own default lookup.
                string path = Path.Combine(Utility.BinaryFolder, "7z.dll");
                if (File.Exists(path))
                {
                    SharpSevenZipBase.SetLibraryPath(path);
                    SharpSevenZipBase.SetLibraryPath(path);
                }
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, because an exception escaping a static constructor
                // would make every later use of the type fail with TypeInitializationException.
                LogManager.Logger.Error("Failed to set 7z library path", ex);
            }
        }
        
        #region Compression methods

        /// <summary>
        /// Entries must be lowercase, since GetCompressionLevel lowercases the file name before
        /// matching suffixes.
        /// </summary>
        private static List<string> CompressionExtNames;

        /// <summary>
        /// Names that already carry a compressed-format suffix get CompressionLevel.None; any other
        /// name gets the CompressionLevel property. For example, "Backup.ZIP" becomes "backup.zip",
        /// matches ".zip" and returns None, while "report.txt" returns the property value.
        /// </summary>
        public CompressionLevel GetCompressionLevel(string fileName)
        {
            fileName = fileName.ToLower();
            foreach (string item in CompressionExtNames)
            {
                if (fileName.EndsWith(item))
                    return  CompressionLevel.None;
            }
            return this.CompressionLevel;
        }

        /// <summary>
        /// Compresses the files
        /// </summary>
        public void CompressFile(string fullName, string baseFolder, bool compressionEnabled)
        {
            string inputFilePath = fullName;
            string archiveFileName = Path.GetFileName(fullName) + ArchiveExtension;
            string archivePath = Path.Combine(baseFolder, archiveFileName);

            // The results are reset so that values from an earlier call on this instance don't
            // leak into this one.
            ChunkCount = 1;
            CompressedSize = 0;

            // The initializer's level is replaced just below by the compressionEnabled choice. The
            // CompressionLevel property is not consulted here.
            var compressor = new SharpSevenZipCompressor
            {
                ArchiveFormat = OutArchiveFormat.Zip,
                CompressionLevel = SharpSevenZip.CompressionLevel.Fast,
                EncryptHeaders = true,
                ZipEncryptionMethod = ZipEncryptionMethod.Aes256,
                CompressionMode = CompressionMode.Create
            };
            if (compressionEnabled)
            {
                compressor.CompressionLevel = SharpSevenZip.CompressionLevel.Fast;
            }
            else
            {
                compressor.CompressionLevel = SharpSevenZip.CompressionLevel.None;
            }
            // The source size turns the library's percentage into byte counts. For example, a 200
            // MB file at 25% reports 50 MB processed.
            long totalSize = new FileInfo(inputFilePath).Length;



            // Runs on each library progress callback. Throwing OperationCanceledException from it
            // aborts the library's compression; the exception then reaches the catch below, is
            // raised as ZipError and is rethrown.
            compressor.Compressing += (sender, e) =>
            {
                float percentDone = e.PercentDone;
                long processedBytes = (long)(totalSize * percentDone / 100f);
                OnCompressProgressChanged(
                     new CompressProgressEventArgs(inputFilePath, processedBytes, percentDone, this.Content));
                if (Cancel)
                {
                    throw new OperationCanceledException("Compression canceled by user.");
                }
            };
            try
            {
                compressor.CompressFilesEncrypted(archivePath, this.Password, new string[] { inputFilePath });
            }
            catch (Exception ex)
            {
                // The error is raised with zero progress. The bare throw then hands the caller the
                // original exception with its stack intact.
                OnZipErrored(new ZipErrorEventArgs(inputFilePath, 0, 0, this.Content, ex, false));
                LogManager.Logger.Error(string.Format("7-Zip compression failed: {0}", ex));
                throw;
            }


            // If Cancel is set once compression has finished, the method returns with the archive
            // left in place, ChunkCount at 1 and CompressedSize at 0.
            if (Cancel)
                return;

            FileInfo finfo = new FileInfo(Path.Combine(baseFolder, archiveFileName));
            long fileLength = finfo.Length;
            // The archive is split only when it is strictly larger than SegmentSize. For example,
            // with a SegmentSize of 65536 a 150,000-byte archive becomes log.txt.z01 (65536), .z02
            // (65536) and .z03 (18928), ChunkCount is 3, and the .zip is deleted. An archive of
            // exactly 65536 bytes stays whole.
            if (fileLength > this.SegmentSize)
            {
                // Split the large zip file into smaller chunks
                ChunkCount = SplitFiles(Path.Combine(baseFolder, archiveFileName), this.SegmentSize, Path.GetFileName(fullName));
                // Holds the whole archive length whether or not the archive was split.
                CompressedSize = fileLength;
                finfo.Delete();
            }
            else
            {
                CompressedSize = fileLength;
            }

        }

        /// <summary>
        /// Compresses a directory and splits the archive into chunks when it exceeds the segment size.
        /// </summary>
        public List<string> CompressDirectory(string sourceDirectory, string targetDirectory, bool compressionEnabled)
        {
            // Collects the paths actually produced: either the single .zip or every chunk that
            // exists.
            List<string> compressedFiles = new List<string>();

            ChunkCount = 1;
            CompressedSize = 0;

            // Name is the last path segment. For example, "C:\logs\app" gives "app" and the
            // archive "app.zip".
            string displayName = new DirectoryInfo(sourceDirectory).Name;
            string archiveFileName = displayName + ArchiveExtension;
            string archivePath = Path.Combine(targetDirectory, archiveFileName);

            // Files are gathered recursively. An empty directory gives a totalSize of 0, so every
            // processed-byte count is 0.
            string[] filesToZip = Directory.GetFiles(sourceDirectory, "*", SearchOption.AllDirectories);
            long totalSize = filesToZip.Sum(f => new FileInfo(f).Length);

            // Captured by the progress lambda so that events are raised only when progress has
            // moved at least one percentage point. For example, 0.4 and 0.9 are suppressed, 1.2 is
            // raised, and the next event comes at 2.2 or above.
            float lastReported = 0;

            // Headers are encrypted only when a password is set, unlike CompressFile, which always
            // requests it.
            var compressor = new SharpSevenZipCompressor
            {
                ArchiveFormat = OutArchiveFormat.Zip,
                CompressionMode = CompressionMode.Create,
                ZipEncryptionMethod = ZipEncryptionMethod.Aes256,
                EncryptHeaders = !string.IsNullOrEmpty(Password)
            };
            if (compressionEnabled)
            {
                compressor.CompressionLevel = SharpSevenZip.CompressionLevel.Fast;
            }
            else
            {
                compressor.CompressionLevel = SharpSevenZip.CompressionLevel.None;
            }

            compressor.Compressing += (s, e) =>

            {
            
                float percent = e.PercentDone;
                if ((percent - lastReported) >= 1)
                {
                    lastReported = percent;
                    long processedBytes = (long)(totalSize * percent / 100f);
                    OnCompressProgressChanged(
                         new CompressProgressEventArgs(sourceDirectory, processedBytes, percent, this.Content));
                }
                if (Cancel)
                {
                    throw new OperationCanceledException("Compression canceled by user.");
                }

            };

            // The length of sourceDirectory is passed as the common root length, so that many
            // leading characters are dropped from each path and entry names are relative to the
            // directory. There is no catch here, so failures and cancellation reach the caller
            // without a ZipError event.
            compressor.CompressFilesEncrypted(archivePath, sourceDirectory.Length, Password, filesToZip);

            FileInfo finfo = new FileInfo(archivePath);
            long fileLength = finfo.Length;


            if (fileLength > this.SegmentSize)
            {
                ChunkCount = SplitFiles(archivePath, this.SegmentSize, displayName);

                // An archive larger than SegmentSize always produces at least two chunks.
                // GetCompressedFileName therefore returns the same name.zNN form that SplitFiles
                // wrote, and the sizes of the chunks found add up to CompressedSize.
                for (int i = 0; i < ChunkCount; i++)
                {
                    string compressedFileName = GetCompressedFileName(i, ChunkCount, displayName);
                    string chunkPath = Path.Combine(targetDirectory, compressedFileName);
                    if (File.Exists(chunkPath))
                    {
                        compressedFiles.Add(chunkPath);
                        CompressedSize += new FileInfo(chunkPath).Length;
                    }
                }
                
                finfo.Delete();
            }
            else
            {
                compressedFiles.Add(archivePath);
                CompressedSize = fileLength;
            }



            return compressedFiles;
        }

        /// <summary>
        /// Copies the file into consecutive pieces of segmentSize bytes in the same folder, named
        /// fullname.z01, .z02 and so on, and returns the number of pieces. An empty file gives 0.
        /// The source file is left in place; callers delete it.
        /// </summary>
        public int SplitFiles(string filePath, long segmentSize, string fullname)
        {
            // Use a smaller buffer size (e.g., 1 MB)
            const int bufferSize = 1048576; // 1 MB
            // One buffer is reused for every chunk, so memory use stays fixed whatever the segment
            // size.
            byte[] buffer = new byte[bufferSize];
            int chunkIndex = 0;

            try
            {
                using (FileStream inputStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    long remainingBytes = inputStream.Length;

                    while (remainingBytes > 0)
                    {
                        // Determine the size of the current chunk
                        long currentChunkSize = Math.Min(segmentSize, remainingBytes);

                        // Create the output file for the chunk
                        string chunkFileName = $"{fullname}.z{(chunkIndex + 1):D2}";
                        string chunkPath = Path.Combine(Path.GetDirectoryName(filePath), chunkFileName);

                        using (FileStream outputStream = new FileStream(chunkPath, FileMode.Create, FileAccess.Write))
                        {
                            long chunkBytesWritten = 0;

                            // Read and write data in buffer-sized chunks
                            while (chunkBytesWritten < currentChunkSize)
                            {
                                // The cast cannot overflow, because the minimum is at most
                                // bufferSize.
                                int bytesToRead = (int)Math.Min(bufferSize, currentChunkSize - chunkBytesWritten);
                                int bytesRead = inputStream.Read(buffer, 0, bytesToRead);
                                // If the stream ends early the chunk stops short. remainingBytes
                                // is still reduced by the full chunk size below, so the outer loop
                                // still ends.
                                if (bytesRead == 0)
                                {
                                    // End of file or error
                                    break;
                                }

                                outputStream.Write(buffer, 0, bytesRead);
                                chunkBytesWritten += bytesRead;
                            }


                        }

                        // Update remaining bytes to process
                        remainingBytes -= currentChunkSize;
                        chunkIndex++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Deletes the chunks numbered z01 through z{chunkIndex} that this call wrote, then
                // rethrows.
                LogManager.Logger.Error("Splitting of large compressed file failed with the exception message {0}", ex.Message);
                // Clean up partial chunks on failure
                for (int i = 0; i < chunkIndex; i++)
                {
                    string chunkFile = Path.Combine(Path.GetDirectoryName(filePath), $"{fullname}.z{(i + 1):D2}");
                    if (File.Exists(chunkFile))
                        File.Delete(chunkFile);
                }
                throw ex;
            }

            return chunkIndex;
        }



        #endregion


        #region Extraction methods

        /// <summary>
        /// Extracts the files of an archive to a folder
        /// </summary>
        public bool ExtractFile(string fileName, string baseFolder, string manifest)
        {

            // Declared before the try so that the catch can report how far extraction had got.
            long totalSize = 0;
            long processedSize = 0;
            bool success;

            try
            {
                using (var unzip = new SharpSevenZipExtractor(fileName, this.Password))
                {
                    // The filter result is materialized once, so the size total and the extracted
                    // index list cover the same entries.
                    var entries = Filter(unzip.ArchiveFileData, manifest).ToList();
                    totalSize = entries.Sum(e => (long)e.Size);

                    unzip.Extracting += (sender, e) =>
                    {
                        float percentDone = e.PercentDone;
                        // The processed size is estimated as a share of the selected entries'
                        // total size, not of the whole archive.
                        processedSize = (long)(totalSize * percentDone / 100f);
                        OnExtractProgressChanged(
                             new ExtractProgressEventArgs(fileName, processedSize, percentDone, null, true, totalSize));
                        if (Cancel)
                            throw new OperationCanceledException("Extraction canceled by user.");
                    };

                    // Only the selected entry indexes are written under baseFolder.
                    unzip.ExtractFiles(baseFolder, entries.Select(e => e.Index).ToArray());
                }
                success = true;
            }
            catch (Exception ex)
            {
                // The percentage is guarded against division by zero when nothing was selected.
                // For example, 30 of 120 bytes reports 25.
                OnZipErrored(new ZipErrorEventArgs(fileName, processedSize, totalSize == 0 ? 0 : (float)processedSize / totalSize * 100.0f, null, ex, false));
                success = false;
            }
            return success;
        }


        /// <summary>
        /// Filters the entries based on the manifest string
        /// </summary>
        private IEnumerable<ArchiveFileInfo> Filter(IEnumerable<ArchiveFileInfo> entries, string manifest)
        {
            // The manifest holds tokens separated by newlines or '|'. A "+" token is an include
            // prefix and a "-" token an exclude prefix, both matched case-sensitively against the
            // start of entry names. Any token containing '*' selects every file and ignores the
            // excludes. For example, "+app|-app.old" selects "app.log" but not "app.old.log".
            // Without includes and without '*', nothing is selected.
            string[] tokens = manifest.Replace(Environment.NewLine, "|").Split('|');

            var includeTokens = tokens.Where(p => p.StartsWith("+")).Select(p => p.Substring(1)).ToList();
            var excludeTokens = tokens.Where(p => p.StartsWith("-")).Select(p => p.Substring(1)).ToList();
            var allTokens = tokens.Any(it => it.Contains("*"));

            foreach (var entry in entries)
            {
                // Directory entries are never yielded; folders are created as a side effect of
                // extracting the files inside them.
                if (entry.IsDirectory)
                    continue;

                if (allTokens ||
                    (includeTokens.Any(p => entry.FileName.StartsWith(p)) &&
                     excludeTokens.All(p => !entry.FileName.StartsWith(p))))
                {
                    yield return entry;
                }
            }
        }


        public bool ExtractFile(string fileName, string baseFolder, bool keepStructure)
        {

            long totalSize = 0;
            long processedSize = 0;
            bool success;

            try
            {
                using (var unzip = new SharpSevenZipExtractor(fileName, this.Password))
                {
                    // Directories are left out so that the progress total counts file bytes only.
                    var entries = unzip.ArchiveFileData
                                       .Where(f => !f.IsDirectory)
                                       .ToList();
                    totalSize = entries.Sum(f => (long)f.Size);

                    unzip.Extracting += (sender, e) =>
                    {
                        float percentDone = e.PercentDone;
                        processedSize = (long)(totalSize * percentDone / 100f);
                        OnExtractProgressChanged(
                             new ExtractProgressEventArgs(fileName, processedSize, percentDone, null, true, totalSize));

                        if (Cancel)
                            throw new OperationCanceledException("Extraction canceled by user.");
                    };

                    // Extracts every entry under baseFolder, not just the counted ones.
                    unzip.ExtractArchive(baseFolder);
                }
                success = true;
            }
            catch (Exception ex)
            {

                OnZipErrored(new ZipErrorEventArgs(fileName, processedSize, totalSize == 0 ? 0 : (float)processedSize / totalSize * 100.0f, null, ex, false));
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Extracts the files of an archive to a folder
        /// </summary>
        public bool ExtractFile(string fileName, string baseFolder)
        {
            // Shorthand that extracts the whole archive.
            return ExtractFile(fileName, baseFolder, false);
        }


        /// <summary>
        /// Stops the compress process
        /// </summary>
        public void StopCompressProcess()
        {
            // Sets the flag that every progress callback checks, so the running operation stops at
            // its next callback. No method here sets Cancel back to false, so later operations on
            // this instance also stop unless the caller resets it.
            lock (this.syncRoot)
            {
                this.Cancel = true;
            }
        }

        public bool ZipFolder()
        {
            return true;
        }


        /// <summary>
        /// Extracts the package into a temporary GUID folder, then copies only .xml, .key and .xsl
        /// files, flattened by file name, into a folder named after the zip. For example,
        /// "C:\pkg\sol.zip" extracts into "C:\pkg\sol". It succeeds only if at least one .xml was
        /// copied, and taskFileName receives the last one copied.
        /// </summary>
        public bool UnZipCustomizedSolutionPackage(string zipFilePath, string password, out string taskFileName)
        {
            taskFileName = string.Empty;
            try
            {
                // Determine the destination folder with the same name as the zip file
                string destinationFolder = Path.Combine(Path.GetDirectoryName(zipFilePath),
                    Path.GetFileNameWithoutExtension(zipFilePath));

                // Validate and create the destination folder if it doesn't exist
                if (PathValidation(destinationFolder) && !Directory.Exists(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }
                // PathValidation throws on a rejected path; the outer catch turns that into a
                // false result.
                if (!PathValidation(zipFilePath)) return false;

                // A fresh GUID folder keeps this extraction apart from files already in the
                // destination.
                string uniqueTempFolder = Path.Combine(destinationFolder, Guid.NewGuid().ToString());

                // Validate and create the unique temporary folder
                if (PathValidation(uniqueTempFolder))
                {
                    if (!Directory.Exists(uniqueTempFolder))
                    {
                        Directory.CreateDirectory(uniqueTempFolder);
                    }
                }
                else
                {
                    return false;
                }

                // Extract the ZIP file to the unique temporary folder
                using (var unzip = new SharpSevenZipExtractor(zipFilePath, password))
                {
                    unzip.ExtractArchive(uniqueTempFolder);
                }

                // Iterate through all files in the unique temporary folder recursively

                foreach (var sourceFilePath in Directory.GetFiles(uniqueTempFolder, "*.*", SearchOption.AllDirectories))
                {
                    // A failure on one file is logged, and the loop moves on to the remaining
                    // files.
                    try
                    {
                        string fileExtension = Path.GetExtension(sourceFilePath);

                        if (!fileExtension.Equals(".xml", StringComparison.InvariantCultureIgnoreCase) && !fileExtension.Equals(".key", StringComparison.InvariantCultureIgnoreCase) && !fileExtension.Equals(".xsl", StringComparison.InvariantCultureIgnoreCase))
                            continue;

                        string destinationPath = Path.Combine(destinationFolder, Path.GetFileName(sourceFilePath));

                        // Extract the individual file
                        ExtractFileToDestination(sourceFilePath, destinationPath);
                        if (fileExtension.Equals(".xml", StringComparison.InvariantCultureIgnoreCase))
                        {
                            taskFileName = destinationPath;
                            LogManager.Logger.Info("Extracted XML file");
                        }

                        else if (fileExtension.Equals(".key", StringComparison.InvariantCultureIgnoreCase))
                        {
                            LogManager.Logger.Info("Extracted key file");
                        }
                        else if (fileExtension.Equals(".xsl", StringComparison.InvariantCultureIgnoreCase))
                        {
                            LogManager.Logger.Info("Extracted XSL file");
                        }

                    }
                    catch (Exception ex)
                    {

                        LogManager.Logger.Error("Error extracting file " + sourceFilePath + ": " + ex.Message);
                    }

                }
                // Cleanup: Delete the unique temporary folder
                Directory.Delete(uniqueTempFolder, true);

                // A package without an .xml task file counts as failed, even though its other
                // files were copied.
                if (string.IsNullOrEmpty(taskFileName))
                {
                    LogManager.Logger.Warning("No XML file found in the ZIP archive.");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex.Message);
                LogManager.Logger.Error("Unzip file {0} failed.", zipFilePath);
                return false;
            }
        }

        /// <summary>
        /// Creates the target folder when needed and overwrites any existing file at the output
        /// path.
        /// </summary>
        private void ExtractFileToDestination(string sourceFilePath, string outputFilePath)
        {
            // Determine the target directory based on the relative path
            string targetDirectory = Path.GetDirectoryName(outputFilePath);

            // Validate and create the target directory if it doesn't exist
            if (PathValidation(targetDirectory) && !Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }

            // Validate and copy the file to the target location
            if (PathValidation(outputFilePath))
            {
                File.Copy(sourceFilePath, outputFilePath, true);
            }
        }



        /// <summary>
        /// Writes the listed files to the archive path given in fileName. With a password, the
        /// archive is AES-256 encrypted with encrypted headers; without one, it is a plain zip. A
        /// null or empty list and any library failure both return false.
        /// </summary>
        public bool ZipCustomizedSolutionPackage(List<string> filesPath, string password, string fileName)
        {
            if (filesPath == null || filesPath.Count == 0)
                return false;

            try
            {

                var compressor = new SharpSevenZipCompressor
                {
                    ArchiveFormat = OutArchiveFormat.Zip,
                    CompressionLevel = SharpSevenZip.CompressionLevel.Fast,
                    EncryptHeaders = !string.IsNullOrEmpty(password),
                    ZipEncryptionMethod = ZipEncryptionMethod.Aes256,
                    CompressionMode = CompressionMode.Create
                };

                // Start the compression process
                if (!string.IsNullOrEmpty(password))
                {
                    compressor.CompressFilesEncrypted(fileName, password, filesPath.ToArray());
                }
                else
                {
                    compressor.CompressFiles(fileName, filesPath.ToArray());
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex.Message);
                return false;
            }
        }




        /// <summary>
        /// Opens the archive without a password and reports whether any entry is flagged as
        /// encrypted.
        /// </summary>
        public bool IsZipFilePasswordProtected(string zipFile)
        {
            try
            {
                using (SharpSevenZipExtractor extractor = new SharpSevenZipExtractor(zipFile))
                {
                    // Access the archive file data
                    var fileData = extractor.ArchiveFileData;
                    // If we can access the file data, it's password-protected only when an entry is encrypted
                    return fileData.Any(f => f.Encrypted);
                }
            }
            catch (Exception ex)
            {
                // An archive that can't be read (e.g. a corrupt one) is logged, not taken for password protected
                LogManager.Logger.Error("Error checking password protection: " + ex.Message);
                return false;
            }
        }


        // Gets the full compressed file name from the file name
        public static string GetCompressedFileName(int index, int count, string fileName)
        {
            // Matches the names that CompressFile, CompressDirectory and SplitFiles produce. For
            // example, (0, 1, "app") gives "app.zip", and (2, 5, "app") gives "app.z03".
            if (index == 0 && count == 1)
                return string.Format("{0}.zip", fileName);
            else
                return string.Format("{0}.z{1:D2}", fileName, index + 1);

        }

        #endregion

        /// <summary>
        /// Never returns false: a path rejected by ValidateRules surfaces as InvalidDataException,
        /// which callers' catch blocks must handle.
        /// </summary>
        bool PathValidation(string filepath)
        {

            if (!ValidateRules.ValidateFilePath(filepath))
            {
                throw new InvalidDataException();

            }
            return true;

        }
    }
}
