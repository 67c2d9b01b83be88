/*
 * Carries settings from an installed agent's old XML configuration files into the newly shipped
 * copies during an upgrade, checks old files before that, and copies shipped files into place for
 * new installs. Public upgrade entry points join a folder argument with fixed file-name fields and
 * hand each old and new file pair to a private step. That step reads entries from the old file
 * with ReadElement or ReadElementByField and writes them into the new file with UpdateElement or
 * UpdateElementByField. Each of these four helpers loads the file from disk afresh and each writer
 * saves it again, so no document is held between calls and the fields hold only constant file
 * names. The Validate methods read the same entries from a single file and answer 0, -1 or -2.
 * UpgradeServiceConfigFrom21SP01 and UpgradeServiceConfigFrom23PL05AndLow run
 * BaseUpgradeServiceConfig first and then their own users step.
 */
#region

using System;
using System.IO;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using Cryptographer = BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Service.Setup;

#endregion

namespace BELTARIA.Agent.Service.Upgrade
{
    /// <summary>
    /// Provides you means to update the config files.
    /// </summary>
    public class ConfigUpdater : IUpdater, IConfigUpdater
    {
        /// <summary>
        /// Shared by the console, studio and service flows; each flow appends it to its own folder
        /// argument, so all three use the same logging file name.
        /// </summary>
        private readonly string logFile = "LoggingConfiguration.xml";
        /// <summary>
        /// Console file names. Folder arguments are joined to these names by plain string
        /// concatenation, so a folder must end with a path separator: C:\Agent\config without the
        /// trailing backslash would yield C:\Agent\configRSP.Agent.Console.Remoting.config.
        /// </summary>
        private readonly string remotingFile_console = "RSP.Agent.Console.Remoting.config";
        private readonly string generalFile_console = "RSP.Agent.Console.Config.General.config";

        /// <summary>
        /// Holds the same file name as commonFile_service, so studio and service steps both treat
        /// it as the installed common file in whatever folder they are given.
        /// </summary>
        private readonly string commonFile_studio = "RSP.Agent.Common.System.config";
        /// <summary>
        /// Used only as a source name: CopyStudioConfigFiles and UpgradeStudioConfig pair it with
        /// commonFile_studio on the installed side.
        /// </summary>
        private readonly string commonFile_studio_ForInstaller = "RSP.Agent.Common.System_Studio.config";
        private readonly string studioFile_studio = "RSP.Agent.Studio.System.config";

        private readonly string commonFile_service = "RSP.Agent.Common.System.config";
        /// <summary>
        /// Service file names. CopyServiceConfigFiles copies these ten names plus logFile, and the
        /// upgrade steps pair each one between the new and the old folder.
        /// </summary>
        private readonly string approvalFile_service = "RSP.Agent.Service.Config.Approval.config";
        private readonly string b1ServerFile_service = "RSP.Agent.Service.Config.B1Server.config";
        /// <summary>
        /// UpgradeServiceChannels swaps this name for approvalFile_service inside a path to find
        /// the approval file, and UpgradeServiceConfigFrom21SP01 passes the old copy to
        /// UpgradeDownloadUser for the SAP login.
        /// </summary>
        private readonly string channelsFile_service = "RSP.Agent.Service.Config.Channels.config";
        private readonly string generalFile_service = "RSP.Agent.Service.Config.General.config";
        private readonly string usersFile_service = "RSP.Agent.Service.Config.Users.config";
        private readonly string recordFile_service = "RSP.Agent.Service.Record.config";
        private readonly string remotingFile_service = "RSP.Agent.Service.Remoting.config";
        private readonly string downloadFile_service = "RSP.Agent.Service.Config.Download.config";
        private readonly string uploadFile_service = "RSP.Agent.Service.Config.Upload.config";
        #region IConfigUpdater Members

        /// <summary>
        /// The IConfigUpdater edit members do nothing and always return 0.
        /// </summary>
        public int AddSectionDefinition(string configName, string sectionName, string sectionType)
        {
            return 0;
        }

        public int RemoveSectionDefinition(string configName, string sectionName)
        {
            return 0;
        }

        public int UpdateSectionDefinition(string configName, string sectionName, string newSectionType)
        {
            return 0;
        }

        public int AddField(string configName, string fieldName, string fieldValue)
        {
            return 0;
        }

        public int RemoveField(string configName, string fieldName)
        {
            return 0;
        }

        public int UpdateField(string configName, string fieldName, string newFieldValue)
        {
            return 0;
        }

        public int AddElement(
            string xmlFileName,
            string parentNodeXPath,
            string elementName,
            string elementValue
            )
        {
            return 0;
        }

        public int RemoveElement(string xmlFileName, string xpath)
        {
            return 0;
        }

        /// <summary>
        /// Reads the element.
        ///</summary>
        /// <param name="filename">The config file name</param>
        /// <param name="path">The path of key section</param>
        /// <param name="name">Name of the field</param>
        /// <returns>Value of the element</returns>
        public string ReadElement(string filename, string path, string name)
        {
            // Delegates to the four-argument overload and never reads dummy. Any exception from
            // loading or matching reaches the caller unchanged.
            bool dummy;
            return ReadElement(filename, path, name, out dummy);
        }

        /// <summary>
        /// Reloads the file from disk on each call, so reading n entries parses the file n times.
        /// The first matching node wins, and duplicate names after it are ignored.
        /// </summary>
        public string ReadElement(string filename, string path, string name, out bool elementExists)
        {
            // Assigned before any work because an out parameter must be set on every return path;
            // it becomes true only on the matching path.
            elementExists = false;

            // The file name, path and name all pass through the installer token transform before
            // use, so they may contain installer placeholders.
            filename = InstallshieldUtility.TransformString(filename);
            path     = InstallshieldUtility.TransformString(path);
            name     = InstallshieldUtility.TransformString(name);

            XmlDocument doc = new XmlDocument();
            // Load reads the whole file. A missing file or malformed XML throws here, and the
            // exception goes to the caller, which is how the Validate methods detect corrupted
            // files.
            doc.Load(filename);

            // The path is evaluated from the document node, so it must begin with the root element
            // name, as every path in this class does with configuration. A path that matches
            // nothing yields an empty list, the loop is skipped, and an empty string is returned
            // without error.
            XmlNodeList list = doc.SelectNodes(path);
            foreach (XmlNode sectionNode in list)
            {
                // Every node matched by the path must carry both "name" and "value" attributes. A
                // node without them throws a NullReferenceException, and the validators count that
                // as a corrupted file.
                if (sectionNode.Attributes["name"].Value == name)
                {
                    elementExists = true;
                    // Names are compared with ordinal, case-sensitive equality. For <add
                    // name="Language" value="de"/>, a request for Language returns de, but a
                    // request for language returns an empty string.
                    return sectionNode.Attributes["value"].Value;
                }
            }

            // An empty string is returned both when the entry is missing and when its value is
            // empty. Callers that must tell these apart use the overload with elementExists.
            return "";
        }

        /// <summary>
        /// Looks up a node by one attribute and returns another, for files whose nodes are not
        /// name/value pairs. Example: with ref, tcp and port, &lt;channel ref="tcp"
        /// port="8090"/&gt; yields 8090. Every node visited before the match must carry the name1
        /// attribute, and the match must carry name2; otherwise a NullReferenceException reaches
        /// the caller.
        /// </summary>
        public string ReadElementByField(string filename, string path, string name1, string value1, string name2)
        {
            // All five inputs, including the match value, pass through the installer token
            // transform, so value1 is compared in its transformed form.
            filename = InstallshieldUtility.TransformString(filename);
            path     = InstallshieldUtility.TransformString(path);
            name1    = InstallshieldUtility.TransformString(name1);
            value1   = InstallshieldUtility.TransformString(value1);
            name2    = InstallshieldUtility.TransformString(name2);

            XmlDocument doc = new XmlDocument();
            doc.Load(filename);

            XmlNodeList list = doc.SelectNodes(path);
            foreach (XmlNode sectionNode in list)
            {
                // Only the first node whose name1 attribute equals value1 is used. If the path
                // matches no such node, the result is an empty string.
                if (sectionNode.Attributes[name1].Value == value1)
                {
                    return sectionNode.Attributes[name2].Value;
                }
            }

            // Unlike ReadElement, there is no out flag here, so a match whose name2 value is empty
            // looks the same as no match at all.
            return "";
        }

        /// <summary>
        /// Shorthand for the five-argument overload with force false: the entry is rewritten only
        /// if it already exists in the file.
        /// </summary>
        public void UpdateElement(string filename, string path, string name, string value)
        {
            UpdateElement(filename, path, name, value, false);
        }

        /// <summary>
        /// When force is false and no node matches, the file is saved with no changes, so an entry
        /// that is missing from the new file is silently left out.
        /// </summary>
        public void UpdateElement(string filename, string path, string name, string value, bool force)
        {
            // Values of names containing "password" or "email" are kept out of the Info log, but a
            // name containing "recipients" is also masked, even when it holds neither word.
            // Example: "Email.Server" and "Recipients" are masked, while "Language" is logged with
            // its value.
            if (!(name.IndexOf("password", StringComparison.OrdinalIgnoreCase) < 0 &&
                  name.IndexOf("email", StringComparison.OrdinalIgnoreCase) < 0) ||
                name.IndexOf("recipients", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // In this branch the Debug line carries the path and name, and the Info line
                // carries only the name, so the value reaches neither log level.
                LogManager.Logger.Debug(string.Format("Update... Config file,----\nPath:{0}\n----Name:{1}\n", path, name));
                // For password, we will not log its value.
                LogManager.Logger.Info("Updating the config file with {0}", name);
            }
            else
            {
                // Logging happens before the token transform below, so the path, name and value in
                // the log are the untransformed inputs.
                LogManager.Logger.Info(string.Format("Update... Config file,----\nPath:{0}\n----Name:{1}\n----Value:{2}\n", path, name, value));
            }

            // From here on only the transformed strings are used, for the file path, the XPath,
            // the name match and the written value.
            filename = InstallshieldUtility.TransformString(filename);
            path = InstallshieldUtility.TransformString(path);
            name = InstallshieldUtility.TransformString(name);
            value = InstallshieldUtility.TransformString(value);

            // Clears read-only and any other attributes before saving, so a file copied from
            // install media can be written. Note that this also drops the hidden and archive
            // flags.
            File.SetAttributes(filename, FileAttributes.Normal);
            // SetAttributes just above throws if the file is missing, so a missing file fails
            // before Load is reached and no file is created.
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);

            // Tracks whether the loop rewrote a node; below, it decides whether a forced append is
            // needed.
            bool found = false;
            XmlNodeList list = doc.SelectNodes(path);
            foreach (XmlNode sectionNode in list)
            {
                // Stops at the first match. Only one entry per name is ever rewritten, even when
                // the file holds duplicates.
                if (sectionNode.Attributes["name"].Value == name)
                {
                    found = true;
                    // Only the value attribute changes, and the node keeps its name and any other
                    // attributes. A matched node without a value attribute throws here, before
                    // Save, so the file content on disk stays as it was, apart from its reset
                    // attributes.
                    sectionNode.Attributes["value"].Value = value;
                    break;
                }
            }

            // Appending happens only when force is true and the loop found nothing. With force
            // true and a match, the rewrite above is enough, and no duplicate is added.
            if (force && !found)
            {
                // Forcing an append clones the first matched node, so the new entry copies every
                // other attribute of that node. This needs at least one node on the path; an empty
                // match makes list[0] null and throws.
                XmlNode existingNode = list[0];
                // The deep clone also copies any child nodes of the template, not only its
                // attributes.
                XmlNode cloneNode = existingNode.CloneNode(true);
                cloneNode.Attributes["name"].Value = name;
                cloneNode.Attributes["value"].Value = value;

                // The clone becomes the last child of the first match's parent. If the path
                // matches nodes under several parents, only the first parent gets the new entry.
                existingNode.ParentNode.AppendChild(cloneNode);
            }
            
            // Saves even when nothing changed, which rewrites the file through XmlDocument
            // formatting.
            doc.Save(filename);
        }

        /// <summary>
        /// Rewrites the matching attribute to a new value instead of writing a second attribute.
        /// Example: name ref, value tcp and newvalue http turn &lt;channel ref="tcp"/&gt; into
        /// &lt;channel ref="http"/&gt;. Nothing is logged, and there is no force option.
        /// </summary>
        public void UpdateElementWithNewValue(string filename, string path, string name, string value, string newvalue)
        {
            filename = InstallshieldUtility.TransformString(filename);
            path     = InstallshieldUtility.TransformString(path);
            name     = InstallshieldUtility.TransformString(name);
            value    = InstallshieldUtility.TransformString(value);
            newvalue = InstallshieldUtility.TransformString(newvalue);

            // Cleared before Load so that a read-only file can be saved; a missing file throws
            // here.
            File.SetAttributes(filename, FileAttributes.Normal);
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);

            XmlNodeList list = doc.SelectNodes(path);
            foreach (XmlNode sectionNode in list)
            {
                // The value itself is the key being matched, so the attribute named by name is
                // rewritten in place from value to newvalue, on the first match only.
                if (sectionNode.Attributes[name].Value == value)
                {
                    // Stops after the first node whose attribute equals value, so later nodes with
                    // the same value keep it.
                    sectionNode.Attributes[name].Value = newvalue;
                    break;
                }
            }

            // Saved whether or not a node matched. With no match the content is unchanged, but the
            // file is still rewritten.
            doc.Save(filename);
        }

        /// <summary>
        /// Writes value2 into attribute name2 of the first node whose name1 attribute equals
        /// value1. Unlike UpdateElement, it logs nothing and never appends, so when no node
        /// matches, the file's content stays as it was.
        /// </summary>
        public void UpdateElementByField(string filename, string path, string name1, string value1, string name2, string value2)
        {
            filename = InstallshieldUtility.TransformString(filename);
            path = InstallshieldUtility.TransformString(path);
            name1 = InstallshieldUtility.TransformString(name1);
            value1 = InstallshieldUtility.TransformString(value1);
            name2 = InstallshieldUtility.TransformString(name2);
            value2 = InstallshieldUtility.TransformString(value2);

            File.SetAttributes(filename, FileAttributes.Normal);
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);

            XmlNodeList list = doc.SelectNodes(path);
            foreach (XmlNode sectionNode in list)
            {
                // Matches on one attribute and rewrites another. Example: ref="tcp" selects the
                // channel, and its port attribute receives value2.
                if (sectionNode.Attributes[name1].Value == value1)
                {
                    // A matching node without a name2 attribute throws here, before Save, which
                    // leaves the file content unchanged.
                    sectionNode.Attributes[name2].Value = value2;
                    break;
                }
            }

            doc.Save(filename);
        }

        #endregion

        #region IUpdater Members

        public bool Backup()
        {
            // The IUpdater members are not supported by this class and always throw.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The type argument is not looked at. The throw is a plain System.Exception, so callers
        /// need a catch for Exception itself to handle it.
        /// </summary>
        public bool Update(DbServerType type)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public bool Restore()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        /// <summary>
        /// Upgrade Console config files from 2.1 SP00
        /// </summary>
        /// <param name="sourceFolder">The folder where the new config files locate.</param>
        /// <param name="upgradeFolder">The folder where the original config files locate.</param>
        /// <returns></returns>
        public int UpgradeConsoleConfigFrom21SP00(string sourceFolder, string upgradeFolder)
        {
            // upgrade config/LoggingConfiguration.xml
            LogManager.Logger.Info("start upgrade " + logFile);
            // Each step catches its own errors, so this method always returns 0 even when a file
            // fails.
            UpgradeConsoleLog(sourceFolder + logFile, upgradeFolder + logFile);
            // This success line is written after the step whatever happened inside it, because the
            // step swallows its own errors; the step's own corrupted entry is what signals a
            // failure.
            LogManager.Logger.Info("upgrade " + logFile + " successfully");

            //upgrate config/RSP.Agent.Console.Remoting.config
            LogManager.Logger.Info("start upgrade " + remotingFile_console);
            // The SP00 remoting variant reads URLs under the EWAAgentRemoting type names of the
            // old file and writes them under the AgentRemoting names of the new one.
            UpgradeConsoleRemotingFrom21SP00(sourceFolder + remotingFile_console, upgradeFolder + remotingFile_console);
            LogManager.Logger.Info("upgrade " + remotingFile_console + " successfully");

            // upgrade config/RSP.Agent.Console.Config.General.config
            LogManager.Logger.Info("start upgrade " + generalFile_console);
            // Only the Language entry of the general console file is carried over.
            UpgradeConsoleGeneral(sourceFolder + generalFile_console, upgradeFolder + generalFile_console);
            LogManager.Logger.Info("upgrade " + generalFile_console + " successfully");

            return 0;
        }

        /// <summary>
        /// Same three console steps as the SP00 path. The only difference is the remoting step,
        /// which here expects AgentRemoting type names in the old file too.
        /// </summary>
        public int UpgradeConsoleConfigFrom21SP01(string sourceFolder, string upgradeFolder)
        {
            // upgrade config/LoggingConfiguration.xml
            LogManager.Logger.Info("start upgrade " + logFile);
            UpgradeConsoleLog(sourceFolder + logFile, upgradeFolder + logFile);
            LogManager.Logger.Info("upgrage " + logFile + " successfully");

            //upgrate config/RSP.Agent.Console.Remoting.config
            LogManager.Logger.Info("start upgrade " + remotingFile_console);
            UpgradeConsoleRemoting(sourceFolder + remotingFile_console, upgradeFolder + remotingFile_console);
            LogManager.Logger.Info("upgrade " + remotingFile_console + " successfully");

            // upgrade config/RSP.Agent.Console.Config.General.config
            LogManager.Logger.Info("start upgrade " + generalFile_console);
            UpgradeConsoleGeneral(sourceFolder + generalFile_console, upgradeFolder + generalFile_console);
            LogManager.Logger.Info("upgrade " + generalFile_console + " successfully");

            return 0;
        }

        /// <summary>
        /// Runs three steps in order on the studio files: logging, which changes nothing; database
        /// connection entries into the common file; then WebDAV entries into the studio system
        /// file. Each step catches its own errors, and 0 is returned after the last one.
        /// </summary>
        public int UpgradeStudioConfig(string sourceFolder, string upgradeFolder)
        {
            // upgrade config/LoggingConfiguration.xml
            LogManager.Logger.Info("start upgrade " + logFile);
            UpgradeConsoleLog(sourceFolder + logFile, upgradeFolder + logFile);
            LogManager.Logger.Info("upgrage " + logFile + " successfully");

            // upgrade config/RSP.Agent.Common.System.config
            LogManager.Logger.Info("start upgrade " + commonFile_studio);
            // The installer ships the studio common file under a different name. It is read from
            // the _Studio file and compared against the installed common file name.
            UpgradeStudioCommonConfig(sourceFolder + commonFile_studio_ForInstaller, upgradeFolder + commonFile_studio);
            LogManager.Logger.Info("upgrade " + commonFile_studio + " successfully");

            LogManager.Logger.Info("start upgrade " + studioFile_studio);
            // For the studio system file, the WebDAV and proxy entries plus
            // CertificateValidationEnabled come from the old file.
            UpgradeStudioSystemConfig(sourceFolder + studioFile_studio, upgradeFolder + studioFile_studio);
            LogManager.Logger.Info("upgrade " + studioFile_studio + " successfully");

            return 0;
        }

        /// <summary>
        /// Puts the three shipped studio files in place for a fresh setup, overwriting any that
        /// exist. Nothing is caught here, so an exception reaches the caller, and 0 is returned
        /// only when all three copies succeed.
        /// </summary>
        public int CopyStudioConfigFiles(string sourceFolder, string destFolder)
        {
            // Each log entry puts the source and destination on separate lines, with
            // Environment.NewLine passed as the {0} argument.
            LogManager.Logger.Info(
                string.Format("start copy studio config files:{0}SourceFileName:{1}{0}DestFileName:{2}", Environment.NewLine, sourceFolder + logFile, destFolder + logFile));
            // All copies overwrite existing files, and any missing source throws and stops the
            // remaining copies.
            File.Copy(sourceFolder + logFile, destFolder + logFile, true);

            LogManager.Logger.Info(
                string.Format("start copy studio config files:{0}SourceFileName:{1}{0}DestFileName:{2}", Environment.NewLine, sourceFolder + commonFile_studio_ForInstaller, destFolder + commonFile_studio));
            // The studio variant overwrites the installed common file name in the destination.
            File.Copy(sourceFolder + commonFile_studio_ForInstaller, destFolder + commonFile_studio, true);

            LogManager.Logger.Info(
                string.Format("start copy studio config files:{0}SourceFileName:{1}{0}DestFileName:{2}", Environment.NewLine, sourceFolder + studioFile_studio, destFolder + studioFile_studio));
            File.Copy(sourceFolder + studioFile_studio, destFolder + studioFile_studio, true);

            LogManager.Logger.Info("Copy studio config files successfully");

            return 0;
        }

        /// <summary>
        /// Copies the three console files with overwrite and without logging. A failure partway
        /// leaves the earlier files already replaced and throws to the caller.
        /// </summary>
        public int CopyConsoleConfigFiles(string sourceFolder, string destFolder)
        {
            File.Copy(sourceFolder + logFile, destFolder + logFile, true);
            File.Copy(sourceFolder + remotingFile_console, destFolder + remotingFile_console, true);
            File.Copy(sourceFolder + generalFile_console, destFolder + generalFile_console, true);

            return 0;
        }

        /// <summary>
        /// Copies logFile and the ten service file names in declaration order, overwriting each
        /// one. As with the console copy, the first failure throws and stops the rest, and the
        /// earlier files stay replaced.
        /// </summary>
        public int CopyServiceConfigFiles(string sourceFolder, string destFolder)
        {
            File.Copy(sourceFolder + logFile, destFolder + logFile, true);
            // commonFile_service holds the same name as commonFile_studio, but here both source
            // and destination use that name, not the _Studio variant.
            File.Copy(sourceFolder + commonFile_service, destFolder + commonFile_service, true);
            File.Copy(sourceFolder + approvalFile_service, destFolder + approvalFile_service, true);
            File.Copy(sourceFolder + b1ServerFile_service, destFolder + b1ServerFile_service, true);
            File.Copy(sourceFolder + channelsFile_service, destFolder + channelsFile_service, true);
            File.Copy(sourceFolder + generalFile_service, destFolder + generalFile_service, true);
            File.Copy(sourceFolder + usersFile_service, destFolder + usersFile_service, true);
            File.Copy(sourceFolder + recordFile_service, destFolder + recordFile_service, true);
            File.Copy(sourceFolder + remotingFile_service, destFolder + remotingFile_service, true);
            File.Copy(sourceFolder + downloadFile_service, destFolder + downloadFile_service, true);
            File.Copy(sourceFolder + uploadFile_service, destFolder + uploadFile_service, true);

            return 0;
        }


        /// <summary>
        /// Upgrade service config files from 2.1 SP00.
        /// </summary>
        /// <param name="sourceFolder">The folder where the new config files locate.</param>
        /// <param name="upgradeFolder">The folder where the original config files locate.</param>
        /// <returns></returns>
        public int UpgradeServiceConfigFrom21SP00(string sourceFolder, string upgradeFolder)
        {
            // upgrade config/LoggingConfiguration.xml
            LogManager.Logger.Info("start upgrade " + logFile);
            UpgradeServiceLog(sourceFolder + logFile, upgradeFolder + logFile);
            LogManager.Logger.Info("upgrade " + logFile + " successfully");

            // upgrade RSP.Agent.Common.System.config
            LogManager.Logger.Info("start upgrade " + commonFile_service);
            // The 2.1 SP00 layout has no trusted connection, instance or tenant entries, so the
            // older copy routine is used.
            UpgradeServiceCommonFrom21SP00(sourceFolder + commonFile_service, upgradeFolder + commonFile_service);
            LogManager.Logger.Info("upgrade " + commonFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.Config.Approval.config
            LogManager.Logger.Info("start upgrade " + approvalFile_service);
            // Copies the four approval flags and Recipients from the old approval file. EnablePMR
            // in that file is read later by the channels step, not here.
            UpgradeServiceApproval(sourceFolder + approvalFile_service, upgradeFolder + approvalFile_service);
            LogManager.Logger.Info("upgrade " + approvalFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.B1Server.config
            LogManager.Logger.Info("start upgrade " + b1ServerFile_service);
            // The license path, the custom system ID switch, the system and installation numbers
            // and the hardware key move to the new B1 server file.
            UpgradeServiceB1Server(sourceFolder + b1ServerFile_service, upgradeFolder + b1ServerFile_service);
            LogManager.Logger.Info("upgrade " + b1ServerFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.config.Channels.config
            LogManager.Logger.Info("start upgrade " + channelsFile_service);
            // The channels step reads the old approval file next to the old channels file, not the
            // new one written just above, so its result does not depend on the approval step
            // having run first.
            UpgradeServiceChannels(sourceFolder + channelsFile_service, upgradeFolder + channelsFile_service);
            LogManager.Logger.Info("upgrade " + channelsFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.config.General.config
            LogManager.Logger.Info("start upgrade " + generalFile_service);
            // General settings, including proxy, notification and SSL entries, with defaults for
            // four entries that older files lack.
            UpgradeServiceGeneral(sourceFolder + generalFile_service, upgradeFolder + generalFile_service);
            LogManager.Logger.Info("upgrade " + generalFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.config.Users.config
            LogManager.Logger.Info("start upgrade " + usersFile_service);
            // This path uses the full users step: admin account, logon policy and domain service
            // account. Unlike UpgradeServiceConfigFrom21SP01, no download-user step follows on
            // this path.
            UpgradeServiceUsers(sourceFolder + usersFile_service, upgradeFolder + usersFile_service);
            LogManager.Logger.Info("upgrade " + usersFile_service + " successfully");
            
            //upgrade config/RSP.Agent.Service.Record.config
            LogManager.Logger.Info("start upgrade " + recordFile_service);
            UpgradeServiceRecord(sourceFolder + recordFile_service, upgradeFolder + recordFile_service);
            LogManager.Logger.Info("upgrade " + recordFile_service + " successfully");

            //upgrade config/RSP.Agent.Service.Remoting.config
            LogManager.Logger.Info("start upgrade " + remotingFile_service);
            // Only the port of the tcp channel is carried over.
            UpgradeServiceRemoting(sourceFolder + remotingFile_service, upgradeFolder + remotingFile_service);
            LogManager.Logger.Info("upgrade " + remotingFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.Config.Upload.config
            LogManager.Logger.Info("start upgrade " + uploadFile_service);
            // When the old file is absent, the upload and download steps set a default folder
            // instead of reading it.
            UpgradeServiceUpload(sourceFolder + uploadFile_service, upgradeFolder + uploadFile_service);
            LogManager.Logger.Info("upgrade " + uploadFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.Config.Download.config
            LogManager.Logger.Info("start upgrade " + downloadFile_service);
            UpgradeServiceDownload(sourceFolder + downloadFile_service, upgradeFolder + downloadFile_service);
            LogManager.Logger.Info("upgrade " + downloadFile_service + " successfully");
            
            return 0;
        }

        /// <summary>
        /// Runs the service steps shared by the SP01 and 2.3 PL05 paths. The users step is left out
        /// so that each caller can run its own users variant afterwards. It differs from the SP00
        /// path in its common-file step, which also copies trusted connection, instance, tenant and
        /// SslHostName entries and fills an empty password from the stored credential when one is
        /// found.
        /// </summary>
        public int BaseUpgradeServiceConfig(string sourceFolder, string upgradeFolder)
        {
            // upgrade config/LoggingConfiguration.xml
            LogManager.Logger.Info("start upgrade " + logFile);
            UpgradeServiceLog(sourceFolder + logFile, upgradeFolder + logFile);
            LogManager.Logger.Info("upgrade " + logFile + " successfully");

            // upgrade RSP.Agent.Common.System.config
            LogManager.Logger.Info("start upgrade " + commonFile_service);
            // The argument order is reversed compared with the other steps because
            // UpgradeServiceCommon takes the file to write first.
            UpgradeServiceCommon(sourceFolder + commonFile_service, upgradeFolder + commonFile_service);
            LogManager.Logger.Info("upgrade " + commonFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.Config.Approval.config
            LogManager.Logger.Info("start upgrade " + approvalFile_service);
            UpgradeServiceApproval(sourceFolder + approvalFile_service, upgradeFolder + approvalFile_service);
            LogManager.Logger.Info("upgrade " + approvalFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.B1Server.config
            LogManager.Logger.Info("start upgrade " + b1ServerFile_service);
            UpgradeServiceB1Server(sourceFolder + b1ServerFile_service, upgradeFolder + b1ServerFile_service);
            LogManager.Logger.Info("upgrade " + b1ServerFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.config.Channels.config
            LogManager.Logger.Info("start upgrade " + channelsFile_service);
            // Reads the old approval file beside the old channels file, as in the SP00 path.
            UpgradeServiceChannels(sourceFolder + channelsFile_service, upgradeFolder + channelsFile_service);
            LogManager.Logger.Info("upgrade " + channelsFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.config.General.config
            LogManager.Logger.Info("start upgrade " + generalFile_service);
            UpgradeServiceGeneral(sourceFolder + generalFile_service, upgradeFolder + generalFile_service);
            LogManager.Logger.Info("upgrade " + generalFile_service + " successfully");

            //upgrade config/RSP.Agent.Service.Record.config
            LogManager.Logger.Info("start upgrade " + recordFile_service);
            UpgradeServiceRecord(sourceFolder + recordFile_service, upgradeFolder + recordFile_service);
            LogManager.Logger.Info("upgrade " + recordFile_service + " successfully");
            
            //upgrade config/RSP.Agent.Service.Remoting.config
            LogManager.Logger.Info("start upgrade " + remotingFile_service);
            UpgradeServiceRemoting(sourceFolder + remotingFile_service, upgradeFolder + remotingFile_service);
            LogManager.Logger.Info("upgrade " + remotingFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.Config.Upload.config
            LogManager.Logger.Info("start upgrade " + uploadFile_service);
            UpgradeServiceUpload(sourceFolder + uploadFile_service, upgradeFolder + uploadFile_service);
            LogManager.Logger.Info("upgrade " + uploadFile_service + " successfully");

            // upgrade config/RSP.Agent.Service.Config.Download.config
            LogManager.Logger.Info("start upgrade " + downloadFile_service);
            // After this step, a DownloadEnable entry that exists in the old download file has
            // already been written into the new one with force.
            UpgradeServiceDownload(sourceFolder + downloadFile_service, upgradeFolder + downloadFile_service);
            LogManager.Logger.Info("upgrade " + downloadFile_service + " successfully");

            return 0;
        }


        /// <summary>
        /// Upgrade service config files from 2.1 SP01.
        /// </summary>
        /// <param name="sourceFolder">The folder where the new config files locate.</param>
        /// <param name="upgradeFolder">The folder where the original config files locate.</param>
        /// <returns></returns>
        public int UpgradeServiceConfigFrom21SP01(string sourceFolder, string upgradeFolder)
        {
            // Runs the shared service steps first. Users and the download user follow, so that
            // UpgradeDownloadUser reads the channels file the base steps already used.
            BaseUpgradeServiceConfig(sourceFolder, upgradeFolder);

            // upgrade config/RSP.Agent.Service.Config.Users.config
            LogManager.Logger.Info("start upgrade " + usersFile_service);
            // Full users step: the administrator account, the logon policy entries and the domain
            // service account all come from the old users file.
            UpgradeServiceUsers(sourceFolder + usersFile_service, upgradeFolder + usersFile_service);
            LogManager.Logger.Info("upgrade " + usersFile_service + " successfully");
            
            LogManager.Logger.Info("start upgrade " + downloadFile_service);
            // The old channels file (upgradeFolder) supplies the SAP login for the new download
            // file.
            UpgradeDownloadUser(sourceFolder + downloadFile_service, upgradeFolder + downloadFile_service, upgradeFolder + channelsFile_service);
            // The download-user step acts only when the old download file lacks DownloadEnable;
            // otherwise the value copied by the base steps stands.
            LogManager.Logger.Info("upgrade " + downloadFile_service + " successfully");

            return 0;
        }

        /// <summary>
        /// Runs the base service steps, then a users step that copies only the administrator
        /// account. The logon policy and domain service account entries keep the new file's values,
        /// and no download-user step runs.
        /// </summary>
        public int UpgradeServiceConfigFrom23PL05AndLow(string sourceFolder, string upgradeFolder)
        {
            // Same base steps as the other path, but the admin account is upgraded with the
            // "admin" fallback name.
            BaseUpgradeServiceConfig(sourceFolder, upgradeFolder);

            // upgrade config/RSP.Agent.Service.Config.Users.config
            LogManager.Logger.Info("start upgrade " + usersFile_service);
            UpgradeServiceUsersFrom23PL05AndLow(sourceFolder + usersFile_service, upgradeFolder + usersFile_service);
            LogManager.Logger.Info("upgrade " + usersFile_service + " successfully");

            return 0;
        }

        /// <summary>
        /// Copies the admin account from the old file (destFile) into the new file (sourceFile).
        /// This is the opposite of what the parameter names suggest.
        /// </summary>
        private void UpgradeServiceUsersFrom23PL05AndLow(string sourceFile, string destFile)
        {
            try
            {
                // Clears attributes on the new file first. If the new file is missing, this throws
                // into the catch and nothing is written.
                File.SetAttributes(sourceFile, FileAttributes.Normal);

                // Same path as in ValidateAdminAccount and UpgradeServiceUsers: the add entries
                // under any propertyGroup, where the first match by name wins.
                string xPath = "configuration/RSPConfiguration/userList/propertyGroupList/propertyGroup/add";

                // Each read loads the old file again. A read that throws stops the step before any
                // write, so the new file is left as shipped.
                string name     = ReadElement(destFile, xPath, "Name");
                string password = ReadElement(destFile, xPath, "Password");
                string email    = ReadElement(destFile, xPath, "Email");

                LogManager.Logger.Info(destFile  + " is intacted.");

                // An old file with no Name entry still yields an administrator named "admin" in
                // the new file. Password and Email are copied as read, even when empty.
                UpdateElement(sourceFile, xPath, "Name", string.IsNullOrEmpty(name) ? "admin" : name);
                // Password and Email fall into UpdateElement's masked log branch, so their values
                // are not logged.
                UpdateElement(sourceFile, xPath, "Password", password);
                UpdateElement(sourceFile, xPath, "Email", email);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so the upgrade chain goes on with the next
                // file.
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }


        /// <summary>
        /// Validates he service remoting.
        /// </summary>
        /// <param name="filename">The remoting config file name.</param>
        /// <returns>
        /// 0      : Intacted.
        /// -1     : Missing.
        /// -2     : Corrupted.
        /// </returns>
        public int ValidateServiceRemoting(string filename)
        {
            // if not exist, missed
            if (!File.Exists(filename))
            {
                // File.Exists also returns false for an empty or invalid path and when the caller
                // lacks permission to see the file, so those cases report -1 as well.
                LogManager.Logger.Info(filename + " is missing.");
                return -1;
            }

            // corrupted
            try
            {
                // Same channel path that UpgradeServiceRemoting reads and writes.
                string path = "configuration/system.runtime.remoting/application/channels/channel";
                // The port value is discarded. The read only proves that the path and attributes
                // parse; a missing tcp channel still counts as intact.
                string url = ReadElementByField(filename, path, "ref", "tcp", "port");
                LogManager.Logger.Info(filename + " is intact.");
            }
            catch (Exception ex)
            {
                // Any exception lands here and reports -2, whether it comes from a malformed file,
                // a bad path expression or a channel node without a ref attribute.
                LogManager.Logger.Info(filename + " is corrupted: " + ex);
                return -2;
            }

            return 0;
        }



        /// <summary>
        /// Validates he console remoting.
        /// </summary>
        /// <param name="filename">The remoting config file name.</param>
        /// <returns>
        /// 0      : Intacted.
        /// -1     : Missing.
        /// -2     : Corrupted.
        /// </returns>
        public int ValidateConsoleRemoting21SP00(string filename)
        {
            // if not exist, missed
            if (!File.Exists(filename))
            {
                LogManager.Logger.Info(filename + " is missing.");
                return -1;
            }

            // corrupted
            try
            {
                string path = "configuration/system.runtime.remoting/application/client/wellknown";
                // The URLs are discarded. Only exceptions from reading decide whether the file
                // counts as corrupted.
                string url1 = ReadElementByField(filename, path, "type", "RSP.Agent.Remoting.TaskMgrService, EWAAgentRemoting", "url");
                // The type text is compared exactly, so these entries are found only with the
                // EWAAgentRemoting assembly name and the same spacing after the comma. Other names
                // only yield empty strings and do not fail the check.
                string url2 = ReadElementByField(filename, path, "type", "RSP.Agent.Remoting.ConfigService, EWAAgentRemoting", "url");
                LogManager.Logger.Info(filename + " is intacted.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, filename);
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Same check as ValidateConsoleRemoting21SP00 but matches the AgentRemoting assembly name.
        /// A file that uses the other name still counts as intact, because unmatched types only
        /// yield empty strings.
        /// </summary>
        public int ValidateConsoleRemoting(string filename)
        {
            // if not exist, missed
            if (!File.Exists(filename))
            {
                LogManager.Logger.Info(filename + " is missing.");
                return -1;
            }

            // corrupted
            try
            {
                string path = "configuration/system.runtime.remoting/application/client/wellknown";
                string url1 = ReadElementByField(filename, path, "type", "RSP.Agent.Remoting.TaskMgrService, AgentRemoting", "url");
                string url2 = ReadElementByField(filename, path, "type", "RSP.Agent.Remoting.ConfigService, AgentRemoting", "url");
                LogManager.Logger.Info(filename + " is intacted.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, filename);
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Validates the db connection.
        /// </summary>
        /// <param name="filename">The common config file name.</param>
        /// <returns>
        /// 0      : Intacted.
        /// -1     : Missing.
        /// -2     : Corrupted.
        /// </returns>
        public int ValidateDBConnection21SP00(string filename)
        {
            // if not exist, missed
            if (!File.Exists(filename))
            {
                LogManager.Logger.Info(filename + " is missing.");
                return -1;
            }

            // corrupted
            try
            {
                // Same property path that the common-file upgrade steps read and write.
                string path       = "configuration/RSPConfiguration/dbConnection/propertyList/property";

                // The values are discarded. Each read parses the file again, and a node without
                // name or value attributes makes the file count as corrupted.
                string DbType     = ReadElement(filename, path, "DbType");
                string ProType    = ReadElement(filename, path, "ProviderType");
                string CmdTimeout = ReadElement(filename, path, "CommandTimeout");
                string Server     = ReadElement(filename, path, "Server");
                string Database   = ReadElement(filename, path, "Database");
                string User       = ReadElement(filename, path, "User ID");
                string Password   = ReadElement(filename, path, "Password");
                string Others     = ReadElement(filename, path, "Others");

                LogManager.Logger.Info(filename + " is intacted.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, filename);
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Reads twelve entries, four more than the 21SP00 check, in the same order in which
        /// UpgradeServiceCommon reads them from the old file.
        /// </summary>
        public int ValidateDBConnection(string filename)
        {
            // if not exist, missed
            if (!File.Exists(filename))
            {
                LogManager.Logger.Info(filename + " is missing.");
                return -1;
            }

            // corrupted
            try
            {
                string path       = "configuration/RSPConfiguration/dbConnection/propertyList/property";

                // This newer layout also checks the trusted connection, instance, tenant and
                // SslHostName entries, though a missing entry still reads as empty rather than
                // failing.
                string DbType     = ReadElement(filename, path, "DbType");
                string ProType    = ReadElement(filename, path, "ProviderType");
                string CmdTimeout = ReadElement(filename, path, "CommandTimeout");
                string Server     = ReadElement(filename, path, "Server");
                string Database   = ReadElement(filename, path, "Database");
                string UseTrustedConnection = ReadElement(filename, path, "UseTrustedConnection");
                string User       = ReadElement(filename, path, "User ID");
                string Password   = ReadElement(filename, path, "Password");
                string Instance   = ReadElement(filename, path, "Instance");
                string Tenant     = ReadElement(filename, path, "Tenant");
                string Others     = ReadElement(filename, path, "Others");
                string SslHostName = ReadElement(filename, path, "SslHostName");

                LogManager.Logger.Info(filename + " is intacted.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, filename);
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Checks the nine entries that UpgradeStudioCommonConfig copies, without Instance, Tenant
        /// or SslHostName. The result codes are the same 0, -1 and -2 as in the other validators.
        /// </summary>
        public int ValidateRSPStudioDatabaseConnection(string filename)
        {
            if (!File.Exists(filename))
            {
                LogManager.Logger.Info(filename + " is missing.");
                return -1;
            }

            // corrupted
            try
            {
                string path = "configuration/RSPConfiguration/dbConnection/propertyList/property";

                string DbType = ReadElement(filename, path, "DbType");
                string ProType = ReadElement(filename, path, "ProviderType");
                string CmdTimeout = ReadElement(filename, path, "CommandTimeout");
                string Server = ReadElement(filename, path, "Server");
                string Database = ReadElement(filename, path, "Database");
                string UseTrustedConnection = ReadElement(filename, path, "UseTrustedConnection");
                string User = ReadElement(filename, path, "User ID");
                string Password = ReadElement(filename, path, "Password");
                string Others = ReadElement(filename, path, "Others");

                LogManager.Logger.Info(filename + " is intacted.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, filename);
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Checks that the old users file parses and that its Name, Password and Email entries can
        /// be read; empty values still count as intact.
        /// </summary>
        public int ValidateAdminAccount(string filename)
        {
            // if not exist, missed
            if (!File.Exists(filename))
            {
                LogManager.Logger.Info(filename + " is missing.");
                return -1;
            }

            // corrupted
            try
            {
                string path       = "configuration/RSPConfiguration/userList/propertyGroupList/propertyGroup/add";

                string Name       = ReadElement(filename, path, "Name");
                string Password   = ReadElement(filename, path, "Password");
                string Email      = ReadElement(filename, path, "Email");

                LogManager.Logger.Info(filename + " is intacted.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, filename);
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Besides parsing the domainUser entries, this check tests the stored credentials: when a
        /// user or password is set, the account must log on and be an administrator, or -2 is
        /// returned.
        /// </summary>
        public int ValidateServiceAccount(string filename)
        {
            // if not exist, missed
            if (!File.Exists(filename))
            {
                LogManager.Logger.Info(filename + " is missing.");
                return -1;
            }

            // corrupted
            try
            {
                // Same path that UpgradeServiceUsers copies from.
                string path       = "configuration/RSPConfiguration/domainUser/propertyList/property";

                string enDomainUser     = ReadElement(filename, path, "DomainUser");
                string enDomainPassword = ReadElement(filename, path, "DomainPassword");

                // Decryption is tried first. An empty result is taken to mean plain text, and the
                // raw value is used instead.
                string domainUser     = string.IsNullOrEmpty(enDomainUser) ? string.Empty : Cryptographer.ProtectedDataCryptographer.Decrypt(enDomainUser);
                // If the agent version is 2.2 or 2.3, we don't encrypt the password.
                domainUser = string.IsNullOrEmpty(domainUser) ? enDomainUser : domainUser;
                // The password gets no plain-text fallback, unlike the user: if decryption yields
                // an empty string, that empty string is what gets verified.
                string domainPassword = string.IsNullOrEmpty(enDomainPassword) ? string.Empty : Cryptographer.ProtectedDataCryptographer.Decrypt(enDomainPassword);

                // A file with neither user nor password set counts as intact. In that case no
                // credential check is made.
                if (string.IsNullOrEmpty(enDomainUser) && string.IsNullOrEmpty(enDomainPassword))
                {
                    return 0;
                }

                // Both checks must return 0. A wrong password or a non-administrator account marks
                // the file as corrupted (-2).
                int verifyStatus = SystemInvoker.VerifyPasswordValid(domainUser, domainPassword);

                // The || short-circuits, so IsAdministrator is asked only when the password check
                // returned 0. Example: a valid login for a plain user passes the first test,
                // IsAdministrator returns non-zero, and the result is -2.
                if (verifyStatus != 0 || SystemInvoker.IsAdministrator(domainUser) != 0)
                {
                    LogManager.Logger.Info("Service Account config file is corrupted: " + filename);
                    return -2;
                }

                LogManager.Logger.Info(filename + " is intacted.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, filename);
                return -2;
            }

            return 0;

        }

        /// <summary>
        /// Has an empty body: neither file is opened, and the new logging file keeps its shipped
        /// content.
        /// </summary>
        private void UpgradeConsoleLog(string sourceFile, string destFile)
        {
        }

        /// <summary>
        /// Copies the Language entry from the old general console file (destFile) into the new one
        /// (sourceFile). As in every upgrade step here, sourceFile is written and destFile is only
        /// read.
        /// </summary>
        private void UpgradeConsoleGeneral(string sourceFile, string destFile)
        {
            try
            {
                // Throws into the catch when the new file is missing; the catch then logs
                // destFile's name whatever the cause.
                File.SetAttributes(sourceFile, FileAttributes.Normal);

                string xPath = "configuration/RSPConfiguration/generalConfig/propertyList/property";

                // A missing Language entry reads as an empty string and is written like any other
                // value, replacing the new file's Language.
                string language = ReadElement(destFile, xPath, "Language");

                LogManager.Logger.Info(destFile + " is intacted.");

                UpdateElement(sourceFile, xPath, "Language", language);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        private void UpgradeConsoleRemotingFrom21SP00(string sourceFile, string destFile)
        {
            try
            {
                File.SetAttributes(sourceFile, FileAttributes.Normal);
                // Client wellknown entries. Every node visited must carry a type attribute, and
                // the matched node a url attribute.
                string xPath = "configuration/system.runtime.remoting/application/client/wellknown";

                // Old files name the remoting assembly EWAAgentRemoting. The URLs are read under
                // that type name and written under the AgentRemoting type name used by the new
                // file.
                string url1 = ReadElementByField(destFile, xPath, "type", "RSP.Agent.Remoting.TaskMgrService, EWAAgentRemoting", "url");
                string url2 = ReadElementByField(destFile, xPath, "type", "RSP.Agent.Remoting.ConfigService, EWAAgentRemoting", "url");

                LogManager.Logger.Info(destFile + " is intacted.");

                // If the new file has no node with this AgentRemoting type, UpdateElementByField
                // finds nothing, and the URL is dropped without error.
                UpdateElementByField(sourceFile, xPath, "type", "RSP.Agent.Remoting.TaskMgrService, AgentRemoting", "url",
                    url1);
                UpdateElementByField(sourceFile, xPath, "type", "RSP.Agent.Remoting.ConfigService, AgentRemoting", "url",
                    url2);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        private void UpgradeConsoleRemoting(string sourceFile, string destFile)
        {
            try
            {
                File.SetAttributes(sourceFile, FileAttributes.Normal);
                string xPath = "configuration/system.runtime.remoting/application/client/wellknown";

                // Here both files use the AgentRemoting type name, so the URLs map one to one.
                string url1 = ReadElementByField(destFile, xPath, "type", "RSP.Agent.Remoting.TaskMgrService, AgentRemoting", "url");
                string url2 = ReadElementByField(destFile, xPath, "type", "RSP.Agent.Remoting.ConfigService, AgentRemoting", "url");

                LogManager.Logger.Info(destFile + " is intacted.");

                // An empty url from the old file is written as an empty url attribute.
                UpdateElementByField(sourceFile, xPath, "type", "RSP.Agent.Remoting.TaskMgrService, AgentRemoting", "url",
                    url1);
                UpdateElementByField(sourceFile, xPath, "type", "RSP.Agent.Remoting.ConfigService, AgentRemoting", "url",
                    url2);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        /// <summary>
        /// Moves the database connection entries from the old studio common file into the new one.
        /// Unlike the service steps, it reads and writes in pairs, so an exception partway leaves
        /// the earlier entries already saved in the new file.
        /// </summary>
        private void UpgradeStudioCommonConfig(string sourceFile, string destFile)
        {
            try
            {
                LogManager.Logger.Info(string.Format("Start to upgrade studio config." +
                                       "\\n source file: {0}" +
                                       "\\n destFile:{1}\\n", sourceFile, destFile));

                string xPath = "configuration/RSPConfiguration/dbConnection/propertyList/property";

                UpdateElement(sourceFile, xPath, "DbType",     ReadElement(destFile, xPath, "DbType"));
                UpdateElement(sourceFile, xPath, "ProviderType", ReadElement(destFile, xPath, "ProviderType"));
                UpdateElement(sourceFile, xPath, "CommandTimeout", ReadElement(destFile, xPath, "CommandTimeout"));
                UpdateElement(sourceFile, xPath, "Server", ReadElement(destFile, xPath, "Server"));
                UpdateElement(sourceFile, xPath, "Database", ReadElement(destFile, xPath, "Database"));
                UpdateElement(sourceFile, xPath, "UseTrustedConnection", ReadElement(destFile, xPath, "UseTrustedConnection"));

                string userID = ReadElement(destFile, xPath, "User ID");
                // A user ID that does not decrypt to text is treated as plain text and encrypted
                // before being written, so the new file always holds the encrypted form.
                if (string.IsNullOrEmpty(Cryptographer.ProtectedDataCryptographer.Decrypt(userID)))
                {
                    userID = Cryptographer.ProtectedDataCryptographer.Encrypt(userID);
                }
                UpdateElement(sourceFile, xPath, "User ID", userID);

                string password = ReadElement(destFile, xPath, "Password");
                // When the old file has no password, the stored credential for MSSQL is tried
                // instead. Only a non-empty result overwrites the new file's password.
                if (string.IsNullOrEmpty(password))
                {
                    // Only the MSSQL credential is tried here, whatever DbType the old file names;
                    // the service step chooses by DbType instead.
                    password = WindowsCredentialProvider.RetrievePassword(DbServerType.MSSQL);
                }

                if (!string.IsNullOrEmpty(password))
                {
                    // With no password from either source, the new file keeps its shipped Password
                    // value.
                    UpdateElement(sourceFile, xPath, "Password", password);
                }

                UpdateElement(sourceFile, xPath, "Others", ReadElement(destFile, xPath, "Others"));

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        /// <summary>
        /// Copies the WebDAV connection and proxy entries from the old studio system file. Reads
        /// and writes alternate here too, so a failure partway leaves a partly updated new file.
        /// </summary>
        private void UpgradeStudioSystemConfig(string sourceFile, string destFile)
        {
            try
            {
                LogManager.Logger.Info(string.Format("Start to upgrade studio system config." +
                                       "\\n source file: {0}" +
                                       "\\n destFile:{1}\\n", sourceFile, destFile));

                string xPath = "configuration/RSPConfiguration/webdavConnection/propertyList/property";

                // An entry missing from the old file reads as empty and overwrites the new value;
                // only CertificateValidationEnabled gets a default.
                UpdateElement(sourceFile, xPath, "webdav.address", ReadElement(destFile, xPath, "webdav.address"));
                UpdateElement(sourceFile, xPath, "webdav.port", ReadElement(destFile, xPath, "webdav.port"));
                UpdateElement(sourceFile, xPath, "webdav.protocol", ReadElement(destFile, xPath, "webdav.protocol"));
                UpdateElement(sourceFile, xPath, "webdav.certificate.serialnumber", ReadElement(destFile, xPath, "webdav.certificate.serialnumber"));
                UpdateElement(sourceFile, xPath, "webdav.root", ReadElement(destFile, xPath, "webdav.root"));
                UpdateElement(sourceFile, xPath, "webdav.proxy.enable", ReadElement(destFile, xPath, "webdav.proxy.enable"));
                UpdateElement(sourceFile, xPath, "webdav.proxy.address", ReadElement(destFile, xPath, "webdav.proxy.address"));
                UpdateElement(sourceFile, xPath, "webdav.proxy.port", ReadElement(destFile, xPath, "webdav.proxy.port"));
                UpdateElement(sourceFile, xPath, "webdav.proxy.bypass", ReadElement(destFile, xPath, "webdav.proxy.bypass"));
                UpdateElement(sourceFile, xPath, "webdav.proxy.user", ReadElement(destFile, xPath, "webdav.proxy.user"));
                // webdav.proxy.password is masked in UpdateElement's log, but webdav.proxy.user is
                // logged with its value, since its name holds none of the masked words.
                UpdateElement(sourceFile, xPath, "webdav.proxy.password", ReadElement(destFile, xPath, "webdav.proxy.password"));
                
                string certValid = ReadElement(destFile, xPath, "CertificateValidationEnabled");
                // Older studio files have no CertificateValidationEnabled entry, so it defaults to
                // "False".
                UpdateElement(sourceFile, xPath, "CertificateValidationEnabled", string.IsNullOrEmpty(certValid) ? "False" : certValid);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        /// <summary>
        /// Empty like the console logging step, so the new service logging file is kept as shipped.
        /// </summary>
        private void UpgradeServiceLog(string sourceFile, string destFile)
        {
        }

        /// <summary>
        /// Copies the approval flags and Recipients from the old approval file into the new one.
        /// All five entries are read first, so a failed read leaves the new file untouched.
        /// </summary>
        private void UpgradeServiceApproval(string sourceFile, string destFile)
        {
            try
            {
                // Runs before any read, so a missing new file is caught before the old file is
                // opened.
                File.SetAttributes(sourceFile, FileAttributes.Normal);

                string xPath = "configuration/RSPConfiguration/approvalConfig/propertyList/property";

                string newTaskApprovalNeeded         = ReadElement(destFile, xPath, "NewTaskApproval");
                string updateTaskApprovalNeeded      = ReadElement(destFile, xPath, "UpdateTaskApproval");
                string outgoingDataApprovalNeeded    = ReadElement(destFile, xPath, "OutgoingDataApproval");
                string healingApprovalNeeded         = ReadElement(destFile, xPath, "HealingApproval");
                string recipients                    = ReadElement(destFile, xPath, "Recipients");

                LogManager.Logger.Info(destFile + " is intacted.");

                UpdateElement(sourceFile, xPath, "NewTaskApproval", newTaskApprovalNeeded);
                UpdateElement(sourceFile, xPath, "UpdateTaskApproval", updateTaskApprovalNeeded);
                UpdateElement(sourceFile, xPath, "OutgoingDataApproval", outgoingDataApprovalNeeded);
                UpdateElement(sourceFile, xPath, "HealingApproval", healingApprovalNeeded);
                // Recipients falls into UpdateElement's masked log branch because of its name.
                UpdateElement(sourceFile, xPath, "Recipients", recipients);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        private void UpgradeServiceB1Server(string sourceFile, string destFile)
        {
            try
            {
                File.SetAttributes(sourceFile, FileAttributes.Normal);

                string xPath = "configuration/RSPConfiguration/b1ServerConfig/propertyList/property";

                string licenseFilePath = ReadElement(destFile, xPath, "LicenseFilePath");
                // Example: an old file without UseCustomSystemID gives "false", while "true" is
                // kept as read.
                string useCustomSystemID = ReadElement(destFile, xPath, "UseCustomSystemID");
                // An empty UseCustomSystemID is written as "false" rather than left empty.
                string useCustomSystemIDCheck = string.IsNullOrEmpty(useCustomSystemID) ? "false" : useCustomSystemID;
                string systemNumber = ReadElement(destFile, xPath, "SystemNumber");
                string installationNumber = ReadElement(destFile, xPath, "InstallationNumber");
                // HardwareKey is logged with its value by UpdateElement, since its name holds none
                // of the masked words.
                string hardwareKey = ReadElement(destFile, xPath, "HardwareKey");

                LogManager.Logger.Info(destFile + " is intacted.");

                UpdateElement(sourceFile, xPath, "LicenseFilePath", licenseFilePath);
                UpdateElement(sourceFile, xPath, "UseCustomSystemID", useCustomSystemIDCheck);
                UpdateElement(sourceFile, xPath, "SystemNumber", systemNumber);
                UpdateElement(sourceFile, xPath, "InstallationNumber", installationNumber);
                UpdateElement(sourceFile, xPath, "HardwareKey", hardwareKey);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        /// <summary>
        /// Carries the directory, email, SAP and partner channel entries from the old channels file
        /// into the new one, and fills the SAP approval flags from the old approval file when the
        /// channel has none. All reads, including those of the approval file, finish before the
        /// first write. A read failure therefore leaves the new file as shipped, while a failure
        /// among the writes leaves it partly updated.
        /// </summary>
        private void UpgradeServiceChannels(string sourceFile, string destFile)
        {
            try
            {
                File.SetAttributes(sourceFile, FileAttributes.Normal);

                string xPath = "configuration/RSPConfiguration/channelConfig/propertyList/property";

                // Directory channel entries are copied as read, empty values included.
                string directory_enable                                      = ReadElement(destFile, xPath, "Directory.Enabled");
                string directory_outputPath                                  = ReadElement(destFile, xPath, "Directory.OutputPath");
                string directory_maximumSize                                 = ReadElement(destFile, xPath, "Directory.MaximumSize");
                string directory_minimumSize                                 = ReadElement(destFile, xPath, "Directory.MinimumSize");
                string directory_percentToFree                               = ReadElement(destFile, xPath, "Directory.PercentToFree");

                // Email entries. Of these, only SecurityLevel is changed on the way, as shown
                // further down.
                string email_enable                                          = ReadElement(destFile, xPath, "Email.Enabled");
                string email_server                                          = ReadElement(destFile, xPath, "Email.Server");
                string email_securityLevel                                   = ReadElement(destFile, xPath, "Email.SecurityLevel");
                string email_smtpAuthType                                    = ReadElement(destFile, xPath, "Email.SmtpAuthType");
                string email_port                                            = ReadElement(destFile, xPath, "Email.Port");
                string email_userName                                        = ReadElement(destFile, xPath, "Email.UserName");
                string email_password                                        = ReadElement(destFile, xPath, "Email.Password");
                string email_clientId                                        = ReadElement(destFile, xPath, "Email.ClientID");
                string email_clientSecret                                    = ReadElement(destFile, xPath, "Email.ClientSecret");
                string email_agent                                           = ReadElement(destFile, xPath, "Email.Agent");
                string email_recipients                                      = ReadElement(destFile, xPath, "Email.Recipients");
                string email_maxAttachmentSize                               = ReadElement(destFile, xPath, "Email.MaxAttachmentSize");

                string sap_enable                                            = ReadElement(destFile, xPath, "SAP.Enabled");
                string sap_sNumber                                           = ReadElement(destFile, xPath, "SAP.S_Number");
                string sap_password                                          = ReadElement(destFile, xPath, "SAP.Password");
                string sap_authtype                                          = ReadElement(destFile, xPath, "SAP.Authtype");
                // Read here, but written only on some agent versions, as decided near the end.
                string sap_refreshInterval                                   = ReadElement(destFile, xPath, "SAP.RefreshInterval");

                string xPath_approvalConfig                                  = "configuration/RSPConfiguration/approvalConfig/propertyList/property";
                // The approval file is found by replacing the channels file name within destFile's
                // path, so both files must sit in the same folder under their standard names.
                string approvalFilePath                                      = destFile.Replace(channelsFile_service, approvalFile_service);
                // If the old approval file is missing, this Load throws, and the whole step ends
                // in the catch before any write.
                string approvalConfig_originalNewTaskApproval                = ReadElement(approvalFilePath, xPath_approvalConfig, "NewTaskApproval");
                string approvalConfig_originalUpdateTaskApproval             = ReadElement(approvalFilePath, xPath_approvalConfig, "UpdateTaskApproval");
                string approvalConfig_originalOutgoingDataApproval           = ReadElement(approvalFilePath, xPath_approvalConfig, "OutgoingDataApproval");
                string approvalConfig_originalEnablePMR                      = ReadElement(approvalFilePath, xPath_approvalConfig, "EnablePMR");
                string sap_newTaskApproval                                   = ReadElement(destFile, xPath, "SAP.NewTaskApproval");
                string sap_updateTaskApproval                                = ReadElement(destFile, xPath, "SAP.UpdateTaskApproval");
                string sap_outgoingDataApproval                              = ReadElement(destFile, xPath, "SAP.OutgoingDataApproval");
                string sap_enablePMR                                         = ReadElement(destFile, xPath, "SAP.EnablePMR");
                // Each SAP approval flag falls back to the matching global approval setting when
                // the channel file has none, so the setting carries over into the per-channel
                // entries.
                string newSAPEnablePMR = string.IsNullOrEmpty(sap_enablePMR) ? approvalConfig_originalEnablePMR :
                                                                               sap_enablePMR;
                string newSAPNewTaskApproval = string.IsNullOrEmpty(sap_newTaskApproval) ? approvalConfig_originalNewTaskApproval :
                                                                                           sap_newTaskApproval;
                // Example: an empty SAP.UpdateTaskApproval in the channels file and
                // UpdateTaskApproval "True" in the approval file give "True", while a channel
                // value of "False" wins over the global one.
                string newSAPUpdateTaskApproval = string.IsNullOrEmpty(sap_updateTaskApproval) ? approvalConfig_originalUpdateTaskApproval :
                                                                                                 sap_updateTaskApproval;
                string newSAPOutgoingDataApproval = string.IsNullOrEmpty(sap_outgoingDataApproval) ? approvalConfig_originalOutgoingDataApproval :
                                                                                                     sap_outgoingDataApproval;


                // Partner entries need no defaults and are copied as read.
                string partner_enable                                        = ReadElement(destFile, xPath, "Partner.Enabled");
                string partner_WebDavAddress                                 = ReadElement(destFile, xPath, "Partner.WebDavAddress");
                string partner_UserName                                      = ReadElement(destFile, xPath, "Partner.UserName");
                string partner_Password                                      = ReadElement(destFile, xPath, "Partner.Password");
                string partner_isCertificateAuth                             = ReadElement(destFile, xPath, "Partner.IsCertificateAuth");
                string partner_CertificateSerialNumber                       = ReadElement(destFile, xPath, "Partner.CertificateSerialNumber");
                string partner_newTaskApproval                               = ReadElement(destFile, xPath, "Partner.NewTaskApproval");
                string partner_updateTaskApproval                            = ReadElement(destFile, xPath, "Partner.UpdateTaskApproval");
                string partner_outgoingDataApproval                          = ReadElement(destFile, xPath, "Partner.OutgoingDataApproval");

                LogManager.Logger.Info(destFile + " is inteacted.");

                // From here on, each UpdateElement call loads and saves the new file again, once
                // per entry.
                UpdateElement(sourceFile, xPath, "Directory.Enabled", directory_enable);
                UpdateElement(sourceFile, xPath, "Directory.OutputPath", directory_outputPath);
                UpdateElement(sourceFile, xPath, "Directory.MaximumSize", directory_maximumSize);
                UpdateElement(sourceFile, xPath, "Directory.MinimumSize", directory_minimumSize);
                UpdateElement(sourceFile, xPath, "Directory.PercentToFree", directory_percentToFree);

                UpdateElement(sourceFile, xPath, "Email.Enabled", email_enable);
                UpdateElement(sourceFile, xPath, "Email.Server", email_server);
                // A StartTls level is written as "SSL", matched case-insensitively, and an empty
                // level becomes "None". ToLower throws on null, but ReadElement never returns
                // null.
                if (email_securityLevel.ToLower() == "StartTls".ToLower())
                {
                    // Example: "STARTTLS" or "StartTls" becomes "SSL", while "TLS" and "None" pass
                    // through unchanged.
                    email_securityLevel = "SSL";
                }
                UpdateElement(sourceFile, xPath, "Email.SecurityLevel",
                     string.IsNullOrEmpty(email_securityLevel) ? "None" : email_securityLevel);
                UpdateElement(sourceFile, xPath, "Email.SmtpAuthType", email_smtpAuthType);
                UpdateElement(sourceFile, xPath, "Email.Port", email_port);
                UpdateElement(sourceFile, xPath, "Email.UserName", email_userName);
                UpdateElement(sourceFile, xPath, "Email.Password", email_password);
                UpdateElement(sourceFile, xPath, "Email.ClientID", email_clientId);
                UpdateElement(sourceFile, xPath, "Email.ClientSecret", email_clientSecret);
                UpdateElement(sourceFile, xPath, "Email.Agent", email_agent);
                UpdateElement(sourceFile, xPath, "Email.Recipients", email_recipients);
                UpdateElement(sourceFile, xPath, "Email.MaxAttachmentSize", email_maxAttachmentSize);


                UpdateElement(sourceFile, xPath, "SAP.Enabled", sap_enable);
                // An empty SAP auth type defaults to "Password".
                UpdateElement(sourceFile, xPath, "SAP.Authtype", string.IsNullOrEmpty(sap_authtype) ? "Password" : sap_authtype);
                UpdateElement(sourceFile, xPath, "SAP.S_Number", sap_sNumber);
                UpdateElement(sourceFile, xPath, "SAP.Password", sap_password);
                // The four SAP approval entries take the values resolved above from the channel
                // file or the approval file.
                UpdateElement(sourceFile, xPath, "SAP.NewTaskApproval", newSAPNewTaskApproval);
                UpdateElement(sourceFile, xPath, "SAP.UpdateTaskApproval", newSAPUpdateTaskApproval);
                UpdateElement(sourceFile, xPath, "SAP.OutgoingDataApproval", newSAPOutgoingDataApproval);
                UpdateElement(sourceFile, xPath, "SAP.EnablePMR", newSAPEnablePMR);

                UpdateElement(sourceFile, xPath, "Partner.Enabled", partner_enable);
                UpdateElement(sourceFile, xPath, "Partner.WebDavAddress", partner_WebDavAddress);
                UpdateElement(sourceFile, xPath, "Partner.UserName", partner_UserName);
                UpdateElement(sourceFile, xPath, "Partner.Password", partner_Password);
                UpdateElement(sourceFile, xPath, "Partner.IsCertificateAuth", partner_isCertificateAuth);
                UpdateElement(sourceFile, xPath, "Partner.CertificateSerialNumber", partner_CertificateSerialNumber);
                UpdateElement(sourceFile, xPath, "Partner.NewTaskApproval", partner_newTaskApproval);
                UpdateElement(sourceFile, xPath, "Partner.UpdateTaskApproval", partner_updateTaskApproval);
                UpdateElement(sourceFile, xPath, "Partner.OutgoingDataApproval", partner_outgoingDataApproval);
                
                // The version comes from Utility.Version, and here it decides only whether
                // SAP.RefreshInterval is copied.
                RSPVersion rspVersion           = new RSPVersion(Utility.Version);
                // True only when this agent is exactly version 3.1.0.0. In that case the old
                // refresh interval is not copied and the new file keeps its own value.
                bool its31AgentAndLater         = rspVersion.Major == 3 && rspVersion.Minor == 1 && rspVersion.PatchLevel == 0 && rspVersion.ServicePack == 0;
                // The interval in original file is in seconds format.
                if (!its31AgentAndLater) UpdateElement(sourceFile, xPath, "SAP.RefreshInterval", sap_refreshInterval);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        /// <summary>
        /// Copies eight database connection entries as read, without the user ID encryption or the
        /// credential lookup that UpgradeServiceCommon performs, so an empty old Password is
        /// written as empty.
        /// </summary>
        private void UpgradeServiceCommonFrom21SP00(string sourceFile, string destFile)
        {
            try
            {
                File.SetAttributes(sourceFile, FileAttributes.Normal);

                string xPath       = "configuration/RSPConfiguration/dbConnection/propertyList/property";

                string dbType      = ReadElement(destFile, xPath, "DbType");
                string providerType= ReadElement(destFile, xPath, "ProviderType");
                string commandTimeout = ReadElement(destFile, xPath, "CommandTimeout");
                string server      = ReadElement(destFile, xPath, "Server");
                string database    = ReadElement(destFile, xPath, "Database");
                string userID      = ReadElement(destFile, xPath, "User ID");
                string password    = ReadElement(destFile, xPath, "Password");
                string others      = ReadElement(destFile, xPath, "Others");

                LogManager.Logger.Info(destFile + " is intacted.");

                UpdateElement(sourceFile, xPath, "DbType", dbType);
                UpdateElement(sourceFile, xPath, "ProviderType", providerType);
                UpdateElement(sourceFile, xPath, "CommandTimeout", commandTimeout);
                UpdateElement(sourceFile, xPath, "Server", server);
                UpdateElement(sourceFile, xPath, "Database", database);
                UpdateElement(sourceFile, xPath, "User ID", userID);
                UpdateElement(sourceFile, xPath, "Password", password);
                UpdateElement(sourceFile, xPath, "Others", others);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        /// <summary>
        /// Unlike the sibling methods, the first parameter here is the file being written and the
        /// second is the file being read. Callers must pass the new file first.
        /// </summary>
        private void UpgradeServiceCommon(string upgradeFile, string originalFile)
        {
            try
            {
                string xPath = "configuration/RSPConfiguration/dbConnection/propertyList/property";

                // All twelve entries are read, and the user ID and password resolved, before the
                // first write.
                string originalDbType          = ReadElement(originalFile, xPath, "DbType");
                string originalProviderType    = ReadElement(originalFile, xPath, "ProviderType");
                string originalCommandTimeout  = ReadElement(originalFile, xPath, "CommandTimeout");
                string originalServer          = ReadElement(originalFile, xPath, "Server");
                string originalDatabase        = ReadElement(originalFile, xPath, "Database");
                string originalUseTrustedConn  = ReadElement(originalFile, xPath, "UseTrustedConnection");
                string originalUserID          = ReadElement(originalFile, xPath, "User ID");
                // Same rule as in the studio copy: a user ID that cannot be decrypted is encrypted
                // before being written.
                if (string.IsNullOrEmpty(Cryptographer.ProtectedDataCryptographer.Decrypt(originalUserID)))
                {
                    originalUserID = Cryptographer.ProtectedDataCryptographer.Encrypt(originalUserID);
                }
                string originalPassword        = ReadElement(originalFile, xPath, "Password");
                if (string.IsNullOrEmpty(originalPassword))
                {
                    // Any DbType other than exactly "MSSQL", including an empty one, looks up the
                    // HANA credential.
                    DbServerType dbServerType = originalDbType == "MSSQL" ? DbServerType.MSSQL : 
                                                                            DbServerType.HANA;
                    // Example: a DbType of "HANA", "" or "mssql" selects HANA, because the
                    // comparison is exact. If this lookup also yields an empty value, the Password
                    // write below is skipped.
                    originalPassword          = WindowsCredentialProvider.RetrievePassword(dbServerType);
                }
                // Instance and Tenant are copied even when empty, unlike Password.
                string originalInstance        = ReadElement(originalFile, xPath, "Instance");
                string originalTenant          = ReadElement(originalFile, xPath, "Tenant");
                string originalOthers          = ReadElement(originalFile, xPath, "Others");
                // Despite the variable name, this holds the SslHostName entry and is written back
                // to SslHostName.
                string originalCertValidation  = ReadElement(originalFile, xPath, "SslHostName");

                LogManager.Logger.Info(originalFile + " is intacted.");

                // The attributes are cleared only after all reads succeed, so a broken original
                // file leaves the new file untouched.
                File.SetAttributes(upgradeFile, FileAttributes.Normal);

                UpdateElement(upgradeFile, xPath, "DbType", originalDbType);
                UpdateElement(upgradeFile, xPath, "ProviderType", originalProviderType);
                UpdateElement(upgradeFile, xPath, "CommandTimeout", originalCommandTimeout);
                UpdateElement(upgradeFile, xPath, "Server", originalServer);
                UpdateElement(upgradeFile, xPath, "Database", originalDatabase);
                UpdateElement(upgradeFile, xPath, "UseTrustedConnection", originalUseTrustedConn);
                // The user ID written is the encrypted form whenever the old value did not
                // decrypt.
                UpdateElement(upgradeFile, xPath, "User ID", originalUserID);
                if (!string.IsNullOrEmpty(originalPassword))
                {
                    UpdateElement(upgradeFile, xPath, "Password", originalPassword);
                }
                UpdateElement(upgradeFile, xPath, "Instance", originalInstance);
                UpdateElement(upgradeFile, xPath, "Tenant", originalTenant);
                UpdateElement(upgradeFile, xPath, "Others", originalOthers);
                UpdateElement(upgradeFile, xPath, "SslHostName", originalCertValidation);

                LogManager.Logger.Info(upgradeFile + " is updated by " + originalFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, originalFile);
            }
        }

        /// <summary>
        /// Copies the general service settings. All reads come before the writes; four entries
        /// missing from older files get defaults, and the rest are written as read.
        /// </summary>
        private void UpgradeServiceGeneral(string sourceFile, string destFile)
        {
            try
            {
                File.SetAttributes(sourceFile, FileAttributes.Normal);

                string xPath = "configuration/RSPConfiguration/generalConfig/propertyList/property";

                string language = ReadElement(destFile, xPath, "Language");
                string sharedFolder = ReadElement(destFile, xPath, "SharedFolder");
                string proxyEnable = ReadElement(destFile, xPath, "Proxy.Enabled");
                string proxyHost = ReadElement(destFile, xPath, "Proxy.Host");
                string proxyPort = ReadElement(destFile, xPath, "Proxy.Port");
                string proxyUser = ReadElement(destFile, xPath, "Proxy.User");
                // Proxy.Password is masked in the log, while Proxy.User is logged with its value.
                string proxyPassword = ReadElement(destFile, xPath, "Proxy.Password");

                string notifyEnable = ReadElement(destFile, xPath, "Notification.Enabled");
                // Notification.Recipients is masked in the log through the recipients rule.
                string notifyRecipients = ReadElement(destFile, xPath, "Notification.Recipients");
                string rejectedMaxSize = ReadElement(destFile, xPath, "RejectedResultMaxSize");
                string fullBackupInterval = ReadElement(destFile, xPath, "FullBackupInterval");
                string sumLogfileLimitedMaxSize = ReadElement(destFile, xPath, "SumLogfileLimitedMaxSize");
                string showInitWizard = ReadElement(destFile, xPath, "ShowInitializeWizard");
                string initialized = ReadElement(destFile, xPath, "Initialized");
                string sslEnabled = ReadElement(destFile, xPath, "SSLEnabled");
                string certNum = ReadElement(destFile, xPath, "CertSerialNumber");
                string certValid = ReadElement(destFile, xPath, "CertificateValidationEnabled");


                LogManager.Logger.Info(destFile + " is intacted.");

                UpdateElement(sourceFile, xPath, "Language", language);
                UpdateElement(sourceFile, xPath, "SharedFolder", sharedFolder);
                UpdateElement(sourceFile, xPath, "Proxy.Enabled", proxyEnable);
                UpdateElement(sourceFile, xPath, "Proxy.Host", proxyHost);
                UpdateElement(sourceFile, xPath, "Proxy.Port", proxyPort);
                UpdateElement(sourceFile, xPath, "Proxy.User", proxyUser);
                UpdateElement(sourceFile, xPath, "Proxy.Password", proxyPassword);
                UpdateElement(sourceFile, xPath, "Notification.Enabled", notifyEnable);
                UpdateElement(sourceFile, xPath, "Notification.Recipients", notifyRecipients);
                UpdateElement(sourceFile, xPath, "RejectedResultMaxSize", rejectedMaxSize);
                UpdateElement(sourceFile, xPath, "FullBackupInterval", fullBackupInterval);
                UpdateElement(sourceFile, xPath, "SumLogfileLimitedMaxSize", sumLogfileLimitedMaxSize);
                // Entries missing from older files get defaults: the wizard is shown and the agent
                // counts as initialized ("True"), while SSL and certificate validation are off
                // ("False").
                UpdateElement(sourceFile, xPath, "ShowInitializeWizard",
                     string.IsNullOrEmpty(showInitWizard) ? "True" : showInitWizard);
                // Example: an old file without Initialized gets "True", and one holding "False"
                // keeps "False".
                UpdateElement(sourceFile, xPath, "Initialized", string.IsNullOrEmpty(initialized) ? "True" : initialized);
                UpdateElement(sourceFile, xPath, "SSLEnabled", string.IsNullOrEmpty(sslEnabled) ? "False" : sslEnabled);
                // CertSerialNumber gets no default, so a missing entry is written as empty.
                UpdateElement(sourceFile, xPath, "CertSerialNumber", certNum);
                UpdateElement(sourceFile, xPath, "CertificateValidationEnabled",
                     string.IsNullOrEmpty(certValid) ? "False" : certValid);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        /// <summary>
        /// Public and empty: neither file is touched.
        /// </summary>
        public void UpgradeServiceRatingRule(string sourceFile, string destFile)
        {
        }

        /// <summary>
        /// Carries the last logon and upload status record over, reading all six entries before
        /// writing.
        /// </summary>
        private void UpgradeServiceRecord(string sourceFile, string destFile)
        {
            try
            {
                File.SetAttributes(sourceFile, FileAttributes.Normal);

                string xPath = "configuration/RSPConfiguration/lastRecord/propertyList/property";

                string currentLogonUserName   = ReadElement(destFile, xPath, "CurrentLogonUserName");
                string currentLogonTime       = ReadElement(destFile, xPath, "CurrentLogonTime");
                string lastLogonUserName      = ReadElement(destFile, xPath, "LastLogonUserName");
                string lastLogonTime          = ReadElement(destFile, xPath, "LastLogonTime");
                string uploadResultStatus     = ReadElement(destFile, xPath, "UploadResultStatus");
                string lastUploadResultTime   = ReadElement(destFile, xPath, "LastUploadResultTime");

                LogManager.Logger.Info(destFile + " is intacted.");
                
                UpdateElement(sourceFile, xPath, "CurrentLogonUserName", currentLogonUserName);
                UpdateElement(sourceFile, xPath, "CurrentLogonTime", currentLogonTime);
                UpdateElement(sourceFile, xPath, "LastLogonUserName", lastLogonUserName);
                UpdateElement(sourceFile, xPath, "LastLogonTime", lastLogonTime);
                UpdateElement(sourceFile, xPath, "UploadResultStatus", uploadResultStatus);
                UpdateElement(sourceFile, xPath, "LastUploadResultTime", lastUploadResultTime);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        private void UpgradeServiceRemoting(string sourceFile, string destFile)
        {
            try
            {
                File.SetAttributes(sourceFile, FileAttributes.Normal);
                string xPath = "configuration/system.runtime.remoting/application/channels/channel";

                // Only the port of the channel whose ref is "tcp" is carried over into the new
                // remoting file.
                string url = ReadElementByField(destFile, xPath, "ref", "tcp", "port");

                LogManager.Logger.Info(destFile + " is intacted.");

                // If the new file has no tcp channel, the port is dropped without error; an old
                // file without a tcp channel writes an empty port into the new tcp channel.
                UpdateElementByField(sourceFile, xPath, "ref", "tcp", "port",
                    url);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                // As in the other upgrade steps, failures are logged and do not stop the remaining
                // files.
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile, ex);
            }
        }

        /// <summary>
        /// Runs only when the old download file has no DownloadEnable entry, which means it
        /// predates that setting. Otherwise it does nothing.
        /// </summary>
        private void UpgradeDownloadUser(string downloadFile_source, string downloadFile_dest, string sapChannelFile)
        {
            try
            {
                // downloadFile_source is the new file that gets written, while downloadFile_dest
                // and sapChannelFile are only read.
                File.SetAttributes(downloadFile_source, FileAttributes.Normal);
                string xPath_sap = "configuration/RSPConfiguration/channelConfig/propertyList/property";
                string xPath_download = "configuration/RSPConfiguration/downloadConfig/propertyList/property";

                bool elementExist;

                // Only the existence flag matters here; the value is dropped.
                ReadElement(downloadFile_dest, xPath_download, "DownloadEnable", out elementExist);
                if (!elementExist)
                {
                    // Both flags start false, so a disabled or unparsable SAP channel ends with
                    // DownloadEnable written as "False".
                    bool sapChannelEnable = false;
                    bool downloadEnable = false;

                
                    string sap_enable = ReadElement(sapChannelFile, xPath_sap, "SAP.Enabled", out elementExist);
                    // TryParse leaves the value false on an empty or unparsable value, so a
                    // missing SAP.Enabled counts as disabled.
                    bool.TryParse(sap_enable, out sapChannelEnable);
                    if (sapChannelEnable)
                    {
                        // Reuses sap_enable and sapChannelEnable to hold the download
                        // authentication switch from the old download file.
                        sap_enable = ReadElement(downloadFile_dest, xPath_download, "DownloadAuthEnable", out elementExist);
                        sapChannelEnable = false;
                        bool.TryParse(sap_enable, out sapChannelEnable);
                        // When the SAP channel is on but download authentication is off, the SAP
                        // login is reused as the download login. Download becomes enabled only
                        // when an S-number exists.
                        if (!sapChannelEnable)
                        {
                            string loginNameSap = ReadElement(sapChannelFile, xPath_sap, "SAP.S_Number");
                            string passwordSap = ReadElement(sapChannelFile, xPath_sap, "SAP.Password");

                            // Example: SAP.Enabled "true", DownloadAuthEnable absent and
                            // SAP.S_Number S000123 give DownloadUser S000123, the SAP password and
                            // DownloadEnable "True"; an empty S-number gives "False" and writes no
                            // user.
                            downloadEnable = !string.IsNullOrEmpty(loginNameSap) ;
                            if (downloadEnable)
                            {
                                UpdateElement(downloadFile_source, xPath_download, "DownloadUser", loginNameSap);
                                // The SAP password is copied as stored in the channels file, with
                                // no decryption or re-encryption.
                                UpdateElement(downloadFile_source, xPath_download, "DownloadPassword", passwordSap);
                            }
                        }
                        else
                        {
                            // When download authentication is already on, download is enabled only
                            // when a download user is set.
                            string loginName = ReadElement(downloadFile_dest, xPath_download, "DownloadUser");
                            downloadEnable = !string.IsNullOrEmpty(loginName);
                        }
                    }
                    // force is true so the entry is appended when the new file lacks it. The value
                    // is written as "True" or "False".
                    UpdateElement(downloadFile_source, xPath_download, "DownloadEnable", downloadEnable.ToString(), true);
                    LogManager.Logger.Info(downloadFile_source + " is updated by " + sapChannelFile);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, leaving DownloadEnable as the new file had
                // it.
                LogManager.Logger.Info("Upgrade SW download user failed: ", ex);
            }
        }

        /// <summary>
        /// Copies three groups from the old users file: the administrator account, the logon policy
        /// and the domain service account. Reads and writes are interleaved by group, so a failure
        /// in a later group leaves the earlier groups already written.
        /// </summary>
        private void UpgradeServiceUsers(string sourceFile, string destFile)
        {
            try
            {
                File.SetAttributes(sourceFile, FileAttributes.Normal);

                string xPath = "configuration/RSPConfiguration/userList/propertyGroupList/propertyGroup/add";

                string name = ReadElement(destFile, xPath, "Name");
                string password = ReadElement(destFile, xPath, "Password");
                string email = ReadElement(destFile, xPath, "Email");

                LogManager.Logger.Info(destFile + " is intacted.");

                // Name is copied as read, with no "admin" fallback, unlike the 2.3 PL05 variant.
                UpdateElement(sourceFile, xPath, "Name", name);
                UpdateElement(sourceFile, xPath, "Password", password);
                UpdateElement(sourceFile, xPath, "Email", email);

                LogManager.Logger.Info("Upgrade the logon configuration...");
                
                // Reuses xPath for the logon policy group in the same file.
                xPath = "configuration/RSPConfiguration/logonConfig/propertyList/property";

                // The eight policy values are copied as read, empty ones included.
                string failedLogonCount = ReadElement(destFile, xPath, "FailedLogonCount");
                string logonHistoryCount = ReadElement(destFile, xPath, "LogonHistoryCount");
                string historicalPasswordsCount = ReadElement(destFile, xPath, "HistoricalPasswordsCount");
                string passwordExpiryDays = ReadElement(destFile, xPath, "PasswordExpiryDays");
                string initialPasswordExpiry = ReadElement(destFile, xPath, "InitialPasswordExpiry");
                string logRetentionPeriodCount = ReadElement(destFile, xPath, "LogRetentionPeriodCount");
                string lockPermanently = ReadElement(destFile, xPath, "LockPermanently");
                string autoUnlockTime = ReadElement(destFile, xPath, "AutoUnlockTime");

                UpdateElement(sourceFile, xPath, "FailedLogonCount", failedLogonCount);
                UpdateElement(sourceFile, xPath, "LogonHistoryCount", logonHistoryCount);
                UpdateElement(sourceFile, xPath, "HistoricalPasswordsCount", historicalPasswordsCount);
                UpdateElement(sourceFile, xPath, "PasswordExpiryDays", passwordExpiryDays);
                UpdateElement(sourceFile, xPath, "InitialPasswordExpiry", initialPasswordExpiry);
                UpdateElement(sourceFile, xPath, "LogRetentionPeriodCount", logRetentionPeriodCount);
                UpdateElement(sourceFile, xPath, "LockPermanently", lockPermanently);
                UpdateElement(sourceFile, xPath, "AutoUnlockTime", autoUnlockTime);

                LogManager.Logger.Info("Upgrade the logon configuration successful.");

                LogManager.Logger.Info("Upgrade the administrator account...");

                xPath = "configuration/RSPConfiguration/domainUser/propertyList/property";

                string domainUser = ReadElement(destFile, xPath, "DomainUser");
                string domainPassword = ReadElement(destFile, xPath, "DomainPassword");
                // The same plain-text rule applies: a DomainUser that cannot be decrypted is
                // encrypted before being written. DomainPassword is copied unchanged.
                if (string.IsNullOrEmpty(Cryptographer.ProtectedDataCryptographer.Decrypt(domainUser)))
                    domainUser = Cryptographer.ProtectedDataCryptographer.Encrypt(domainUser);

                UpdateElement(sourceFile, xPath, "DomainUser", domainUser);
                UpdateElement(sourceFile, xPath, "DomainPassword", domainPassword);

                LogManager.Logger.Info("Upgrade the administrator account successful.");


                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        /// <summary>
        /// Copies the upload settings when an old upload file exists, keeping the new file's value
        /// for any entry that is empty or missing in the old one. With no old file, it only sets a
        /// default upload folder.
        /// </summary>
        private void UpgradeServiceUpload(string sourceFile, string destFile)
        {
            try
            {
                string xPath          = "configuration/RSPConfiguration/uploadConfig/propertyList/property";

                // With no old upload file, the upload path is set to the "File" folder two levels
                // above that file's location. Example: C:\Agent\config\x.config gives
                // C:\Agent\File.
                if (!File.Exists(destFile))
                {
                    string workRootFolder     = Path.GetDirectoryName(Path.GetDirectoryName(destFile));
                    string uploadFolder       = Path.Combine(workRootFolder, "File");
                    // Only UploadPath is written on this path; every other entry keeps its shipped
                    // value.
                    UpdateElement(sourceFile, xPath, "UploadPath", uploadFolder);
                    return;
                }

                File.SetAttributes(sourceFile, FileAttributes.Normal);

                string uploadPath                  = ReadElement(destFile, xPath, "UploadPath");
                string chunkSize                   = ReadElement(destFile, xPath, "ChunkSize");

                string uploadTimeLimitEnable       = ReadElement(destFile, xPath, "UploadTimeLimitEnable");
                string uploadStartTime             = ReadElement(destFile, xPath, "UploadStartTime");
                string uploadEndTime               = ReadElement(destFile, xPath, "UploadEndTime");

                string uploadSpeedLimitEnable      = ReadElement(destFile, xPath, "UploadSpeedLimitEnable");
                string uploadSpeedLimit            = ReadElement(destFile, xPath, "UploadSpeedLimit");

                string networkFolderEnable         = ReadElement(destFile, xPath, "NetworkFolderEnable");
                string uploadNetworkFolder         = ReadElement(destFile, xPath, "UploadNetWorkFolder");
                string networkFolderUserName       = ReadElement(destFile, xPath, "NetworkFolderUserName");
                string networkFolderPassword       = ReadElement(destFile, xPath, "NetworkFolderPassword");

                string compressionEnable           = ReadElement(destFile, xPath, "CompressionEnable");

                LogManager.Logger.Info(destFile + " is intacted.");

                // Each value is copied only when non-empty, so new defaults survive for entries
                // the old file lacked.
                if (!string.IsNullOrEmpty(uploadPath))              UpdateElement(sourceFile, xPath, "UploadPath", uploadPath);
                if (!string.IsNullOrEmpty(chunkSize))               UpdateElement(sourceFile, xPath, "ChunkSize", chunkSize);

                if (!string.IsNullOrEmpty(uploadTimeLimitEnable))   UpdateElement(sourceFile, xPath, "UploadTimeLimitEnable", uploadTimeLimitEnable);
                if (!string.IsNullOrEmpty(uploadStartTime))         UpdateElement(sourceFile, xPath, "UploadStartTime", uploadStartTime);
                if (!string.IsNullOrEmpty(uploadEndTime))           UpdateElement(sourceFile, xPath, "UploadEndTime", uploadEndTime);

                if (!string.IsNullOrEmpty(uploadSpeedLimitEnable))  UpdateElement(sourceFile, xPath, "UploadSpeedLimitEnable", uploadSpeedLimitEnable);
                if (!string.IsNullOrEmpty(uploadSpeedLimit))        UpdateElement(sourceFile, xPath, "UploadSpeedLimit", uploadSpeedLimit);

                if (!string.IsNullOrEmpty(networkFolderEnable))     UpdateElement(sourceFile, xPath, "NetworkFolderEnable", networkFolderEnable);
                // The entry name UploadNetWorkFolder must match with its exact capitalisation,
                // because names are compared case-sensitively.
                if (!string.IsNullOrEmpty(uploadNetworkFolder))     UpdateElement(sourceFile, xPath, "UploadNetWorkFolder", uploadNetworkFolder);
                if (!string.IsNullOrEmpty(networkFolderUserName))   UpdateElement(sourceFile, xPath, "NetworkFolderUserName", networkFolderUserName);
                if (!string.IsNullOrEmpty(networkFolderPassword))   UpdateElement(sourceFile, xPath, "NetworkFolderPassword", networkFolderPassword);

                if (!string.IsNullOrEmpty(compressionEnable))       UpdateElement(sourceFile, xPath, "CompressionEnable", compressionEnable);
                

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }

        /// <summary>
        /// Same pattern as the upload step, for the download settings, with two differences: an old
        /// B1Action of DoNothing is rewritten, and DownloadEnable is forced into the new file.
        /// </summary>
        private void UpgradeServiceDownload(string sourceFile, string destFile)
        {
            try
            {
                string xPath = "configuration/RSPConfiguration/downloadConfig/propertyList/property";

                if (!File.Exists(destFile))
                {
                    // With no old download file, the download path is set to the "Download" folder
                    // two levels above it. Example: C:\Agent\config\x.config gives
                    // C:\Agent\Download.
                    string workRootFolder     = Path.GetDirectoryName(Path.GetDirectoryName(destFile));
                    string downloadFolder     = Path.Combine(workRootFolder, "Download");
                    UpdateElement(sourceFile, xPath, "DownloadPath", downloadFolder);
                    return;
                }

                File.SetAttributes(sourceFile, FileAttributes.Normal);

                string downloadPath                    = ReadElement(destFile, xPath, "DownloadPath");
                string rspAction                       = ReadElement(destFile, xPath, "RSPAction");
                // B1Action is stored as the integer of a DownloadAction value, so it is compared
                // against that integer's text.
                string b1Action                        = ReadElement(destFile, xPath, "B1Action");

                string downloadAuthEnable              = ReadElement(destFile, xPath, "DownloadAuthEnable");
                string downloadUser                    = ReadElement(destFile, xPath, "DownloadUser");
                string downloadPassword                = ReadElement(destFile, xPath, "DownloadPassword");

                string downloadTimeLimitEnable         = ReadElement(destFile, xPath, "DownloadTimeLimitEnable");
                string downloadStartTime               = ReadElement(destFile, xPath, "DownloadStartTime");
                string downloadEndTime                 = ReadElement(destFile, xPath, "DownloadEndTime");

                string downloadSpeedLimitEnable        = ReadElement(destFile, xPath, "DownloadSpeedLimitEnable");
                string downloadSpeedLimit              = ReadElement(destFile, xPath, "DownloadSpeedLimit");

                // Read last; when present, it is written with force at the end.
                string downloadEnable                  = ReadElement(destFile, xPath, "DownloadEnable");

                LogManager.Logger.Info(destFile + " is intacted.");

                if (!string.IsNullOrEmpty(downloadPath))                 UpdateElement(sourceFile, xPath, "DownloadPath", downloadPath);
                if (!string.IsNullOrEmpty(rspAction))                    UpdateElement(sourceFile, xPath, "RSPAction", rspAction);
                if (!string.IsNullOrEmpty(b1Action))
                {
                    // A "no action" value from the old file is replaced by the archived-folder
                    // action, so the upgraded file never keeps NoAction.
                    if (b1Action == ((int)DownloadAction.DoNothing).ToString())                                                                               // when no action, the default action will be b1 archived folder.
                        b1Action = ((int)DownloadAction.SendNotification).ToString();
                    // Any other B1Action text, including text that is not a number, is written
                    // unchanged.
                    UpdateElement(sourceFile, xPath, "B1Action", b1Action);
                }

                if (!string.IsNullOrEmpty(downloadAuthEnable))           UpdateElement(sourceFile, xPath, "DownloadAuthEnable", downloadAuthEnable);
                if (!string.IsNullOrEmpty(downloadUser))                 UpdateElement(sourceFile, xPath, "DownloadUser", downloadUser);
                if (!string.IsNullOrEmpty(downloadPassword))             UpdateElement(sourceFile, xPath, "DownloadPassword", downloadPassword);

                if (!string.IsNullOrEmpty(downloadTimeLimitEnable))      UpdateElement(sourceFile, xPath, "DownloadTimeLimitEnable", downloadTimeLimitEnable);
                if (!string.IsNullOrEmpty(downloadStartTime))            UpdateElement(sourceFile, xPath, "DownloadStartTime", downloadStartTime);
                if (!string.IsNullOrEmpty(downloadEndTime))              UpdateElement(sourceFile, xPath, "DownloadEndTime", downloadEndTime);

                if (!string.IsNullOrEmpty(downloadSpeedLimitEnable))     UpdateElement(sourceFile, xPath, "DownloadSpeedLimitEnable", downloadSpeedLimitEnable);
                if (!string.IsNullOrEmpty(downloadSpeedLimit))           UpdateElement(sourceFile, xPath, "DownloadSpeedLimit", downloadSpeedLimit);

                // force is true so DownloadEnable is appended when the new file has no such entry.
                if (!string.IsNullOrEmpty(downloadEnable))               UpdateElement(sourceFile, xPath, "DownloadEnable", downloadEnable, true);

                LogManager.Logger.Info(sourceFile + " is updated by " + destFile);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("{0} is corrupted: ", ex, destFile);
            }
        }
    }
}
