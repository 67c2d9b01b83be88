/*
 * Tracks channel connection status, queues upload content by priority, loads license identifiers,
 * splits large result XML files into parts, and stores and queries task activity records.
 * ConnectionStatusManager keeps one status entity under a lock and copies most updates into the
 * runtime parameters. ContentContainer orders content by the priority of the request each item
 * belongs to. LicenseManager fills a License either from server configuration or by regex matching
 * on a license file, and License getters throw until their value has been set since the last
 * reset. TaskActivityManager builds SQL where clauses as strings and turns every failure into a
 * log entry plus false or an empty list.
 */
using System;
using System.Xml.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.IdentityModel.Tokens;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Net.Http;
using System.Management;  
using System.ServiceModel.Web;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Extensions;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;
using SharpSevenZip;
using MimeKit;
using System.ServiceModel.Dispatcher;
using MailKit.Security;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Every update and the ChannelStatus getter lock on the manager instance itself, so a status
    /// and its timestamp are always written together.
    /// </summary>
    class ConnectionStatusManager : IManager
    {

        private ManagerMode mode = ManagerMode.Full;
        /// <summary>
        /// Holds the last status and time for each of the four channels: database, SMTP, SAP and
        /// partner WebDAV.
        /// </summary>
        private ConnectionStatusMemoryEntity channelStatus = new ConnectionStatusMemoryEntity();
        public ConnectionStatusMemoryEntity ChannelStatus
        {
            get
            {
                lock (this)
                {
                    return channelStatus;
                }
            }
        }

        /// <summary>
        /// Start only records the mode. Like Stop, Initialize and Dispose, it just logs, and the
        /// three bool methods always return true.
        /// </summary>
        public bool Start(ManagerMode mode)
        {
            this.mode = mode;
            LogManager.Logger.Info("Connection status manager started");
            return true;
        }

        public bool Stop()
        {
            LogManager.Logger.Info("Connection status manager stopped");
            return true;
        }

        public bool Initialize()
        {
            LogManager.Logger.Info("Connection status manager initialized");
            return true;
        }

        public void Dispose()
        {
            LogManager.Logger.Info("Connection status manager disposed");
        }

        /// <summary>
        /// The time is stored in the entity first and then read back for the parameter, so the
        /// in-memory time and the runtime parameter hold the same value. DateTime.Now is local
        /// time.
        /// </summary>
        internal void UpdateDatabaseConnectionStatus(ConnectionStatus connectionStatus)
        {
            lock (this)
            {
                channelStatus.LastDatabaseConnectionStatus = connectionStatus;
                channelStatus.LastDatabaseConnectionTime = DateTime.Now;
                AgentController.Current.ParameterManager[SystemRuntimeProperty.sys_dbcon_status] = connectionStatus.ToString();
                AgentController.Current.ParameterManager[SystemRuntimeProperty.sys_dbcon_last_datetime] = channelStatus.LastDatabaseConnectionTime.ToLocalInternalString();
            }
        }

        /// <summary>
        /// Same as the database update, but it also passes the new status and time to the
        /// EmailConnectionHistory singleton, still inside the lock.
        /// </summary>
        internal void UpdateSmtpConnectionStatus(ConnectionStatus connectionStatus)
        {
            lock (this)
            {
                channelStatus.LastSmtpConnectionStatus = connectionStatus;
                channelStatus.LastSmtpConnectionTime = DateTime.Now;
                AgentController.Current.ParameterManager[SystemRuntimeProperty.sys_smtpcon_status] = connectionStatus.ToString();
                AgentController.Current.ParameterManager[SystemRuntimeProperty.sys_smtpcon_last_datetime] = channelStatus.LastSmtpConnectionTime.ToLocalInternalString();
                EmailConnectionHistory.Instance.UpdateStatus(channelStatus.LastSmtpConnectionStatus, channelStatus.LastSmtpConnectionTime);
            }
        }

        internal void UpdateSapConnectionStatus(ConnectionStatus connectionStatus)
        {
            lock (this)
            {
                channelStatus.LastSapConnectionStatus = connectionStatus;
                channelStatus.LastSapConnectionTime = DateTime.Now;
                AgentController.Current.ParameterManager[SystemRuntimeProperty.sys_sapcon_status] = connectionStatus.ToString();
                AgentController.Current.ParameterManager[SystemRuntimeProperty.sys_sapcon_last_datetime] = channelStatus.LastSapConnectionTime.ToLocalInternalString();
            }
        }

        /// <summary>
        /// Unlike the other three channels, this one only updates the in-memory entity and writes
        /// no runtime parameter.
        /// </summary>
        internal void UpdatePartnerWebdavConnectionStatus(ConnectionStatus connectionStatus)
        {
            lock (this)
            {
                channelStatus.LastPartnerConnectionStatus = connectionStatus;
                channelStatus.LastPartnerConnectionTime = DateTime.Now;
            }
        }
    }

    /// <summary>
    /// Keeps content ordered by descending request priority, so index 0 is always the next item.
    /// Mutators and readers lock on syncRoot; the enumerators hand out the list's own enumerator
    /// without taking that lock.
    /// </summary>
    public class ContentContainer : IEnumerable<CurContentEntity>
    {
        private IList<CurContentEntity> contentList = new List<CurContentEntity>();
        private object syncRoot = new object();

        /// <summary>
        /// Priority is not stored on the content. It is looked up on every call from the request
        /// with the matching RequestID. A missing request is logged and thrown as a plain
        /// Exception, which propagates out of AddContent.
        /// </summary>
        private TaskPriority GetContentPriority(CurContentEntity entity)
        {
            CurUploadRequestEntity curRequestEntity = AgentController.Current.GetCurRequestByID(entity.RequestID);
            if (curRequestEntity == null)
            {
                LogManager.Logger.Error("CUR Request [" + entity.RequestID + "] not found.");
                throw new Exception("CUR request not found");
            }

            return curRequestEntity.Priority;
        }

        /// <summary>
        /// Returns the highest-priority item without removing it, or null when the list is empty.
        /// </summary>
        public CurContentEntity Peek()
        {
            lock (syncRoot)
            {
                if (contentList.Count > 0)
                    return contentList[0];

                return null;
            }
        }

        public bool IsEmpty()
        {
            lock (syncRoot)
            {
                if (contentList == null) return true;
                return contentList.Count < 1;
            }
        }

        /// <summary>
        /// An item whose ID is already queued is silently skipped, but the method still returns
        /// true. Otherwise it is inserted before the first entry with strictly lower priority, so
        /// equal priorities keep arrival order. Example: with priorities [3,2,2], adding a 2
        /// matches nothing and is appended to give [3,2,2,2]; adding a 3 stops at index 1 to give
        /// [3,3,2,2]. Both priorities are looked up again on every comparison, so a missing request
        /// aborts the scan with nothing inserted.
        /// </summary>
        public bool AddContent(CurContentEntity content)
        {
            lock (syncRoot)
            {
                if (contentList.All(it => it.ID != content.ID))
                {
                    bool addSuccess = false;
                    int length = contentList.Count;
                    for (int i = 0; i < length; i++)
                    {
                        if (GetContentPriority(content) > GetContentPriority(contentList[i]))
                        {
                            contentList.Insert(i, content);
                            addSuccess = true;
                            break;
                        }
                    }

                    // Reached when no lower-priority entry exists, which includes an empty list,
                    // so the item goes to the end.
                    if (!addSuccess)
                        contentList.Insert(contentList.Count, content);
                }

                return true;
            }
        }

        /// <summary>
        /// Removes by the list's equality check, not by ID as the Update methods do. It returns
        /// true whether or not anything was removed.
        /// </summary>
        public bool RemoveContent(CurContentEntity content)
        {
            lock (syncRoot)
            {
                contentList.Remove(content);
            }

            return true;
        }

        /// <summary>
        /// Matches by ID and sets the file name on both the caller's object and the queued one, so
        /// the two stay in step even when they are different instances. When no ID matches, neither
        /// object changes.
        /// </summary>
        public void UpdateContentFileName(CurContentEntity content, string fileName)
        {
            lock (syncRoot)
            {
                foreach (CurContentEntity entity in contentList)
                {
                    if (content.ID == entity.ID)
                    {
                        content.FileName = entity.FileName = fileName;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same ID-matching pattern as UpdateContentFileName, applied to Status.
        /// </summary>
        public void UpdateContentStatus(CurContentEntity content, CurContentStatus status)
        {
            lock (syncRoot)
            {
                foreach (CurContentEntity entity in contentList)
                {
                    if (content.ID == entity.ID)
                    {
                        content.Status = entity.Status = status;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, applied to the total chunk count.
        /// </summary>
        public void UpdateContentChunk(CurContentEntity content, int chunkCount)
        {
            lock (syncRoot)
            {
                foreach (CurContentEntity entity in contentList)
                {
                    if (content.ID == entity.ID)
                    {
                        content.ChunkCount = entity.ChunkCount = chunkCount;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, applied to the index of the last finished chunk.
        /// </summary>
        public void UpdateContentChunkIndex(CurContentEntity content, int chunkIndex)
        {
            lock (syncRoot)
            {
                foreach (CurContentEntity entity in contentList)
                {
                    if (content.ID == entity.ID)
                    {
                        content.LastFinishedChunkIndex = entity.LastFinishedChunkIndex = chunkIndex;
                        break;
                    }
                }
            }
        }

        #region IEnumerable<CurContent> Members

        public IEnumerator<CurContentEntity> GetEnumerator()
        {
            return contentList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return contentList.GetEnumerator();
        }

        #endregion
    }

    class LicenseManager : IManager
    {
        /// <summary>
        /// With true, the call goes through the License property and reloads first. With false, it
        /// returns the cached object as is, whose getters throw if nothing has been loaded.
        /// </summary>
        public License GetLicense(bool reloadLicenseFile)
        {
            if (reloadLicenseFile)
                return License;
            else
                return license;
        }

        /// <summary>
        /// Every read reloads from configuration or the license file, so repeated reads repeat the
        /// file I/O.
        /// </summary>
        public License License
        {
            get
            {
                ReloadAgentLevelLicense();
                return license;
            }
        }

        /// <summary>
        /// Reflects the outcome of the last reload only; reading this does not trigger a load.
        /// </summary>
        public bool ParsedSuccessfully
        {
            get
            {
                return license.ParsedSuccessfully;
            }
        }

        /// <summary>
        /// Each lookbehind pattern matches the rest of the line after the key, case-insensitively,
        /// because "." stops at a line feed. Any carriage return stays in the match, which the
        /// later Trim removes. Example: "SYSTEM-NR= X1 \r\n" matches " X1 \r", which trims to "X1".
        /// </summary>
        private static System.Text.RegularExpressions.Regex REGEX_SYSTEM_NUMBER = new Regex(@"(?<=SYSTEM-NR=).+", RegexOptions.IgnoreCase);
        private static System.Text.RegularExpressions.Regex REGEX_INSTALLTION_NUMBER = new Regex(@"(?<=INSTNO=).+", RegexOptions.IgnoreCase);
        private static System.Text.RegularExpressions.Regex REGEX_HARDWARE_KEY_NUMBER = new Regex(@"(?<=HARDWARE-KEY=).+", RegexOptions.IgnoreCase);

        private ManagerMode mode = ManagerMode.Full;

        public event EventHandler AgentLevelSystemNumberChanged = null;

        /// <summary>
        /// The constructor replaces this instance before subscribing, so the handler is attached to
        /// the object that is actually used.
        /// </summary>
        private License license = new License();

        public LicenseManager()
        {
            license = new License();
            license.SystemNumberChanged += new EventHandler<LicenseContentChangedEventArgs>(license_SystemNumberChanged);
        }

        /// <summary>
        /// The stored system number starts as an empty string, so the first load reports an empty
        /// old value and is ignored. Only a later change to a different number calls
        /// ResetAgentLevelX.
        /// </summary>
        private void license_SystemNumberChanged(object sender, LicenseContentChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.OldValue)) return;
            AgentController.Current.ResetAgentLevelX();
        }

        private void OnAgentLevelSystemNumberChanged()
        {
            if (AgentLevelSystemNumberChanged != null)
                AgentLevelSystemNumberChanged(this, new EventArgs());
        }

        /// <summary>
        /// ResetFlags runs first, so any value not found in this pass makes its getter throw
        /// instead of returning a stale value. The custom-ID path sets all three values. The file
        /// path can return early with every flag cleared, or leave just the values it could not
        /// find unset. Setting an unchanged value raises no change event.
        /// </summary>
        public void ReloadAgentLevelLicense()
        {
            license.ResetFlags();

            B1ServerConfig b1ServerConfig = AgentController.Current.B1ServerConfig;
            if (b1ServerConfig.UseCustomSystemID)
            {
                license.SystemNumber = b1ServerConfig.SystemNumber;
                license.InstallationNumber = b1ServerConfig.InstallationNumber;
                license.HardwareKey = b1ServerConfig.HardwareKey;
            }
            else
            {
                string licenceFilePath = b1ServerConfig.LicenseFilePath;
                if (string.IsNullOrEmpty(licenceFilePath) || !File.Exists(licenceFilePath))
                {
                    LogManager.Logger.Error("Invalid license file path: {0}", licenceFilePath);
                    return;
                }

                // A failed read returns an empty string, so all three patterns find nothing and
                // each value logs its own error.
                string licenseFileContent = ReadLicenseFile(licenceFilePath);

                try
                {
                    MatchCollection systemNumberMatches = REGEX_SYSTEM_NUMBER.Matches(licenseFileContent);
                    if (systemNumberMatches.Count < 1)
                    {
                        LogManager.Logger.Error("Cannot get system number from license file : {0}", licenceFilePath);
                    }
                    else
                    {                        
                        // If a key appears more than once, only the first match is used.
                        license.SystemNumber = systemNumberMatches[0].Value.Trim();
                    }

                    MatchCollection installationNumberMatches = REGEX_INSTALLTION_NUMBER.Matches(licenseFileContent);
                    if (installationNumberMatches.Count < 1)
                    {
                        LogManager.Logger.Error("Cannot get installation number from license file : {0}", licenceFilePath);
                    }
                    else
                    {
                        license.InstallationNumber = installationNumberMatches[0].Value.Trim();
                    }

                    MatchCollection hardwareKeyMatches = REGEX_HARDWARE_KEY_NUMBER.Matches(licenseFileContent);
                    if (hardwareKeyMatches.Count < 1)
                    {
                        LogManager.Logger.Error("Cannot get hardware key from license file : {0}", licenceFilePath);
                    }
                    else
                    {
                        license.HardwareKey = hardwareKeyMatches[0].Value.Trim();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to parse license file", ex);
                }
            }
        }

        /// <summary>
        /// Reads the whole file. Any exception is logged and turned into an empty string instead of
        /// being thrown.
        /// </summary>
        private string ReadLicenseFile(string licenceFilePath)
        {
            try
            {
                LogManager.Logger.Info("Reading license file...");
                using (StreamReader reader = new StreamReader(licenceFilePath))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to read license file", ex);
            }

            return "";
        }

        /// <summary>
        /// Only Full mode loads the license at start. In other modes it stays unloaded until
        /// License is read.
        /// </summary>
        public bool Start(ManagerMode mode)
        {
            this.mode = mode;

            if (this.mode == ManagerMode.Full)
                ReloadAgentLevelLicense();

            LogManager.Logger.Info("License manager started");
            return true;
        }

        public bool Stop()
        {
            LogManager.Logger.Info("License manager stopped");
            return true;
        }

        public bool Initialize()
        {
            LogManager.Logger.Info("License manager initialized");
            return true;
        }

        public void Dispose()
        {
            LogManager.Logger.Info("License manager disposed");
        }
    }

    /// <summary>
    /// Each value has a flag that its setter sets and ResetFlags clears. A getter throws a
    /// RemoteException with the not-loaded code while its flag is clear. Setting the same value
    /// again sets the flag but raises no event.
    /// </summary>
    class License
    {
        public bool ParsedSuccessfully
        {
            get
            {
                // True only when all three values have been set since the last ResetFlags.
                return systemNumberParsed && installationNumberParsed && hardwareKeyParsed;
            }
        }

        private bool systemNumberParsed = false;
        private bool installationNumberParsed = false;
        private bool hardwareKeyParsed = false;

        private string systemNumber = string.Empty;
        private string installationNumber = string.Empty;
        private string hardwareKey = string.Empty;

        public string SystemNumber
        {
            get
            {
                if (!systemNumberParsed)
                    throw new RemoteException(ExceptionCode.EXINT_LICENSE_NOT_LOADED_OR_FAILED_TO_LOAD);

                return systemNumber;
            }
            set
            {
                // The event fires before the field and flag are updated, so a handler that reads
                // SystemNumber sees the old value, or gets an exception right after a reset.
                if (systemNumber != value)
                    OnSystemNumberChanged(systemNumber, value);
                systemNumber = value;
                systemNumberParsed = true;
            }
        }

        public event EventHandler<LicenseContentChangedEventArgs> SystemNumberChanged = null;

        public string InstallationNumber
        {
            get
            {
                if (!installationNumberParsed)
                    throw new RemoteException(ExceptionCode.EXINT_LICENSE_NOT_LOADED_OR_FAILED_TO_LOAD);

                return installationNumber;
            }
            set
            {
                if (installationNumber != value)
                    OnInstallationNumberChanged(installationNumber, value);
                installationNumber = value;
                installationNumberParsed = true;
            }
        }

        public event EventHandler<LicenseContentChangedEventArgs> InstallationNumberChanged = null;

        public string HardwareKey
        {
            get
            {
                if (!hardwareKeyParsed)
                    throw new RemoteException(ExceptionCode.EXINT_LICENSE_NOT_LOADED_OR_FAILED_TO_LOAD);

                return hardwareKey;
            }
            set
            {
                if (hardwareKey != value)
                    OnHardwareKeyChanged(hardwareKey, value);
                hardwareKey = value;
                hardwareKeyParsed = true;
            }
        }

        public event EventHandler<LicenseContentChangedEventArgs> HardwareKeyChanged = null;

        /// <summary>
        /// Only the flags are cleared. The stored strings remain and serve as the old values for
        /// the next change comparison.
        /// </summary>
        public void ResetFlags()
        {
            systemNumberParsed = false;
            installationNumberParsed = false;
            hardwareKeyParsed = false;
        }

        private void OnSystemNumberChanged(string oldValue, string newValue)
        {
            if (SystemNumberChanged != null)
                SystemNumberChanged(this, new LicenseContentChangedEventArgs(oldValue, newValue));
        }

        private void OnInstallationNumberChanged(string oldValue, string newValue)
        {
            if (InstallationNumberChanged != null)
                InstallationNumberChanged(this, new LicenseContentChangedEventArgs(oldValue, newValue));
        }

        private void OnHardwareKeyChanged(string oldValue, string newValue)
        {
            if (HardwareKeyChanged != null)
                HardwareKeyChanged(this, new LicenseContentChangedEventArgs(oldValue, newValue));
        }
    }

    /// <summary>
    /// Carries the old and new value of a license field. Both are set once in the constructor.
    /// </summary>
    class LicenseContentChangedEventArgs : EventArgs
    {
        private string oldValue = string.Empty;
        private string newValue = string.Empty;

        public string OldValue
        {
            get
            {
                return oldValue;
            }
        }

        public string NewValue
        {
            get
            {
                return newValue;
            }
        }
        public LicenseContentChangedEventArgs(string oldValue, string newValue)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }
    }

    public class SplitResultXml
    {
        public string FilePath { get; private set; }
        public long TargetXmlSize { get; private set; }

        /// <summary>
        /// The document returned when the content is saved. Split reads the steps from this object
        /// rather than from the file.
        /// </summary>
        public XDocument xmlDoc { get; private set; }

        /// <summary>
        /// Part number used in file names. It starts at 1 and is only incremented when the consumer
        /// asks for the item after an intermediate part.
        /// </summary>
        private int Counter = 1;

        /// <summary>
        /// Parts target 85% of the given split size. Example: a split size of 1,000,000 gives
        /// 850,000. This is compared with the file's byte length and with GetLength values.
        /// </summary>
        private SplitResultXml(long splitSize)
        {
            this.TargetXmlSize = (long)(splitSize * 0.85);
        }

        /// <summary>
        /// The folder name combines the result name with a timestamp. An existing folder of that
        /// name is removed first, and Directory.Delete without the recursive flag throws if that
        /// folder is not empty.
        /// </summary>
        public SplitResultXml(string resultName, string xmlContent, long splitSize)
            : this(splitSize)
        {
            var fileFolder = Path.Combine(BELTARIA.Agent.Common.Utilities.Utility.ResultsFolder, $"{resultName}_{DateTime.Now.ToFullDate()}");
            if (Directory.Exists(fileFolder))
            {
                Directory.Delete(fileFolder);
            }
            Directory.CreateDirectory(fileFolder);
            FilePath = Path.Combine(fileFolder, $"{resultName}.xml");

            xmlDoc = xmlContent.SaveToXmlFile(FilePath);
        }

        /// <summary>
        /// This is a lazy iterator, so no part file is written until the sequence is enumerated. A
        /// file below the target is returned as is. Otherwise each part starts from a fresh
        /// skeleton. Steps that fit are copied whole. A step that would overflow gets a new element
        /// from GetSelf and has its Result children copied whole, or, when a result would overflow,
        /// copied child by child. Adding an element that already has a parent clones it in LINQ to
        /// XML, so the source document stays intact while it is iterated.
        /// </summary>
        public IEnumerable<string> Split()
        {
            long fileSize = new FileInfo(FilePath).Length;
            if (fileSize < TargetXmlSize)
            {
                yield return FilePath;
                yield break;
            }

            XElement newSubXmlDoc = GenerateNewXDocument();
            var stepsElement = newSubXmlDoc.Descendants("Steps").First();

            foreach (var stepElement in xmlDoc.Descendants("Step"))
            {
                if (newSubXmlDoc.GetLength() + stepElement.GetLength() > TargetXmlSize)
                {
                    var newStepElement = stepElement.GetSelf();
                    stepsElement.Add(newStepElement);

                    foreach (var resultElement in stepElement.Elements("Result"))
                    {
                        if (newSubXmlDoc.GetLength() + resultElement.GetLength() > TargetXmlSize)
                        {
                            var newResultElement = resultElement.GetSelf();
                            newStepElement.Add(newResultElement);

                            int subCounter = 0;
                            long totalSubCounter = 0;
                            // This is the average child length of the result, used to add many
                            // children without measuring the document each time. A result with no
                            // child elements is counted as having one here.
                            var subElementLength = resultElement.GetLength() / Math.Max(1, resultElement.Elements().Count());
                            var subXmlDocLength = newSubXmlDoc.GetLength();
                            // The bulk budget is only used when the room left exceeds ten average
                            // children, and it stays 100 children below the estimate. Example:
                            // target 850,000, current length 50,000, average child length 400
                            // gives (800,000 / 400) − 100 = 1,900 children added without
                            // measuring.
                            if (TargetXmlSize - subXmlDocLength > 10 * subElementLength)
                            {
                                totalSubCounter = (TargetXmlSize - subXmlDocLength) / subElementLength - 100;
                            }
                            foreach (var subElement in resultElement.Elements())
                            {
                                // Children within the bulk budget are added unmeasured. After
                                // that, each child is measured against the current part before it
                                // is added.
                                if (totalSubCounter > 0 && subCounter < totalSubCounter)
                                {
                                    newResultElement.Add(subElement);
                                    subCounter++;
                                }
                                else
                                {
                                    // The current part is marked with a comment, saved and
                                    // yielded. Counter rises only after the consumer resumes, so
                                    // the saved name used the old number. The new part gets new
                                    // step and result elements from GetSelf and a matching comment
                                    // before the child, then its bulk budget is recomputed from
                                    // the new length.
                                    if (newSubXmlDoc.GetLength() + subElement.GetLength() > TargetXmlSize)
                                    {
                                        newResultElement.Add(new XComment("---Spilt---"));
                                        string newSubXmlFilename = GenerateSubFileName();
                                        newSubXmlDoc.Save(newSubXmlFilename);
                                        yield return newSubXmlFilename;
                                        Counter++;

                                        newSubXmlDoc = GenerateNewXDocument();
                                        stepsElement = newSubXmlDoc.Descendants("Steps").First();

                                        newStepElement = stepElement.GetSelf();
                                        stepsElement.Add(newStepElement);

                                        newResultElement = resultElement.GetSelf();
                                        newStepElement.Add(newResultElement);

                                        newResultElement.Add(new XComment("---Spilt---"));
                                        newResultElement.Add(subElement);

                                        subCounter = 0;
                                        totalSubCounter = 0;
                                        subXmlDocLength = newSubXmlDoc.GetLength();
                                        if (TargetXmlSize - subXmlDocLength > 10 * subElementLength)
                                        {
                                            totalSubCounter = (TargetXmlSize - subXmlDocLength) / subElementLength - 100;
                                        }
                                    }
                                    else
                                    {
                                        newResultElement.Add(subElement);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The result fits whole, so it is cloned into the partial step without
                            // splitting.
                            newStepElement.Add(resultElement);
                        }
                    }
                }
                else
                {
                    stepsElement.Add(stepElement);
                }
            }

            // The last part is always written, even if it holds only what came after the final
            // split, and it continues the part numbering.
            string lastSubXmlFilename = GenerateSubFileName();
            newSubXmlDoc.Save(lastSubXmlFilename);
            yield return lastSubXmlFilename;
        }

        /// <summary>
        /// Builds each part's skeleton from the first Steps element of the source. First() throws
        /// InvalidOperationException when the document has no Steps element.
        /// </summary>
        private XElement GenerateNewXDocument()
        {
            var everyClassElement = xmlDoc.Descendants("Steps").First();
            return everyClassElement.GetParentAndSelf();
        }

        /// <summary>
        /// Example: "Result.xml" with Counter 2 becomes "Result_Part_2.xml" in the same folder.
        /// </summary>
        private string GenerateSubFileName()
        {
            var dirPath = Path.GetDirectoryName(FilePath);
            var orgFileName = Path.GetFileNameWithoutExtension(FilePath);
            return Path.Combine(dirPath, $"{orgFileName}_Part_{Counter}.xml");
        }
    }

    /// <summary>
    /// Each call opens its own EntityProvider and disposes it. Errors are logged and returned as
    /// false or an empty list, so callers cannot tell a failure from no matching rows.
    /// </summary>
    class TaskActivityManager : IManager
    {
        private ManagerMode mode = ManagerMode.Full;

        public bool SaveActivity(TaskActivityEntity activity)
        {
            try
            {
                using (EntityProvider<TaskActivityEntity> provider = new EntityProvider<TaskActivityEntity>())
                {
                    return provider.Save(activity, false);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to save task activity", ex);
            }

            return false;
        }

        /// <summary>
        /// A null GUID is treated as empty, and single quotes are doubled so the value stays inside
        /// its SQL literal. Both time bounds are inclusive and formatted with
        /// ToLocalInternalString.
        /// </summary>
        public IList<TaskActivityEntity> GetActivitiesByTaskGuid(string taskGuid, DateTime from, DateTime to)
        {
            string safeTaskGuid = (taskGuid ?? string.Empty).Replace("'", "''");
            string where = string.Format("WHERE \"TaskGuid\" = '{0}' AND \"CreateTime\" >= '{1}' AND \"CreateTime\" <= '{2}'", safeTaskGuid, from.ToLocalInternalString(), to.ToLocalInternalString());

            try
            {
                using (EntityProvider<TaskActivityEntity> provider = new EntityProvider<TaskActivityEntity>())
                {
                    return provider.GetEntities(where);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get task activity list", ex);
            }

            return new List<TaskActivityEntity>();
        }

        /// <summary>
        /// The type is compared by its integer enum value, so it is written into the clause
        /// unquoted.
        /// </summary>
        public IList<TaskActivityEntity> GetActivitiesByType(TaskActivityType type, DateTime from, DateTime to)
        {
            string where = string.Format("WHERE \"Type\" = {0} AND \"CreateTime\" >= '{1}' AND \"CreateTime\" <= '{2}'", (int)type, from.ToLocalInternalString(), to.ToLocalInternalString());

            try
            {
                using (EntityProvider<TaskActivityEntity> provider = new EntityProvider<TaskActivityEntity>())
                {
                    return provider.GetEntities(where);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get task activity list", ex);
            }

            return new List<TaskActivityEntity>();
        }

        /// <summary>
        /// Same query shape as GetActivitiesByType, filtering on the integer value of Result.
        /// </summary>
        public IList<TaskActivityEntity> GetActivitiesByResult(TaskActivityResult result, DateTime from, DateTime to)
        {
            string where = string.Format("WHERE \"Result\" = {0} AND \"CreateTime\" >= '{1}' AND \"CreateTime\" <= '{2}'", (int)result, from.ToLocalInternalString(), to.ToLocalInternalString());

            try
            {
                using (EntityProvider<TaskActivityEntity> provider = new EntityProvider<TaskActivityEntity>())
                {
                    return provider.GetEntities(where);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get task activity list", ex);
            }

            return new List<TaskActivityEntity>();
        }

        /// <summary>
        /// Stores the mode. This method and the other lifecycle methods only log, and the bool ones
        /// always return true.
        /// </summary>
        public bool Start(ManagerMode mode)
        {
            this.mode = mode;

            LogManager.Logger.Info("Task activity manager started");
            return true;
        }

        public bool Stop()
        {
            LogManager.Logger.Info("Task activity manager stopped");
            return true;
        }

        public bool Initialize()
        {
            LogManager.Logger.Info("Task activity manager initialized");
            return true;
        }

        public void Dispose()
        {
            LogManager.Logger.Info("Task activity manager disposed");
        }
    }
}
