/*
 * Holds one log record (ID, machine name, date and size) as a serializable object and renders it
 * as a comma-separated text line.
 */
using System;
using System.Linq;
using System.Text;

namespace BELTARIA.Agent.Common.Entities.MemoryEntities
{
    [Serializable()]
    public class B1LogItemMemoryEntity
    {
        /// <summary>
        /// This field is public, static and writable, so one assignment anywhere changes it for
        /// every reader.
        /// </summary>
        public static string MatchAllPattern = "*";

        private int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        private string pcName;
        public string PCName
        {
            get { return pcName; }
            set { pcName = value; }
        }

        private DateTime logDate;
        public DateTime LogDate
        {
            get { return logDate; }
            set { logDate = value; }
        }

        private int logSize;
        public int LogSize
        {
            get { return logSize; }
            set { logSize = value; }
        }

        /// <summary>
        /// Joins id, PCName, LogDate and LogSize with commas and ends with a line break, for
        /// example 5,PC1,&lt;date&gt;,120. The date text follows the current culture, and a null
        /// PCName leaves an empty slot.
        /// </summary>
        public override string  ToString()
        {
 	        StringBuilder sb = new StringBuilder();
            sb.Append(id + ",");
            sb.Append(this.PCName + ",");
            sb.Append(this.LogDate + ",");
            sb.AppendLine(this.LogSize.ToString());
            return sb.ToString();
        }
    }
}
