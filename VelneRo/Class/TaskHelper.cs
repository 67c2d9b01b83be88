using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;

namespace BELTARIA.Studio.Class
{
    /// <summary>
    /// Holds the task being edited and reads and writes its file:
    /// &lt;?checksum HASH?&gt;&lt;Definition schema-version="2.0"&gt;&lt;Tasks&gt;&lt;Task ...&gt; with the task's
    /// simple fields as attributes and Validity, Parameters, Schedule, Steps, Stylesheets,
    /// StylesheetApplicants and Workflow as children. The checksum is the hash of the
    /// document element's OuterXml, the form the agent's TaskValidator verifies.
    /// </summary>
    public class TaskHelper
    {
        /// <summary>
        /// Which names the workflow property grid offers for a handler name.
        /// </summary>
        public enum DropDownListEntityType
        {
            None,
            Step,
            Sub,
            Parameter
        }

        public static DropDownListEntityType ListEntityType = DropDownListEntityType.None;

        private static TaskHelper instance;

        public static TaskHelper Instance
        {
            get
            {
                if (instance == null)
                    instance = new TaskHelper();
                return instance;
            }
        }

        private TaskCategory categoryBeforeCustomizedSolution = TaskCategory.GenericHealthCheck;

        public TaskEntity Task { get; set; }

        /// <summary>
        /// Snapshot taken after load or save; unsaved changes are found by comparing with it.
        /// </summary>
        public TaskEntity OriginalTask { get; set; }

        public WorkflowEntity WorkFlowEntity { get; set; }

        /// <summary>
        /// Key of a content-upload task's encrypted save (the content of its .key file).
        /// </summary>
        public string SecurityKey { get; set; }

        /// <summary>
        /// The document last loaded or saved.
        /// </summary>
        public XmlDocument XMLDocument { get; private set; }

        /// <summary>
        /// The Task element of XMLDocument.
        /// </summary>
        public XmlNode XmlNode { get; private set; }

        public List<StepEntity> Steps { get { return Task.Steps; } }

        public List<ParameterEntity> Parameters { get { return Task.Parameters; } }

        public List<StylesheetEntity> StyleSheets { get { return Task.Stylesheets; } }

        public List<StylesheetApplicantEntity> Applicants { get { return Task.StylesheetApplicants; } }

        public ValidityEntity Validity { get { return Task.Validity; } }

        /// <summary>
        /// Customized solutions are the customer-specific category.
        /// </summary>
        public bool IsCustomizedSolution
        {
            get { return Task != null && Task.Category == TaskCategory.SpecificHealthCheck; }
        }

        public bool IsSimplePowerShell
        {
            get { return Task != null && Task.Category == TaskCategory.SimplePowerShell; }
        }

        public void SetAsCustomizedSolution()
        {
            if (IsCustomizedSolution) return;
            categoryBeforeCustomizedSolution = Task.Category;
            Task.Category = TaskCategory.SpecificHealthCheck;
        }

        public void CancelCustomizedSolutionFlag()
        {
            if (!IsCustomizedSolution) return;
            Task.Category = categoryBeforeCustomizedSolution;
        }

        /// <summary>
        /// Starts an empty task.
        /// </summary>
        public void CreateTask()
        {
            Task = new TaskEntity();
            Task.Validity = new ValidityEntity();
            WorkFlowEntity = new WorkflowEntity();
            XMLDocument = null;
            XmlNode = null;
        }

        public StepEntity GetStepEntity(string name)
        {
            return Task.Steps.Find(step => step.Name == name);
        }

        /// <summary>
        /// Whether the file is a task of a category this studio knows. Encrypted content-upload
        /// tasks are known.
        /// </summary>
        public bool ValidityTask(string fileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fileName);
                if (TaskValidator.Current.IsTaskEncrypted(doc.OuterXml))
                    return true;
                XmlAttribute category = doc.SelectSingleNode("/Definition/Tasks/Task/@Category") as XmlAttribute;
                TaskCategory parsed;
                return category != null && Enum.TryParse(category.Value, out parsed) && Enum.IsDefined(typeof(TaskCategory), parsed);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads a task file into Task and WorkFlowEntity. An encrypted content-upload task is
        /// decrypted with the .key file beside it.
        /// </summary>
        public void LoadTask(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(fileName);
            if (TaskValidator.Current.IsTaskEncrypted(doc.OuterXml))
            {
                string decrypted = TaskValidator.Current.DecryptContentUploadXML(doc.OuterXml, false, Path.GetFullPath(fileName));
                if (decrypted == null)
                    throw new InvalidDataException("The task cannot be decrypted: " + fileName);
                doc = new XmlDocument();
                doc.PreserveWhitespace = true;
                doc.LoadXml(decrypted);
            }

            XmlNode taskNode = doc.SelectSingleNode("/Definition/Tasks/Task");
            if (taskNode == null)
                throw new InvalidDataException("No /Definition/Tasks/Task in " + fileName);

            TaskEntity task = new TaskEntity();
            task.LoadFromXml(taskNode);

            task.LoadParts(taskNode);
            if (task.Validity == null)
                task.Validity = new ValidityEntity();

            WorkflowEntity workflow = new WorkflowEntity();
            XmlNode workflowNode = taskNode.SelectSingleNode("Workflow");
            if (workflowNode != null)
            {
                workflow.Load(workflowNode);
                task.Workflow = workflowNode.OuterXml;
            }

            task.ResetDirty();
            Task = task;
            WorkFlowEntity = workflow;
            XMLDocument = doc;
            XmlNode = taskNode;
        }

        /// <summary>
        /// Writes the task with a fresh checksum. Returns false when there is no task.
        /// </summary>
        public bool SaveTask(string fileName)
        {
            if (Task == null) return false;
            XmlDocument doc = BuildDocument();
            WriteDocument(doc.OuterXml, fileName);
            XMLDocument = doc;
            XmlNode = doc.SelectSingleNode("/Definition/Tasks/Task");
            return true;
        }

        /// <summary>
        /// Writes a content-upload task with its Task element encrypted under SecurityKey (the
        /// caller writes the .key file) and the checksum taken over the encrypted document.
        /// </summary>
        public bool SaveTaskContentUpload(string fileName)
        {
            if (Task == null || string.IsNullOrEmpty(SecurityKey)) return false;
            XmlDocument doc = BuildDocument();
            string encrypted = TaskValidator.Current.EncryptContentUploadXML(doc.OuterXml, false, SecurityKey);
            if (encrypted == null) return false;
            WriteDocument(encrypted, fileName);
            XMLDocument = doc;
            XmlNode = doc.SelectSingleNode("/Definition/Tasks/Task");
            return true;
        }

        private static void WriteDocument(string xml, string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml(xml);
            using (XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                doc.Save(writer);
            }
        }

        /// <summary>
        /// The task as a document, the checksum instruction before its element.
        /// </summary>
        private XmlDocument BuildDocument()
        {
            // The tree and the workflow form edit WorkFlowEntity; the task keeps its XML. A simple
            // PowerShell task has no workflow: the agent runs its steps in order.
            if (WorkFlowEntity != null && !IsSimplePowerShell)
                Task.Workflow = WorkFlowEntity.ToXML().ToString();

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement definition = doc.CreateElement("Definition");
            definition.SetAttribute("schema-version", "2.0");
            XmlElement tasks = doc.CreateElement("Tasks");
            definition.AppendChild(tasks);
            XmlElement task = doc.CreateElement("Task");
            tasks.AppendChild(task);
            CopyAttributes(Task, task, "Workflow");

            if (Task.Validity != null)
                AppendFragment(task, Task.Validity.ToXml().ToString());

            XmlElement parameters = AppendElement(task, "Parameters");
            foreach (ParameterEntity parameter in Task.Parameters)
                AppendFragment(parameters, parameter.ToXml().ToString());

            if (Task.Schedule != null)
            {
                XmlElement schedule = AppendElement(task, "Schedule");
                CopyAttributes(Task.Schedule, schedule);
                foreach (int day in Task.Schedule.Days)
                    AppendElement(schedule, "Day").InnerText = day.ToString();
            }

            XmlElement steps = AppendElement(task, "Steps");
            foreach (StepEntity step in Task.Steps)
                WriteStep(step, AppendElement(steps, "Step"));

            XmlElement stylesheets = AppendElement(task, "Stylesheets");
            foreach (StylesheetEntity stylesheet in Task.Stylesheets)
                CopyAttributes(stylesheet, AppendElement(stylesheets, "Stylesheet"), "Content", "Path");

            XmlElement applicants = AppendElement(task, "StylesheetApplicants");
            foreach (StylesheetApplicantEntity applicant in Task.StylesheetApplicants)
            {
                XmlElement element = AppendElement(applicants, "StylesheetApplicant");
                CopyAttributes(applicant, element);
                foreach (StylesheetEntity applied in applicant.AppliedStylesheets)
                    AppendElement(element, "Stylesheet").SetAttribute("URI", applied.URI);
            }

            if (!string.IsNullOrEmpty(Task.Workflow))
                AppendFragment(task, Task.Workflow);

            doc.AppendChild(definition);
            doc.InsertBefore(doc.CreateProcessingInstruction("checksum", HashCryptographer.Encrypt(definition.OuterXml)), definition);
            return doc;
        }

        private static void WriteStep(StepEntity step, XmlElement element)
        {
            CopyAttributes(step, element, "Script", "HanaScript", "Content", "TaskID");
            XmlElement content = AppendElement(element, "Content");
            AppendElement(content, "Script").AppendChild(element.OwnerDocument.CreateCDataSection(step.Script ?? string.Empty));
            if (step.HanaScript != null)
                AppendElement(content, "HanaScript").AppendChild(element.OwnerDocument.CreateCDataSection(step.HanaScript));
            XmlElement parameters = AppendElement(element, "Parameters");
            foreach (StepParameterEntity parameter in step.Parameters)
                CopyAttributes(parameter, AppendElement(parameters, "Parameter"), "StepID");
            XmlSerializer ratingSerializer = new XmlSerializer(typeof(RatingEntity));
            if (step.GeneralRating != null)
                AppendRating(AppendElement(element, "GeneralRating"), step.GeneralRating, ratingSerializer);
            if (step.ColumnRating != null && step.ColumnRating.Count > 0)
            {
                XmlElement columns = AppendElement(element, "ColumnRating");
                foreach (RatingEntity rating in step.ColumnRating.Values)
                    AppendRating(columns, rating, ratingSerializer);
            }
        }

        private static void AppendRating(XmlElement parent, RatingEntity rating, XmlSerializer serializer)
        {
            XmlDocument temp = new XmlDocument();
            using (XmlWriter writer = temp.CreateNavigator().AppendChild())
            {
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);
                serializer.Serialize(writer, rating, namespaces);
            }
            parent.AppendChild(parent.OwnerDocument.ImportNode(temp.DocumentElement, true));
        }

        private static XmlElement AppendElement(XmlNode parent, string name)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            parent.AppendChild(element);
            return element;
        }

        private static void AppendFragment(XmlNode parent, string xml)
        {
            XmlDocument temp = new XmlDocument();
            temp.LoadXml(xml);
            parent.AppendChild(parent.OwnerDocument.ImportNode(temp.DocumentElement, true));
        }

        /// <summary>
        /// The entity's simple fields, as its ToXml writes them, become attributes of element;
        /// database keys and the listed names are left out.
        /// </summary>
        private static void CopyAttributes(Entity entity, XmlElement element, params string[] except)
        {
            XmlDocument temp = new XmlDocument();
            temp.LoadXml(entity.ToXml().ToString());
            List<string> skipped = new List<string>(except) { "ID", "IsNew", "TaskID" };
            foreach (XmlAttribute attribute in temp.DocumentElement.Attributes)
            {
                if (!skipped.Contains(attribute.Name))
                    element.SetAttribute(attribute.Name, attribute.Value);
            }
        }
    }
}
