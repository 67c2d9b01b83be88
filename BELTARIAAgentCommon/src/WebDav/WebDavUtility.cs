/*
 * Static helpers for the agent's WebDAV store and its SQL task database. Constants name the folder
 * layout (Assignments/Generic, Tasks, PMR, RecordedScenarios) and the standard XML file names.
 * RepireWebDavFolder and RepairRSPWebDAV create missing folders of that layout, and CheckRSPWebDAV
 * verifies it. Other helpers map HTTP failures and scheme names onto library types and test plain
 * reachability. They also pull single values out of XML text with regular expressions, and build
 * the generic assignment file from the database and upload it.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;

using BELTARIA.Agent.Common.Extensions;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Logging;
using System.Security.Cryptography.X509Certificates;

namespace BELTARIA.Agent.Common.WebDav
{
    public class WebDavUtility
    {
        /// <summary>
        /// Same file name as Common_Assignment_File; AssignGeneric writes this one into
        /// Assignments/Generic.
        /// </summary>
        public const string Generic_Assignment_File = "Assignment.xml";
        public const string Generic_Folder = "Generic";

        public const string PMR_Folder = "PMR";
        public const string Assignments_Folder = "Assignments";
        public const string Tasks_Folder = "Tasks";

        /// <summary>
        /// assignment file in 'assignments/{customer id}' folder.
        /// </summary>
        public const string Common_Assignment_File = "Assignment.xml";
        public const string Common_SAPTasks_File = "SAPTasks.xml";
        /// <summary>
        /// PMR general setting
        /// </summary>
        public const string Common_PMRSettings_File = "PMRSettings.xml";

        public const string RecordedScenarios_Folder = "RecordedScenarios";

        public const string CONFIGURATION_FILENAME = "webdav.configuration.xml";

        /// <summary>
        /// Tests prefixes in the order below, and the first match wins. A Negotiate value longer
        /// than 1000 characters maps to Negotiate and a shorter one to Ntlm. Empty or unknown text
        /// maps to Anonymous, and a null argument throws NullReferenceException.
        /// </summary>
        public static AuthenticationSchemes ParseAuthenticationSchemes(string schemes)
        {
            if (schemes.StartsWith("Negotiate"))
            {
                if (schemes.Length > 1000) return AuthenticationSchemes.Negotiate;
                else return AuthenticationSchemes.Ntlm;
            }
            else if (schemes.StartsWith("NTLM")) return AuthenticationSchemes.Ntlm;
            else if (schemes.StartsWith("Digest")) return AuthenticationSchemes.Digest;
            else if (schemes.StartsWith("Basic")) return AuthenticationSchemes.Basic;
            else return AuthenticationSchemes.Anonymous;
        }

        public static Encoding GetEncoding(WebHeaderCollection header, string charset)
        {
            // Content-Type is only checked for the presence of "charset=". The encoding itself is
            // looked up from the charset argument with surrounding quotes removed, so "\"utf-8\""
            // gives UTF-8. An unknown name makes Encoding.GetEncoding throw ArgumentException.
            string ct = header["Content-Type"];
            if (!string.IsNullOrEmpty(ct) && ct.Contains("charset="))
            {
                return Encoding.GetEncoding(charset.Trim(new char[] { '"' }));
            }
            return Encoding.UTF8;
        }

        public static Exception GenerateException(Exception source, HttpWebResponse response, string target)
        {
            // When there is a response, its HTTP status decides. 401 maps to
            // WebDavUnauthorizedException, 406 to WebDavNotAllowedException, and 403, 407, 408 and
            // 423 (WebDAV Locked) all map to WebDavLockedException.
            if (response != null)
            {
                switch (response.StatusCode)
                {
                    case HttpStatusCode.Unauthorized:
                        return new WebDavUnauthorizedException();
                    case HttpStatusCode.NotAcceptable:
                        return new WebDavNotAllowedException();
                    case HttpStatusCode.Forbidden:
                    case HttpStatusCode.ProxyAuthenticationRequired:
                    case HttpStatusCode.RequestTimeout:
                    case (HttpStatusCode)423:
                        return new WebDavLockedException();
                    default:
                        return new WebDavUnknownException(source);
                }
            }

            // Without a response, the lowercased message is searched for "unauthorized", then
            // "forbidden", then "not found". Each while loop returns on its first pass, so it acts
            // as an if.
            string message = source.Message;
            Regex regex;
            Match match;

            regex = new Regex("unauthorized");
            match = regex.Match(message.ToLower());
            while (match.Success)
            {
                return new WebDavUnauthorizedException();
            }

            regex = new Regex("forbidden");
            match = regex.Match(message.ToLower());
            while (match.Success)
            {
                return new WebDavNotAllowedException();
            }

            regex = new Regex("not found");
            match = regex.Match(message.ToLower());
            while (match.Success)
            {
                return new WebDavNotFoundException(target);
            }

            // A message matching none of the three words is wrapped as unknown.
            return new WebDavUnknownException(source);
        }

        public static ItemType GetType(PropertyExtractor property)
        {
            // The last element's type wins, and a property with no elements is a plain Resource.
            ItemType type = ItemType.Resource;
            foreach (ElementExtractor e in property.Elements)
            {
                type = e.ItemType;
            }
            return type;
        }

        /// <summary>
        /// Overload for callers that do not need the failure cause.
        /// </summary>
        public static bool TestWebDAVConnectionWithoutCheckFolder(string webDavAddress , string userName,string password, string certificateSerialNumber, WebProxy proxy)
        {
            Exception exception;
            return TestWebDAVConnectionWithoutCheckFolder(webDavAddress, userName, password, certificateSerialNumber, proxy, out exception);
        }
        /// <summary>
        /// 检查webdav是否可连接，但是不检查文件夹结构。
        /// </summary>
        public static bool TestWebDAVConnectionWithoutCheckFolder(string webDavAddress, string userName,string password, string certificateSerialNumber, WebProxy proxy,out Exception onFailException)
        {
            onFailException = null;
            try
            {
                // Any response that GetResponse returns without throwing counts as success. It
                // throws WebException for error statuses, so a 401 or 404 at the address reports
                // failure.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(webDavAddress.AppendPathSeparatorChar());
                request.AllowAutoRedirect = true;
                request.Proxy = proxy;
                if (!string.IsNullOrEmpty(userName))
                {
                    request.Credentials = new NetworkCredential(userName, password);
                }
                if (!string.IsNullOrEmpty(certificateSerialNumber))
                {
                    try
                    {
                        // A certificate that cannot be found is only logged, and the test
                        // continues without a client certificate.
                        request.ClientCertificates.Add(CertificateUtility.GetCertificateBySerialNumber(certificateSerialNumber));
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error($"Partner webdav certificate not found: {ex.Message}");
                    }
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("test connection failed without check folder structure.", ex);
                // The caught exception reaches the caller through the out parameter, which stays
                // null on success.
                onFailException = ex;
                return false;
            }
        }

        /// <summary>
        /// 解析GUID
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string ParseGUID(string content)
        {
            // The match is case-sensitive, unlike the other Parse methods. The capture is greedy
            // but does not cross a line break, so with two GUID elements on one line it runs from
            // the first opening tag to the last closing tag. No match yields an empty string.
            Regex RGuidMatch = new Regex(@"\<GUID\>(?<guid>.*)\</GUID\>");
            Match m = RGuidMatch.Match(content);
            if (m.Success)
            {
                return m.Groups["guid"].Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// 获取数据库连接
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public static SqlConnection GetConnection(ConnectionSetting setting)
        {
            // The database name is fixed (the task database BELTARIASrv, as the studio's backend names
            // it). Server names and user names are trimmed, but the password is passed through untouched
            // so spaces in it survive.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.Add("database", "BELTARIASrv");
            builder.Add("Server", setting.DatabaseServer.Trim());
            // Connect Timeout is given in seconds.
            builder.Add("Connect Timeout", 30);
            if (setting.TrustedConnection)
            {
                // Uses Windows authentication of the current process account, and no user id or
                // password is sent.
                builder.Add("Trusted_Connection", "yes");
            }
            else
            {
                builder.Add("user id", setting.DatabaseUsername.Trim());
                builder.Add("password", setting.DatabasePassword);
            }
            SqlConnection connection = null;
            try
            {
                connection = new SqlConnection(builder.ConnectionString);
                // The connection is returned open and owned by the caller, who must dispose it.
                // Open failures are logged and rethrown unchanged.
                connection.Open();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Get connection failed.", ex);
                throw;
            }
            return connection;
        }

        /// <summary>
        /// 解析assignment.xml中的类型信息
        /// </summary>
        /// <param name="content">assignment.xml的内容</param>
        /// <returns></returns>
        public static string ParseCategory(string content)
        {
            string result = string.Empty;
            // Case-insensitive and greedy within one line; an absent tag gives an empty string.
            Regex RCategoryMatch = new Regex(@"\<Category\>(?<category>.*)\</Category\>", RegexOptions.IgnoreCase);

            Match m = RCategoryMatch.Match(content);
            if (m.Success)
            {
                result = m.Groups["category"].Value;
            }

            return result;
        }

        /// <summary>
        /// 解析assignment.xml中的优先级信息
        /// </summary>
        /// <param name="content">assignment.xml的内容</param>
        /// <returns></returns>
        public static string ParsePriority(string content)
        {
            string result = string.Empty;
            // Same matching rules as ParseCategory.
            Regex RPriorityMatch = new Regex(@"\<Priority\>(?<priority>.*)\</Priority\>", RegexOptions.IgnoreCase);
            Match m = RPriorityMatch.Match(content);
            if (m.Success)
            {
                result = m.Groups["priority"].Value;
            }

            return result;
        }

        /// <summary>
        /// 解析Name
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string ParseName(string content)
        {
            string result = string.Empty;
            // The CDATA alternative is tried first at each position, so
            // "<Name><![CDATA[x]]></Name>" yields "x" without the CDATA markers. Plain content
            // falls to the second alternative, which shares the group name.
            Regex RNameMatch = new Regex(@"\<Name\>\<!\[CDATA\[(?<name>.*)\]\]\>\</Name\>|\<Name\>(?<name>.*)\</Name\>", RegexOptions.IgnoreCase);
            
            Match m = RNameMatch.Match(content);
            if (m.Success)
            {
                result = m.Groups["name"].Value;
            }

            return result;
        }

        /// <summary>
        /// 解析Version
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static int ParseVersion(string content)
        {
            int result = 0;
            Regex RVersionMatch = new Regex(@"\<Version\>(?<version>.*)\</Version\>", RegexOptions.IgnoreCase);

            Match m = RVersionMatch.Match(content);
            if (m.Success)
            {
                // int.Parse throws FormatException for non-numeric content such as "1.0"; a
                // missing Version tag yields 0.
                result = int.Parse(m.Groups["version"].Value);
            }

            return result;
        }

        /// <summary>
        /// 将通用任务采集
        /// </summary>
        /// <param name="taskID"></param>
        public static void AssignGeneric(string taskID, ConnectionSetting setting)
        {
            // Builds <Assignment SchemaVersion="1.0"> with one Task element per generic,
            // non-deleted row, carrying that row's TaskID, TaskName and Version as attributes.
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmldecl;
            xmldecl = xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            xmlDoc.AppendChild(xmldecl);
            XmlElement root;
            root = xmlDoc.CreateElement("", "Assignment", "");
            XmlAttribute version = xmlDoc.CreateAttribute("SchemaVersion");
            version.InnerText = "1.0";
            root.Attributes.Append(version);
            using (SqlConnection sqlConnection = GetConnection(setting))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    command.Connection = sqlConnection;
                    command.CommandType = System.Data.CommandType.Text;
                    // The LEFT OUTER JOIN keeps assignments that have no definition. Their
                    // TaskName and Version come back as DBNull, and ToString turns them into empty
                    // attribute values.
                    command.CommandText = "SELECT D_TaskAssignment.IsGeneric, D_TaskDefinition.TaskName, D_TaskAssignment.TaskID, D_TaskDefinition.Version, D_TaskDefinition.TaskContent ";
                    command.CommandText += "FROM D_TaskAssignment LEFT OUTER JOIN D_TaskDefinition ON D_TaskAssignment.TaskID = D_TaskDefinition.TaskID ";
                    command.CommandText += "WHERE IsGeneric = 1 and Deleted = 0";
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            XmlElement e = xmlDoc.CreateElement("", "Task", "");
                            XmlAttribute id = xmlDoc.CreateAttribute("TaskID");
                            id.InnerText = reader["TaskID"].ToString();
                            e.Attributes.Append(id);
                            XmlAttribute name = xmlDoc.CreateAttribute("TaskName");
                            name.InnerText = reader["TaskName"].ToString();
                            e.Attributes.Append(name);
                            XmlAttribute v = xmlDoc.CreateAttribute("Version");
                            v.InnerText = reader["Version"].ToString();
                            e.Attributes.Append(v);
                            root.AppendChild(e);
                        }
                    }
                }
            }

            // The root is attached only after all rows are read, so the document serializes as the
            // declaration followed by the complete Assignment element.
            xmlDoc.AppendChild(root);

            string xml = xmlDoc.InnerXml;
            // The XML text is uploaded as UTF-8 bytes.
            Stream stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml));

            WebDavConnection connection = new WebDavConnection(setting);
            IFolder webdavRoot = connection.OpenFolder(setting.Root);
            // These folders are opened, not created. RepireWebDavFolder and RepairRSPWebDAV are
            // the helpers here that create Assignments/Generic.
            IFolder assignFolder = webdavRoot.GetFolder(WebDavUtility.Assignments_Folder);
            IFolder genericFolder = assignFolder.GetFolder(WebDavUtility.Generic_Folder);

            IFile assignFile = genericFolder.CreateFile(WebDavUtility.Generic_Assignment_File);
            assignFile.Upload(stream);
        }

        public static void AssignTask(string taskID,string customerID)
        {
        }

        /// <summary>
        /// 按照Root name/Child name2/Child name3中的时序读取Xml对应结点的值。属性将形成类似RootName/ChildName2/ElementName@PropertyName的字符串。
        /// </summary>
        /// <param name="prefixPath"></param>
        /// <param name="xRelativePath"></param>
        /// <param name="root"></param>
        /// <param name="nsmgr"></param>
        /// <returns></returns>
        private static string getValue(string prefixPath, string xRelativePath, XmlElement root, XmlNamespaceManager nsmgr)
        {
            // prefixPath is joined to xRelativePath with no separator added, so any '/' between
            // them must come from the arguments. An empty xRelativePath leaves the path empty.
            string path = string.Empty;
            if (!string.IsNullOrEmpty(xRelativePath))
            {
                if (!string.IsNullOrEmpty(prefixPath))
                {
                    path = prefixPath + xRelativePath;
                }
                else
                {
                    path = xRelativePath;
                }
            }

            XmlNode n = root.SelectSingleNode(path, nsmgr);


            // When no node matches the joined path, xRelativePath is read as an attribute name on
            // the node selected by prefixPath alone.
            if (n == null)
            {
                try
                {
                    XmlNode node = root.SelectSingleNode(prefixPath, nsmgr);
                    var n2 = node.Attributes.GetNamedItem(xRelativePath);
                    if (n2 != null) return n2.InnerText.Trim();
                    else return string.Empty;
                }
                catch (Exception)
                {
                    return string.Empty;
                }

            }
            // Values are trimmed in both branches.
            return n.InnerText.Trim();
        }


        /// <summary>
        /// 获取一个folder实例
        /// </summary>
        /// <param name="parent">父目录</param>
        /// <param name="folderName">目录名称</param>
        /// <returns></returns>
        public static IFolder GetCreateFolder(IFolder parent, string folderName)
        {
            // Exist returns false on lookup errors as well as on 404, so an unreachable folder
            // also leads to a CreateFolder attempt.
            if (parent.Exist(folderName, true))
            {
                return parent.GetFolder(folderName);
            }
            else
            {
                return parent.CreateFolder(folderName);
            }
        }

        /// <summary>
        /// 修复webdav文件夹
        /// </summary>
        /// <param name="connection"></param>
        public static void RepireWebDavFolder(WebDavConnection connection)
        {
            // A null connection is ignored.
            if (connection == null) return;
            ConnectionSetting setting = connection.ConnectionSetting;
            string assignment = WebDavUtility.Assignments_Folder;
            string tasks = WebDavUtility.Tasks_Folder;
            string results = "Results";
            string generic = WebDavUtility.Generic_Folder;
            string uploaded = "Uploaded";
            string RS = WebDavUtility.RecordedScenarios_Folder;

            IFolder rootFolder = connection.OpenFolder(setting.Root);
            if (rootFolder != null)
            {
                //assignments/generic
                IFolder assignmentsFolder = null;
                // Assignments is resolved before Generic because Generic is created inside it. The
                // remaining folders sit directly under the root and are created only when missing,
                // so existing folders are left as they are.
                if (!rootFolder.Exist(assignment, true))
                {
                    assignmentsFolder = rootFolder.CreateFolder(assignment);
                }
                else
                {
                    assignmentsFolder = rootFolder.GetFolder(assignment);
                }

                if (assignmentsFolder != null && !assignmentsFolder.Exist(generic, true)) assignmentsFolder.CreateFolder(generic);

                if (!rootFolder.Exist(WebDavUtility.PMR_Folder, true)) rootFolder.CreateFolder(WebDavUtility.PMR_Folder);

                //tasks
                if (!rootFolder.Exist(tasks, true)) rootFolder.CreateFolder(tasks);

                //results
                if (!rootFolder.Exist(results, true)) rootFolder.CreateFolder(results);

                //uploaded
                if (!rootFolder.Exist(uploaded, true)) rootFolder.CreateFolder(uploaded);

                //recordedscenarios
                if (!rootFolder.Exist(RS, true)) rootFolder.CreateFolder(RS);
            }
        }

        /// <summary>
        /// 检查Web DAV文件夹结构是否符合RSP要求。
        /// </summary>
        /// <param name="webDav2"></param>
        /// <returns></returns>
        public static bool CheckRSPWebDAV(WebDAV2 webDav2)
        {
            // The single '&' evaluates every IsFolderExist call even after one returns false, so
            // all seven folders are always checked.
            return webDav2.IsFolderExist(WebDavUtility.Assignments_Folder) &
                   webDav2.IsFolderExist(WebDavUtility.Tasks_Folder) &
                   webDav2.IsFolderExist("Results") &
                   webDav2.IsFolderExist("Assignments/Generic")
                & webDav2.IsFolderExist("Uploaded")
                & webDav2.IsFolderExist(WebDavUtility.PMR_Folder)
                & webDav2.IsFolderExist(WebDavUtility.RecordedScenarios_Folder);
        }

        /// <summary>
        /// 修复Web DAV中的文件夹，返回修复是否成功。
        /// </summary>
        /// <param name="webDav2"></param>
        /// <returns></returns>
        public static bool RepairRSPWebDAV(WebDAV2 webDav2)
        {
            bool repairResult = true;
            // '&=' runs every CreateFolder call even after a failure, and the result is true only
            // if all of them succeeded. Assignments comes before its Generic child, which is
            // created through the overload taking the parent address.
            repairResult &= webDav2.CreateFolder(WebDavUtility.Assignments_Folder);
            repairResult &= webDav2.CreateFolder(webDav2.Address + "/Assignments", WebDavUtility.Generic_Folder);
            repairResult &= webDav2.CreateFolder(WebDavUtility.Tasks_Folder);
            repairResult &= webDav2.CreateFolder("Results");
            repairResult &= webDav2.CreateFolder("Uploaded");
            repairResult &= webDav2.CreateFolder(WebDavUtility.PMR_Folder);
            repairResult &= webDav2.CreateFolder(WebDavUtility.RecordedScenarios_Folder);

            return repairResult;
        }
    }
}
