/*
 * Holds one company history entry as five strings and renders a list of entries as an XML result.
 * Each entry becomes one Row with Type, Date, Build, Patch Level and Algorithm columns. Every
 * value goes through SecurityElement.Escape, so characters such as < and & become XML entities.
 */
using System.Security;
using System.Text;
using System.Collections.Generic;


namespace BELTARIA.Agent.Service.Business.B1
{
    public class CompanyHistoryEntity
    {
        private string type;
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        private string date;
        public string Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        private string build;
        public string Build
        {
            get { return this.build; }
            set { this.build = value; }
        }

        private string patchLevel;
        public string PatchLevel
        {
            get { return this.patchLevel; }
            set { this.patchLevel = value; }
        }

        private string algorithm;
        public string Algorithm
        {
            get { return this.algorithm; }
            set { this.algorithm = value; }
        }

        /// <summary>
        /// Row Ids start at 1, so three entries are numbered 1, 2 and 3. An empty list gives a
        /// Successful Result with no rows, and a null list throws NullReferenceException when Count
        /// is read.
        /// </summary>
        public static string ToXml(List<CompanyHistoryEntity> historyList)
        {

            StringBuilder rows = new StringBuilder();
            for (int i = 0; i < historyList.Count; i++)
            {
                //Create row
                StringBuilder row = new StringBuilder();
                // SecurityElement.Escape returns null for a null property, and string.Format
                // writes a null argument as empty text. So an unset field becomes an empty column.
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Type", "String", SecurityElement.Escape(historyList[i].Type)));
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Date", "String", SecurityElement.Escape(historyList[i].Date)));
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Build", "String", SecurityElement.Escape(historyList[i].Build)));
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Patch Level", "String", SecurityElement.Escape(historyList[i].PatchLevel)));
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Algorithm", "String", SecurityElement.Escape(historyList[i].Algorithm)));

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
