/*
 * Static helpers for an agent process. They cover folder locations that are created on demand,
 * read-only attribute and deletion helpers, XML serialization and escaping, version arithmetic
 * from the executing assembly, host and port checks, and small link, validation, email and timing
 * helpers. Most folder properties join WorkingFolder (the parent of BinaryFolder) with a subfolder
 * name and pass the result to ValidateFolderPath. Reading such a property can therefore create a
 * directory, and it yields an empty string when creation fails. ConfigurationFolder, TasksFolder
 * and ResultsFolder keep their first result and accept overrides through their setters.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Net;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Net.Sockets;
using BELTARIA.Agent.Common.Extensions;
using BELTARIA.Agent.Common.Logging;
using System.Reflection;

namespace BELTARIA.Agent.Common.Utilities
{
    public static class Utility
    {
        /// <summary>
        /// DefaultLogFolder joins these four segments in this order beneath the common application
        /// data folder.
        /// </summary>
        private static string DefaultLogFolderPart1 = "SAP";
        private static string DefaultLogFolderPart2 = "SAP JalbeVio";
        private static string DefaultLogFolderPart3 = "Log";
        private static string DefaultLogFolderPart4 = "Remote Support Platform";

        public static readonly int SIZE_BUFFER = 10240;
        public static readonly int SIZE_FIREEVENT = 524288;
        /// <summary>
        /// Divisor used by SplitFullVersion to separate a combined value into version and build
        /// parts.
        /// </summary>
        public static readonly long BuildNumberMaxCypherCount = 100000;

        /// <summary>
        /// Returns the log root, followed by a subfolder when addSubDir is true. When parentDir is
        /// null or blank, the subfolder name comes from BinaryFolder: it is the name of that
        /// folder's parent, or the binary folder's own name if it has no parent. When addSubDir is
        /// false, parentDir is ignored. The result goes through ValidateFolderPath, so the
        /// directory is created here, or "" comes back on failure.
        /// </summary>
        public static string DefaultLogFolder(bool addSubDir = true, string parentDir = null)
        {
            var finalPrefix = parentDir;
            if (string.IsNullOrWhiteSpace(finalPrefix) && addSubDir)
            {
                DirectoryInfo di = new DirectoryInfo(BinaryFolder);
                finalPrefix = di.Name;
                if (di.Parent != null)
                    finalPrefix = di.Parent.Name;
            }
            var commonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var path =
                Path.Combine(new List<string> { commonAppDataPath, DefaultLogFolderPart1, DefaultLogFolderPart2, DefaultLogFolderPart3, DefaultLogFolderPart4 }.ToArray());
            // The path is rebuilt rather than appended so that finalPrefix becomes one more
            // Path.Combine segment.
            if (addSubDir)
                path = Path.Combine(new List<string> { commonAppDataPath, DefaultLogFolderPart1, DefaultLogFolderPart2, DefaultLogFolderPart3, DefaultLogFolderPart4, finalPrefix }.ToArray());
            return ValidateFolderPath(path + Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Parent of BinaryFolder, used as the base for most folder properties below.
        /// DirectoryInfo.Parent is dereferenced directly, so a binary folder with no parent makes
        /// this throw.
        /// </summary>
        public static string WorkingFolder
        {
            get
            {
                DirectoryInfo di = new DirectoryInfo(BinaryFolder);
                var parentPath = di.Parent.FullName;
                return ValidateFolderPath(parentPath + Path.DirectorySeparatorChar);
            }
        }

        /// <summary>
        /// Application domain base directory, normalized to end with a separator and created if
        /// absent.
        /// </summary>
        public static string BinaryFolder
        {
            get
            {
                var path = AppDomain.CurrentDomain.BaseDirectory;
                return ValidateFolderPath(path);
            }
        }

        /// <summary>
        /// Empty means "not resolved yet". The getter fills it lazily, and assigning null or ""
        /// through the setter brings back the default on the next read.
        /// </summary>
        private static string configurationFolder = string.Empty;
        public static string ConfigurationFolder
        {
            get
            {
                // The result is cached only when it is non-empty, so a failed ValidateFolderPath
                // is retried on the next read.
                if (string.IsNullOrEmpty(configurationFolder))
                {
                    configurationFolder = ValidateFolderPath(WorkingFolder + "Config" + Path.DirectorySeparatorChar);
                }
                return configurationFolder;
            }
            set { configurationFolder = value; }
        }

        /// <summary>
        /// Returns whatever the logging manager reports; no directory is created here.
        /// </summary>
        public static string GetLogFolder()
        {
            return LogManager.LoggerFolder;
        }

        /// <summary>
        /// Same lazy-cache-with-override pattern as configurationFolder.
        /// </summary>
        private static string tasksFolder = string.Empty;
        public static string TasksFolder
        {
            get
            {
                if (string.IsNullOrEmpty(tasksFolder))
                {
                    tasksFolder = ValidateFolderPath(WorkingFolder + "Tasks" + Path.DirectorySeparatorChar);
                }
                return tasksFolder;
            }
            set { tasksFolder = value; }
        }

        /// <summary>
        /// Built by plain concatenation with a fixed backslash-separated tail. Unlike the other
        /// folders, it is not passed through ValidateFolderPath, so the directory is neither
        /// created nor given a trailing separator.
        /// </summary>
        public static string RemoteConnectionLogFolder
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SAP\SAP JalbeVio\Log\Remote Support Platform\RemoteConnection";

            }
        }

        /// <summary>
        /// Recomputed and re-validated on every read; there is no caching, unlike
        /// ConfigurationFolder.
        /// </summary>
        public static string AuditLogFolder
        {
            get
            {
                return ValidateFolderPath(WorkingFolder + "Audit" + Path.DirectorySeparatorChar);
            }
        }

        public static string BackupFolder
        {
            get
            {
                return ValidateFolderPath(WorkingFolder + "Backup" + Path.DirectorySeparatorChar);
            }
        }

        public static string FilesFolder
        {
            get
            {
                return ValidateFolderPath(WorkingFolder + "Files" + Path.DirectorySeparatorChar);
            }
        }

        public static string ExternalLibrary
        {
            get
            {
                return ValidateFolderPath(WorkingFolder + "ExternalLibrary" + Path.DirectorySeparatorChar);
            }
        }

        public static string UploadFolder
        {
            get
            {
                return ValidateFolderPath(WorkingFolder + "Upload" + Path.DirectorySeparatorChar);
            }
        }

        public static string DownloadFolder
        {
            get
            {
                return ValidateFolderPath(WorkingFolder + "Download" + Path.DirectorySeparatorChar);
            }
        }

        /// <summary>
        /// Same lazy-cache-with-override pattern as configurationFolder.
        /// </summary>
        private static string resultFolder = string.Empty;
        public static string ResultsFolder
        {
            get
            {
                if (string.IsNullOrEmpty(resultFolder))
                {
                    resultFolder = ValidateFolderPath(WorkingFolder + "Results" + Path.DirectorySeparatorChar);
                }
                return resultFolder;
            }
            set { resultFolder = value; }
        }

        public static string ReportsFolder
        {
            get
            {
                return ValidateFolderPath(WorkingFolder + "Reports" + Path.DirectorySeparatorChar);
            }
        }

        public static string HelpFolder
        {
            get
            {
                return ValidateFolderPath(WorkingFolder + "Help" + Path.DirectorySeparatorChar);
            }
        }

        public static string ServiceConnectionFolder
        {
            get
            {
                return ValidateFolderPath(WorkingFolder + "RemoteConnection" + Path.DirectorySeparatorChar);
            }
        }

        public static string TempFolder
        {
            // Not validated, so the directory is not created here.
            get { return (Path.GetTempPath() + Path.DirectorySeparatorChar); }
        }

        public static string SupportPackageFolder
        {
            get { return ValidateFolderPath(WorkingFolder + @"Download\SupportPackage" + Path.DirectorySeparatorChar); }
        }

        public static string PatchPackageFolder
        {
            get { return ValidateFolderPath(WorkingFolder + @"Download\PatchPackage" + Path.DirectorySeparatorChar); }
        }

        public static string CertificatesFolder
        {
            get { return ValidateFolderPath(WorkingFolder + @"Certificates" + Path.DirectorySeparatorChar); }
        }

        /// <summary>
        /// Normalizes a folder path to end with the directory separator and creates the directory
        /// if it does not exist. Null or empty input returns "". Any exception, such as an invalid
        /// path or access denied, is logged as a warning and also returns "". Callers that
        /// concatenate onto the result then get a relative path.
        /// </summary>
        public static string ValidateFolderPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return "";

            try
            {
                // The separator is appended before the existence check, so the returned path
                // always ends with one and can be concatenated with a file name directly.
                if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    path += Path.DirectorySeparatorChar;
                }
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                return path;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Failed to validate folder: " + path, ex);
                return "";
            }
        }

        /// <summary>
        /// Strips every character that is invalid in either file names or paths. The two sets
        /// overlap, but removing a character twice has no further effect. For example,
        /// "a&lt;b&gt;c" becomes "abc".
        /// </summary>
        public static string RemoveInvalidFilesystemChars(string filename)
        {
            string invalidFilenameChars = new string(Path.GetInvalidFileNameChars()) +
                                          new string(Path.GetInvalidPathChars());

            string validFilename = filename;
            foreach (char c in invalidFilenameChars)
            {
                validFilename = validFilename.Replace(c.ToString(), "");
            }

            return validFilename;
        }

        public static readonly int MaximumBufferSize = 512 * 1024; //512k

        /// <summary>
        /// Exact, case-sensitive comparison against a fixed set of eight identifiers; any other
        /// value, including null, gives false.
        /// </summary>
        public static bool IsDefaultTask(string taskGuid)
        {
            return taskGuid == "0001290069"
                || taskGuid == "0001290022"
                || taskGuid == "0001290011"
                || taskGuid == "0001290087"
                || taskGuid == "0001290086"
                || taskGuid == "0001290093"
                || taskGuid == "0000000001"
                || taskGuid == "0001223455";
        }

        /// <summary>
        /// Serialize an object to xml.
        /// </summary>
        /// <param name="obj">The object to be serialized to xml.</param>
        /// <returns>A string that indicates the xml.</returns>
        public static string SerializeToXml(object obj, bool omitXmlDeclaration = false)
        {
            // The declaration is kept unless omitXmlDeclaration is true. Because the target is a
            // StringWriter, that declaration names UTF-16 encoding.
            XmlWriterSettings xws = new XmlWriterSettings();
            xws.OmitXmlDeclaration = omitXmlDeclaration;

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding the
            // default xmlns:xsi and xmlns:xsd attributes to the root element.
            ns.Add("", "");

            // obj.GetType() throws for a null obj, and a type that XmlSerializer cannot handle
            // throws here as well.
            XmlSerializer xs = new XmlSerializer(obj.GetType());
            using (StringWriter sw = new StringWriter())
            {
                using (XmlWriter writer = XmlWriter.Create(sw, xws))
                {
                    xs.Serialize(writer, obj, ns);
                    // The writer buffers output, so it must be flushed before the StringWriter is
                    // read; otherwise the returned string can be truncated.
                    writer.Flush();
                    return sw.ToString();
                }
            }
        }

        /// <summary>
        /// Escapes the five XML special characters. Null or empty input is returned unchanged.
        /// </summary>
        public static string ConvertXmlEntity(string entityContent)
        {
            if (entityContent != null && entityContent.Length > 0)
            {
                // '&' is replaced first so the ampersands introduced by the later replacements are
                // not escaped again. For example, a<b&c becomes a&lt;b&amp;c, not
                // a&amp;lt;b&amp;c.
                entityContent = entityContent.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("'", "&apos;").Replace(">", "&gt;").Replace("<", "&lt;");
            }
            return entityContent;
        }

        public static void RemoveFileReadOnlyAttribute(string file)
        {
            // Only the ReadOnly flag is cleared; the file's other attributes are kept. A missing
            // file is silently ignored.
            if ((File.Exists(file)) && ((File.GetAttributes(file) & FileAttributes.ReadOnly) != 0))
                File.SetAttributes(file, File.GetAttributes(file) & ~FileAttributes.ReadOnly);
        }

        /// <summary>
        /// Clears ReadOnly depth-first: subfolders first, then the files in this folder, then the
        /// folder itself. A missing path does nothing.
        /// </summary>
        public static void RemoveFolderReadOnlyAttribute(string path)
        {
            if (Directory.Exists(path))
            {
                DirectoryInfo directory = new DirectoryInfo(path);

                DirectoryInfo[] directorys = directory.GetDirectories();
                foreach (var dir in directorys)
                    RemoveFolderReadOnlyAttribute(dir.FullName);

                var files = directory.GetFiles();
                foreach (var file in files)
                {
                    RemoveFileReadOnlyAttribute(file.FullName);
                }

                if ((directory.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    directory.Attributes &= ~FileAttributes.ReadOnly;
            }
        }

        /// <summary>
        /// Deletes a folder tree. Read-only flags are cleared on each file before deleting it, then
        /// on the folder, and the same is done recursively for each subfolder before the final
        /// recursive delete. Directory.Delete fails on read-only entries, which is why the flags
        /// are cleared first. A missing path does nothing.
        /// </summary>
        public static void RemoveFolder(string path)
        {
            if (Directory.Exists(path))
            {
                DirectoryInfo directory = new DirectoryInfo(path);

                var files = directory.GetFiles();
                foreach (var file in files)
                {
                    RemoveFileReadOnlyAttribute(file.FullName);
                    File.Delete(file.FullName);
                }
                if ((directory.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    directory.Attributes &= ~FileAttributes.ReadOnly;

                DirectoryInfo[] directorys = directory.GetDirectories();
                foreach (var dir in directorys)
                    RemoveFolder(dir.FullName);


                // After the recursion the subfolders are already gone, so the recursive flag only
                // covers entries created in the meantime.
                Directory.Delete(directory.FullName, true);
            }
        }

        /// <summary>
        /// Sums the lengths of all files in the folder and its subfolders, then divides by Long.MB
        /// with integer division, so the remainder is dropped. A folder that does not exist yields
        /// 0.
        /// </summary>
        public static int GetFolderSize(string folder)
        {
            if (!Directory.Exists(folder))
                return 0;

            var filePaths = Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories);
            long size = 0;
            foreach (string filePath in filePaths)
            {
                FileInfo file = new FileInfo(filePath);
                size += file.Length;
            }

            return (int)(size / Long.MB);
        }


        /// <summary>
        /// Checks whether versionNumber.patchNumber lies within the inclusive range
        /// [versionRangeFrom, versionRangeEnd]. Each part is turned into a decimal number whose
        /// patch is padded to two digits. A null, empty or "*" bound leaves that side open (0 or
        /// double.MaxValue). Example: range "8.0" to "9.1" and version "8" patch "5" become 8.00,
        /// 9.01 and 8.05, so the result is true.
        /// </summary>
        public static bool ValidateVersion(string versionRangeFrom, string versionRangeEnd,
                                           string versionNumber, string patchNumber)
        {
            var currentCulture = new System.Globalization.CultureInfo("en-US");
            // The en-US separator is used both to build the strings and, through
            // ParseOrdinalDoubleString, to parse them, so the machine's culture does not change
            // the result.
            string numberDecimalSeparator = currentCulture.NumberFormat.NumberDecimalSeparator;
            string pattern = @"[\s]*
(?<Version>\d+)
[\s]*
(.[\s]*(?<Patch>\d+)[\s]*)?";


            double from = 0.0;
            double to = double.MaxValue;


            string versionBegin;
            if (!string.IsNullOrEmpty(versionRangeFrom))
            {
                if (versionRangeFrom.Trim() != "*")
                {
                    var match = Regex.Match(versionRangeFrom, pattern, RegexOptions.IgnorePatternWhitespace);
                    versionBegin = string.Format("{0}{1}{2}",
                                                  match.Groups["Version"].Value,
                                                  numberDecimalSeparator,
                                                  match.Groups["Patch"].Value.Trim().PadLeft(2, '0'));
                    from = ParseOrdinalDoubleString(versionBegin);
                }

            }

            string versionEnd;
            if (!string.IsNullOrEmpty(versionRangeEnd))
            {
                if (versionRangeEnd.Trim() != "*")
                {
                    var matchEnd = Regex.Match(versionRangeEnd, pattern, RegexOptions.IgnorePatternWhitespace);
                    versionEnd = string.Format("{0}{1}{2}",
                                                 matchEnd.Groups["Version"].Value,
                                                 numberDecimalSeparator,
                                                 matchEnd.Groups["Patch"].Value.Trim().PadLeft(2, '0'));
                    to = ParseOrdinalDoubleString(versionEnd);
                }
            }

            // versionNumber and patchNumber are trimmed without a null check, so a null argument
            // throws here.
            var version = string.Format("{0}{1}{2}",
                                     versionNumber.Trim(),
                                     numberDecimalSeparator,
                                     patchNumber.Trim().PadLeft(2, '0'));
            double versionNum = ParseOrdinalDoubleString(version);



            if (versionNum >= from && versionNum <= to)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses with the en-US culture. Because TryParse sets the out value to 0 on failure,
        /// unparseable input returns 0.0 rather than throwing.
        /// </summary>
        public static double ParseOrdinalDoubleString(string doubleString)
        {
            var res = 0.0;
            double.TryParse(doubleString,
                            System.Globalization.NumberStyles.Number,
                            new System.Globalization.CultureInfo("en-US"), out res);
            return res;
        }

        public static string ToOrdinalDoubleString(double doubleValue)
        {
            return doubleValue.ToString(new System.Globalization.CultureInfo("en-US"));
        }

        /// <summary>
        /// Prefixes the product text "RSP" to the RSPVersion string of the given number.
        /// </summary>
        public static string FormatVersion(int version)
        {
            return "RSP" + FormatVersionWithoutProductName(version);
        }

        public static string FormatVersionWithoutProductName()
        {
            return FormatVersionWithoutProductName(VersionNumber);
        }

        public static string FormatVersionWithoutProductName(int version)
        {
            return new RSPVersion(version).ToString();
        }

        private static string b1Version = string.Empty;
        /// <summary>
        /// Maps a numeric version string to a family by threshold. Values of 900000 and above give
        /// b19_0, 880000 to 899999 give b18_8, and 680200 and below give b12007. Values from 680201
        /// to 879999 fall through to Unknown. A non-numeric or null string throws inside int.Parse,
        /// which is logged, and Unknown is returned.
        /// </summary>
        public static B1Family GetB1Family(string b1Version)
        {
            try
            {
                var b1VersionNumber = int.Parse(b1Version);
                
                if (!(b1VersionNumber < 900000)){
                    return B1Family.b19_0;
                } 
                if (b1VersionNumber < 900000 && !(b1VersionNumber < 880000))
                {
                    return B1Family.b18_8;
                }
                if(b1VersionNumber < 880000 && !(b1VersionNumber > 680200))
                {
                    return B1Family.b12007;
                }

            } catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get the b1 family.");
                LogManager.Logger.Error(ex);
            }
            return B1Family.Unknown;
        }

        public static string FormatVersion()
        {
            return FormatVersion(VersionNumber);
        }

        public static string FormatBuildNumber()
        {
            return BuildNumber.ToString();
        }

        public static string GetFullVersion()
        {
            return GetFullVersion(VersionNumber, BuildNumber);
        }

        /// <summary>
        /// Example output shape: "&lt;RSPVersion text&gt; (Build:&lt;buildNumber&gt;)".
        /// </summary>
        public static string GetFullVersion(int version, int buildNumber)
        {
            return string.Format("{0} (Build:{1})", FormatVersionWithoutProductName(version), buildNumber);
        }

        public static string GetAssemblyVersion()
        {
            // Reads the product version from the file of the assembly that contains this code, not
            // the entry assembly.
            var versionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            return versionInfo.ProductVersion.ToString();
        }
        public static int VersionNumber
        {
            get
            {
                var versionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                var fullVersion = versionInfo.ProductMajorPart * 100000 +
                                    versionInfo.ProductMinorPart * 10000 +
                                    versionInfo.ProductBuildPart * 100 +
                                    versionInfo.ProductPrivatePart;
                return fullVersion;
            }
        }

        public static int BuildNumber
        {
            get
            {
                // Third component of the assembly version, which can differ from the file's
                // product version used by VersionNumber.
                return Assembly.GetExecutingAssembly().GetName().Version.Build;
            }
        }

        /// <summary>
        /// Splits a combined value by BuildNumberMaxCypherCount (100000). For example, 32050700123
        /// gives version 320507 and build 123.
        /// </summary>
        public static void SplitFullVersion(long fullVersion, out int version, out int build)
        {
            version = (int)(fullVersion / BuildNumberMaxCypherCount);
            build = (int)(fullVersion % BuildNumberMaxCypherCount);
        }

        //remove "."
        public static string Version
        {
            get { return VersionNumber.ToString(); }
        }

        public static int DefaultVersion
        {
            get { return 210000; }
        }

        public static string Version4ResultHeader
        {
            get
            {
                // Formats the RSPVersion parts of VersionNumber with the service pack and patch
                // level zero-padded to two digits.
                var version = new RSPVersion(VersionNumber);
                return string.Format("{0}.{1}.{2:00}.{3:00}", version.Major, version.Minor, version.ServicePack, version.PatchLevel);
            }
        }

        public static string CopyrightDate
        {
            get { return "2011-2025"; }
        }

        /// <summary>
        /// Prefixes a bare user name with the host taken from a UNC path. For example, user "joe"
        /// with "\\srv\share\dir" gives root "\\srv\share" and so "srv\joe". A user name that
        /// already contains a backslash is returned as is. An empty path, or any exception while
        /// splitting, returns userName unchanged.
        /// </summary>
        public static string CombineDomainNameByUNCPath(string userName,
            string uncPath)
        {
            if (string.IsNullOrEmpty(uncPath))
            {
                return userName;//uncPath is of local machine, no need to combind user name domain
            }

            string comburedName = null;
            try
            {
                string sHostPath = Path.GetPathRoot(uncPath);
                string[] userNames = userName.Split('\\');
                if (userNames.Length == 1)
                {//user name has no domain
                    string domainName = sHostPath.Substring(2).Split('\\')[0];
                    comburedName = string.Format("{0}\\{1}", domainName, userName);
                }
                else
                {
                    //user name has domain
                    comburedName = userName;
                }
            }
            catch (Exception)
            {
                return userName;
            }

            return comburedName;
        }

        /// <summary>
        /// This function may cause performance issue, pay attention for use.
        /// </summary>
        public static bool IsSameMachine(string host1, string host2)
        {
            try
            {
                if (host1.Compare(host2, true))
                {
                    return true;
                }
                var splits1 = host1.Split('\\');
                var splits2 = host2.Split('\\');
                if (splits1.Length != splits2.Length)
                {
                    return false;
                }
                var dnsEntry1 = Dns.GetHostEntry(splits1[0]);
                var dnsEntry2 = Dns.GetHostEntry(splits2[0]);
                if (dnsEntry1 != null
                    && dnsEntry1.AddressList != null
                    && dnsEntry1.AddressList.Length > 0
                    && dnsEntry2 != null
                    && dnsEntry2.AddressList != null
                    && dnsEntry2.AddressList.Length > 0)
                {
                    foreach (var ip1 in dnsEntry1.AddressList)
                    {
                        foreach (var ip2 in dnsEntry2.AddressList)
                        {
                            if (ip1.Equals(ip2))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
				LogManager.Logger.Debug("{0}-{1}",host1, host2);
				LogManager.Logger.Info("Caught exception while Comparing 2 host.");
                LogManager.Logger.Error(ex);
            }
            return false;
        }

        /// <summary>
        /// Tries a TCP connection to the given port on the loopback address. It returns true when
        /// the connection succeeds and false on any exception, including a refused connection or a
        /// port number outside 0–65535 rejected by IPEndPoint.
        /// </summary>
        public static bool IsPortOccupied(int portNumber)
        {
            LogManager.Logger.Debug(string.Format("Trying to connect to port:{0}", portNumber));
			LogManager.Logger.Info("Trying to connect to a port.");
            try
            {
                using (var tcpClient = new TcpClient())
                {
                    var ipEndPoint = new IPEndPoint(IPAddress.Loopback, portNumber);
                    tcpClient.Connect(ipEndPoint);
                    LogManager.Logger.Debug(string.Format("Port {0} is available", portNumber));
					LogManager.Logger.Info("Port is available.");
                    return true;
                }
            }
            catch (SocketException)
            {
                LogManager.Logger.Debug(string.Format("Port {0} is occupied", portNumber));
				LogManager.Logger.Info("Port is occupied.");
            }
            catch (Exception)
            {
                LogManager.Logger.Debug(string.Format("Port {0} is occupied", portNumber));
				LogManager.Logger.Info("Port is occupied.");
            }
            return false;
        }

        public static string GenerateGUID()
        {
            // Random.Next(99999999) yields 0 to 99999998 without zero padding, so results range
            // from "900" to "9099999998" and their length varies.
            return string.Format("90{0}", (new Random()).Next(99999999));
        }
    }

    /// <summary>
    /// Opens links or paths through Process.Start. Every failure is logged and swallowed, so
    /// callers get no indication that nothing opened.
    /// </summary>
    public class LinkUtility
    {
        const string noteUrl = @"https://service.sap.com/sap/support/notes/{0}";

        const string helpUrl = @"https://help.sap.com/docs/REMOTE_SUPPORT_PLATFORM_FOR_SAP_JALBEVIO";

        public static void OpenNote(int noteNumber)
        {
            // The note number fills the {0} placeholder of noteUrl.
            var url = string.Format(noteUrl, noteNumber);
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
        }

        public static void OpenNote(string noteNumber)
        {
            var url = string.Format(noteUrl, noteNumber);
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
        }

        public static void OpenPath(string path)
        {
            try
            {
                Process.Start(path);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }

        }

        public static void OpenURL(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
        }

        public static void OpenHelpURL()
        {
            OpenURL(helpUrl);
        }
    }

    public class ValidateRules
    {
        public static bool ValidateEmailAddress(string emailAddress)
        {
            if (string.IsNullOrEmpty(emailAddress))
                return false;

            var regex = new Regex(@"\b[\w\._%$+-]+@[\w\.-]+\.[\w]{2,}\b");
            var matche = regex.Match(emailAddress);
            return matche.Success && matche.Value == emailAddress;
        }


        /// <summary>
        /// Checks only the characters rejected in file names and logs the offending name. A null
        /// fileName throws at IndexOfAny.
        /// </summary>
        public static bool ValidateFileName(string fileName)
        {
            var invalidChars = Path.GetInvalidFileNameChars();
            if (fileName.IndexOfAny(invalidChars) != -1)
            {
                LogManager.Logger.Error("Filename: {0} contains forbidden characters or character sequences.", fileName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits the path into file name and directory. The name is checked with ValidateFileName,
        /// and the directory against invalid path characters. The first failure is logged and
        /// returns false.
        /// </summary>
        public static bool ValidateFilePath(string absolutePath)
        {
            var fileName = Path.GetFileName(absolutePath);
            var filePath = Path.GetDirectoryName(absolutePath);
            var invalidChars = Path.GetInvalidPathChars();

            if (!ValidateFileName(fileName))
                return false;

            if (filePath.IndexOfAny(invalidChars) != -1)
            {
                LogManager.Logger.Error("Filepath: {0} contains forbidden characters or character sequences.", filePath);
                return false;
            }
            return true;
        }

    }

    public class EmailHelper
    {
        public static string GetEmailName(string emailAddress)
        {
            // Returns the part before the first '@'. Input without '@' makes IndexOf return -1,
            // and Substring then throws ArgumentOutOfRangeException.
            return emailAddress.Substring(0, emailAddress.IndexOf('@'));
        }
    }

    /// <summary>
    /// Each method returns the current local time or does nothing; neither the prefix argument nor
    /// the previous time changes the outcome, and the static fields are not read.
    /// </summary>
    public static class TimeDebugUtility
    {
        private static string prefix = "Default";
        private static string originalPrefix;

        public static DateTime StartLog(string prefix)
        {
            return DateTime.Now;
        }

        public static DateTime Log(DateTime previousTime)
        {
            return DateTime.Now;
        }

        public static void EndLog(DateTime previousTime)
        {
        }

    }

}
