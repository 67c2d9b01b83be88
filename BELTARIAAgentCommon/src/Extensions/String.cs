/*
 * Stateless string, stream and path extension helpers: regex extraction into dictionaries, null
 * and empty defaults, ASCII encoding, forward-slash path joining and case-insensitive path
 * comparison. GetValues and GetDictionary build a new case-insensitive Regex on each call, while
 * ReplaceValues matches case-sensitively.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace BELTARIA.Agent.Common.Extensions
{
    public static class String
    {
        /// <summary>
        /// Keeps one list per requested group name and appends one value per match, so index i in
        /// every list belongs to the same match; a group that did not take part or does not exist
        /// adds an empty string, and with no matches the dictionary has no keys.
        /// </summary>
        public static Dictionary<string, List<string>> GetValues(this string str, string regexPattern, string[] groupNames)
        {
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
            Regex reg = new Regex(regexPattern, RegexOptions.IgnoreCase);

            foreach (Match m in reg.Matches(str))
            {
                foreach (string key in groupNames)
                {
                    if (!dic.ContainsKey(key))
                    {
                        dic[key] = new List<string>();
                    }

                    dic[key].Add(m.Groups[key].Value);
                }
            }
            return dic;
        }

        public static string ReplaceValues(this string str, string regexPattern, string replacement)
        {
            return Regex.Replace(str, regexPattern, replacement);
        }

        /// <summary>
        /// With ingoreCase both arguments must be non-null because ToLower is called on each;
        /// without it, null equals null.
        /// </summary>
        public static bool Compare(this string str1, string str2, bool ingoreCase = false)
        {
            if (ingoreCase)
            {
                return str1.ToLower() == str2.ToLower();
            }
            return str1 == str2;
        }

        public static byte[] ToBytes(this string str)
        {
            // ASCII encoding turns each non-ASCII character into '?'.
            var encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        public static string GetString(this Stream stream)
        {
            // Disposing the reader also closes the given stream, so it cannot be read again after
            // this call.
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Copies at most array.Length pieces: splitting "a,b,c" on ',' into a two-slot array gives
        /// a and b, and slots beyond the pieces keep their old values.
        /// </summary>
        public static void SplitToArray(this string str, char _char, ref string[] array)
        {
            string[] _array = str.Split(_char);

            Array.Copy(_array, array, Math.Min(_array.Length, array.Length));
        }

        /// <summary>
        /// A key repeated across matches keeps the value of the last match; null input yields an
        /// empty dictionary.
        /// </summary>
        public static Dictionary<string, string> GetDictionary(this string str, string regexPattern, string key, string value)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            if (str == null)
            {
                return dic;
            }
            Regex reg = new Regex(regexPattern, RegexOptions.IgnoreCase);

            foreach (Match m in reg.Matches(str))
            {
                string k = m.Groups[key].Value;
                string v = m.Groups[value].Value;
                dic[k] = v;
            }
            return dic;
        }

        public static string Fill(this string str, params object[] args)
        {
            return string.Format(str, args);
        }

        /// <summary>
        /// Parsing comes first, so malformed XML throws before any file is written.
        /// </summary>
        public static XDocument SaveToXmlFile(this string content, string filePath)
        {
            XDocument xml = XDocument.Parse(content);

            xml.Save(filePath);

            return xml;
        }

        public static string GetValueOrDefault(this string str, string defaultValue = "")
        {
            return str ?? defaultValue;
        }

        /// <summary>
        /// Unlike GetValueOrDefault, an empty string also gets the default.
        /// </summary>
        public static string DefaultIfNullOrEmpty(this string str, string defaultValue = "")
        {
            return string.IsNullOrEmpty(str) ? defaultValue : str;
        }

        /// <summary>
        /// Joins with '/' only, adding it when the running result does not already end in '/', so
        /// "C:\logs" and "a" give "C:\logs/a" and "x/" and "/y" give "x//y"; a null first path
        /// returns null.
        /// </summary>
        public static string PathCombine(this string path1,params string[] paths)
        {
            if (path1!=null)
            {
                string rlt = path1;
                foreach (string path in paths)
                {
                    if (!rlt.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                    {
                        rlt += Path.AltDirectorySeparatorChar;
                    }

                    rlt += path;
                }
                return rlt;
            }
            return null;
        }

        public static string AppendPathSeparatorChar(this string path)
        {
            // Either separator counts as already present; only a missing one leads to appending
            // '/'.
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                return path;
            }
            return path + Path.AltDirectorySeparatorChar;
        }

        public static bool EqualIngoreCase(this string str1, string str2)
        {
            return str1.ToLower() == str2.ToLower();
        }

        public static string SuperReplace(this string str,string str1,string str2) {
            return str==null ? null : str.Replace(str1,str2);
        }

        /// <summary>
        /// Compares case-insensitively after making the trailing '/' agree, so "/A/b" and "/a/B/"
        /// are equal; null or empty input is never equal, and backslashes are not normalized.
        /// </summary>
        public static bool CompareAbsolutePath(this string path1,string path2) {
            if(string.IsNullOrEmpty(path1) || string.IsNullOrEmpty(path2)) {
                return false;
            }

            if(path1.EndsWith("/")) {
                if(path2.EndsWith("/")) {
                    return EqualIngoreCase(path1,path2);
                }else{
                    return EqualIngoreCase(path1,path2+"/");
                }
            }
            else{
                if(!path2.EndsWith("/")) {
                    return EqualIngoreCase(path1,path2);
                }else{
                    return EqualIngoreCase(path2,path1+"/");
                }
            }
        }
    }
}
