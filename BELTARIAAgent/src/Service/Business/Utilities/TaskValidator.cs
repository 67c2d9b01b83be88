/*
 * Checks and rewrites task XML documents. A checksum is a hash of either the document's root
 * element text or a digest built from a TaskEntity, and it is compared by exact string equality;
 * in XML it is kept in a top-level "checksum" processing instruction. Content-upload tasks are
 * encrypted and decrypted by swapping the Task element under /Definition/Tasks with base64
 * ciphertext plus iv and salt attributes, and the checksum instruction is then rewritten so the
 * changed document still verifies. ValidateTask runs the schema, checksum and RSP-version checks
 * in that order and records a failed Retrieve activity at the first failure.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    public class TaskValidator
    {
        /// <summary>
        /// Holds the instance returned by Current; it stays null until Current is first read.
        /// </summary>
        private static TaskValidator instance = null;

        /// <summary>
        /// Protected, so outside code goes through Current while subclasses can still construct an
        /// instance.
        /// </summary>
        protected TaskValidator()
        {
        }

        /// <summary>
        /// Created on first read; after that, the same instance is returned each time.
        /// </summary>
        public static TaskValidator Current
        {
            get
            {
                if (instance == null)
                    instance = new TaskValidator();
                return instance;
            }
        }

        /// <summary>
        /// Generate checksum from task document
        /// </summary>
        /// <param name="taskDocument">task XML document</param>
        /// <returns>checksum</returns>
        public string GenerateChecksum(string taskDocument)
        {
            // The whole document is written at Debug level, so turning on debug logging puts every
            // hashed task body into the log.
            LogManager.Logger.Debug("CHECKSUM: Generating checksum from XML, digest:\r\n{0}\r\nEnd digest", taskDocument);
            // The hash is taken over the exact string, so any change in whitespace or
            // serialization yields a different checksum.
            string checksum = HashCryptographer.Encrypt(taskDocument);
            LogManager.Logger.Debug("CHECKSUM: Checksum generated: {0}", checksum);
            return checksum;
        }

        /// <summary>
        /// Verify Checksum of xml document
        /// </summary>
        /// <param name="doc">xml document</param>
        /// <returns>pass/fail</returns>
        public bool VerifyChecksum(XmlDocument doc)
        {
            // Only the root element is hashed; the checksum instruction sits outside the root, so
            // it is not part of the text it protects.
            string digest = doc.DocumentElement.OuterXml;

            // The XPath matches a processing instruction with target checksum directly under the
            // document node, not one nested inside an element.
            XmlProcessingInstruction instruction = doc.SelectSingleNode("/processing-instruction(\"checksum\")") as XmlProcessingInstruction;
            if (instruction == null)
            {
                LogManager.Logger.Error("Checksum is missing, importing failed");
                return false;
            }

            // A processing instruction's Value is its data text, which here is the stored
            // checksum.
            var checksum = instruction.Value;
            if (!VerifyChecksum(digest, checksum))
            {
                LogManager.Logger.Error("Failed to verify task XML, make sure the task is kept intact");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Verify checksum of task document and checksum
        /// </summary>
        /// <param name="taskDocument">document content</param>
        /// <param name="checksum">stored checksum</param>
        /// <returns>pass/fail</returns>
        public bool VerifyChecksum(string taskDocument, string checksum)
        {
            // Case-sensitive equality; an equivalent document serialized differently gives a
            // different hash and fails.
            return checksum == GenerateChecksum(taskDocument);
        }

        /// <summary>
        /// Generate offline task checksum. The reason why we introduce TaskEntity here is that
        /// we don't want to reimport the task from XML when processing the task.
        /// </summary>
        /// <param name="task">task entity</param>
        /// <returns>checksum</returns>
        public string GenerateChecksum(TaskEntity task)
        {
            StringBuilder digest = new StringBuilder();

            // Sorting task.Steps in place makes the digest independent of step order, but it also
            // leaves the caller's list reordered. The comparison is case-sensitive under en-US
            // rules, so steps named "b", "A", "a" end up as "a", "A", "b".
            task.Steps.Sort(
                (StepEntity step1, StepEntity step2) => { return string.Compare(step1.Name, step2.Name, false, new CultureInfo("en-US")); }
                );

            // Every value goes on its own line through AppendLine. A task with one step yields
            // eight lines: Name, Guid, Category, then the step's Name, Type, TechType and Content,
            // then Workflow.
            digest.AppendLine(task.Name)
                .AppendLine(task.Guid)
                .AppendLine(task.Category.ToString());

            foreach (StepEntity step in task.Steps)
            {
                digest.AppendLine(step.Name)
                    .AppendLine(step.Type.ToString())
                    .AppendLine(step.TechType.ToString())
                    .AppendLine(step.Content);
            }

            // Workflow comes after all steps, so it is the last line of the digest.
            digest.AppendLine(task.Workflow);

            LogManager.Logger.Debug("CHECKSUM: Generating database level checksum for task {0}({1}, Digest from:\r\n{2}\r\nEnd Digest", task.Name, task.Guid, digest);
            string checksum = HashCryptographer.Encrypt(digest.ToString());
            LogManager.Logger.Debug("CHECKSUM: Checksum generated: {0}", checksum);
            return checksum;
        }

        /// <summary>
        /// Decrypts and return the task xml
        /// </summary>
        /// <param name="encryptedXml"></param>
        /// <returns>Decrypted TaskxML</returns>
        public string DecryptContentUploadXML(string encryptedXml, bool fromWebDav = false, string filePath = null)
        {
            XmlDocument doc = new XmlDocument();
            // LoadXml throws on malformed text before any check runs.
            doc.LoadXml(encryptedXml);
           
            //Validate the Checksum
            string sourceXmlContent = doc.DocumentElement.OuterXml;
            XmlProcessingInstruction xpi = null;
            // Only top-level nodes are scanned, which matches where VerifyChecksum(XmlDocument)
            // looks for the instruction.
            foreach (XmlNode childNode in doc.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.ProcessingInstruction)
                {
                    XmlProcessingInstruction pi = (XmlProcessingInstruction)childNode;
                    if (pi.Target == "checksum")
                    {
                        xpi = pi;
                        break;
                    }
                }
            }

            if (xpi == null)
            {
                LogManager.Logger.Error("Checksum is missing, importing failed");
                // A missing or mismatched checksum throws a RemoteException with InvalidTask,
                // while the later failures in this method return null, so callers must handle both
                // outcomes.
                throw new RemoteException(ErrorCodes.InvalidTask);
            }

            // Data holds the checksum text, which is compared with the hash of the root element's
            // OuterXml.
            if(!VerifyChecksum(sourceXmlContent, xpi.Data))
            {
                LogManager.Logger.Error("Checksum Verfication Failed for Decrypted XML");
                throw new RemoteException(ErrorCodes.InvalidTask);
            }

            // The text is parsed again as an XDocument, keeping whitespace, for editing with LINQ
            // to XML; the checksum has already been checked on the XmlDocument.
            XDocument sourceXml = XDocument.Parse(encryptedXml, LoadOptions.PreserveWhitespace);
            // Get the encrypted content
            XElement encryptedContent = sourceXml.Root.Element("Tasks");
            // Value joins all text under Tasks, which in an encrypted document is the base64
            // ciphertext written by EncryptContentUploadXML.
            var encryptedPayload = encryptedContent.Value;
            // The null-conditional access leaves the variable null instead of throwing when an
            // attribute is missing.
            var initVector = encryptedContent.Attribute("iv")?.Value;
            var saltVector = encryptedContent.Attribute("salt")?.Value;

            // Without both iv and salt, Tasks is not in the encrypted form this method expects.
            if (initVector == null || saltVector == null)
            {
                LogManager.Logger.Error("Format of Task XMl is invalid");
                return null;
            }

            // convert base64 to bytes
            byte[] tasksBytes = System.Convert.FromBase64String(encryptedPayload);
            // FromBase64String throws a FormatException if any of the three values is not valid
            // base64.
            byte[] iv = System.Convert.FromBase64String(initVector);
            byte[] salt = System.Convert.FromBase64String(saltVector);

            string securityKey = null;

            if(fromWebDav)
            {
                // Get the System Number from Received content
                securityKey = AgentController.Current.GetAgentLevelSystemNumber(true);
                // The key is the agent-level system number, the same value EncryptContentUploadXML
                // reads from the SystemNumber element when its fromWebDav is true.
                if(securityKey == null)
                {
                    LogManager.Logger.Error("System Number is not configured.");
                    return null;
                }
            }
            else
            {

                //Get the Key File relative to the File Path
                var directoryPath = Path.GetDirectoryName(filePath);
                // The key file shares the task file's name, with a .key extension, in the same
                // folder; for example, tasks/t1.xml gives tasks/t1.key. filePath must be given on
                // this branch.
                var keyFile = Path.Combine(directoryPath, string.Format("{0}.key", Path.GetFileNameWithoutExtension(filePath)));

                // The path must start with its own directory plus a separator; a bare name such as
                // "t1.xml" has an empty directory, so it fails here and null is returned.
                if (!filePath.StartsWith(directoryPath + Path.DirectorySeparatorChar))
                {
                    LogManager.Logger.Error("Invalid Key File path");
                    return null;
                }

                // ReadAllText throws if the file is absent. The check below rejects empty content
                // and any length other than 32, so a 32-character key followed by a line break, 34
                // characters in all, is refused.
                securityKey = System.IO.File.ReadAllText(keyFile);
                if (string.IsNullOrEmpty(securityKey) || securityKey.Length != 32)
                {
                    LogManager.Logger.Error("Key File is not found or Invalid Key");
                    return null;
                }                

            }

            // The ciphertext, iv and salt from the document are combined with the key; the
            // decrypted text must be one well-formed element, or XElement.Parse throws.
            var sourceTaskXML = AsymmetricCryptographer.Decrypt(tasksBytes, iv, salt, securityKey);
            XElement taskXML = XElement.Parse(sourceTaskXML);

            // This removes the ciphertext text and the iv and salt attributes, leaving a Tasks
            // element whose only child is the decrypted Task; IsTaskEncrypted then reports the
            // document as not encrypted.
            encryptedContent.RemoveNodes();
            encryptedContent.RemoveAttributes();
            encryptedContent.Add(taskXML);

            // Only the first Password element in the whole document is handled. This step runs
            // before the checksum is recomputed, so the new hash covers the protected value.
            XElement passwordNode = sourceXml.Descendants("Password").FirstOrDefault();
            // Password Node need to be protected again
            if (passwordNode != null)
            {
                string encPassword = passwordNode.Value;
                string passWord = ProtectedDataCryptographer.Encrypt(encPassword);
                passwordNode.Value = passWord;
            }

            // The root, serialized without added formatting, is the text the new checksum covers,
            // the same root-only scope that verification hashes.
            var finalTaskXML = sourceXml.Root.ToString(SaveOptions.DisableFormatting);
            XProcessingInstruction xpiCheckSum = null;

            // The same top-level search for the checksum instruction, repeated on the XDocument so
            // its Data can be replaced.
            foreach (XNode childNode in sourceXml.Nodes())
            {
                XProcessingInstruction xpi1 = childNode as XProcessingInstruction;
                var pi = xpi1;
                if (xpi1 != null && pi.Target == "checksum")
                {
                    xpiCheckSum = pi;
                    break;
                }
            }
            
            // The XmlDocument check above already required this instruction, so in practice it is
            // found here.
            if (xpiCheckSum != null)
            {
                //Recalculate Checksum
                string checkSum = Current.GenerateChecksum(finalTaskXML);
                xpiCheckSum.Data = checkSum;
            }

            // XDocument.ToString leaves out the XML declaration, so one is added by hand in front
            // of the result.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + sourceXml.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Encrypt the Content Upload XML
        /// </summary>
        /// <param name="taskContent">Task Xml Content</param>
        /// <param name="fromWebDav">Indicates whether the Content Upload is from Web Portal or Local task</param>
        /// <param name="SecurityKey">Key File Content</param>
        /// <returns>Encrypted Content</returns>
        public string EncryptContentUploadXML(string taskContent, bool fromWebDav = false, string SecurityKey = null)
        {
            var tempXmlDocument = new XmlDocument();
            // LoadXml throws on malformed text.
            tempXmlDocument.LoadXml(taskContent);
            String resultTaskContent = null;

            // Get the Task XML Content
            XmlNode taskNode = tempXmlDocument.SelectSingleNode("/Definition/Tasks");
            // Only the first Task child is encrypted. If /Definition/Tasks or its Task child is
            // missing, a NullReferenceException follows further down.
            XmlNode childDataTaksContent = taskNode.SelectSingleNode("Task");
            
            //Set the Original Password
            XmlNode passwordNode = tempXmlDocument.SelectSingleNode("//Password");  
            // The first Password node in the whole document is turned back into plain text,
            // undoing the protection that DecryptContentUploadXML applies. When that node lies
            // inside Task, the plain value ends up inside the ciphertext.
            if (passwordNode != null)
            {
                string encPassword = passwordNode.InnerText;
                string decPassword = ProtectedDataCryptographer.Decrypt(encPassword);
                passwordNode.InnerText = decPassword;
            }

            // Encrypt the Task XML Content only
            String plainTaskXmlContent = childDataTaksContent.OuterXml;
            string publicKey = null;
            // With fromWebDav true, the SystemNumber element must exist, or reading its InnerText
            // throws.
            if(fromWebDav)
            { 
                // Get the System Number from the task
                publicKey = tempXmlDocument.SelectSingleNode("//SystemNumber").InnerText;
            }
            else
            {
                // Using the supplied Key
                publicKey = SecurityKey;
            }

            // With no key, nothing is encrypted and the method returns null, discarding the loaded
            // document.
            if (publicKey != null)
            {
                // The result is a tuple of ciphertext, iv and salt; all three are stored
                // base64-encoded so that DecryptContentUploadXML can decode them.
                var encryptedXmlContentValue = AsymmetricCryptographer.Encrypt(plainTaskXmlContent, publicKey);
                //Format the XML content
                var taskBytes = encryptedXmlContentValue.Item1;
                var iv = encryptedXmlContentValue.Item2;
                var salt = encryptedXmlContentValue.Item3;

                string encryptedTaskXML = System.Convert.ToBase64String(taskBytes);

                // Replace the Child Content with the encrypted value
                taskNode.RemoveChild(childDataTaksContent);
                // Setting InnerText replaces every remaining child of Tasks with a single text
                // node holding the ciphertext.
                taskNode.InnerText = encryptedTaskXML;

                XmlElement parentTasksNode = (XmlElement)taskNode;

                // These two attributes are what IsTaskEncrypted tests for and what
                // DecryptContentUploadXML reads back.
                parentTasksNode.SetAttribute("iv", System.Convert.ToBase64String(iv));
                parentTasksNode.SetAttribute("salt", System.Convert.ToBase64String(salt));

                // Find Checksum XML PI
                XmlProcessingInstruction xpi = null;
                // The checksum instruction is looked for among top-level nodes only.
                foreach (XmlNode childNode in tempXmlDocument.ChildNodes)
                {
                    if (childNode.NodeType == XmlNodeType.ProcessingInstruction)
                    {
                        XmlProcessingInstruction pi = (XmlProcessingInstruction)childNode;
                        if (pi.Target == "checksum")
                        {
                            xpi = pi;
                            break;
                        }
                    }
                }

                // The checksum is recomputed last, over the root with the ciphertext and
                // attributes in place, so the encrypted document verifies.
                if (xpi != null)
                {
                    //Recalculate Checksum
                    string digest = tempXmlDocument.DocumentElement.OuterXml;
                    string checksum = Current.GenerateChecksum(digest);
                    xpi.Data = checksum;
                }

                // After the Encryption, content
                resultTaskContent = tempXmlDocument.OuterXml;
            }
            // Null means no key was available; otherwise this is the whole document's text,
            // including any declaration it had.
            return resultTaskContent;
        }

        /// <summary>
        /// Check Whether the Tasks content is encrypted or not
        /// </summary>
        /// <param name="taskContent">Task Xml Content</param>
        /// <returns>Boolean</returns>
        public Boolean IsTaskEncrypted(string taskContent)
        {
            var tempXmlDocument = new XmlDocument();
            tempXmlDocument.LoadXml(taskContent);

            // Only /Definition/Tasks is checked; a document with a different root counts as not
            // encrypted.
            XmlNode tasksNode = tempXmlDocument.SelectSingleNode("/Definition/Tasks");
            if(tasksNode != null && tasksNode.Attributes!=null)
            {
                bool hasIV = tasksNode.Attributes["iv"] != null;
                bool hasSaltVector = tasksNode.Attributes["salt"] != null;
                // Both attributes must be present, but their values are not looked at, so an empty
                // iv still counts as encrypted.
                return hasIV && hasSaltVector;
            }
            return false;
        }

        /// <summary>
        /// Check whether the Task Content has Content Upload Task Category
        /// </summary>
        /// <param name="taskContent">Task Xml Content</param>
        /// <returns>True/False</returns>
        public Boolean IsContentUploadRequest(string taskContent)
        {
            // Preserves the new lines for Embeded checksum verification
            XDocument doc = XDocument.Parse(taskContent, LoadOptions.PreserveWhitespace);
            // Only the first Category element anywhere in the document matters; it is compared
            // case-sensitively with the enum member's name.
            var containsCategory = doc.Descendants("Category").Any();
            if(containsCategory)
            {
                var elementValue = doc.Descendants("Category").FirstOrDefault()?.Value;
                return elementValue == TaskCategory.ContentUploadRequest.ToString();
            }

            return false;

        }

        /// <summary>
        /// Verify Checksum of task entity
        /// </summary>
        /// <param name="task">task entity object</param>
        /// <param name="checksum">stored checksum</param>
        /// <returns>pass/fail</returns>
        public bool VerifyChecksum(TaskEntity task, string checksum)
        {
            // GenerateChecksum(TaskEntity) sorts task.Steps in place, so this check also reorders
            // the task's steps.
            string newChecksum = GenerateChecksum(task);
            return checksum == newChecksum;
        }

        /// <summary>
        /// Verify task name.
        /// </summary>
        /// <param name="taskName">name to be verified</param>
        private void ValidateTaskName(string taskName)
        {
            if (string.IsNullOrEmpty(taskName))
            {
                // Null and empty names are rejected before the character scan.
                throw new Exception("Empty or NULL task name");
            }

            // Every character in this string is forbidden; for example, "backup:daily" throws on
            // ':'. The message lists the whole set, not the character that was found.
            string illegalChar = ":/\\\"?*<>|";
            for (int i = 0; i < illegalChar.Length; ++i)
            {
                char oneChar = illegalChar[i];
                if (taskName.IndexOf(oneChar) >= 0)
                {
                    throw new Exception(String.Format("Task name must not contain illegal characters: {0}", illegalChar));
                }
            }
        }

        /// <summary>
        /// validate task schema version
        /// </summary>
        /// <param name="taskDoc">task document</param>
        /// <returns>schema valid flag</returns>
        private bool ValidateTaskSchema(XmlDocument taskDoc)
        {
            LogManager.Logger.Info("Verifying schema version...");

            // The schema-version attribute is read from the root element; if it is missing, the
            // task is rejected.
            XmlNode schemaAttribute = taskDoc.DocumentElement.GetAttributeNode("schema-version");
            if (schemaAttribute == null)
            {
                LogManager.Logger.Warning("Cannot get the schema version");
                return false;
            }

            string schemaVersionString = schemaAttribute.InnerText;

            // Text that does not parse leaves the value at 0, which the check below rejects; for
            // example, "2.0" and "3" pass, while "1.9" and "abc" fail.
            float schemaVersion = 0;
            try
            {
                // The en-US culture fixes '.' as the decimal separator whatever the machine's
                // locale is.
                schemaVersion = float.Parse(schemaVersionString, new CultureInfo("en-US"));
            }
            catch (FormatException)
            {
            }

            // only schema version 2.0 or later is accepted
            if (schemaVersion < 2.0)
            {
                LogManager.Logger.Warning(String.Format("Unsupported task schema version {0}, task ignored", schemaVersionString));
                return false;
            }
            return true;
        }

        /// <summary>
        /// validate rsp version
        /// </summary>
        /// <param name="taskDoc">task document</param>
        /// <returns>ext exec version flag</returns>
        private bool ValidateRSPVersion(XmlDocument taskDoc)
        {
            LogManager.Logger.Info("Verifying RSP version...");

            // The first Version node under the Task's Validity/RSPVersion path is taken.
            XmlNode validRSPVersionNode = taskDoc.SelectSingleNode("/Definition/Tasks/Task/Validity/RSPVersion/Version");
            if (validRSPVersionNode == null)
            {
                // Compatible with missing RSPVersion node in old task
                validRSPVersionNode = taskDoc.SelectSingleNode("/Definition/Tasks/Task/Validity/EWAVersion/Version");
                if (validRSPVersionNode == null)
                {
                    LogManager.Logger.Warning("RSP version node not found");
                    return false;
                }
            }

            // Only the presence of From and To is checked here; their values are not compared with
            // any version.
            XmlNode fromVersionNode = validRSPVersionNode.Attributes[@"From"];
            XmlNode toVersionNode = validRSPVersionNode.Attributes[@"To"];
            if (fromVersionNode == null || toVersionNode == null)
            {
                LogManager.Logger.Warning("RSP version From/To is missing");
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// validate a given task content
        /// </summary>
        /// <param name="taskDocument">task doc</param>
        /// <param name="taskName">task name</param>
        /// <param name="taskGuid">task guid</param>
        /// <returns>valid flag</returns>
        public bool ValidateTask(XmlDocument taskDocument, string taskName, string taskGuid)
        {
            // validate schema
            if (!ValidateTaskSchema(taskDocument))
            {
                string error = String.Format("Downloaded task {0} ({1}) schema version validation failed", taskName, taskGuid);
                // A schema failure goes to the audit log, while the two later failures are written
                // to the logger as warnings.
                AuditLogService.Instance.LogSystemOperation(AuditType.Error, "Task Retrieve", error);
                AgentController.Current.SaveTaskActivity(new TaskActivityEntity(taskGuid, TaskActivityType.Retrieve, TaskActivityResult.Failed, error));
                return false;
            }

            // validate checksum
            if (!VerifyChecksum(taskDocument))
            {
                string error = String.Format("Downloaded task {0} ({1}) is invalid: failed to verify checksum", taskName, taskGuid);
                LogManager.Logger.Warning(error);
                AgentController.Current.SaveTaskActivity(new TaskActivityEntity(taskGuid, TaskActivityType.Retrieve, TaskActivityResult.Failed, error));
                return false;
            }

            // validate rsp version
            if (!ValidateRSPVersion(taskDocument))
            {
                string error = String.Format("Downloaded task {0} ({1}) is invalid: failed to verify RSP version", taskName, taskGuid);
                LogManager.Logger.Warning(error);
                AgentController.Current.SaveTaskActivity(new TaskActivityEntity(taskGuid, TaskActivityType.Retrieve, TaskActivityResult.Failed, error));
                return false;
            }

            return true;
        }
    }
}
