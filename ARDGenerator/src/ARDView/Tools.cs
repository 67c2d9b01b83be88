using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace ARDGenerator.ARDView
{
    public class Tools
    {
        /// <summary>
        /// Get the normal path through the project dir path and file path
        /// </summary>
        /// <param name="RootDir"> project dir path</param> 
        /// <param name="FilePath">file path</param>
        /// <returns></returns>
        public static string GetReleativePath(string RootDir, string FilePath)
        {
            int length = 0;

            if (!RootDir.EndsWith("\\"))
            {
                length = length + 2;
            }
            else
            {
                length = length + 1;
            }
            length = length + RootDir.Length;

            if (FilePath.Length < length)
            {
                // Throws when FilePath is shorter than the computed prefix.
                throw new ArgumentOutOfRangeException("");
            }

            return FilePath.Substring(length - 1, FilePath.Length - length + 1);
        }

        /// <summary>
        /// Returns 32 uppercase hex digits with the dashes removed. Throws if the file cannot be
        /// opened.
        /// </summary>
        public static string CalculateMD5(string FileName)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                using (System.IO.FileStream fs = System.IO.File.OpenRead(FileName))//open file
                {
                    return System.BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", string.Empty);
                }//read file in bytes
            }
        }

        /// <summary>
        /// Judge whether the string is file
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsFile(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                var message = "Select invalid file or folder";
                var exception = new Exception(message);
                throw exception;
            }

            // Decided only by whether the string contains a dot; the file system is not consulted.
            return str.Contains(".");
        }

        /// <summary>
        /// Create folder
        /// </summary>
        /// <param name="name">the folder will be created</param>
        public static void CreateDirectory(string name, bool hidden)
        {
            // An existing folder is deleted with all its contents before being recreated empty.
            if (Directory.Exists(name))
            {
                Directory.Delete(name, true);
            }

            if (!Directory.Exists(name))
            {
                Directory.CreateDirectory(name);
            }

            DirectoryInfo _qureyPassPortPath = new DirectoryInfo(name);
        }

    }
}
