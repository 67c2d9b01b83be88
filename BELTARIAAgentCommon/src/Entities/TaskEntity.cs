/*
 * Holds a task as one [Task] row plus the child objects that have no column: channels, parameters,
 * schedules, stylesheets, applicants, steps and validity. Loading from XML takes two calls.
 * LoadFromXml reads the row's own fields, taking values from the <General> element after the base
 * reader. LoadParts then builds the child objects and appends them to the lists. Equals compares
 * two tasks by rendering each into one string with SavedForm. The copy constructor copies every
 * field declared on TaskEntity and its base types by reflection.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// A task: its definition row in [Task] plus the child lists the providers load and save.
    /// </summary>
    [Serializable]
    [EntityMapping("[Task]")]
    public class TaskEntity : DBEntity
    {
        private string guid;
        private string name;
        private string referredTaskID;
        private TaskCategory category;
        private TaskStatus status;
        private TaskPriority priority;
        private TechType techType;
        private string description;
        private string document;
        private ExclusiveMode exclusive;
        private ExecutionModeType executionMode;
        private bool deleteAfterExecution;
        private bool invisible;
        private bool isImmediateTask;
        private ExecutionStatus lastExecutionStatus;
        private DateTime lastExecutionTime;
        private string notes;
        private DateTime publishDate;
        private TaskSourceType source;
        /// <summary>
        /// Kept as a string; VersionNumber reads it as an integer.
        /// </summary>
        private string version;
        private string workflow;
        // The agent's own (not in the console's contract): optional on the wire, carried through the console as extension data.
        [OptionalField] private string checksum;
        private List<TaskChannelEntity> allChannels = new List<TaskChannelEntity>();
        private List<TaskChannelEntity> channels = new List<TaskChannelEntity>();
        private List<ParameterEntity> parameters = new List<ParameterEntity>();
        /// <summary>
        /// LoadParts fills only this single Schedule; the Schedules list below is neither loaded by
        /// LoadParts nor part of the compared form.
        /// </summary>
        private ScheduleEntity schedule;
        private List<ScheduleEntity> schedules = new List<ScheduleEntity>();
        private List<StylesheetApplicantEntity> stylesheetApplicants = new List<StylesheetApplicantEntity>();
        private List<StylesheetEntity> stylesheets = new List<StylesheetEntity>();
        /// <summary>
        /// OptionalField lets data serialized without a steps field load. After such a load the
        /// field is null rather than the empty list the initializer gives, because deserialization
        /// does not run field initializers.
        /// </summary>
        [OptionalField] private List<StepEntity> steps = new List<StepEntity>();
        private ValidityEntity validity;

        /// <summary>
        /// TaskActivityEntity.TaskGuid refers to a task by this string rather than by a numeric ID.
        /// </summary>
        [PropertyMapping("[GUID]", DbType.String)]
        [Unique]
        public string Guid
        {
            get { return guid; }
            set { UpdateProperty("guid", value); }
        }

        [PropertyMapping("[Name]", DbType.String)]
        public string Name
        {
            get { return name; }
            set { UpdateProperty("name", value); }
        }

        [PropertyMapping("[ReferredTaskID]", DbType.String)]
        public string ReferredTaskID
        {
            get { return referredTaskID; }
            set { UpdateProperty("referredTaskID", value); }
        }

        [PropertyMapping("[Category]", DbType.Int32)]
        public TaskCategory Category
        {
            get { return category; }
            set { UpdateProperty("category", value); }
        }

        [PropertyMapping("[Status]", DbType.Int32)]
        public TaskStatus Status
        {
            get { return status; }
            set { UpdateProperty("status", value); }
        }

        [PropertyMapping("[Priority]", DbType.Int32)]
        public TaskPriority Priority
        {
            get { return priority; }
            set { UpdateProperty("priority", value); }
        }

        [PropertyMapping("[TechType]", DbType.Int32)]
        public TechType TechType
        {
            get { return techType; }
            set { UpdateProperty("techType", value); }
        }

        [PropertyMapping("[Description]", DbType.String)]
        public string Description
        {
            get { return description; }
            set { UpdateProperty("description", value); }
        }

        [PropertyMapping("[Document]", DbType.String)]
        public string Document
        {
            get { return document; }
            set { UpdateProperty("document", value); }
        }

        [PropertyMapping("[Exclusive]", DbType.Int32)]
        public ExclusiveMode Exclusive
        {
            get { return exclusive; }
            set { UpdateProperty("exclusive", value); }
        }

        [PropertyMapping("[ExecutionMode]", DbType.Int32)]
        public ExecutionModeType ExecutionMode
        {
            get { return executionMode; }
            set { UpdateProperty("executionMode", value); }
        }

        [PropertyMapping("[DeleteAfterExecution]", DbType.Int32)]
        public bool DeleteAfterExecution
        {
            get { return deleteAfterExecution; }
            set { UpdateProperty("deleteAfterExecution", value); }
        }

        [PropertyMapping("[Invisible]", DbType.Int32)]
        public bool Invisible
        {
            get { return invisible; }
            set { UpdateProperty("invisible", value); }
        }

        [PropertyMapping("[IsImmediateTask]", DbType.Int32)]
        public bool IsImmediateTask
        {
            get { return isImmediateTask; }
            set { UpdateProperty("isImmediateTask", value); }
        }

        [PropertyMapping("[LastExecutionStatus]", DbType.Int32)]
        public ExecutionStatus LastExecutionStatus
        {
            get { return lastExecutionStatus; }
            set { UpdateProperty("lastExecutionStatus", value); }
        }

        [PropertyMapping("[LastExecutionTime]", DbType.DateTime)]
        public DateTime LastExecutionTime
        {
            get { return lastExecutionTime; }
            set { UpdateProperty("lastExecutionTime", value); }
        }

        [PropertyMapping("[Notes]", DbType.String)]
        public string Notes
        {
            get { return notes; }
            set { UpdateProperty("notes", value); }
        }

        [PropertyMapping("[PublishDate]", DbType.DateTime)]
        public DateTime PublishDate
        {
            get { return publishDate; }
            set { UpdateProperty("publishDate", value); }
        }

        [PropertyMapping("[Source]", DbType.Int32)]
        public TaskSourceType Source
        {
            get { return source; }
            set { UpdateProperty("source", value); }
        }

        [PropertyMapping("[Version]", DbType.String)]
        public string Version
        {
            get { return version; }
            set { UpdateProperty("version", value); }
        }

        [PropertyMapping("[Workflow]", DbType.String)]
        public string Workflow
        {
            get { return workflow; }
            set { UpdateProperty("workflow", value); }
        }

        [PropertyMapping("[Checksum]", DbType.String)]
        public string Checksum
        {
            get { return checksum; }
            set { UpdateProperty("checksum", value); }
        }

        [NonPersist]
        public List<TaskChannelEntity> AllChannels
        {
            get { return allChannels; }
            set { UpdateProperty("allChannels", (IList<TaskChannelEntity>)value); }
        }

        [NonPersist]
        public List<TaskChannelEntity> Channels
        {
            get { return channels; }
            set { UpdateProperty("channels", (IList<TaskChannelEntity>)value); }
        }

        [NonPersist]
        public List<ParameterEntity> Parameters
        {
            get { return parameters; }
            set { UpdateProperty("parameters", (IList<ParameterEntity>)value); }
        }

        [NonPersist]
        public ScheduleEntity Schedule
        {
            get { return schedule; }
            set { UpdateProperty("schedule", value); }
        }

        [NonPersist]
        public List<ScheduleEntity> Schedules
        {
            get { return schedules; }
            set { UpdateProperty("schedules", (IList<ScheduleEntity>)value); }
        }

        [NonPersist]
        public List<StylesheetApplicantEntity> StylesheetApplicants
        {
            get { return stylesheetApplicants; }
            set { UpdateProperty("stylesheetApplicants", (IList<StylesheetApplicantEntity>)value); }
        }

        [NonPersist]
        public List<StylesheetEntity> Stylesheets
        {
            get { return stylesheets; }
            set { UpdateProperty("stylesheets", (IList<StylesheetEntity>)value); }
        }

        [NonPersist]
        public List<StepEntity> Steps
        {
            get { return steps; }
            set { UpdateProperty("steps", (IList<StepEntity>)value); }
        }

        [NonPersist]
        public ValidityEntity Validity
        {
            get { return validity; }
            set { UpdateProperty("validity", value); }
        }

        /// <summary>
        /// Version as a number ("3" gives 3); 0 when it is not one.
        /// </summary>
        [NonPersist]
        public int VersionNumber
        {
            get
            {
                int number;
                // int.TryParse returns false for null or non-integer text, so a null Version gives
                // 0, and so does "1.2".
                return int.TryParse(version, out number) ? number : 0;
            }
        }

        /// <summary>
        /// Whether the other task holds the same values (a save would write the same, the publish
        /// stamp aside), e.g. to tell whether an edited task has unsaved changes.
        /// </summary>
        public bool Equals(TaskEntity other)
        {
            // This is an overload, not an override of object.Equals, so it applies only when the
            // argument is typed as TaskEntity; a null argument gives false. Both forms are built
            // anew on each call.
            return other != null && SavedForm() == other.SavedForm();
        }

        /// <summary>
        /// The task's fields but PublishDate, then its validity, schedule and days, parameters,
        /// stylesheets, steps with their parameters and ratings, and applicants.
        /// </summary>
        private string SavedForm()
        {
            // Round-trips the base ToXml output through XElement so the PublishDate attribute can
            // be removed. Setting an attribute to null deletes it and does nothing if it is
            // absent.
            System.Xml.Linq.XElement fields = System.Xml.Linq.XElement.Parse(ToXml().ToString());
            fields.SetAttributeValue("PublishDate", null);
            System.Text.StringBuilder form = new System.Text.StringBuilder(fields.ToString());
            // Validity and Schedule go first and may be null; each null part is written as "-"
            // further down, so a missing part still changes the string.
            List<Entity> parts = new List<Entity> { Validity, Schedule };
            parts.AddRange(Parameters);
            parts.AddRange(Stylesheets);
            // One serializer is reused for all ratings of all steps.
            System.Xml.Serialization.XmlSerializer ratings = new System.Xml.Serialization.XmlSerializer(typeof(RatingEntity));
            foreach (StepEntity step in Steps)
            {
                parts.Add(step);
                parts.AddRange(step.Parameters);
                // The general rating comes before the column ratings, whose order is the
                // dictionary's enumeration order.
                List<RatingEntity> stepRatings = new List<RatingEntity> { step.GeneralRating };
                if (step.ColumnRating != null) stepRatings.AddRange(step.ColumnRating.Values);
                foreach (RatingEntity rating in stepRatings)
                {
                    System.IO.StringWriter writer = new System.IO.StringWriter();
                    // A null rating leaves the writer empty, so it appends nothing. Ratings go
                    // into the form at once, ahead of every part collected in parts; with two
                    // steps of one rating each, the form reads fields, rating 1, rating 2, then
                    // validity, schedule, parameters and so on.
                    if (rating != null) ratings.Serialize(writer, rating);
                    form.Append(writer);
                }
            }
            // Each applicant is followed by the stylesheets it applies, which are the same objects
            // already in Stylesheets and so appear twice in the form.
            foreach (StylesheetApplicantEntity applicant in StylesheetApplicants)
            {
                parts.Add(applicant);
                parts.AddRange(applicant.AppliedStylesheets);
            }
            // Parts are rendered in collection order, so the same content in a different order
            // gives a different string, and Equals returns false.
            foreach (Entity part in parts)
                form.Append(part == null ? "-" : part.ToXml().ToString());
            // Days are appended last, comma-joined; days 1, 3 and 5 give "1,3,5". Without a
            // schedule, nothing is added beyond the "-" written for it above.
            if (Schedule != null) form.Append(string.Join(",", Schedule.Days));
            return form.ToString();
        }

        public TaskEntity()
        {
        }

        /// <summary>
        /// Takes over all values of another task (child lists are shared), for task types that
        /// extend a loaded task.
        /// </summary>
        public TaskEntity(TaskEntity task)
        {
            // Starts at TaskEntity and climbs the base types up to object, copying each instance
            // field every type declares, private ones included; DeclaredOnly keeps a field from
            // being visited twice. The copied values replace what this object's initializers set,
            // so its own new lists are dropped. Fields declared by a subclass of TaskEntity are
            // not copied and keep their own initial values. The task argument must not be null,
            // since reading an instance field from null throws.
            for (Type type = typeof(TaskEntity); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    field.SetValue(this, field.GetValue(task));
            }
        }

        /// <summary>
        /// Reads the task's own fields from the attributes of the &lt;Task&gt; element and, where the
        /// document has one, from the elements of its &lt;General&gt; part (Name, GUID, Version...).
        /// </summary>
        /// <summary>
        /// Reads the parts of a &lt;Task&gt; element that LoadFromXml leaves out: validity (where the
        /// document has one), parameters, schedule with its days, steps with their scripts, parameters
        /// and ratings, stylesheets and the applicants with the stylesheets they apply (by URI).
        /// </summary>
        public void LoadParts(System.Xml.XmlNode taskNode)
        {
            // Adds to the existing lists without clearing them, so calling this twice on one task
            // duplicates parameters, steps, stylesheets and applicants. Validity and Schedule are
            // replaced only when their element exists.
            System.Xml.XmlNode validityNode = taskNode.SelectSingleNode("Validity");
            if (validityNode != null)
            {
                Validity = new ValidityEntity();
                Validity.LoadFromXml(validityNode);
            }
            foreach (System.Xml.XmlNode node in taskNode.SelectNodes("Parameters/Parameter"))
            {
                ParameterEntity parameter = new ParameterEntity();
                parameter.LoadFromXml(node);
                Parameters.Add(parameter);
            }
            System.Xml.XmlNode scheduleNode = taskNode.SelectSingleNode("Schedule");
            if (scheduleNode != null)
            {
                Schedule = new ScheduleEntity();
                Schedule.LoadFromXml(scheduleNode);
                // Each Day element's text must be an integer: int.Parse accepts surrounding spaces
                // but throws FormatException on text such as "Mon".
                foreach (System.Xml.XmlNode day in scheduleNode.SelectNodes("Day"))
                    Schedule.Days.Add(int.Parse(day.InnerText));
            }
            System.Xml.Serialization.XmlSerializer ratingSerializer = new System.Xml.Serialization.XmlSerializer(typeof(RatingEntity));
            foreach (System.Xml.XmlNode node in taskNode.SelectNodes("Steps/Step"))
            {
                StepEntity step = new StepEntity();
                step.LoadFromXml(node);
                // Read after LoadFromXml, so a Content/Script or Content/HanaScript element
                // replaces the value LoadFromXml set; without the element, the earlier value
                // stays.
                System.Xml.XmlNode script = node.SelectSingleNode("Content/Script");
                if (script != null) step.Script = script.InnerText;
                System.Xml.XmlNode hanaScript = node.SelectSingleNode("Content/HanaScript");
                if (hanaScript != null) step.HanaScript = hanaScript.InnerText;
                foreach (System.Xml.XmlNode parameterNode in node.SelectNodes("Parameters/Parameter"))
                {
                    StepParameterEntity parameter = new StepParameterEntity();
                    parameter.LoadFromXml(parameterNode);
                    step.Parameters.Add(parameter);
                }
                // Each rating is deserialized from its own RatingEntity element through an
                // XmlNodeReader over that node.
                System.Xml.XmlNode general = node.SelectSingleNode("GeneralRating/RatingEntity");
                if (general != null)
                    step.GeneralRating = (RatingEntity)ratingSerializer.Deserialize(new System.Xml.XmlNodeReader(general));
                foreach (System.Xml.XmlNode column in node.SelectNodes("ColumnRating/RatingEntity"))
                {
                    RatingEntity rating = (RatingEntity)ratingSerializer.Deserialize(new System.Xml.XmlNodeReader(column));
                    // Column ratings are keyed by Name: a later rating with the same name replaces
                    // the earlier one, and a null Name makes the dictionary throw
                    // ArgumentNullException.
                    step.ColumnRating[rating.Name] = rating;
                }
                // Must run after Script is set above, since it derives Content from Script.
                step.LoadStepContent();
                Steps.Add(step);
            }
            // Stylesheets are read before the applicants so the lookup below can find them.
            foreach (System.Xml.XmlNode node in taskNode.SelectNodes("Stylesheets/Stylesheet"))
            {
                StylesheetEntity stylesheet = new StylesheetEntity();
                stylesheet.LoadFromXml(node);
                Stylesheets.Add(stylesheet);
            }
            foreach (System.Xml.XmlNode node in taskNode.SelectNodes("StylesheetApplicants/StylesheetApplicant"))
            {
                StylesheetApplicantEntity applicant = new StylesheetApplicantEntity();
                applicant.LoadFromXml(node);
                foreach (System.Xml.XmlNode applied in node.SelectNodes("Stylesheet"))
                {
                    // A Stylesheet child without a URI attribute gives null, which the lookup
                    // never matches.
                    string uri = applied.Attributes["URI"] == null ? null : applied.Attributes["URI"].Value;
                    // Find returns the first stylesheet with that URI. With no match the reference
                    // is dropped without error; for example, URI "a.xsl" is skipped when no loaded
                    // stylesheet has it.
                    StylesheetEntity stylesheet = Stylesheets.Find(s => uri != null && s.URI == uri);
                    if (stylesheet != null)
                        applicant.AppliedStylesheets.Add(stylesheet);
                }
                StylesheetApplicants.Add(applicant);
            }
        }

        public override void LoadFromXml(System.Xml.XmlNode xmlNode)
        {
            // The base reader runs first, so values from General, applied afterwards, win over
            // values of the same property that it set.
            base.LoadFromXml(xmlNode);
            System.Xml.XmlNode general = xmlNode == null ? null : xmlNode.SelectSingleNode("General");
            // A null node, or one without a General child, leaves only what the base reader set.
            if (general == null) return;
            // Elements with nested elements, several child nodes or no content are skipped. Values
            // are trimmed, so <Version> 2 </Version> sets "2".
            foreach (System.Xml.XmlNode child in general.ChildNodes)
            {
                // Only elements holding just text; "GUID" sets Guid (names match in any case).
                if (child.NodeType == System.Xml.XmlNodeType.Element && child.ChildNodes.Count == 1
                    && (child.FirstChild.NodeType == System.Xml.XmlNodeType.Text || child.FirstChild.NodeType == System.Xml.XmlNodeType.CDATA))
                    SetSimpleProperty(child.Name, child.InnerText.Trim());
            }
        }
    }
}
