/*
 * Defines the XmlSerializer shapes for a list of running tasks, with element names fixed by
 * attributes. It also provides a wrapper string that places the serialized XML in an ABAP
 * envelope. RunningTasksPayload carries a system number, a generation time and a task list, which
 * Add merges without repeating task IDs.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Business.Channel.Payload
{
    [XmlRoot("RUNNING_TASKS")]
    public class RunningTasksPayload
    {
        /// <summary>
        /// Needed for ABAP Deserialization
        /// </summary>
        public static readonly string ABAP_XML_WRAPPER = "<asx:abap xmlns:asx=\"http://www.sap.com/abapxml\" version=\"1.0\"><asx:values>{0}</asx:values></asx:abap>";

        [XmlElement("SYSNR")]
        public string SystemNumber;

        [XmlElement("GENERATE_TIME")]
        public string GenerationDateTime;

        [XmlArray("TASKS")]
        [XmlArrayItem("_-SVT_-SBOP_S_TASK", IsNullable = true)]
        public List<RunningTask> RunningTasks;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; the list is created here so Add
        /// can use it straight away.
        /// </summary>
        public RunningTasksPayload()
        {
            RunningTasks = new List<RunningTask>();
        }

        public RunningTasksPayload(string sysNum)
        {
            SystemNumber = sysNum;
            // Stamped with local time when the payload is built with a system number.
            GenerationDateTime = DateUtility.ToCompactString(DateTime.Now);
            RunningTasks = new List<RunningTask>();
        }

        /// <summary>
        /// Appends each task from objs whose TaskID is not yet in the list, comparing IDs as exact
        /// strings. Because the list grows during the loop, repeats within objs are kept only once,
        /// so existing [A] plus [A, B, B] gives [A, B]. The system number and time of objs are
        /// ignored.
        /// </summary>
        public void Add(RunningTasksPayload objs)
        {
            foreach (var runningTask in objs.RunningTasks)
            {
                var newTaskId = runningTask.TaskID;

                if (!this.RunningTasks.Exists(o => o.TaskID == newTaskId))
                {
                    this.RunningTasks.Add(runningTask);
                }
            }
        }
    }

    [XmlRoot("_-SVT_-SBOP_S_TASK")]
    public class RunningTask
    {
        /// <summary>
        /// Kept in memory only; XmlSerializer skips it.
        /// </summary>
        [XmlIgnore]
        public string Name;

        [XmlElement("TASK_ID")]
        public string TaskID;

        [XmlElement("LAST_CHANGED_DATE")]
        public string LastChangedDate;

        public RunningTask() { }

        public RunningTask(string taskID, string lastChangedDate, string name)
            : this (taskID, lastChangedDate)
        {
            this.Name = name;
        }

        private RunningTask(string taskID, string lastChangedDate)
            : this()
        {
            this.TaskID = taskID;
            this.LastChangedDate = lastChangedDate;
        }      
    }
}
