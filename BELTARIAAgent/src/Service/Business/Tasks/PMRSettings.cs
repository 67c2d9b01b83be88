using System;
using System.Xml;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    /// <summary>
    /// Encapsulation of one PMR setting.
    /// </summary>
    public class PMRSettings
    {
        /// <summary>
        /// Create new empty setting.
        /// </summary>
        public PMRSettings()
        {
            // Matches the field initializers; Init is called only from this constructor.
            Init();
        }

        /// <summary>
        /// Create the setting from an XML node.
        /// </summary>
        /// <param name="singlePMR">The XML node.</param>
        public PMRSettings(XmlNode singlePMR)
        {
            // Throws if singlePMR is null; a missing taskID attribute leaves TaskID null.
            XmlAttribute attrib = singlePMR.Attributes["taskID"];
            if (attrib != null) taskID = attrib.Value.Trim();

            // it is wanted that when at least one node is missing (e.g. incompatibility with old format
            // then parsing is stopped any following node value is ignored - then the last loaded value will be used for it
            XmlNode node = singlePMR.SelectSingleNode("CONFIRM_STAT_TASK");
            // Without CONFIRM_STAT_TASK the action stays None, so every later setting is skipped.
            if (node != null) approveAction = (ApproveAction)int.Parse(node.InnerText.Trim());
            // Only AutoApprove goes on to read the result and the schedule; for any other action
            // those keep their defaults.
            if(approveAction != ApproveAction.AutoApprove)return;
            
            node = singlePMR.SelectSingleNode("CONFIRM_STAT_RESULT");
            // A value of 1 gives Success; any other integer gives Failure.
            if (node != null) backendChannelAction = int.Parse(node.InnerText.Trim())==1?ChannelAction.Enabled:ChannelAction.Disabled;
            
            node = singlePMR.SelectSingleNode("ENABLE_SCHEDULE");
            if (node != null) scheduleEnabled = (int.Parse(node.InnerText.Trim()) == 1);
            // A disabled schedule is left valid (true), with a default ScheduleEntity.
            if (!scheduleEnabled) return;
            


            
            // A missing or empty RECURRENCE_BEGAN stops parsing with an invalid schedule.
            node = singlePMR.SelectSingleNode("RECURRENCE_BEGAN");
            // still want to indicate this has been set
            if (node == null || String.IsNullOrEmpty(node.InnerText.Trim()))
            {
                scheduleValid = false;
                return;
            }

             // The start time is set before RECURRENCE_TYPE is checked, so an invalid schedule may
             // still carry it.
             schedule.StartTime = DateUtility.ParseCompact(node.InnerText.Trim());
            node = singlePMR.SelectSingleNode("RECURRENCE_TYPE");
            // still want to indicate this has been set
            if (node == null || String.IsNullOrEmpty(node.InnerText.Trim()))
            {
                scheduleValid = false;
                return;
            }
            // Any integer is cast, even one that is not a defined RecurrenceType.
            schedule.RecurrenceType = (RecurrenceType)int.Parse(node.InnerText.Trim());
            XmlNodeList units = singlePMR.SelectNodes("RECURRENCE_UNITS/UNIT");
            // Types without a case here, such as Hourly, read no unit and stay valid with the
            // default RecurrenceUnit.
            switch(schedule.RecurrenceType)
            {
                case RecurrenceType.Daily:
                case RecurrenceType.Minutely:
                    // Only the first UNIT counts; if it is missing, the default unit is kept.
                    if (units != null && units.Count > 0 && !string.IsNullOrEmpty(units[0].InnerText.Trim())) 
                        schedule.RecurrenceUnit = int.Parse(units[0].InnerText.Trim());
                    break;
                case RecurrenceType.Weekly:
                case RecurrenceType.Monthly:
                    // SelectNodes returns an empty list rather than null, so no UNIT elements end
                    // up at the Days count check below.
                    if (units == null)
                    {
                        scheduleValid = false;
                        return;
                    }
                    foreach (XmlNode unit in units)
                    {
                        // Empty UNIT elements are skipped, so all-empty units give zero days and
                        // an invalid schedule.
                        if (!string.IsNullOrEmpty(unit.InnerText.Trim()))
                        {
                            // Days are appended to whatever list the ScheduleEntity already holds.
                            schedule.Days.Add(int.Parse(unit.InnerText.Trim()));
                        }
                    }
                    scheduleValid = schedule.Days.Count > 0;
                    break;
            }
        }
        /// <summary>
        /// Create the setting from an XML node and store the serial number.
        /// </summary>
        /// <param name="pmr">The XML node.</param>
        /// <param name="systemNumberObject">An AS/400 object to store the serial number.</param>
        public PMRSettings(XmlNode pmr, SystemNumberObject systemNumberObject)
            : this(pmr)
        {
            // Set after the XML is parsed; the base constructor never touches it.
            SystemNumberObject = systemNumberObject;
        }

        /// <summary>
        /// Initialize all members with defaults.
        /// </summary>
        private void Init()
        {
            TaskType = null;
            approveAction = ApproveAction.None;
            backendChannelAction = ChannelAction.None;
            scheduleEnabled = false;
            // A schedule is valid until parsing finds a missing or empty field or no days.
            scheduleValid = true;
            schedule = new ScheduleEntity();
            taskID = null;
        }

        // fields that store the information
        private ApproveAction approveAction = ApproveAction.None;  // no auto-acknowledgment, ask user, approve all
        /// <summary>
        /// ToXml always writes it; the constructor reads it only when approveAction is AutoApprove.
        /// </summary>
        private ChannelAction backendChannelAction = ChannelAction.None; // success, failure - only when approveAction == ApproveAction.AutoApprove
        private bool scheduleEnabled = false;  // is scheduling enabled? 
        private bool scheduleValid = true;
        private ScheduleEntity schedule = new ScheduleEntity();
        private string taskID;

        /// <summary>
        /// Returns/sets the ApproveAction of the task.
        /// </summary>
        public ApproveAction ApproveAction
        {
            get { return approveAction; }
            set { approveAction = value; }
        }
        /// <summary>
        /// Returns/sets ChannelAction of the task.
        /// </summary>
        public ChannelAction BackendChannelAction
        {
            get { return backendChannelAction; }
            set { backendChannelAction = value; }
        }
        /// <summary>
        /// Returns/sets whether the schedule is enabled (clients wants to download tasks at scheduled time).
        /// </summary>
        public bool ScheduleEnabled
        {
            get { return scheduleEnabled; }
            set { scheduleEnabled = value; }
        }
        /// <summary>
        /// Returns whether the schedule is valid.
        /// </summary>
        public bool ScheduleValid
        {
            // Read-only; only the XML constructor can set this false.
            get { return scheduleValid; }
        }
        /// <summary>
        /// Returns/sets Schedule.
        /// </summary>
        public ScheduleEntity Schedule
        {
            get { return schedule;  }
            set { schedule = value; }
        }
        /// <summary>
        /// A serial number of the Sytem.
        /// </summary>
        public SystemNumberObject SystemNumberObject { get; set; }
        /// <summary>
        /// The task ID
        /// </summary>
        public string TaskID
        {
            get { return taskID; }
            set { taskID = value; }
        }

        /// <summary>
        /// Set to null by Init; never read in this class.
        /// </summary>
        public Type TaskType;

        /// <summary>
        /// Convert the PMRSettings to an XML.
        /// </summary>
        /// <param name="document">document, the XML is to be created in</param>
        /// <returns></returns>
        public XmlNode ToXml(XmlDocument document)
        {
            try
            {
                // Empty prefix and namespace give an unqualified element, matching the names the
                // XML constructor looks up.
                XmlElement pmr = document.CreateElement("", "PMRSetting", "");
                XmlAttribute id = document.CreateAttribute("taskID");
                id.Value = TaskID;
                pmr.Attributes.Append(id);

                XmlNode child = pmr.AppendChild(document.CreateElement("", "CONFIRM_STAT_TASK", ""));
                child.InnerText = ((int)ApproveAction).ToString();
                child = pmr.AppendChild(document.CreateElement("", "CONFIRM_STAT_RESULT", ""));
                child.InnerText = ((int)BackendChannelAction).ToString();
                child = pmr.AppendChild(document.CreateElement("", "ENABLE_SCHEDULE", ""));
                // Written as 1 or 0, which is what the constructor expects when reading it.
                child.InnerText = (ScheduleEnabled ? 1 : 0).ToString();

                if (ScheduleEnabled)
                {
                    child = pmr.AppendChild(document.CreateElement("", "RECURRENCE_BEGAN", ""));
                    child.InnerText = DateUtility.ToCompactString(Schedule.StartTime);
                    child = pmr.AppendChild(document.CreateElement("", "RECURRENCE_TYPE", ""));
                    child.InnerText = ((int)Schedule.RecurrenceType).ToString();
                    XmlElement units = (XmlElement)pmr.AppendChild(document.CreateElement("", "RECURRENCE_UNITS", ""));
                    // Minutely and Daily write one UNIT, which the XML constructor reads back.
                    if (Schedule.RecurrenceType == RecurrenceType.Minutely || Schedule.RecurrenceType == RecurrenceType.Daily)
                    {
                        XmlNode unit = units.AppendChild(document.CreateElement("", "UNIT", ""));
                        unit.InnerText = Schedule.RecurrenceUnit.ToString();
                    }
                    else if (Schedule.RecurrenceType == RecurrenceType.Weekly || Schedule.RecurrenceType == RecurrenceType.Monthly)
                    {
                        foreach (int day in Schedule.Days)
                        {
                            XmlNode unit = units.AppendChild(document.CreateElement("", "UNIT", ""));
                            unit.InnerText = day.ToString();
                        }
                    }
                }
                // Appends to the document root, so this throws when the document already has a
                // root element; the error is logged and null is returned.
                document.AppendChild(pmr);
                // Returns the root, which is pmr only when the document started out empty.
                return document.DocumentElement;
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so callers must handle a null return.
                LogManager.Logger.Error(string.Format("Could serialize PMR settings of task {0} to XML.", TaskID),e);
            }
            return null;
        }
    }
}
