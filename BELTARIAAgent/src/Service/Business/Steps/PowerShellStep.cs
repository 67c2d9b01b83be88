/*
 * Runs a task step's PowerShell script and turns its text output into the step's XML result.
 * PowerShellStep executes the script with the task parameters, reports the output, escapes it and
 * hands it to Table.Parse, then writes one Result element per parsed piece. On failure it logs,
 * notifies and stores a failed Result before rethrowing. Table.Parse finds escaped table and
 * endtable markers and reads each block either as a fixed-width table with a dashed header
 * separator or as "name : value" lines. Text between blocks is kept as plain pieces in its
 * original order, and Row, Cell and ColumnDefinition hold the parsed data.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.Data.PowerShell;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Text.RegularExpressions;

namespace BELTARIA.Agent.Service.Business.Steps
{
    [StepBelongTo(TaskCategory.PowerShell, TaskCategory.PowerShell, TaskCategory.PowerShell, TaskCategory.SimplePowerShell)]
    public class PowerShellStep : Step
    {
        public PowerShellStep(Task task, StepEntity entity) : base(task,entity)
        {
        }

        /// <summary>
        /// Only a null context is rejected; the context is not read otherwise. The XML result is
        /// stored in the strXmlStepResult member rather than being returned directly.
        /// </summary>
        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            if (context == null)
            {
                throw new StepParameterException(
                    "Invalid step execution context type, PowerShellTaskStepExecutionContext needed");
            }

            try
            {
                PowerShellFactory factory = new PowerShellFactory();
                // When Success is false, the returned text becomes the exception message. The
                // catch below then logs it, sends it as a notification and writes it as the
                // failure result before rethrowing.
                string result = factory.ExecuteScripts(StepEntity.Script, Task.Parameters);
                if (!factory.Success)
                {
                    throw new Exception(result);
                }

                // Log PS running result
                Task.CallbackHelper.FireSqlNotifyingEvent(SqlNotificationEventType.Todo, result, this.Task.Name);
                // Output is escaped before parsing, so Table.Parse looks for the escaped
                // &lt;table&gt; markers rather than raw angle brackets.
                strXmlStepResult = FormatResult(SecurityElement.Escape(result));
            }
            catch (Exception ex)
            {
                // The log entry carries the script text along with the exception, while the
                // notification carries only the message, which for a failed run is the script
                // output.
                LogManager.Logger.Error(
                    string.Format(@"power shell execution failed./npowershell script:{0}", StepEntity.Script), ex);
                Task.CallbackHelper.FireSqlNotifyingEvent(SqlNotificationEventType.Todo, ex.Message, this.Task.Name);
                // Runs before the rethrow so the failure Result XML is already stored when the
                // exception leaves Execute.
                SetResultMessage(ex);
                throw;
            }
            return GetExecutionResult();
        }

        /// <summary>
        /// Builds one Result element with Status UploadFailed, Rating Poor and AffectedRows 0
        /// around the innermost exception's message; a null exception yields an empty Message.
        /// </summary>
        private void SetResultMessage(Exception ex)
        {
            string message = string.Empty;
            if (ex != null)
            {
                // Angle brackets are replaced by hand and the result is escaped again below, so a
                // "<" ends up as "&amp;lt;" in the stored XML.
                message =
                    ex.GetBaseException()
                        .Message.Replace("<", "&lt;")
                        .Replace(">", "&gt;")
                        .Replace(Environment.NewLine, "<br>")
                            //NewLine will cause error while return parameter for log database
                        .Replace(" ", "&nbsp;"); //remove space will cause return parameter column loss in c#
            }

            strXmlStepResult =
                string.Format(
                    "\r\n<Result Status=\"{0}\" Rating=\"{1}\" Type=\"Message\">\r\n    <Message>{2}</Message>\r\n    <AffectedRows>{3}</AffectedRows>\r\n</Result>",
                    ResultStatus.UploadFailed.ToString(), RatingValue.Poor, SecurityElement.Escape(message), "0");
        }

        /// <summary>
        /// Each parsed piece becomes its own Data Result with Status Uploaded, concatenated in
        /// parse order. Table pieces hold Row elements with one String Column per cell, and plain
        /// pieces hold a single Message. Empty input still yields one Result, because Parse always
        /// ends with the trailing text piece.
        /// </summary>
        private string FormatResult(string result)
        {
            string xmlresult = string.Empty;
            int rowId = 0;
            IEnumerable<Table> tables = Table.Parse(result);

            foreach (Table table in tables)
            {
                string tableXml = string.Empty;
                if (table.isTable == true)
                {
                    foreach (Row row in table.Rows)
                    {
                        string cs = string.Empty;
                        foreach (Cell cell in row.Cells)
                        {
                            cs += string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>",
                            SecurityElement.Escape(cell.ColumnName), "String", SecurityElement.Escape(cell.Value));
                        }
                        tableXml += string.Format("\r\n<Row Id=\"{0}\">    \r\n\t{1}\r\n</Row>",
                            rowId, cs);

                    }
                    // rowId advances once per table piece, after all its rows, so every row of the
                    // first table gets Id 0 and every row of the second table gets Id 1; plain
                    // pieces do not advance it.
                    rowId++;
                }
                else
                {
                    // A bool formats as "True", so the attribute reads IsOutput="True".
                    tableXml = string.Format(@"<Message IsOutput=""{0}"">{1}</Message>", true,
                        SecurityElement.Escape(table.Content.Replace(Environment.NewLine, "<br>")
                            //NewLine will cause error while return parameter for log database
                        .Replace(" ", "&nbsp;")));   //remove space will cause return parameter column loss in c#
                }

                xmlresult += string.Format("\r\n<Result Status=\"{0}\" Type=\"Data\">    \r\n\t{1}\r\n</Result>",
                    ResultStatus.Uploaded, tableXml);
            }

            return xmlresult;
        }

    }

    /// <summary>
    /// One parsed piece of output: when isTable is true the data lives in Rows, otherwise Content
    /// holds the raw text. Instances come only from Parse, because the constructor is private.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// Placeholder written in place of each table block. It uses raw angle brackets, which the
        /// escaped output passed in by FormatResult cannot contain, so IndexOf finds only
        /// placeholders.
        /// </summary>
        private const string replaceTableString = "<Table Number={0}/>";
        /// <summary>
        /// Matches from an escaped table marker, with optional spaces before its closing bracket,
        /// to the nearest escaped endtable marker; the lazy middle ends each block at the first
        /// endtable.
        /// </summary>
        private const string tablepattern = @"((?<BeginTable>&lt;table\s*&gt;)(?<TableContent>[\s\S]*?)(?<EndTable>&lt;endtable&gt;))";
        /// <summary>
        /// Recognises the dashed separator under a header, such as "----  ----". Each dash run must
        /// be followed by at least one space, and only the start of the line is checked.
        /// </summary>
        private const string splictTablepattern = @"^(-+ +)+";
        private const string wordpattern = "(?<Word>[\\S]+)";
        /// <summary>
        /// Collapses runs of CRLF into a single newline, which also removes blank lines.
        /// </summary>
        private const string deleteBlanklinePattern = @"(\r\n)+";
        private const string blanklinePattern = @"^[\r\n]+$";
        /// <summary>
        /// Matches "name : value" lines. Because the name part is greedy, "Status   : Running"
        /// yields the name "Status  " with all but one padding space. A value must be at least two
        /// characters long, and its first character cannot be a colon.
        /// </summary>
        private const string OneRowTablePattern = @"((?<ColumnName>.+)([ ]+:[ ]+)(?<ColumnValue>[^:].+))";
        public List<Row> Rows { get; set; }
        public int No { get; set; }
        private List<ColumnDefinition> ColumDefinitions { get; set; }

        /// <summary>
        /// Public fields: isTable decides whether FormatResult reads Rows or Content.
        /// </summary>
        public bool isTable = false;
        public string Content = string.Empty;

        private Table()
        {
            this.Rows = new List<Row>();
            this.ColumDefinitions = new List<ColumnDefinition>();
        }

        /// <summary>
        /// Two passes over the same string: DealWithNormalTable parses every block matched here,
        /// and DealWithNon_NormalTable finds the blocks again to interleave those results with the
        /// surrounding text.
        /// </summary>
        public static IEnumerable<Table> Parse(string tableString)
        {
            Regex reg = new Regex(tablepattern, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            var normalTables = DealWithNormalTable(reg.Matches(tableString));
            return DealWithNon_NormalTable(tableString, normalTables);


        }

        /// <summary>
        /// Returns the parsed tables for all blocks, each tagged with its block number. A block can
        /// give one table, several tables (one per record in name : value form), a plain-text
        /// fallback, or nothing when neither form matches.
        /// </summary>
        private static List<Table> DealWithNormalTable(MatchCollection tableCollection)
        {
            Regex wordreg = new Regex(wordpattern, RegexOptions.IgnoreCase);
            Regex splitreg = new Regex(splictTablepattern, RegexOptions.IgnoreCase);
            Regex oneRowTableReg = new Regex(OneRowTablePattern, RegexOptions.IgnoreCase);

            List<Table> result = new List<Table>();
            // Table numbers count matched blocks, and DealWithNon_NormalTable depends on them
            // matching the placeholder index; a block that throws is counted too, so later numbers
            // stay in step.
            int tableNum = 0;
            foreach (Match tableMatch in tableCollection)
            {
                string tableContent = tableMatch.Groups["TableContent"].Value;
                tableContent = Regex.Replace(tableContent, deleteBlanklinePattern, Environment.NewLine,
                    RegexOptions.IgnoreCase);

                try
                {
                    // Blank lines were already collapsed, so lines holds only non-empty lines. The
                    // first line matching the separator pattern marks the header, which must be
                    // the line just above it.
                    string[] lines = tableContent.Split(new string[] { Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries);
                    int lineNum = 0;
                    bool hashead = false;
                    for (; lineNum < lines.Length; lineNum++)
                    {
                        if (splitreg.IsMatch(lines[lineNum]))
                        {
                            //Create new table
                            hashead = true;
                            break;
                        }
                    }

                    if (hashead)
                    {
                        Table table = new Table() { isTable = true, No = tableNum };
                        //Get ColumnDefinition
                        if (lines.Length > 2)
                        {
                            // If the separator is the first line, lineNum - 1 is -1 and the
                            // indexer throws, which the catch turns into a plain-text piece.
                            string headline = lines[lineNum - 1];
                            int beginpos = 0;
                            foreach (Match wordMatch in wordreg.Matches(headline))
                            {
                                ColumnDefinition col = new ColumnDefinition()
                                {
                                    Name = wordMatch.Groups["Word"].Value,
                                    StartPosition = beginpos
                                };
                                // Column bounds come from where each header word sits; a column
                                // reaches to the last gap before the next header word that is blank
                                // in every row (values may be wider than their header word, left or
                                // right aligned), and the next column starts one character after,
                                // for example "Name  Size" gives Name 0-5 and Size 6-10.
                                col.EndPosition = headline.IndexOf(col.Name, beginpos) +
                                                  col.Name.Length;
                                // With no next header word, the gap loop starts at 0 and never
                                // runs, so the last column's end stays at its word; data cells in
                                // that column are read to the end of the line instead.
                                Match next = wordMatch.NextMatch();
                                for (int gap = next.Success ? next.Index - 1 : 0; gap > col.EndPosition; gap--)
                                    if (Array.FindIndex(lines, lineNum, l => l.Length > gap && l[gap] != ' ') < 0) { col.EndPosition = gap; break; }
                                table.ColumDefinitions.Add(col);
                                beginpos = col.EndPosition + 1;
                            }
                        }
                        else
                        {
                            // Blocks of two lines or fewer go to the plain-text fallback below.
                            throw new Exception("This is not the table format.");
                        }

                        // Skips the separator; every remaining line becomes a row, and lines above
                        // the header are ignored.
                        lineNum++;

                        //Set table content
                        for (; lineNum < lines.Length; lineNum++)
                        {
                            string line = lines[lineNum];
                            var row = new Row();
                            for (int i = 0; i < table.ColumDefinitions.Count; i++)
                            {
                                var col = table.ColumDefinitions[i];
                                // Cells are cut by position and keep their padding spaces. A row
                                // shorter than a column's start, or shorter than a middle column's
                                // end, makes Substring throw, and the whole block falls back to
                                // plain text.
                                var cell = new Cell()
                                {
                                    ColumnName = col.Name,
                                    Value =
                                        i == table.ColumDefinitions.Count - 1
                                            ? line.Substring(col.StartPosition)
                                            : line.Substring(col.StartPosition, col.EndPosition - col.StartPosition)
                                };
                                row.Cells.Add(cell);
                            }
                            table.Rows.Add(row);
                        }
                        // The table is added only after all its rows parse, so a failed block
                        // leaves no partial table behind.
                        result.Add(table);
                    }
                    //Match one row with multi-column
                    else
                    {
                        var matches = oneRowTableReg.Matches(tableContent);
                        // When no line matches the name : value form either, the block adds
                        // nothing, so its text is absent from the final output.
                        if (matches.Count != 0)
                        {
                            // Each match whose name equals the first name starts a new one-row
                            // table. For example, lines Name : ab, Status : xy, Name : cd, Status
                            // : zw give two tables that share this block's No. The first match
                            // always starts a table, so row is set before it is used.
                            string firstColumnName = matches[0].Groups["ColumnName"].Value;
                            Table table = null;
                            Row row = null;
                            for (int i = 0; i < matches.Count; i++)
                            {
                                Match m = matches[i];
                                if (m.Groups["ColumnName"].Value == firstColumnName)
                                {
                                    table = new Table { isTable = true, No = tableNum };
                                    result.Add(table);
                                    row = new Row();
                                    table.Rows.Add(row);
                                }
                                row.Cells.Add(new Cell()
                                {
                                    ColumnName = m.Groups["ColumnName"].Value,
                                    Value = m.Groups["ColumnValue"].Value
                                });
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception keeps the block's text, with blank lines already collapsed, as
                    // a plain piece under the same number.
                    result.Add(new Table() { isTable = false, Content = tableContent, No = tableNum });
                }
                tableNum++;

            }

            return result;
        }

        /// <summary>
        /// Replaces each block with a numbered placeholder, using the same pattern and options as
        /// Parse, so replaceIndex ends as the block count and placeholder i marks the block tagged
        /// No i. For each i, the text before the placeholder is kept when not blank, followed by
        /// all tables tagged i in list order.
        /// </summary>
        private static List<Table> DealWithNon_NormalTable(string tableString, List<Table> normalTables)
        {
            int replaceIndex = 0;
            string ss = Regex.Replace(tableString, tablepattern,
                (match) => { return string.Format(replaceTableString, replaceIndex++); }, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            ss = Regex.Replace(ss, deleteBlanklinePattern, Environment.NewLine,
                    RegexOptions.IgnoreCase);
            List<Table> result = new List<Table>();

            int index = 0;
            Table tempTable;
            for (int i = 0; i < replaceIndex; i++)
            {
                tempTable = new Table() { isTable = false };
                string tabKey = string.Format(replaceTableString, i);
                int ii = ss.IndexOf(tabKey);
                // index is the end of the previous placeholder, so this substring is exactly the
                // text between two placeholders.
                tempTable.Content = Regex.Replace((ss.Substring(index, ii - index)), "\n", Environment.NewLine,
                    RegexOptions.IgnoreCase);
                // Gaps between blocks that hold only whitespace are dropped.
                if (!string.IsNullOrEmpty(tempTable.Content) && !string.IsNullOrWhiteSpace(tempTable.Content)
                    && !Regex.IsMatch(tempTable.Content, blanklinePattern))
                {
                    result.Add(tempTable);
                }

                foreach (var table in normalTables)
                {
                    if (table.No == i)
                    {
                        result.Add(table);
                    }
                }

                index = ii + tabKey.Length;
            }

            // The text after the last placeholder, or the whole string when there are no blocks,
            // is always appended, even when empty or blank.
            Table tt = new Table() { isTable = false, Content = ss.Substring(index) };
            result.Add(tt);
            return result;
        }
    }

    public class Row
    {
        /// <summary>
        /// The private setter means callers add to this list, which starts empty, rather than
        /// replacing it.
        /// </summary>
        public List<Cell> Cells { get; private set; }

        public Row()
        {
            this.Cells = new List<Cell>();
        }
    }

    public class Cell
    {
        public string ColumnName { get; set; }
        public string Value { get; set; }
    }

    public class ColumnDefinition
    {
        public string Name { get; set; }
        /// <summary>
        /// StartPosition is inclusive and EndPosition exclusive: a column from 6 to 10 cuts four
        /// characters, and the last column ignores EndPosition.
        /// </summary>
        public int StartPosition { get; set; }
        public int EndPosition { get; set; }
    }
}
