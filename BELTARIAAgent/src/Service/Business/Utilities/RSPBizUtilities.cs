using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceModel;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

using BELTARIA.Agent.Service.Business.Backend;
using BELTARIA.Agent.Service.Business.Backend.SupportHubProxy;
using BELTARIA.Agent.Service.Business.Channel.Payload;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Globalization;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Threading;
using BELTARIA.Agent.Services;
using Thread = System.Threading.Thread;
using BELTARIA.Agent.Service.Business.Channel;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// RSP Business Utilities
    /// </summary>
    public static class RSPBizUtilities
    {
        #region Constant definitions

        //string tag in supplemental config task content
        public const string ConfigTaskSpecialCDATAEnd = "&XML_CDATA_END;";
        public enum ConfigTaskSteps
        {
            [Description("Versions")]
            stepB1VersionMapping,
            [Description("SSR2SystemDataXsl")]
            stepSystemDataXslt,
            [Description("RSPConfiguration")]
            stepConfigurations
        }

        public const string DefaultB1Version = "";
        #endregion

        private static CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// Read file data from the specified path, index and bufferSize
        /// </summary>
        /// <param name="fileName">File name with full path name</param>
        /// <param name="startPosition">Start index in the file</param>
        /// <param name="bufferSize">Buffer Size</param>
        /// <returns>File data read, or null if the file doesn't exist or reading failed</returns>
        /// <exception cref="System.IO.InvalidDataException">Invalid file path</exception>
        public static byte[] ReadFileData(string fileName, long startPosition,
            ref int bufferSize)
        {
            // Path validation runs before the existence check, so a rejected path throws instead
            // of returning null.
            if (!ValidateRules.ValidateFilePath(fileName))
            {
              throw new InvalidDataException();
            }

            if (!File.Exists(fileName))
                return null;
            // Negative offsets or sizes are answered with null, the same value a missing file
            // gives, so callers cannot tell the two cases apart.
            if (startPosition < 0 || bufferSize < 0)
                return null;

            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    stream.Seek(startPosition, SeekOrigin.Begin);
                    // Allocated before reading, so a very large bufferSize allocates that much
                    // memory even when the file is short.
                    byte[] fileData = new byte[bufferSize + 1];
                    // Read may return fewer bytes than asked; bufferSize is overwritten with the
                    // count actually read, so callers must use it rather than the array length.
                    // The array has one spare byte beyond the requested size, and a read at or
                    // past end of file leaves bufferSize at 0.
                    bufferSize = stream.Read(fileData, 0, bufferSize);
                    return fileData;
                }
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to read file, Start Position={0}, Buffer Size= {1}, File Name = {2}",
                                        e, startPosition, bufferSize, fileName);
            }
            return null;
        }

        /// <summary>
        /// Save file on the specified path.
        /// </summary>
        /// <param name="fullName">File name with path</param>
        /// <param name="stream">File content</param>
        /// <returns>Save result</returns>
        public static bool SaveFile(string fullName, Stream stream)
        {
            byte[] buffer = new byte[Utility.SIZE_BUFFER];
            long bytesRead = 0;
            string fileName = Path.GetFileName(fullName);

            // FileMode.Create truncates an existing file, so a failed copy leaves a partial file
            // behind.
            using (FileStream fs = new FileStream(fullName, FileMode.Create))
            {
                int count = 1;
                long total = 0;
                while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    total += bytesRead;
                    fs.Write(buffer, 0, (int)bytesRead);
                    // count advances each time the running total passes another multiple of
                    // Utility.SIZE_FIREEVENT. For example, with a threshold of 1000, totals of
                    // 1500 and 2500 raise count to 2 and then 3; nothing else reads it here.
                    if (total > Utility.SIZE_FIREEVENT * count)
                    {
                        count++;
                    }
                }
            }
            // Read and write errors are not caught, so they reach the caller as exceptions; the
            // method only ever returns true.
            return true;
        }

        /// <summary>
        /// Save buffer to the specified path
        /// </summary>
        /// <param name="fullFileName">File name with path</param>
        /// <param name="data">File data.</param>
        /// <param name="startPosition">Start position of the file</param>
        /// <returns>Save result</returns>
        /// <exception cref="System.IO.InvalidDataException">Invalid file path</exception>
        public static bool WriteFileData(string fullFileName, byte[] data, long startPosition, bool overwriteExistingFile)
        {
            // A negative offset is rejected before path validation, so it returns false and never
            // throws.
            if (startPosition < 0) return false;

            if (!ValidateRules.ValidateFilePath(fullFileName))
            {
              throw new InvalidDataException();
            }

            try
            {
                // All chunks go to a side file with ".tmp" appended, so a half-received file never
                // appears under its final name. For "a.zip" the working file is "a.zip.tmp".
                string filePath = fullFileName + ".tmp";
                if (data != null)
                {
                    // OpenOrCreate with a seek lets chunks arrive at any offset and overwrite
                    // earlier bytes. An existing longer .tmp file is not truncated, so stale
                    // trailing bytes remain if a transfer restarts with less data.
                    using (FileStream fileStream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                    {
                        fileStream.Seek(startPosition, SeekOrigin.Begin);
                        fileStream.Write(data, 0, data.Length);
                    }
                }

                // A chunk shorter than Utility.MaximumBufferSize, or a null chunk, marks the final
                // piece of the transfer; only then is the .tmp file renamed to the real name.
                // Full-size chunks stay in the .tmp file and wait for more data.
                if (data == null || data.Length < Utility.MaximumBufferSize)
                {
                    FileInfo file = new FileInfo(filePath);
                    if (file.Exists)
                    {
                        FileInfo actualFile = new FileInfo(fullFileName);
                        // Without overwriteExistingFile an existing target makes MoveTo throw,
                        // which the catch below turns into false while the .tmp file stays in
                        // place.
                        if (overwriteExistingFile && actualFile.Exists)
                            actualFile.Delete();
                        // MoveTo fails if the target already exists, so the delete above must come
                        // first.
                        file.MoveTo(fullFileName);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to write file data, File Name: {0}, Start Position: {1}", e, fullFileName, startPosition);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Write log content into the specified file
        /// </summary>
        /// <param name="strPath">The path of the file writen.</param>
        /// <param name="content">The content written.</param>
        /// <returns>Write result</returns>
        public static bool WriteFile(string strPath, string content)
        {
            try
            {
                if (strPath == null)
                    return false;

                // An empty path falls back to "Result.xml" relative to the process's current
                // directory, while a null path returns false.
                if (strPath.Length == 0)
                {
                    strPath = "Result.xml";
                }
                using (TextWriter resultStream = new StreamWriter(strPath))
                {
                    resultStream.WriteLine(content);
                    resultStream.Flush();
                }
                return true;
            }
            catch (IOException e)
            {
                LogManager.Logger.Error("Write file failed, file path: {0}", e, strPath);
                return false;
            }
        }

        /// <summary>
        /// Description: Determines whether the package consists of multiple file parts.
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public static bool IsMultipleFilePckg(PackageEntity package)
        {
          // if we have parts then we have a multiple file package
          return package.PackageParts != null && package.PackageParts.Count > 1;
        }

        /// <summary>
        /// Description: Get the filename suffix of the package.
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        private static string GetFileNameSuffix(PackageEntity package, int part)
        {
            string filename = String.Empty;
            // The flag is true when a file name is set, not when it is empty. A set name skips
            // adding an extension on finished packages and selects ".tmp" on unfinished ones.
            bool isFileNameEmpty = !String.IsNullOrEmpty(package.FileName);

            PackageStatus status = package.PackageStatus;
            long totalSize = package.TotalSize;
            long downloadSize = package.DownloadSize;
            // For a package with more than one part, the status and sizes of the requested part
            // replace the package-level values, so each part gets its own suffix.
            if (IsMultipleFilePckg(package))
            {
              status = package.ConvertPackagePartStatus(package.PackageParts[part].PartStatus);
              downloadSize = package.PackageParts[part].DownloadSize;
              totalSize = package.PackageParts[part].TotalSize;
            }

            if ((status == PackageStatus.Downloaded ||
                 status == PackageStatus.WaitforUpgrade ||
                 status == PackageStatus.Upgrading ||
                 status == PackageStatus.Upgraded ||
                 status == PackageStatus.Downloaded ||
                  status == PackageStatus.Downloaded ||
                  (status == PackageStatus.Downloaded && totalSize == downloadSize)))
            {
                if (isFileNameEmpty)
                {
                  //use existing file extension
                }
                else if (IsMultipleFilePckg(package))
                {
                  // Part 0 of a multi-part set is named ".exe" and later parts ".r01", ".r02" and
                  // so on; the format pads to two digits, so part 7 becomes ".r07".
                  if (part > 0)
                    filename = string.Format(".r{0,2:00}", part);
                  else
                    filename = ".exe";
                }
                else
                {
                  filename = ".zip";
                }
            }
            else
            {
                //only apply .t01 - .t99 if there is no filename set
                if (!isFileNameEmpty && IsMultipleFilePckg(package) && part > 0)
                {
                    // Unfinished later parts get ".t01", ".t02" and so on, which keeps their names
                    // apart from the finished ".rNN" names.
                    filename = string.Format(".t{0,2:00}", part);
                }
                else
                {
                  // Every other unfinished case ends in ".tmp". This includes part 0 of a
                  // multi-part package and any package without a file name.
                  filename = ".tmp";
                }
            }

            return filename;
        }

        /// <summary>
        /// Description: MM_RSP_5_Download Package, get the filename of the package.
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public static string GetPackageFileName(PackageEntity package, int part = 0)
        {
            // A part index above 0 must exist in PackageParts, or the indexer throws.
            string filename = part > 0 ? package.PackageParts[part].FileName : package.FileName;
            if (string.IsNullOrEmpty(filename))
            {
                // The generated base name is Component_Version_FastKey, and the suffix is appended
                // afterwards, for example "X_1_K" plus ".zip".
                filename = package.Component + "_" + package.Version + "_" ;

                // Because of the OR, a multi-part package always uses the package FastKey here, so
                // the part FastKey branch is reached only for a single-part package with part > 0.
                if (IsMultipleFilePckg(package) || part == 0)
                {
                  filename += package.FastKey;
                }
                else
                {
                  filename += package.PackageParts[part].FastKey;
                }
            }

            filename += GetFileNameSuffix(package, part);
            return Path.Combine(AgentController.Current.DownloadConfig.DownloadPath, filename);
        }

        /// <summary>
        /// Retrieves the downloaded package file with the zip extension.
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public static string GetDownloadedPackageZipFileName(PackageEntity package, int part = 0)
        {
          string filename = package.FileName;
          if (string.IsNullOrEmpty(filename))
          {
            // Unlike GetPackageFileName, the package-level name is always used even when a part is
            // given; only the suffix depends on the part.
            filename = string.Format("{0}_{1}_{2}", package.Component, package.Version, package.FastKey);
          }

          filename += GetFileNameSuffix(package, part);
          return Path.Combine(AgentController.Current.DownloadConfig.DownloadPath, filename);
        }

        /// <summary>
        /// save log message to audit database
        /// </summary>
        /// <param name="configurationName">configuration name</param>
        /// <param name="success">if saved configuration successful, true, else false</param>
        public static void SaveConfigurationAudit(string configurationName, bool success)
        {
            SaveConfigurationAudit(configurationName, "", success);
        }

        /// <summary>
        /// save log message to audit database
        /// </summary>
        /// <param name="configurationName">configuration name</param>
        /// <param name="updatedProperties">updated properties</param>
        /// <param name="success">if saved configuration successful, true, else false</param>
        public static void SaveConfigurationAudit(string configurationName, string updatedProperties,
            bool success)
        {
            try
            {
                // Audit failures are logged and swallowed, so a failed audit write never fails the
                // configuration save that triggered it.
                AuditLogService.Instance.LogConfigSaveOperation(configurationName, updatedProperties, success);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error(
                    "Save config audit log failed, configuration: {0}", e,
                    configurationName);
            }
        }

        /// <summary>
        /// Calculates the profile sub-folder for results to be stored in:
        /// Where available, this is the Output-Channel 'Folder Path'.
        ///
        /// </summary>
        /// <returns></returns>
        public static string GetDirOutput()
        {
          ChannelConfig channelConfig = AgentController.Current.ChannelConfig;
          string resultLocation = Utility.ResultsFolder;
          // A configured directory channel output path replaces the default results folder.
          if (channelConfig != null && !string.IsNullOrEmpty(channelConfig.DirectoryChannel.OutputPath))
            resultLocation = channelConfig.DirectoryChannel.OutputPath;


          // A trailing separator is added so the returned FullName ends with a separator and
          // callers can append a file name directly.
          if (!resultLocation.EndsWith(Path.DirectorySeparatorChar.ToString()))
            resultLocation += Path.DirectorySeparatorChar;

          var resultDir = new DirectoryInfo(resultLocation);
          if (!resultDir.Exists)
            resultDir.Create();
          return resultDir.FullName;
        }

        /// <summary>
        /// Function to convert list to string with separator
        /// </summary>
        /// <typeparam name="T">Type parameter</typeparam>
        /// <param name="list">Source list</param>
        /// <param name="separator">Characters are used between each item</param>
        /// <returns>After join string object</returns>
        public static string ListToString<T>(List<T> list, string separator)
        {
            if (list == null || list.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder result = new StringBuilder();
            foreach (T item in list)
            {
                result.Append(item.ToString()).Append(separator);
            }
            // The trailing separator is cut off, so [1,2,3] with ", " gives "1, 2, 3". A null item
            // throws NullReferenceException at ToString.
            return result.ToString(0, result.Length - separator.Length);
        }

        /// <summary>
        /// Method to whether the specified content contains keyword.
        /// </summary>
        public static bool Contains(string content, string keyWord)
        {
            if (string.IsNullOrEmpty(content) || string.IsNullOrEmpty(keyWord))
                { return false; }

            // Database script comments are removed first, so a keyword that appears only inside a
            // comment does not count as a match.
            string contentWithoutComments = DataAccesserFactory.DatabaseHelper().TrimDbScriptComments(content);

            // The keyword goes into the pattern unescaped, so regex metacharacters in it change
            // the match. \b requires word boundaries, so "DROP" does not match "DROPPED".
            int count = Regex.Matches(contentWithoutComments, string.Format(@"\b{0}\b", keyWord), RegexOptions.Multiline | RegexOptions.IgnoreCase).Count;

            if (count > 0)
            {
                // A match is logged at error level together with the whole content.
                LogManager.Logger.Error(string.Format("Keyword [{0}] be found {1} time(s) in {2}", keyWord, count, content));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Generate report xml header element.
        /// </summary>
        /// <param name="taskExecutionContext">The task execution context</param>
        /// <returns>Header of task report</returns>
        public static string GenerateDbStepReportHeader(DatabaseTaskStepExecutionContext taskExecutionContext)
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
                {
                    xmlWriter.WriteStartElement("Head");
                    {
                      xmlWriter.WriteStartElement("Database");
                      // The database name is written as CDATA so characters that are special in
                      // XML pass through unescaped.
                      xmlWriter.WriteCData(taskExecutionContext.DbName);
                      xmlWriter.WriteEndElement();
                      xmlWriter.WriteElementString("B1Version",
                                                 GetB1Version(AgentController.Current.GetB1CommonDBEntityByCompany(taskExecutionContext.Company)));
                      xmlWriter.WriteElementString("RSPVersion", Utility.FormatVersion());
                      xmlWriter.WriteElementString("TaskGUID", taskExecutionContext.RuntimeContext.Task.Entity.Guid);
                      xmlWriter.WriteElementString("TaskVersion", taskExecutionContext.RuntimeContext.Task.Entity.Version);
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.Flush();
                    // The returned text is a fragment with no XML declaration, suitable for
                    // inserting into a larger report.
                    return stringWriter.GetStringBuilder().ToString();
                }
            }
        }

        public static string AppendSysStepReportHeader(string reportXml, SystemTaskStepExecutionContext taskExecutionContext)
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
                {
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// transform report xml to html file.
        /// </summary>
        /// <param name="xmlFileName"></param>
        /// <param name="htmlFileName"></param>
        public static bool TransformXmlReport2Html(string xmlFileName, ref string htmlFileName, TaskEntity taskEntity)
        {
            LogManager.Logger.Debug("Start transform the result from xml to html");
            if (string.IsNullOrEmpty(xmlFileName))
            {
                LogManager.Logger.Warning("Invalid XML file name.");
                return false;
            }

            // With no HTML name given, it is derived by replacing every ".xml" in the path, so
            // "a.xml" becomes "a.html".
            if (string.IsNullOrEmpty(htmlFileName))
                htmlFileName = xmlFileName.Replace(".xml", ".html");

            // An existing HTML file is reused without checking whether it is current. Delete it to
            // force a new transformation.
            if (File.Exists(htmlFileName))
            {
                LogManager.Logger.Debug("The html result has already exist.");
                return true;
            }
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlDocumentHelper.LoadXmlFile(xmlDoc, xmlFileName);
                string xmlReportContent = xmlDoc.OuterXml;

                XPathDocument xdoc = XmlDocumentHelper.Read(xmlFileName);
                bool success = false;

                // Only the first applicant marked IsDefault is used; its stylesheets are chained
                // in order, each one taking the previous output as input.
                if (taskEntity.StylesheetApplicants.Count > 0)
                {
                    bool success1 = true;
                    foreach (StylesheetApplicantEntity stylesheetApplicant in taskEntity.StylesheetApplicants)
                    {
                        if (stylesheetApplicant.IsDefault)
                        {
                            success = true;
                            foreach (StylesheetEntity stylesheet in stylesheetApplicant.AppliedStylesheets)
                            {
                                //Transform xml to html via stylesheet
                                xmlReportContent = TransformXmlReport(stylesheet.Name, stylesheet.Content, xmlReportContent);
                            }

                        }

                        if (success)
                        {
                            break;
                        }
                    }

                    //convert the transformed result to html
                    if (success1)
                    {
                        using (XmlTextWriter htmlWriter = new XmlTextWriter(htmlFileName, null))
                        {
                            htmlWriter.WriteRaw(XmlDocumentHelper.ConvertBack(xmlReportContent));
                        }
                    }
                }

                // With no default applicant, or no applicants at all, the bundled
                // GeneralReport.xsl from the binary folder is applied to the original XML.
                if (success == false || taskEntity.StylesheetApplicants.Count == 0)
                {
                    //using the non-configured stylesheet and transform
                    XslCompiledTransform xslt = new XslCompiledTransform();
                    xslt.Load(Utility.BinaryFolder + "GeneralReport.xsl");

                    using (TextWriter resultWriter = new StreamWriter(htmlFileName, false))
                        xslt.Transform(xdoc,
                            null, resultWriter);

                    // The output is read back and rewritten so that ConvertBack can post-process
                    // it, matching the configured-stylesheet path above.
                    string result;
                    using (StreamReader streamReader = new StreamReader(htmlFileName))
                    {
                        result = streamReader.ReadToEnd();
                    }

                    using (StreamWriter outputWriter = new StreamWriter(htmlFileName, false))
                    {
                        outputWriter.Write(XmlDocumentHelper.ConvertBack(result));
                    }
                }

                LogManager.Logger.Debug("Finish transforming.");
                return true;
            }
            catch (Exception e)
            {
                LogManager.Logger.Warning("convert failed", e);
                // Any failure, including one from a configured stylesheet, is reported to the
                // caller as remote error 51.
                throw new RemoteException(ErrorCodes.TransformXmlFailed);
            }
        }

        /// <summary>
        /// Transform the input content to some output wrapped in template html.
        /// 
        /// </summary>
        /// <param name="xslFile"></param>
        /// <param name="inputContent"></param>
        /// <param name="wraperElement"></param>
        /// <param name="childElement"></param>
        /// <returns></returns>
        public static string TransformXmlReports2Html(string xslFile, string inputContent, string wraperElement, string childElement)
        {
            try
            {
                XslCompiledTransform xslt = new XslCompiledTransform();
                xslt.Load(xslFile);

                //Generate a document contains the input content.
                XmlDocument wraperDoc = new XmlDocument();

                XmlNode root = wraperDoc.CreateElement(wraperElement);
                wraperDoc.AppendChild(root);

                //Load the xml result.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(inputContent);
                // SelectSingleNode returns null when childElement is absent, and node.Name then
                // throws. The catch turns that into the exception message being returned as
                // output.
                XmlNode node = doc.SelectSingleNode(childElement);

                XmlNode nodeChild = wraperDoc.CreateElement(node.Name);
                // The child is rebuilt inside the wrapper document rather than imported, copying
                // its inner XML and its attributes one by one.
                nodeChild.InnerXml = node.InnerXml;

                foreach (XmlAttribute attribute in node.Attributes)
                {
                    XmlAttribute nodeAttribute = wraperDoc.CreateAttribute(attribute.Name);
                    nodeAttribute.InnerXml = attribute.InnerXml;
                    nodeChild.Attributes.Append(nodeAttribute);
                }

                root.AppendChild(nodeChild);

                //convert the html also the tmpDoc is like that
                using (StringWriter writer = new StringWriter())
                {
                    xslt.Transform(wraperDoc, null, writer);
                    writer.Flush();

                    return writer.ToString();
                }
            }
            catch (Exception e)
            {
                LogManager.Logger.Warning("TransformXmlReports2Html failed", e);
                // On failure the exception message comes back in place of HTML, so callers cannot
                // tell an error from output by the return type.
                return e.Message;
            }
        }

        /// <summary>
        /// Transform the input content to some output wrapped in template html.
        /// 
        /// Replace the transformation to enable header element for mediate steps.
        /// 
        /// All come from header element of step script: <Head> ....</Head>
        /// </summary>
        /// <param name="xslContent"></param>
        /// <param name="inputContent"></param>
        /// <param name="wraperElement"></param>
        /// <param name="childElement"></param>
        /// <returns></returns>
        public static string TransformMediateReport(string xslContent, string inputContent, string wraperElement, string childElement, string headerContent)
        {
            try
            {
                XslCompiledTransform xslt = new XslCompiledTransform();

                using (XmlReader xslReader = XmlReader.Create(new StringReader(xslContent)))
                {
                    xslt.Load(xslReader);

                    //Generate a document contains the input content.
                    XmlDocument wraperDoc = new XmlDocument();

                    XmlNode root = wraperDoc.CreateElement(wraperElement);
                    wraperDoc.AppendChild(root);


                    //add header element to the xml file, if it exist.
                    XmlDocument tempDoc = null;
                    XmlNode tempNode = null;
                    if (!string.IsNullOrEmpty(headerContent))
                    {
                      tempDoc = new XmlDocument();

                      tempDoc.LoadXml(headerContent);
                      tempNode = wraperDoc.CreateElement("Head");

                      // Only the inner content of the header's root element is kept, placed under
                      // a new Head element whatever the original root was called.
                      tempNode.InnerXml = tempDoc.DocumentElement.InnerXml;
                    }

                    //Load the xml result.
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(inputContent);
                    XmlNode node = doc.SelectSingleNode(childElement);

                    XmlNode nodeChild = wraperDoc.CreateElement(node.Name);
                    nodeChild.InnerXml = node.InnerXml;

                    foreach (XmlAttribute attribute in node.Attributes)
                    {
                        XmlAttribute nodeAttribute = wraperDoc.CreateAttribute(attribute.Name);
                        nodeAttribute.InnerXml = attribute.InnerXml;
                        nodeChild.Attributes.Append(nodeAttribute);
                    }

                    // The header goes into the wrapper before the step result, so the stylesheet
                    // sees Head as the first child of the wrapper root.
                    if (tempDoc != null)
                      root.AppendChild(tempNode);

                    if (nodeChild != null)
                      root.AppendChild(nodeChild);

                    //convert the html also the tmpDoc is like that
                    using (StringWriter writer = new StringWriter())
                    {
                        xslt.Transform(wraperDoc, null, writer);
                        writer.Flush();

                        return writer.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Logger.Warning("TransformMediateReport failed", e);
                return e.Message;
            }
        }

        /// <summary>
        /// Transform the input content
        /// </summary>
        /// <param name="xslContent"></param>
        /// <param name="inputContent"></param>
        /// <returns></returns>
        public static string TransformXmlReport(string name, string xslContent, string inputContent)
        {
            try
            {
                using (StringReader xslReader = new StringReader(xslContent))
                    using (XmlReader reader = XmlReader.Create(xslReader))
                    {
                        XslCompiledTransform xslt = new XslCompiledTransform();

                        xslt.Load(reader);

                        //Generate a document contains the input content.
                        XmlDocument doc = new XmlDocument();
                        using (StringReader inputReader = new StringReader(inputContent))
                        {
                            doc.Load(inputReader);
                        }


                        //convert the html also the tmpDoc is like that
                        using (StringWriter writer = new StringWriter())
                        {
                            xslt.Transform(doc, null, writer);
                            writer.Flush();

                            return writer.ToString();
                        }
                    }
            }
            catch (Exception e)
            {
                LogManager.Logger.Warning(string.Format("Transform Xml Report failed on [{0}]", name), e);
                // Unlike the other transform methods, this one throws remote error 51 instead of
                // returning the message, so a stylesheet failure aborts the whole report.
                throw new RemoteException(ErrorCodes.TransformXmlFailed);
            }
        }

        /// <summary>
        /// Transform the input content to some output wrapped in template html.
        /// </summary>
        /// <param name="xslFile"></param>
        /// <param name="inputContent"></param>
        /// <returns>The html content in the type of string[]</returns>
        public static string TransformXmlReports2Html(string xslFile, string[] inputContents)
        {
            try
            {
                XslCompiledTransform xslt = new XslCompiledTransform();
                xslt.Load(xslFile);

                StringBuilder html = new StringBuilder("<html><body>");
                foreach (string inputContent in inputContents)
                {
                    html.Append("<div>");

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(inputContent);

                    using (StringWriter writer = new StringWriter())
                    {
                        // convert the html also the tmpDoc is like that
                        using (XmlWriter xmlWriter = XmlWriter.Create(writer))
                        {
                            xslt.Transform(doc, xmlWriter);
                            xmlWriter.Flush();

                            // The text of each transformed document goes inside its own div. The
                            // XmlWriter may emit an XML declaration for each one.
                            html.Append(writer);
                            html.Append("</div>");
                        }
                    }
                }
                html.Append("</body></html>");

                return html.ToString();
            }
            catch (Exception e)
            {
                LogManager.Logger.Warning("TransformXmlReports2Html failed", e);
                return e.Message;
            }
        }

        /// <summary>
        /// Judge if the target file exist.
        /// </summary>
        /// <param name="fileName">the name of file</param>
        /// <returns>the result</returns>
        public static bool IsFileExists(string fileName)
        {
            if (!ValidateRules.ValidateFilePath(fileName))
            {
              throw new InvalidDataException();
            }

            return File.Exists(fileName);
        }

        public static bool IsPathExists(string pathName)
        {
            // Unlike IsFileExists, the path is not validated first.
            return new DirectoryInfo(pathName).Exists;
        }

        /// <summary>
        /// Delete file on the specified path.
        /// </summary>
        /// <param name="fileName">File name with full path name</param>
        public static bool DeleteFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return false;

            // An invalid path returns false quietly here, while the read and existence helpers
            // throw InvalidDataException.
            if (!ValidateRules.ValidateFilePath(fileName))
            {
              return false;
            }

            try
            {
                // File.Delete does not throw for a missing file, so true and the log line appear
                // even when nothing was deleted.
                File.Delete(fileName);
                LogManager.Logger.Info("File {0} deleted", fileName);
                return true;
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to delete file: {0}", e, fileName);
            }
            return false;
        }

        /// <summary>
        /// Read text file content
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns>The file content</returns>
        public static StringBuilder ReadTextFile(string fileName)
        {
            // The reader is opened outside the try, so a missing file throws FileNotFoundException
            // from the constructor instead of remote error 8.
            using (TextReader reader = new StreamReader(fileName))
            {
                try
                {
                    StringBuilder resultInfo = new StringBuilder();

                    string totalContent = reader.ReadToEnd();
                    LogManager.Logger.Debug("Read text file successfully, File: {0}", fileName);


                    resultInfo.Append(totalContent);
                    return resultInfo;
                }
                catch (FileNotFoundException e)
                {
                    LogManager.Logger.Error("Get result by path failed: report file path= {0}", e, fileName);
                    throw new RemoteException(ErrorCodes.FileNotFound);
                }
                catch (Exception e)
                {
                    LogManager.Logger.Error("Get result by path failed: report file path= {0}", e, fileName);
                    throw new RemoteException(ErrorCodes.GetResultFailed);
                }
            }
        }

        /// <summary>
        /// Loads the latest specified Culture settings into memory.  This culture will be used through the session, until overwritten.
        /// Culture describes the session language and date formatting - it does NOT describe how SAP JalbeVio
        /// international installations are managed.  This is set in the Service Constructor and may be updated by setting a new configuration.
        /// </summary>
        public static void LoadCultureSettings()
        {
            try
            {
                // If the configured language is invalid, the exception leaves the previous culture
                // in place and logs a warning.
                currentCulture = new CultureInfo(AgentController.Current.GeneralConfig.Language);

                Calendar calendar = currentCulture.Calendar;

                // force to use the gregorian calendar for all cultures
                if (calendar.ToString() != "System.Globalization.GregorianCalendar")
                {
                  foreach (Calendar calendarItem in
                    currentCulture.OptionalCalendars)
                  {
                    if (calendarItem.ToString() == "System.Globalization.GregorianCalendar")
                    {
                      // Setting the calendar on a culture that is read-only throws, which the
                      // catch reports as a failed language load.
                      currentCulture.DateTimeFormat.Calendar = calendarItem;
                      break;
                    }
                  }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Apply language from display configuration failed, using default language", ex);
            }
        }

        /// <summary>
        /// Refreshes the culture on the specified thread.  As DateFormat and ResourceManager are derived from culture, they are refreshed as well.
        /// </summary>
        /// <param name="thread">The thread to refresh</param>
        public static void RefreshThreadCulture(Thread thread)
        {
          // These assignments only change this thread and the shared display settings;
          // LoadCultureSettings must run first for a new language to take effect.
          thread.CurrentCulture = currentCulture;
          thread.CurrentUICulture = currentCulture;
          DateUtility.DisplayCulture = currentCulture;
          ServiceResources.Culture = currentCulture;
        }

        /// <summary>
        /// Refreshes the culture on the specified thread.
        /// </summary>
        /// <param name="thread">The thread to refresh</param>
        public static void RefreshThreadCulture(BELTARIA.Agent.Common.Utilities.Threading.Thread thread)
        {
          thread.CurrentCulture = currentCulture;
          thread.CurrentUICulture = currentCulture;
        }

        /// <summary>
        /// Gets and set CurrentCulture.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            get { return currentCulture; }
            set { currentCulture = value; }
        }

        public static string GetHostName()
        {
            return System.Net.Dns.GetHostName();
        }

        public static bool IsLocalInstance(string instance)
        {
            try
            {
                // Only the host part of "host\instance" is kept, and any ":port" after it is
                // dropped, so "srv:1433\\INST" resolves "srv".
                string hostName = instance.IndexOf("\\") > 0 ? instance.Substring(0, instance.IndexOf("\\")) : instance;

                //UAT-year-2018-issue-01-server-shows-localhost-instead-of-server-name
                hostName = hostName.IndexOf(":") > 0 ? hostName.Substring(0, hostName.IndexOf(":")) : hostName;

                List<System.Net.IPAddress> localAddressList = new List<System.Net.IPAddress>();
                localAddressList.AddRange(System.Net.Dns.GetHostAddresses(
                    System.Net.Dns.GetHostName()));
                localAddressList.Add(System.Net.IPAddress.Loopback);

                System.Net.IPAddress[] hostAddressList = null;

                hostAddressList = System.Net.Dns.GetHostAddresses(hostName);

                foreach (System.Net.IPAddress hostAddress in hostAddressList)
                    foreach (System.Net.IPAddress localAddress in localAddressList)
                        if (hostAddress.Equals(localAddress))
                            return true;
            }
            catch (Exception ex)
            {
                // A name that cannot be resolved is logged and treated as not local.
                LogManager.Logger.Error(ex);
            }
            return false;
        }

        public static string ResolveLocalInstance(string instance)
        {
            if (IsLocalInstance(instance))
            {
                string[] nameContainer = instance.Split('\\');

                if (nameContainer != null &&
                    (nameContainer.Length == 1 || nameContainer.Length == 2))
                {
                    // Replace affects every occurrence of the host text, including any inside the
                    // instance part. A host with ":port" keeps its port; only the host text before
                    // it is replaced.
                    string hostPart = nameContainer[0].IndexOf(":") > 0 ? nameContainer[0].Substring(0, nameContainer[0].IndexOf(":")) : nameContainer[0];
                    instance = instance.Replace(
                        hostPart, System.Net.Dns.GetHostName());
                }
            }
            return instance;
        }

        /// <summary>
        /// Get the parameter entity by the parameter name
        /// </summary>
        /// <param name="task">Task entity</param>
        /// <param name="parameterName">Parameter name</param>
        /// <returns>Parameter entity, if parameter not found, null will be returned.</returns>
        public static ParameterEntity GetTaskParameter(TaskEntity task, string parameterName)
        {
            if (task == null || task.Parameters == null)
                return null;

            foreach (ParameterEntity parameter in task.Parameters)
            {
                if (parameter.Name == parameterName)
                    return parameter;
            }
            return null;
        }

        /// <summary>
        /// Get the specific parameter value
        /// </summary>
        /// <param name="task">Task entity</param>
        /// <param name="parameterName">Parameter name</param>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The parameter boolean value</returns>
        public static bool GetSpecificParameterValue(TaskEntity task, string parameterName, bool defaultValue)
        {
            if (task == null)
                return defaultValue;

            ParameterEntity parameterEntity = GetTaskParameter(task, parameterName);

            if (parameterEntity == null)
                return defaultValue;

            bool result;
            // A value that is not "true" or "false" parses to false, not to defaultValue; the
            // default applies only to a missing task or parameter.
            bool.TryParse(parameterEntity.Value, out result);

            return result;
        }

        /// <summary>
        /// Compares two version numbers as numbers when both are whole numbers, else as strings.
        /// </summary>
        internal static int CompareVersionNumbers(string left, string right)
        {
            long leftNumber, rightNumber;
            if (long.TryParse(left, out leftNumber) && long.TryParse(right, out rightNumber))
                return leftNumber.CompareTo(rightNumber);
            return left.CompareTo(right);
        }

/// <summary>
  /// Gets the version of B1 contained within the specified DB Connection.
  /// </summary>
  /// <param name="commonDB">Common DB Connection to query</param>
  /// <returns>Version reported in the database, or empty string if not found.</returns>
  public static string GetB1Version(B1CommonDBEntity commonDB)
        {
            string version =
                B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(commonDB).GetB1Version();
            //from version 880000 on, append the patch number as <VERSION>.<PATCH>
            if (CompareVersionNumbers(version, "880000") >= 0)
            {
              string buildNumber = GetB1PatchNumber(commonDB);
              // For example, version 900100 with patch 5 becomes "900100.5".
              version = string.Format("{0}.{1}", version, buildNumber);
            }
            return version;
        }

  /// <summary>
  /// Determines the lowest version installation of B1 for the contained B1 connections
  /// </summary>
  /// <returns>Lowest version, if this supported, otherwise empty string (no value found).</returns>
  public static string GetBaseB1Version()
  {
    SortedSet<string> b1Versions = new SortedSet<string>();

    var connectionEntities = AgentController.Current.GetAllB1ConnectionEntity();
    foreach (var b1ConnectionEntity in connectionEntities.Where(it => it.ServerStatus == ServerStatus.Online))
    {
      foreach (var v in b1ConnectionEntity.B1Instances.Select(GetB1Version))
      {
        // Instances that report an empty version are skipped. The minimum is taken among the
        // versions with the fewest digits before the dot, in string order within them.
        if (v != String.Empty)
        {
          b1Versions.Add(v);
        }
      }
    }

    return (b1Versions.Any() == false) ? String.Empty : b1Versions.OrderBy(v => v.Split('.')[0].Length).First();
}

/// <summary>
  /// Gets the patch number of B1 contained within the specified DB Connection.
  /// </summary>
  /// <param name="commonDB"></param>
  /// <returns></returns>
  public static string GetB1PatchNumber(B1CommonDBEntity commonDB)
        {
          return B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(commonDB).GetB1PatchNumber();
        }

        /// <summary>
        /// Get RSP formatted B1 version.
        /// </summary>
        /// <param name="commonDB"></param>
        /// <returns></returns>
        public static string GetFormatB1Version(B1CommonDBEntity commonDB)
        {
            // The patch level is appended directly, with no separator, to the mapped version.
            return GetFormatB1Version(B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(commonDB).GetB1Version()) +
                   B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(commonDB).GetB1PatchLevel();
        }

        /// <summary>
        /// Gets the SAP JalbeVio Version.
        /// </summary>
        /// <returns></returns>
        public static string GetB1VersionNumber(B1CommonDBEntity b1CommonDBEntity)
        {
              return B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(b1CommonDBEntity).GetB1Version();
        }

        /// <summary>
        /// Get RSP internal B1Version.
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static string GetFormatB1Version(string version)
        {
            Task task = AgentController.Current.GetTaskByGUID("0001223450");
            string content = GetConfigTaskStepContent(task, ConfigTaskSteps.stepB1VersionMapping);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(content);

            XmlNodeList xmlNodeList = doc.SelectNodes(EnumConvert.StringValueOf(ConfigTaskSteps.stepB1VersionMapping) + "/Version");
            foreach (XmlNode node in xmlNodeList)
            {
                // Exact keys are checked before wildcard keys, so an exact entry always wins over
                // a matching prefix.
                if (version.Equals(node.Attributes["key"].Value))
                    return node.Attributes["value"].Value;
            }

            // wildcard test
            foreach (XmlNode node in xmlNodeList)
            {
                string nodeKey = node.Attributes["key"].Value;
                if (nodeKey.EndsWith("*"))
                {
                    // The prefix is everything before the first '*'. A key "9.0*" matches any
                    // version starting with "9.0", and when several wildcards match, the first in
                    // document order wins.
                    string prefix = nodeKey.Remove(nodeKey.IndexOf('*'));
                    if (version.StartsWith(prefix))
                        return node.Attributes["value"].Value;
                }
            }

            // A version with no mapping is returned as given.
            return version;
        }

        /// <summary>
        /// Transform SSR result into System Data
        /// </summary>
        /// <param name="ssrXmlContent">SSR result Xml</param>
        /// <returns>System Data content</returns>
        public static string TransformSSR2SysData(string ssrXmlContent)
        {
            // A missing transformation step yields null; a transformation error is logged and also
            // yields null.
            XslCompiledTransform transformation = GetSSR2SSDTransformation();
            string sysDataContent = null;
            if (transformation != null)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(ssrXmlContent);
                    XmlDocument sysDataDoc = new XmlDocument();
                    using (XmlWriter writer = sysDataDoc.CreateNavigator().AppendChild())
                    {
                        transformation.Transform(new XmlNodeReader(doc), writer);
                    }
                    // The result goes into a DOM first, so the returned text has no XML
                    // declaration.
                    sysDataContent = sysDataDoc.InnerXml;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error(string.Format("Transformation of SSR task to System Data failed (Task GUID {0})", "0001223450"), ex);
                }
            }
            return sysDataContent;
        }

        /// <summary>
        /// Gets the SSR to SysData transformation external task.
        /// </summary>
        /// <returns></returns>
        private static XslCompiledTransform GetSSR2SSDTransformation()
        {
            Task task = AgentController.Current.GetTaskByGUID("0001223450");

            // get configurations from RSPCfg configuration.
            string content = GetConfigTaskStepContent(task, ConfigTaskSteps.stepSystemDataXslt);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(content);

            string xPath = EnumConvert.StringValueOf(ConfigTaskSteps.stepSystemDataXslt);
            XmlNode node = doc.SelectSingleNode(xPath);
            if (node == null)
            {
                LogManager.Logger.Error(string.Format("Could not get System Data transformation from task {0} - {1} Ver. {2}",
                                                        task.Guid, task.Name, task.Entity.Version));
                return null;
            }

            XslCompiledTransform transformation = new XslCompiledTransform();
            using (StringReader strReader = new StringReader(node.InnerXml))
            {
                using (XmlTextReader tReader = new XmlTextReader(strReader))
                {
                    transformation.Load(tReader);
                }
            }


            return transformation;
        }

        /// <summary>
        /// Determines whether the <paramref name="stepXml"/> is of type <paramref name="configStepType"/>.
        /// </summary>
        /// <param name="stepXml">The step XML.</param>
        /// <param name="configStepType">Type of the config step.</param>
        /// <returns></returns>
        public static bool IsStepConfigType(XmlDocument stepXml, ConfigTaskSteps configStepType)
        {
            XmlNode node = stepXml.SelectSingleNode(EnumConvert.StringValueOf(configStepType));
            return node != null;
        }

        /// <summary>
        /// Get the values of some special configuration items from RSPCfg external task.
        /// </summary>
        /// <param name="sectionName">The section name.</param>
        /// <param name="paramName">Name of the param.</param>
        /// <returns></returns>
        public static string GetConfigValueFromRSPConfigTask(string sectionName, string paramName)
        {
            try
            {
                Task task = AgentController.Current.GetTaskByGUID("0001223450");

                // get configurations from RSPCfg configuration.
                string content = GetConfigTaskStepContent(task, ConfigTaskSteps.stepConfigurations);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(content);

                // Section and parameter names are inserted into the XPath unescaped, so a double
                // quote in either breaks the expression and ends in the catch below.
                XmlNode node = doc.SelectSingleNode(EnumConvert.StringValueOf(ConfigTaskSteps.stepConfigurations)
                                    + "/Section[@name=\"" + sectionName + "\"]/property[@name=\"" + paramName + "\"]/@value");

                if (node == null)
                {
                    // The value may be given as a value attribute or as a child value element; the
                    // attribute form is tried first.
                    node = doc.SelectSingleNode(EnumConvert.StringValueOf(ConfigTaskSteps.stepConfigurations)
                                    + "/Section[@name=\"" + sectionName + "\"]/property[@name=\""
                                    + paramName + "\"]/value");
                    if (node == null)
                    {
                        LogManager.Logger.Error(string.Format("Could not get config parameter {3} in section {4} of configuration task {0} - {1} Ver. {2}",
                                                    task.Guid, task.Name, task.Entity.Version, paramName, sectionName));
                        return string.Empty;
                    }
                }

                return node.InnerText;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Could not get config parameter {0} in section {1} of configuration task.",
                                    paramName, sectionName), ex);
            }

            return string.Empty;
        }

        /// <summary>
        ///     Executes the running tasks qry.
        /// </summary>
        /// <param name="systemNumber">The system number.</param>
        /// <returns></returns>
        private static RunningTasksPayload ExecuteRunningTasksQry(string systemNumber)
        {
          RunningTasksPayload result = null;

          string sqlTemplate = GetConfigValueFromRSPConfigTask("RunningTasks", "Query");
          // Single quotes in the system number are doubled before it is placed into the query
          // template; the template's {0} receives it.
          string sql = string.Format(sqlTemplate, systemNumber == null ? null : systemNumber.Replace("'", "''"));

          try
          {
            using (var qe = DataAccesserFactory.CreateRSPDataAccesser())
            {
              LogManager.Logger.Debug("Running tasks query: {0}", sql);

              using (QueryDataResult queryResult = qe.ExecuteMultiQueryScript(sql, null))
              {
                if (queryResult.Success == false)
                {
                  LogManager.Logger.Error("Failed to query Running Tasks");
                  return null;
                }

                result = new RunningTasksPayload(systemNumber);
                IDataReader reader = queryResult.Reader;
                while (reader.Read())
                {
                  // parse from data reader
                  String guid = reader["Task_GUID"].ToString();
                  Task task = AgentController.Current.GetTaskByGUID(guid);
                  if (task == null)
                  {
                    // target task may not exist (e.g. deleted/purged).
                    LogManager.Logger.Warning(
                      string.Format("Selected a null task [GUID: {0}] - skipping", guid));
                    // Rows for tasks unknown to the agent are dropped, so the uploaded count can
                    // be lower than the row count.
                    continue;
                  }
                  String name = task.Name;
                  DateTime pubDate = task.Entity.PublishDate;

                  //parse date into appropriate format
                  string lastUpdated = reader["Task_Last_Changed_Date"].ToString();
                  try
                  {
                    lastUpdated = DateUtility.ToCompactString(pubDate);
                  }
                  catch (Exception)
                  {
                    LogManager.Logger.Warning(
                      string.Format("Running Tasks: Failed to parse Last Changed Date of task {0} - {1}, using original value",
                       guid, lastUpdated));
                  }

                  var runningTask = new RunningTask(guid, lastUpdated, name);
                  result.RunningTasks.Add(runningTask);
                }
                LogManager.Logger.Info(string.Format("System Number has {0} running tasks", result.RunningTasks.Count));
              }
            }
          }
          catch (Exception ex)
          {
            LogManager.Logger.Error("Failed to query Running Tasks", ex);
            result = null;
          }

          return result;
        }


        /// <summary>
        /// Determines whether [is do upload running tasks now].
        /// </summary>
        /// <returns></returns>
        public static bool DoUploadRunningTasksNow()
        {
          string intValueStr = GetConfigValueFromRSPConfigTask("RunningTasks", "Interval_Hrs");
          int intervalHrs = 72;
          // A missing or unparsable interval falls back to 72 hours; TryParse sets 0 on failure,
          // so the reset is needed.
          if (String.IsNullOrEmpty(intValueStr) || Int32.TryParse(intValueStr, out intervalHrs) == false)
          {
            intervalHrs = 72;
          }

          LogManager.Logger.Info(string.Format("Checking Running Task Upload activities, interval = {0} hours", intervalHrs));
          var activitiesThisInterval = AgentController.Current.GetTaskActivitiesByTaskGuid
                                              ("0000000002",
                                               DateTime.Now.Subtract(new TimeSpan(intervalHrs, 0, 0)), DateTime.Now);
          // An activity of the upload task inside the last interval suppresses another upload.
          if (activitiesThisInterval.Count > 0)
          {
            return false;
          }
          else
            return true;
        }

        /// <summary>
        /// Prepares the upload running tasks.
        /// </summary>
        /// <param name="systemNumber">The system number.</param>
        /// <param name="putReqs">The put reqs.</param>
        /// <returns></returns>
        public static bool PrepUploadRunningTasks(string systemNumber, List<RequestParamsPut> putReqs)
        {
          bool success = true;
          // Always returns true; a query or preparation failure only means no request is added.
          RequestParamsPut putReq = PrepareRunningTasksResult(systemNumber);
          if (putReq != null)
            putReqs.Add(putReq);
          return success;
        }

        /// <summary>
        /// Uploads the running tasks.
        /// </summary>
        /// <param name="putReqs">The put reqs.</param>
        /// <returns></returns>
        public static bool UploadRunningTasks(List<RequestParamsPut> putReqs)
        {
          if (putReqs.Count <= 0) return true; // nothing to what...

          // A failed ping skips the upload and returns false.
          bool success = BackendService.GetInstance().Ping(AgentController.Current.GetAgentLevelSystemNumber(false), null, null);
          if (!success)
            LogManager.Logger.Error("Ping verification before running task upload failed");
          if (success)
          {
            LogManager.Logger.Info("Uploading running tasks info");
            success = BackendService.GetInstance().Upload(AgentController.Current.GetAgentLevelSystemNumber(false), putReqs);
          }

          if (!success)
            LogManager.Logger.Error("Running task upload failed");

          return success;
        }


        /// <summary>
        /// Prepares the running tasks result.
        /// </summary>
        /// <param name="systemNumber">The system number.</param>
        /// <returns></returns>
        private static RequestParamsPut PrepareRunningTasksResult(string systemNumber)
        {

          LogManager.Logger.Info("Prepare running task list for system number.");
          RunningTasksPayload rtRslt = ExecuteRunningTasksQry(systemNumber);

          LogManager.Logger.Info(string.Format("{0} running tasks to be processed.", rtRslt == null ? 0 : rtRslt.RunningTasks.Count));

          bool hasData = (rtRslt != null && rtRslt.RunningTasks.Count > 0);

          if (hasData)
            try
            {
              string runningTaskReport = Utility.SerializeToXml(rtRslt, true);
              // append header and footer
              runningTaskReport = string.Format(RunningTasksPayload.ABAP_XML_WRAPPER, runningTaskReport);

              var reqParams = BackendService.GetInstance().PrepareUploadRunningTasksReq(systemNumber, runningTaskReport);

              LogManager.Logger.Info("Running Tasks prepared successfully.");
              LogManager.Logger.Debug(string.Format("Running Tasks XML content: {0}{1}",  Environment.NewLine, runningTaskReport));


              return reqParams;
            }
            catch (Exception e)
            {
              LogManager.Logger.Error(string.Format("Preparation of Running Tasks from SSR Task result ({0}) failed.", "0001290086"), e);
              return null;
            }

          return null;
        }

        /// <summary>
        /// Get the configuration task content without parameter, only some special steps can be gotten.
        /// </summary>
        /// <param name="task">The configuration task.</param>
        /// <param name="step">The step type.</param>
        /// <returns></returns>
        private static string GetConfigTaskStepContent(Task task, ConfigTaskSteps step)
        {

            if (task == null || task.Entity == null || task.Entity.Steps.Count < 1)
            {
                throw new Exception(string.Format("Could not get Configurations from task {0}", "0001223450"));
            }

            string content = null;
            foreach (StepEntity stepEntity in task.Entity.Steps)
            {
                // A step is chosen by the first script containing the step's root start tag
                // written exactly, with no attributes; later matching steps are ignored.
                string startTag = "<" + EnumConvert.StringValueOf(step) + ">";
                if (stepEntity.Script.IndexOf(startTag, StringComparison.Ordinal) < 0) continue;

                // The stored script encodes CDATA end markers with a placeholder so they can sit
                // inside outer CDATA; they are restored before parsing. With no matching step,
                // null is returned and the callers' LoadXml then fails.
                content = stepEntity.Script.Replace(ConfigTaskSpecialCDATAEnd, "]]>");
                break;
            }

            return content;
        }

        /// <summary>
        /// Get Is Pretesting Supported.
        /// </summary>
        /// <param name="b1PackageId">The identifier.</param>
        /// <returns>
        ///   <c>true</c> if [get is pretesting supported] [the specified b1 package identifier]; otherwise, <c>false</c>.
        /// </returns>
        public static bool GetPretestSupported(int b1PackageId)
        {
            PackageEntity b1Package = AgentController.Current.GetPackageByID(b1PackageId);
            return GetPretestSupported(b1Package);
        }

        /// <summary>
        /// Gets the pretest supported.
        ///
        /// Note that pretest is only checked for the specified package and company against these conditions:
        /// * package has a finished pretest package    (and)
        /// * package has a base version matching the company version
        /// </summary>
        /// <param name="b1PackageId">The identifier.</param>
        /// <param name="companyId">The company identifier.</param>
        /// <returns>
        ///   <c>true</c> if [get pretest supported] [the specified b1 package identifier]; otherwise, <c>false</c>.
        /// </returns>
        public static bool GetPretestSupported(int b1PackageId, int companyId)
        {
          PackageEntity b1Package = AgentController.Current.GetPackageByID(b1PackageId);
          CompanyEntity company = AgentController.Current.GetCompanyByID(companyId);
          return GetPretestSupported(b1Package, company);
        }

        /// <summary>
        /// Gets the pretest supported irrespective of specific version.
        /// </summary>
        /// <param name="b1Package">The b1 package.</param>
        /// <returns><c>true</c> when one or more pretest packages are available that are valid for the specified <paramref name="b1Package"/>, otherwise <c>false</c>.</returns>
        /// <exception cref="System.ArgumentNullException">b1Package</exception>
        /// <exception cref="System.NotSupportedException">Package category is not B1.</exception>
        public static bool GetPretestSupported(PackageEntity b1Package)
        {
            if (b1Package == null)
                throw new ArgumentNullException("b1Package");

            if (b1Package.PackageCategory != PackageCategory.B1)
                throw new NotSupportedException("Package category is not B1.");

            PackageEntity b1PretestPackage = GetPretestPackage(b1Package);
            // Only these three finished statuses count; OnlyFilesFinished and similar statuses do
            // not make a pretest available.
            return b1PretestPackage != null && (b1PretestPackage.PackageStatus == PackageStatus.Downloaded ||
                                                b1PretestPackage.PackageStatus == PackageStatus.Upgraded ||
                                                b1PretestPackage.PackageStatus == PackageStatus.Downloaded);
        }

        /// <summary>
        /// Gets the pretest supported for a specific company.
        /// </summary>
        /// <param name="b1Package">The b1 package.</param>
        /// <param name="company">The company.</param>
        /// <returns><c>true</c> when one or more pretest packages are available that are valid for the specified <paramref name="b1Package"/> and <paramref name="company"/>, otherwise <c>false</c>.</returns>
        /// <exception cref="System.ArgumentNullException">company</exception>
        public static bool GetPretestSupported(PackageEntity b1Package, CompanyEntity company)
        {
            if (company == null)
              throw new ArgumentNullException("company");

            var pretest = GetPretestSupported(b1Package);
            if (pretest)
            {
              // A base version must equal the company version exactly.
              pretest &= b1Package.BaseVersions.Any(p => p.Version == company.Version);
            }

            return pretest;
        }

        /// <summary>
        /// Get the release pretest package id
        /// </summary>
        /// <param name="b1PackageId">B1 package Id</param>
        /// <returns>Release pretest package id</returns>
        public static int GetPretestPackage(int b1PackageId)
        {
            PackageEntity b1Package = AgentController.Current.GetPackageByID(b1PackageId);
            PackageEntity b1PretestPackage = GetPretestPackage(b1Package);
            return b1PretestPackage == null ? 0 : b1PretestPackage.ID;
        }

        /// <summary>
        /// Get the release B1 package id
        /// </summary>
        /// <param name="pretestPackageId">Release pretest package id</param>
        /// <returns>B1 package id</returns>
        public static int GetB1Package(int pretestPackageId)
        {
            PackageEntity b1PretestPackage = AgentController.Current.GetPackageByID(pretestPackageId);

            PackageEntity b1Package = GetB1Package(b1PretestPackage);
            return b1Package == null ? 0 : b1Package.ID;
        }

        /// <summary>
        /// Gets the release pretest package.
        /// </summary>
        /// <param name="package">The package.</param>
        /// <returns></returns>
        public static PackageEntity GetPretestPackage(PackageEntity package)
        {
            // Pairs are matched by shared TaskGUID; the first match is returned if several exist.
            return AgentController.Current.GetAllPretestPackages().FirstOrDefault(p => p.TaskGUID == package.TaskGUID &&
                                                p.PackageCategory == PackageCategory.B1Pretest);
        }

        /// <summary>
        /// Gets the release b1 package.
        /// </summary>
        /// <param name="package">The package.</param>
        /// <returns></returns>
        public static PackageEntity GetB1Package(PackageEntity package)
        {
            return AgentController.Current.GetAllB1Packages().FirstOrDefault(p => p.TaskGUID == package.TaskGUID &&
                                                p.PackageCategory == PackageCategory.B1);
        }


    }
}
