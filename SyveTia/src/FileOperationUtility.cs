/*
 * Copies files from a WebDAV store to local disk and wraps local reads, deletes and moves, all
 * under one static lock so that none of these operations overlap within the process. Write and
 * WriteBinary read the remote file's stream into a local file and delete the remote file
 * afterwards. The remote copy is therefore removed only after the local write completed without
 * throwing. Write goes through text and saves it as UTF-8, while WriteBinary copies raw bytes in 1
 * MiB chunks.
 */
using BELTARIA.Agent.Common.WebDav;
using System.IO;
using System.Text;

namespace SyveTia
{
    public static class FileOperationUtility
    {
        /// <summary>
        /// One lock is shared by every method, so a read, delete or move never runs while another
        /// method is writing.
        /// </summary>
        private static readonly object lockobject = new object();
        public static void Write(IFile webdavFile, string fileName)
        {
            lock (lockobject)
            {
                using (var fileStream = webdavFile.GetReadStream())
                {
                    StreamReader reader = new StreamReader(fileStream);
                    string content = reader.ReadToEnd();
                    reader.Close();
                    // Overwrites any existing file at fileName with the decoded text.
                    File.WriteAllText(fileName, content, Encoding.UTF8);
                }

                webdavFile.Delete();
            }
        }

        public static string Read(string path)
        {
            lock (lockobject)
            {
                return File.ReadAllText(path);
            }
        }

        public static void Delete(string path)
        {
            lock (lockobject)
            {
                File.Delete(path);
            }
        }

        public static void Move(string sourceFileName,string destFileName)
        {
            lock (lockobject)
            {
                File.Move(sourceFileName, destFileName);
            }
        }

        public static void WriteBinary(IFile webdavFile, string fileName)
        {
            lock (lockobject)
            {
                using (var fileStream = webdavFile.GetReadStream())
                {
                    int bufferSize = 1024 * 1024;
                    byte[] buffer = new byte[bufferSize];
                    int size = 0;
                    using (var fs = File.Create(fileName))
                    {
                        while ((size = fileStream.Read(buffer, 0, bufferSize)) > 0)
                        {
                            fs.Write(buffer, 0, size);
                        }
                    }
                }

                webdavFile.Delete();
            }
        }
    }
}
