/*
 * Holds disk usage figures for one drive on one machine and renders a list of them as an XML
 * result with one Row per drive. Sizes and the percentage are stored as given. Nothing in the
 * class derives any of them from the others.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Text;

namespace BELTARIA.Agent.Service.Business.B1
{
    public class DiskSpaceEntity
    {
        String machineName;
        String driveName;
        decimal totalsize;
        decimal usedSpace;
        decimal freeSpace;
        /// <summary>
        /// Written under the Free Space [%] column exactly as stored, with no scaling or rounding.
        /// </summary>
        decimal freeSpacePensent;

        public String MachineName
        {
            get { return this.machineName; }
            set { this.machineName = value; }
        }
        public String DriveName
        {
            get { return this.driveName; }
            set { this.driveName = value; }
        }

        public decimal TotalSize
        {
            get { return this.totalsize; }
            set {  this.totalsize = value; }
        }

        public decimal UsedSpace
        {
            get { return this.usedSpace; }
            set { this.usedSpace = value; }
        }

        public decimal FreeSpace
        {
            get { return this.freeSpace; }
            set { this.freeSpace = value; }
        }

        public decimal FreeSpacePensent
        {
            get { return this.freeSpacePensent; }
            set { this.freeSpacePensent = value; }
        }

        /// <summary>
        /// Row Ids start at 1, so two drives produce rows 1 and 2. An empty list yields a
        /// Successful Result with no rows.
        /// </summary>
        public static string ToXml(List<DiskSpaceEntity> diskSpaceEntities)
        {

            StringBuilder rows = new StringBuilder();
            for (int i = 0; i < diskSpaceEntities.Count; i++)
            {
                //Create row
                StringBuilder row = new StringBuilder();
                // Machine and drive names are escaped so that characters such as & or < become
                // entities. A null name becomes an empty column.
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Machine Name", "String", SecurityElement.Escape(diskSpaceEntities[i].MachineName)));
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Drive Name", "String", SecurityElement.Escape(diskSpaceEntities[i].DriveName)));
                // Numbers are formatted with en-US culture, so the decimal separator is always a
                // dot. For example, 120.5 stays 120.5 even on a machine whose culture uses a
                // comma. The column names state GB and percent, but no unit conversion happens
                // here.
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Total Size [GB]", "String", SecurityElement.Escape(diskSpaceEntities[i].TotalSize.ToString(new CultureInfo("en-US")))));
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Used Space [GB]", "String", SecurityElement.Escape(diskSpaceEntities[i].UsedSpace.ToString(new CultureInfo("en-US")))));
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Free Space [GB]", "String", SecurityElement.Escape(diskSpaceEntities[i].FreeSpace.ToString(new CultureInfo("en-US")))));
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Free Space [%]", "String", SecurityElement.Escape(diskSpaceEntities[i].FreeSpacePensent.ToString(new CultureInfo("en-US")))));

                rows.Append(string.Format(
@"
<Row Id=""{0}"">    
	{1}
</Row>",
                    (i + 1).ToString(),
                    row.ToString()));
            }

            return string.Format(
@"
<Result Status=""{0}"" Type=""Data"">    
	{1}
</Result>",
                "Successful", rows.ToString());
        }
    }
}
