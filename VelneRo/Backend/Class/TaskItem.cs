namespace BELTARIA.Studio.Backend.Class
{
    public class TaskItem
    {
        private string taskGUID = string.Empty;
        private string taskName = string.Empty;
        private string taskVersion = string.Empty;
        private string taskPriority = string.Empty;
        private string taskCategory = string.Empty;

        /// <summary>
        /// Stores each argument as given with no checks, so a null argument replaces the
        /// empty-string default; a null GUID or name then prints as an empty part in ToString.
        /// </summary>
        public TaskItem(string taskGUID, string taskName, string taskVersion,
            string taskPriority,
            string taskCategory)
        {
            this.taskGUID = taskGUID;
            this.taskName = taskName;
            this.taskVersion = taskVersion;
            this.taskCategory = taskCategory;
            this.taskPriority = taskPriority;
        }

        public string TaskGUID
        {
            get
            {
                return taskGUID;
            }
        }

        public string TaskName
        {
            get
            {
                return taskName;
            }
        }

        public override string ToString()
        {
            // Joins GUID and name with a hyphen, e.g. GUID "7a" and name "Build" give "7a-Build";
            // a hyphen inside either part is not escaped.
            return string.Format("{0}-{1}", taskGUID, taskName);
        }
    }
}
