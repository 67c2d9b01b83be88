/*
 * Imports task definitions into the agent from four kinds of source: the built-in folder, files on
 * disk, raw XML content and already loaded documents. Task XML may be encrypted, and in that case
 * it is decrypted with a key file. The parse methods load the /Definition/Tasks/Task element into
 * a TaskEntity, read its steps, parameters and schedule, keep the workflow as raw XML, and attach
 * stylesheet contents by URI. The file-based parse methods also verify a checksum and put the
 * entity in a cache, keyed by path or file name. That cache lives on the one instance that Current
 * hands out, so an entity parsed in one call can be imported in a later one. Import validates the
 * name and checks that step and parameter names are unique, then picks an import utility by task
 * category.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Extensions;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Agent.Services.DataContracts;
using BELTARIA.Agent.Service.Business.Steps;

namespace BELTARIA.Agent.Service.Business.TaskManagement {
    public class TaskImporter {

        /// <summary>
        /// ImportBuiltInTasks picks files by this wildcard, so Default_Backup.xml is imported and
        /// Backup.xml is not.
        /// </summary>
        private const string DEFAULT_TASK_NAME_PATTERN = "Default_*.xml";

        /// <summary>
        /// Error code handed to RemoteException when a task file can't be decrypted or parsed.
        /// </summary>
        private const int TaskFormatIncorrect = 11;

        /// <summary>
        /// The instance is created the first time this is read, and later reads return the same
        /// one, so every caller going through Current shares the cache below.
        /// </summary>
        public static TaskImporter Current {
            get {
                if (current == null)
                    current = new TaskImporter();
                return TaskImporter.current;
            }
        }

        private static TaskImporter current = null;

        /// <summary>
        /// Holds parsed entities keyed by file path or file name, and can also look them up by
        /// GUID. The two file-parse methods fill it, and successful imports remove entries from it.
        /// </summary>
        private readonly ImporterCache cache = new ImporterCache();


        /// <summary>
        /// Protected, so outside code reaches the instance through Current.
        /// </summary>
        protected TaskImporter() { }

        /// <summary>
        /// Import built-in tasks
        /// </summary>
        /// <param name="taskFileFolder">Folder path</param>
        /// <returns>Boolean value indicating the built-in tasks was imported</returns>
        public bool ImportBuiltInTasks(string taskFileFolder) {
            LogManager.Logger.Info("Importing tasks...");

            // Recorded before starting, so that at the end the manager is stopped only if this
            // call started it; a manager that was already running is left running.
            bool wasStarted = AgentController.Current.Status == ControllerStatus.Started;
            bool imported = true;
            // When the start fails, a stop is still tried before returning false.
            if (!this.StartTaskManager()) {
                this.StopTaskManager();
                return false;
            }

            DirectoryInfo dir = new DirectoryInfo(taskFileFolder + Path.DirectorySeparatorChar);
            if (dir.Exists) {
                // A missing folder or a folder with no matching files leaves imported true, so the
                // method reports success when there is nothing to import.
                FileInfo[] files = dir.GetFiles(DEFAULT_TASK_NAME_PATTERN);
                if (files.Length > 0)
                {
                    try {
                        // The loop stops at the first file that fails, and later files are not
                        // tried. An exception escaping ImportTaskFile, such as
                        // InvalidDataException from its path check, also ends the loop and marks
                        // the run as failed.
                        foreach (FileInfo fileInfo in files) {
                            LogManager.Logger.Info("Importing task {0} ...", fileInfo.Name);

                            if (!TaskImporter.Current.ImportTaskFile(fileInfo.FullName, TaskSourceType.BuiltIn)) {
                                imported = false;
                                break;
                            }

                            LogManager.Logger.Info("Task {0} imported.", fileInfo.Name);
                        }
                    }
                    catch (Exception ex) {
                        LogManager.Logger.Error("Failed to import task:", ex);
                        imported = false;
                    }
                }
            }
            // If every file imported but stopping a manager this call started fails, the result is
            // still false.
            if (!wasStarted && !this.StopTaskManager())
                return false;
            return imported;
        }

        /// <summary>
        /// Imports the specified RSP task file.
        /// </summary>
        /// <param name="taskFileName">path of the file</param>
        /// <param name="sourceType">built-in/server-side</param>
        /// <returns></returns>
        public bool ImportTaskFile(string taskFileName, TaskSourceType sourceType) {
            // A path that fails the rule check throws InvalidDataException instead of returning
            // false; ImportBuiltInTasks catches it.
            if (!ValidateRules.ValidateFilePath(taskFileName))
            {
                throw new InvalidDataException();
            }

            if (!File.Exists(taskFileName))
            {
                LogManager.Logger.Error("The task file does not exist: {0}", taskFileName);
                return false;
            }

            LogManager.Logger.Info("Importing task {0} ...", taskFileName);
            bool isImportSucceed = false;
            try
            {
                // Parsing verifies the checksum and caches the entity under this full path. Any
                // exception from parsing or importing is logged here and turns into false instead
                // of propagating.
                TaskEntity taskEntity = this.ParseTaskFileWithFullPath(taskFileName);
                if (taskEntity != null)
                {
                    isImportSucceed = this.Import(taskEntity, sourceType, false);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to import task: {0}", ex, taskFileName);
                isImportSucceed = false;
            }
            if (isImportSucceed)
            {
                // The cache entry made during parsing is dropped only after a successful import;
                // after a failure it stays cached.
                this.cache.RemoveItem(taskFileName);
                LogManager.Logger.Info("Task {0} imported.", taskFileName);
            }
            return isImportSucceed;
        }

        /// <summary>
        /// Parses an already loaded document and imports it, and every failure gives false. A
        /// RemoteException from ParseTask or from validation inside Import is swallowed without
        /// logging, while other exceptions are logged first.
        /// </summary>
        public bool ImportTaskDocument(XmlDocument doc, IDictionary<string, string> stylesheets, TaskSourceType source, bool suppressApprovals) {
            try {
                LogManager.Logger.Info("Import a task from task xml");
                TaskEntity te = this.ParseTask(doc, stylesheets);
                return this.Import(te, source, suppressApprovals);
            }
            catch (RemoteException) { }
            catch (Exception ex) {
                LogManager.Logger.Error("Failed to import task", ex);
            }

            return false;
        }

        /// <summary>
        /// Imports the specified RSP task xml content.
        /// </summary>
        /// <param name="taskContent">task xml</param>
        /// <param name="stylesheets">stylesheets used in the task</param>
        /// <param name="filePath">the task xml file path, used to locate the key file.</param>
        /// <returns></returns>
        public bool ImportTaskContent(string taskContent, IDictionary<string, string> stylesheets, bool suppressApprovals, string filePath = null) {

            if (string.IsNullOrEmpty(taskContent)) {
                LogManager.Logger.Error("Empty task content, cannot import it");
                return false;
            }

            // Encrypted content needs a key file next to the task file with the extension swapped,
            // so uploads/task.xml gives uploads/task.key. Plain content never uses the key path.
            bool encrypted = TaskValidator.Current.IsTaskEncrypted(taskContent);
            string keyFilePath = Path.ChangeExtension(filePath, ".key");
            if (encrypted && !ValidateRules.ValidateFilePath(keyFilePath))
            {
                LogManager.Logger.Error("Invalid Key File path");
                return false;
            }
            if (encrypted && !File.Exists(keyFilePath))
            {
                LogManager.Logger.Error(" key File doesn't exist {0}.", keyFilePath.Replace(Environment.NewLine, ""));
                return false;
            }

            XmlDocument doc = new XmlDocument();
            if (encrypted)
            {
                // The decrypted text replaces the content; an empty result ends the import with
                // false.
                taskContent = TaskValidator.Current.DecryptContentUploadXML(taskContent, false, keyFilePath);
                if (string.IsNullOrEmpty(taskContent))
                {
                    return false;
                }
            }
            

            // Set before LoadXml, because whitespace handling applies at load time, and setting it
            // after loading would not affect this document.
            doc.PreserveWhitespace = true;
            doc.LoadXml(taskContent);
            // Name and GUID fall back to "None" when the General section lacks them; both are
            // passed to ValidateTask together with the document.
            var name = "None";
            var identifier = "None";
            var nameNode = doc.SelectSingleNode("/Definition/Tasks/Task/General/Name");
            if (nameNode != null) name = nameNode.InnerText.Trim();
            nameNode = doc.SelectSingleNode("/Definition/Tasks/Task/General/GUID");
            if (nameNode != null) identifier = nameNode.InnerText.Trim();
            nameNode = doc.SelectSingleNode("/Definition/Tasks/Task/General/Version");
            if (!TaskValidator.Current.ValidateTask(doc, name, identifier))
            {
                return false;
            }
            // Content that reaches this point is always imported with the Backend source type.
            return this.ImportTaskDocument(doc, stylesheets, TaskSourceType.Backend, suppressApprovals);
        }

        /// <summary>
        /// Throws RemoteException(InvalidTask) at the first parameter name seen before. The
        /// comparison is exact and case-sensitive, so "Port" and "port" both pass. With names a, b,
        /// a, the third one throws.
        /// </summary>
        private void ValidateTaskParameters(TaskEntity taskEntity) {

            List<string> parameterNames = new List<string>();
            foreach(var parameter in taskEntity.Parameters) {
                if(parameterNames.Contains(parameter.Name)) {
                    LogManager.Logger.Error(string.Format("Invalid task: {0}({1}), duplicate parameter name {2} exists", taskEntity.Name, taskEntity.Guid, parameter.Name));
                    throw new RemoteException(RemoteException.InvalidTask);
                }
                parameterNames.Add(parameter.Name);
            }
           
        }

        /// <summary>
        /// Applies the same duplicate-name check as for parameters to step names, again with a
        /// case-sensitive match and a throw at the first repeat.
        /// </summary>
        private void ValidateTaskSteps(TaskEntity taskEntity) {
            List<string> stepNames = new List<string>();

            foreach (var step in taskEntity.Steps) {
                if (stepNames.Contains(step.Name)) {
                    LogManager.Logger.Error(string.Format("Invalid task: {0}({1}), duplicate step name {2} exists", taskEntity.Name, taskEntity.Guid, step.Name));
                    throw new RemoteException(RemoteException.InvalidTask);
                }
                stepNames.Add(step.Name);
            }

        }

        /// <summary>
        /// Imports using the entity cached under the task's GUID, not the Task object that was
        /// passed in, which is replaced by the cached one. If no earlier parse cached that GUID,
        /// the method returns false.
        /// </summary>
        public bool ImportTaskEntity(CurUploadRequestEntity taskEntity, TaskSourceType sourceType) {
            if (taskEntity == null || taskEntity.Task == null) {
                return false;
            }
            CachedTaskEntity cachedItem = this.cache.GetItemByGuid(taskEntity.Task.Guid);
            if (cachedItem == null) {
                LogManager.Logger.Error("Failed to get the cached task entity");
                return false;
            }
            taskEntity.Task = cachedItem.Entity;
            ContentUploadRequestImportUtility importUtility = new ContentUploadRequestImportUtility(taskEntity, sourceType);
            if (importUtility.Import()) {
                // The cache entry is removed only on success; after a failed import it stays
                // cached.
                this.cache.RemoveItem(taskEntity.Task);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the CUR overload, this one imports the entity as given and neither reads nor
        /// clears the cache.
        /// </summary>
        public bool ImportTaskEntity(TaskEntity taskEntity, TaskSourceType sourceType) {
            if (taskEntity == null) {
                LogManager.Logger.Error("Task is not parsed.");
                return false;
            }
            return this.Import(taskEntity, sourceType, false);
        }

        /// <summary>
        /// Returns null in three cases: the unzip fails (logged as a wrong password), a required
        /// master-data value is missing, or any exception is thrown. Otherwise it returns the
        /// package details copied from the task's General data and its parameters.
        /// </summary>
        public CustomizedSolutionPackageInformation ParseCustomizedSolutionPackage(string fileNameOnServiceSide, string password) {
            LogManager.Logger.Info("Parse customized solution package. File: {0}", fileNameOnServiceSide);

            CustomizedSolutionPackageInformation customizedSolutionPackageInformation = new CustomizedSolutionPackageInformation();
            ZipWrapper zipWrapper = new ZipWrapper();

            try {
                string taskFile;
                // The unzip reports the extracted task file's path through taskFile. Parsing that
                // full path also caches the entity under it.
                if (zipWrapper.UnZipCustomizedSolutionPackage(fileNameOnServiceSide, password, out taskFile)) {
                    var taskEntity = this.ParseTaskFileWithFullPath(taskFile);
                    if (taskEntity != null) {
                        customizedSolutionPackageInformation.TaskFileNameOnService = taskFile;
                        customizedSolutionPackageInformation.Name = taskEntity.Name;
                        customizedSolutionPackageInformation.Guid = taskEntity.Guid;
                        customizedSolutionPackageInformation.Category = taskEntity.Category;
                        customizedSolutionPackageInformation.Description = taskEntity.Description;
                        customizedSolutionPackageInformation.Version = taskEntity.Version;
                        customizedSolutionPackageInformation.Priority = taskEntity.Priority;
                        // Only ReadWrite parameters are read, so a sys.systemnumber with any other
                        // visibility is ignored and counts as missing.
                        foreach (ParameterEntity parameter in taskEntity.Parameters) {
                            if (parameter.Visibility == VisibilityType.ReadWrite) {
                                if (parameter.Name == "sys.systemnumber") {
                                    customizedSolutionPackageInformation.SystemNumber = parameter.Value;
                                }
                                else if (parameter.Name == "sys.installationnumber") {
                                    customizedSolutionPackageInformation.InstallationNumber = parameter.Value;
                                }
                                else if (parameter.Name == "sys.incidentnumber") {
                                    customizedSolutionPackageInformation.IncidentNumber = parameter.Value;
                                }
                                else if (parameter.Name == "sys.incidenturl") {
                                    customizedSolutionPackageInformation.IncidentURL = parameter.Value;
                                }
                            }
                        }

                        // System, installation and incident numbers are required. The incident URL
                        // is optional and only shows up in the log message.
                        if (string.IsNullOrEmpty(customizedSolutionPackageInformation.SystemNumber) ||
                            string.IsNullOrEmpty(customizedSolutionPackageInformation.InstallationNumber) ||
                            string.IsNullOrEmpty(customizedSolutionPackageInformation.IncidentNumber))
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("Master data cannot be empty.");
                            sb.AppendFormat("system number:[{0}]; install number:[{1}]; incident number:[{2}]; incident url:[{3}]", customizedSolutionPackageInformation.SystemNumber, customizedSolutionPackageInformation.InstallationNumber, customizedSolutionPackageInformation.IncidentNumber, customizedSolutionPackageInformation.IncidentURL);
                            LogManager.Logger.Error(sb.ToString());
                            return null;
                        }
                    }
                }
                else {
                    LogManager.Logger.Error("Parse customized solution package failed due to wrong password. File: {0}", fileNameOnServiceSide);
                    return null;
                }

                return customizedSolutionPackageInformation;
            }
            catch (Exception ex) {
                LogManager.Logger.Error("Parse customized solution package failed. File: {0}", fileNameOnServiceSide);
                LogManager.Logger.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Parsing caches the entity under the given file name before the CUR request is built from
        /// it.
        /// </summary>
        public CurUploadRequestEntity ParseCurTaskFile(string fileNameOnServiceSide, string requestFileName = null) {
            TaskEntity entity = ParseTaskFile(fileNameOnServiceSide, requestFileName);
            return this.ParseCurTask(entity);
        }

        /// <summary>
        /// Builds the upload request around the entity. The information text is the script of the
        /// first step whose TechType equals the CurInformationStep class name, and a missing one
        /// only logs a warning. Returns null for a null entity, and also when LoadStepInformation
        /// returns false or throws.
        /// </summary>
        internal CurUploadRequestEntity ParseCurTask(TaskEntity taskEntity) {
            if (null == taskEntity) {
                LogManager.Logger.Error("Cannot parse CUR request, Null task entity");
                return null;
            }
            CurUploadRequestEntity result = new CurUploadRequestEntity { Task = taskEntity };
            ValidationService.Instance.ValidateSystem(taskEntity);

            foreach (StepEntity step in taskEntity.Steps) {
                if (step.TechType.Equals(typeof(CurInformationStep).Name)) {
                    result.InformationText = step.Script;
                    break;
                }
            }
            if (string.IsNullOrEmpty(result.InformationText)) {
                LogManager.Logger.Warning("Cannot load enctypted information text from task entity");
            }
            try {
                return result.LoadStepInformation() ? result : null;
            }
            catch (Exception ex) {
                LogManager.Logger.Error(string.Format("Load Step Information Failed.[{0}]", result.Task.Guid), ex);
                return null;
            }
        }

        /// <summary>
        /// Parses the task document.
        /// </summary>
        /// <param name="doc">The task document.</param>
        /// <param name="stylesheets">The stylesheets used in the task, key is the style URI like "myStyle.xml", value is the style content</param>
        /// <returns>Task entity</returns>
        /// <exception cref="RemoteException"> </exception>
        public TaskEntity ParseTask(XmlDocument doc, IDictionary<string, string> stylesheets) {
            LogManager.Logger.Debug("Validating task content");

            try {
                // A document without this element gives null, not an exception.
                XmlNode taskNode = doc.SelectSingleNode("/Definition/Tasks/Task");
                if (taskNode == null) return null;
                TaskEntity taskEntity = new TaskEntity();
                taskEntity.LoadFromXml(taskNode);
                LoadTaskParts(taskEntity, taskNode);
                XmlNode taskWorkflowsNode = taskNode.SelectSingleNode("./Workflow");
                if (taskWorkflowsNode != null) {
                    LogManager.Logger.Info("Importing task workflow...");

                    WorkflowEntity workflow = new WorkflowEntity();
                    // The workflow is loaded into a WorkflowEntity, but that object isn't kept;
                    // the task entity stores only the node's raw outer XML.
                    workflow.Load(taskWorkflowsNode);
                    taskEntity.Workflow = taskWorkflowsNode.OuterXml;
                }
                // Stylesheet contents come from the caller's dictionary, keyed by URI.
                this.RefreshStylesheets(taskEntity, stylesheets);
                ValidationService.Instance.Validate(taskEntity);
                LogManager.Logger.Info("Task file parsed from xml");
                return taskEntity;
            }
            catch (RemoteException) {
                throw;
            }
            catch (XmlException ex) {
                LogManager.Logger.Error("Failed to parse XML.", ex);
                throw new RemoteException(RemoteException.InvalidTask);
            }
            catch (Exception ex) {
                LogManager.Logger.Error("Invalid task xml", ex);
                throw new RemoteException(RemoteException.InvalidTask);
            }
        }

        /// <summary>
        /// Resolves a bare file name against the tasks folder, parses the file and verifies its
        /// checksum. Non-certificate tasks are cached under the bare name. Certificate task files
        /// are deleted from disk instead and are not cached.
        /// </summary>
        public TaskEntity ParseTaskFile(string fileNameOnServiceSide, string requestFileName = null) {

            if (!ValidateRules.ValidateFileName(fileNameOnServiceSide))
            {
                throw new InvalidDataException();
            }
            // Plain concatenation: the name is appended to TasksFolder as it is, with no separator
            // added.
            string taskFile = Utility.TasksFolder + fileNameOnServiceSide;
            if (!File.Exists(taskFile)) {
                LogManager.Logger.Error("File doesn't exist {0}.", taskFile);
                throw new RemoteException(RemoteException.TaskFileNotExist);
            }

            TaskEntity taskEntity = new TaskEntity();
            XmlDocument doc = new XmlDocument();
            try {
                // Loaded as an XDocument only to get an unformatted string for the encryption
                // test; the XmlDocument used below is loaded separately.
                XDocument loaded = XDocument.Load(taskFile);
                string text = loaded.ToString(SaveOptions.DisableFormatting);

                if (TaskValidator.Current.IsTaskEncrypted(text))
                {
                    //The request file name is the key file name sent for the test content upload to server process.
                    string content = TaskValidator.Current.DecryptContentUploadXML(text, false, requestFileName);
                    if (string.IsNullOrEmpty(content))
                    {
                        throw new RemoteException(TaskFormatIncorrect, taskFile);
                    }

                    using (StringReader reader = new StringReader(content))
                    {
                        doc.Load(reader);
                    }
                }
                else
                {
                    doc.Load(taskFile);
                }

                XmlNode taskNode = doc.SelectSingleNode("/Definition/Tasks/Task");

                taskEntity.LoadFromXml(taskNode);
                LoadTaskParts(taskEntity, taskNode);

                if (taskNode != null) {
                    XmlNode taskWorkflowsNode = taskNode.SelectSingleNode("./Workflow");
                    if (taskWorkflowsNode != null) {
                        LogManager.Logger.Info("Importing task workflow...");

                        WorkflowEntity workflow = new WorkflowEntity();
                        workflow.Load(taskWorkflowsNode);

                        taskEntity.Workflow = taskWorkflowsNode.OuterXml;

                    }
                }
                IDictionary<string, string> stylesheets = this.GetStylesheets(taskFile, taskEntity);
                this.RefreshStylesheets(taskEntity, stylesheets);
            }
            catch (FileNotFoundException ex) {
                LogManager.Logger.Error("File not found: {0}", ex, taskFile);
                throw new RemoteException(RemoteException.CanNotFindTaskFile, taskFile);
            }
            catch (XmlException ex) {
                LogManager.Logger.Error("Task format is incorrect: {0}", ex, taskFile);
                throw new RemoteException(TaskFormatIncorrect, taskFile);
            }
            catch (Exception ex) {
                // Every other failure is rewrapped with TaskFormatIncorrect and the file path,
                // including the RemoteException thrown for empty decrypted content.
                LogManager.Logger.Error("Import task failed: {0}", ex, taskFile);
                throw new RemoteException(TaskFormatIncorrect, taskFile);
            }

            LogManager.Logger.Info("Verifying checksum, file {0}", taskFile);
            // The checksum is checked on the plain or decrypted document after the entity has been
            // built. It sits outside the try, so a mismatch reaches the caller as InvalidTask and
            // is not rewrapped.
            if (!TaskValidator.Current.VerifyChecksum(doc))
            {
                throw new RemoteException(RemoteException.InvalidTask);
            }
            if (taskEntity.Category == TaskCategory.Certificate) {
                LogManager.Logger.Warning("Deleting certificate task file which is manually imported");
                RSPBizUtilities.DeleteFile(taskFile);
            }
            else {
                this.cache.PutItem(fileNameOnServiceSide, new CachedTaskEntity(taskEntity));
            }

            return taskEntity;
        }

        /// <summary>
        /// Parses the same way as ParseTaskFile but takes an absolute path, with four differences.
        /// The key file comes from the path itself, e.g. task.xml gives task.key. The checksum is
        /// checked before the entity is built. Only FileNotFoundException is translated, while
        /// RemoteException, XmlException and other errors propagate unchanged. The entity is cached
        /// under the full path, certificates included.
        /// </summary>
        public TaskEntity ParseTaskFileWithFullPath(string fullName) {
            if (!File.Exists(fullName)) {
                LogManager.Logger.Error("File doesn't exist {0}.", fullName);
                throw new RemoteException(RemoteException.TaskFileNotExist);
            }

            TaskEntity taskEntity = new TaskEntity();
            try {
                XmlDocument doc = new XmlDocument();
                XDocument loaded = XDocument.Load(fullName);
                string text = loaded.ToString(SaveOptions.DisableFormatting);
                if (TaskValidator.Current.IsTaskEncrypted(text))
                {
                    string keyFilePath = Path.ChangeExtension(fullName, ".key");
                    if (!File.Exists(keyFilePath))
                    {
                        LogManager.Logger.Error(" key File doesn't exist {0}.", keyFilePath.Replace(Environment.NewLine, ""));
                        throw new RemoteException(RemoteException.CanNotFindTaskFile, keyFilePath);
                    }
                    string content = TaskValidator.Current.DecryptContentUploadXML(text, false, keyFilePath);
                    if (string.IsNullOrEmpty(content))
                    {
                        throw new RemoteException(TaskFormatIncorrect, fullName);
                    }

                    using (StringReader reader = new StringReader(content))
                    {
                        doc.Load(reader);
                    }
                }
                else
                {
                    doc.Load(fullName);
                }
                LogManager.Logger.Info("Verifying checksum, file {0}", fullName);
                if (!TaskValidator.Current.VerifyChecksum(doc))
                {
                    throw new RemoteException(RemoteException.InvalidTask);
                }

                XmlNode taskNode = doc.SelectSingleNode("/Definition/Tasks/Task");

                taskEntity.LoadFromXml(taskNode);
                LoadTaskParts(taskEntity, taskNode);

                if (taskNode != null) {
                    XmlNode taskWorkflowsNode = taskNode.SelectSingleNode("./Workflow");
                    if (taskWorkflowsNode != null) {
                        LogManager.Logger.Info("Importing task workflow...");

                        WorkflowEntity workflow = new WorkflowEntity();
                        workflow.Load(taskWorkflowsNode);

                        taskEntity.Workflow = taskWorkflowsNode.OuterXml;

                    }
                }
                
                IDictionary<string, string> stylesheets = this.GetStylesheets(fullName, taskEntity);
                this.RefreshStylesheets(taskEntity, stylesheets);
                this.cache.PutItem(fullName, new CachedTaskEntity(taskEntity));
            }
            catch (FileNotFoundException exFile) {
                LogManager.Logger.Error("File not found: {0}", exFile, fullName);
                throw new RemoteException(RemoteException.CanNotFindTaskFile, fullName);
            }

            return taskEntity;
        }

        /// <summary>
        /// Reads the parts of a task element that TaskEntity.LoadFromXml leaves (it reads the
        /// General part): Validity, Parameters/Parameter, Schedule (attributes, Day children),
        /// Steps/Step (attributes, Content/Script, Content/HanaScript, Parameters/Parameter,
        /// GeneralRating and ColumnRating holding RatingEntity elements), Stylesheets/Stylesheet
        /// and StylesheetApplicants/StylesheetApplicant (Stylesheet children naming a URI).
        /// </summary>
        private static void LoadTaskParts(TaskEntity taskEntity, XmlNode taskNode) {
            // A null node leaves the entity as LoadFromXml produced it.
            if (taskNode == null) return;
            taskEntity.LoadParts(taskNode);
            // The file's schedule is the task's schedule for every system: the provider saves and
            // the scheduler reads the Schedules list.
            if (taskEntity.Schedule != null) taskEntity.Schedules.Add(taskEntity.Schedule);
            // A step without a HANA script has an empty one (steps read both scripts).
            foreach (StepEntity step in taskEntity.Steps)
                if (step.HanaScript == null) step.HanaScript = string.Empty;
        }

        /// <summary>
        /// Reads the category text straight from the XML without building an entity. The match
        /// ignores case and surrounding whitespace, so " certificate " counts.
        /// </summary>
        public bool IsCertificateTask(XmlDocument taskDocument) {
            if (taskDocument == null) return false;
            XmlNode n = taskDocument.SelectSingleNode("/Definition/Tasks/Task/General/Category");
            return (n != null && TaskCategory.Certificate.ToString().Equals(n.InnerText.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Checks run in a fixed order: name, then duplicate steps, then duplicate parameters, then
        /// the shared validation service. The first failure throws a RemoteException, and later
        /// checks don't run.
        /// </summary>
        public void ValidateTaskEntityOnImport(TaskEntity taskEntity) {
            ValidateTaskName(taskEntity.Name);
            ValidateTaskSteps(taskEntity);
            ValidateTaskParameters(taskEntity);
            ValidationService.Instance.Validate(taskEntity);
        }

        private bool Import(TaskEntity taskEntity, TaskSourceType sourceType, bool suppressApprovals) {
            // Validation throws instead of returning false, so invalid entities reach callers as
            // exceptions.
            ValidateTaskEntityOnImport(taskEntity);

            ImportUtility utility;
            // Healing and RSPUpdate share the upgrade path. ContentUploadRequest first builds a
            // CUR request from the entity. Every other category uses the base ImportUtility.
            switch (taskEntity.Category) {
                case TaskCategory.Healing:
                case TaskCategory.RSPUpdate:
                    utility = new UpgradeTaskImportUtility(taskEntity, sourceType);
                    break;
                case TaskCategory.ContentUploadRequest:
                    CurUploadRequestEntity curUploadRequestEntity = this.ParseCurTask(taskEntity);
                    utility = new ContentUploadRequestImportUtility(curUploadRequestEntity, sourceType);
                    break;
                default:
                    utility = new ImportUtility(taskEntity, sourceType);
                    break;
            }
            utility.SuppressApprovals = suppressApprovals;
            if (!utility.Import())
                return false;

            // The new-certificate notification is sent only after a successful import, and only
            // for the Import source type; built-in or Backend certificate tasks don't send it.
            if (taskEntity.Category == TaskCategory.Certificate && sourceType == TaskSourceType.Import) {
                NotificationService.Instance.NotifyNewCertificateTask(taskEntity);
            }
            return true;
        }

        /// <summary>
        /// Sets each declared stylesheet's Content from the dictionary, looked up by URI. With no
        /// declared stylesheets nothing happens. With a null dictionary, contents are left as they
        /// are and nothing throws. A dictionary missing any declared URI causes InvalidTask.
        /// </summary>
        private void RefreshStylesheets(TaskEntity taskEntity, IDictionary<string, string> stylesheets) {
            if (taskEntity.Stylesheets.Count < 1)
                return;

            if (stylesheets != null) {
                foreach (StylesheetEntity entity in taskEntity.Stylesheets) {
                    if (!stylesheets.ContainsKey(entity.URI)) {
                        LogManager.Logger.Error(string.Format("A stylesheet is not found, URI: {0}", entity.URI));
                        throw new RemoteException(RemoteException.InvalidTask);
                    }
                    entity.Content = stylesheets[entity.URI];
                }
            }
        }

        /// <summary>
        /// A null or empty name throws EmptyTaskName. A name containing any character from the set
        /// below throws TaskNameIllegal; for example, "Backup:Daily" fails on the colon.
        /// </summary>
        private void ValidateTaskName(string taskName) {
            if (string.IsNullOrEmpty(taskName)) {
                LogManager.Logger.Error("Importing task failed: task name is empty");
                throw new RemoteException(RemoteException.EmptyTaskName);
            }

            const string chars = ":/\\\"?*<>|";
            for (int i = 0; i < chars.Length; i++) {
                char illegalChar = chars[i];
                if (taskName.IndexOf(illegalChar) >= 0) {
                    LogManager.Logger.Error("Importing task failed: task name contains illegal characters: :/\\\"?*<>|");
                    throw new RemoteException(RemoteException.TaskNameIllegal);
                }
            }
        }

        /// <summary>
        /// Reads each declared stylesheet from the task file's folder into a dictionary keyed by
        /// URI. Returns null if a URI resolves outside that folder or if any file can't be read.
        /// With no declared stylesheets it returns an empty dictionary. When Path.GetDirectoryName
        /// gives null, every stylesheet is skipped.
        /// </summary>
        private IDictionary<string, string> GetStylesheets(string taskFilePath, TaskEntity entity) {
            string taskFolder = Path.GetDirectoryName(taskFilePath);
            Dictionary<string, string> stylesheets = new Dictionary<string, string>();
            if (entity != null && entity.Stylesheets != null && entity.Stylesheets.Count > 0) {
                foreach (StylesheetEntity stylesheet in entity.Stylesheets) {
                    try {
                        if (taskFolder != null) {
                            string fileName = Path.Combine(taskFolder, stylesheet.URI);
                            if (!IsInsideFolder(taskFolder, fileName)) {
                                LogManager.Logger.Error(string.Format("Stylesheet path is outside the task folder, URI: {0}", stylesheet.URI));
                                return null;
                            }
                            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                                using (StreamReader reader = new StreamReader(stream)) {
                                    string content = reader.ReadToEnd();
                                    stylesheets.Add(stylesheet.URI, content);
                                }
                            }
                        }
                    }
                    catch (Exception ex) {
                        LogManager.Logger.Error("Load stylesheet file failed: ", ex);
                        return null;
                    }
                }
            }
            return stylesheets;
        }

        /// <summary>
        /// Makes both paths absolute before comparing them, and the comparison ignores case. For
        /// folder /data/tasks, /data/tasks/sub/a.xsl passes, ../a.xsl resolves to /data/a.xsl and
        /// fails, and /data/tasks2/a.xsl fails only because of the trailing separator.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path) {
            // An empty folder stands for the current directory.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)) {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns true if the manager is already running or starts in Limited mode; an exception
        /// during start is logged and gives false.
        /// </summary>
        private bool StartTaskManager() {
            if (AgentController.Current.Status == ControllerStatus.Started) {
                LogManager.Logger.Info("Task manager already started, just use it");
                return true;
            }
            else {
                try {
                    LogManager.Logger.Info("Starting task manager...");
                    AgentController.Current.Start(ManagerMode.Limited);
                    LogManager.Logger.Info("Task manager started.");
                    return true;
                }
                catch (Exception ex) {
                    LogManager.Logger.Error("Failed to start task manager.", ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true only when a running manager stops without throwing; a manager that isn't
        /// running gives false.
        /// </summary>
        private bool StopTaskManager() {
            if (AgentController.Current.Status == ControllerStatus.Started) {
                try {
                    LogManager.Logger.Info("Stoping task manager...");
                    AgentController.Current.Stop();
                    LogManager.Logger.Info("Task manager stopped.");
                    return true;
                }
                catch (Exception ex) {
                    LogManager.Logger.Error("Failed to stop task manager.", ex);
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Uploads the XML as a task file under a fresh name, 32 hex digits plus .xml. It then
        /// parses the file by the name the upload reports through the ref argument, with any
        /// directory part removed, which also caches the entity under that name. Any exception is
        /// logged and gives null.
        /// </summary>
        public CurUploadRequestEntity ParseCurTaskXml(string xml) {
            try {
                var fileNameOnServiceSiteGuid = Guid.NewGuid().ToString("n") + ".xml";
                var fileNameOnServerSide = string.Empty;
                AgentController.Current.UploadFile(FileCategory.Task, xml.ToBytes(), 0, fileNameOnServiceSiteGuid, ref fileNameOnServerSide, true);

                return this.ParseCurTaskFile(Path.GetFileName(fileNameOnServerSide));
            }
            catch (Exception ex) {
                LogManager.Logger.Error(ex);
                return null;
            }
        }
    }
}
