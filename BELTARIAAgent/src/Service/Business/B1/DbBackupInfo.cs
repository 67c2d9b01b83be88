/*
 * Holds one database backup record and renders it as four String-typed Column elements with no Row
 * or Result wrapper. DbBackupInfoList adds those wrappers when it assembles the full result.
 */
using System;
using System.Security;
using BELTARIA.Agent.Common.Logging;

using BELTARIA.Agent.Common.Entities;


namespace BELTARIA.Agent.Service.Business.B1 
{
    public class DbBackupInfo
    {
        String dbName;
        String startDate;
        String finishDate;
        decimal backupSize;
        RatingValue rating = RatingValue.Excellent;

        /// <summary>
        /// dbName is not set here, so it stays null until DbName is assigned. An unset name is
        /// written as an empty column, because Escape returns null and Format writes null as empty
        /// text.
        /// </summary>
        public DbBackupInfo()
        {
            this.backupSize = 0;
            this.startDate = String.Empty;
            this.finishDate = String.Empty;
        }
        
        public RatingValue Rating
        {
            get { return this.rating; }
            set { this.rating = value; }
        }
                
        public String DbName
        {
            get { return this.dbName; }
            set { this.dbName = value; }
        }

        public String StartDate
        {
            get { return this.startDate; }
            set { this.startDate = value; }
        }

        public String FinishDate
        {
            get { return this.finishDate; }
            set { this.finishDate = value; }
        }

        public decimal BackupSize
        {
            get { return this.backupSize; }
            set { this.backupSize = value; }
        }

       

        public string ToXml()
        {
            string row =
@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>";
            
            // Each column is formatted before the next template is appended, so a brace in a
            // value never reaches a later Format call.
            row = string.Format(row, "Database Name", "String", SecurityElement.Escape(this.dbName));
            row += string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Backup Start Date", "String", SecurityElement.Escape(this.startDate));
            row += string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Backup Finish Date", "String", SecurityElement.Escape(this.finishDate));
            // backupSize.ToString() uses the current culture, so 12.5 is written as 12.5 or 12,5
            // depending on the machine. DiskSpaceEntity instead formats its numbers with en-US.
            row += string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Backup Size [MB]", "String", SecurityElement.Escape(this.backupSize.ToString()));      

            return row;
        }
    }
}
