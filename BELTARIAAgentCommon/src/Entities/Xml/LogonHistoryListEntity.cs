/*
 * Keeps an in-memory list of logon records in step with the entity's XML document. XmlToObject
 * rebuilds the list from the logonHistory elements, and ObjectToXml replaces the root's content
 * with one element per record. Both use the same list that Items returns, so edits made through
 * Items are what the next ObjectToXml writes. Sort orders that list by CreateTime, and ToCsv
 * renders it as CSV text with a header row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace BELTARIA.Agent.Common.Entities.Xml
{
    /// <summary>
    /// The logon history kept in Config/LogonHistoryList.xml: a &lt;logonHistoryList&gt; root with one
    /// &lt;logonHistory&gt; element (attributes per property) per logon.
    /// </summary>
    public class LogonHistoryListEntity : XmlFileEntity
    {
        private const string ItemElement = "logonHistory";

        private readonly List<LogonHistory> items = new List<LogonHistory>();

        public List<LogonHistory> Items
        {
            get { return items; }
        }

        protected override string FileName
        {
            get { return "LogonHistoryList.xml"; }
        }

        /// <summary>
        /// Orders by creation time, oldest first when ascending, newest first otherwise.
        /// </summary>
        public void Sort(bool ascending)
        {
            // The captured flag only swaps the operands, so descending is the exact reverse of
            // ascending; List.Sort is not stable, so records with equal CreateTime may change
            // places.
            items.Sort((a, b) => ascending ? a.CreateTime.CompareTo(b.CreateTime) : b.CreateTime.CompareTo(a.CreateTime));
        }

        /// <summary>
        /// One header line and one line per logon; fields holding a comma or quote are quoted.
        /// </summary>
        public StringBuilder ToCsv()
        {
            StringBuilder csv = new StringBuilder();
            csv.AppendLine("Time,Status,User,Windows User,IP Address,Message");
            foreach (LogonHistory item in items)
            {
                // Every field passes through Quote, so a message such as a,b becomes "a,b" and
                // cannot shift the six columns.
                csv.AppendLine(string.Join(",", new[]
                {
                    Quote(item.CreateTime.ToString("yyyy-MM-dd HH:mm:ss")), Quote(item.Status.ToString()), Quote(item.UserName),
                    Quote(item.WindowsUserName), Quote(item.IPAddress), Quote(item.Message)
                }));
            }
            return csv;
        }

        private static string Quote(string value)
        {
            value = value ?? string.Empty;
            // A null becomes an empty field, and values without a comma, quote, CR or LF stay
            // bare; otherwise inner quotes are doubled and the whole value is wrapped, so a"b
            // becomes "a""b".
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        protected override void XmlToObject()
        {
            // Clearing first means reading the document twice gives one copy of each record, not
            // two.
            items.Clear();
            // GetElementsByTagName matches logonHistory elements at any depth below the root, not
            // only its direct children; an empty or unknown Status makes Enum.Parse throw, and an
            // empty CreateTime makes XmlConvert.ToDateTime throw.
            foreach (XmlElement element in Document.DocumentElement.GetElementsByTagName(ItemElement))
            {
                items.Add(new LogonHistory
                {
                    Status = (LogonStatus)Enum.Parse(typeof(LogonStatus), element.GetAttribute("Status")),
                    UserName = element.GetAttribute("UserName"),
                    WindowsUserName = element.GetAttribute("WindowsUserName"),
                    IPAddress = element.GetAttribute("IPAddress"),
                    Message = element.GetAttribute("Message"),
                    CreateTime = XmlConvert.ToDateTime(element.GetAttribute("CreateTime"), XmlDateTimeSerializationMode.RoundtripKind)
                });
            }
        }

        protected override void ObjectToXml()
        {
            XmlElement root = Document.DocumentElement;
            // RemoveAll drops the root's attributes as well as its children, so the document ends
            // up holding exactly the current list.
            root.RemoveAll();
            foreach (LogonHistory item in items)
            {
                XmlElement element = Document.CreateElement(ItemElement);
                element.SetAttribute("Status", item.Status.ToString());
                element.SetAttribute("UserName", item.UserName);
                element.SetAttribute("WindowsUserName", item.WindowsUserName);
                element.SetAttribute("IPAddress", item.IPAddress);
                element.SetAttribute("Message", item.Message);
                // RoundtripKind keeps the DateTimeKind in the text, so XmlToObject reads back a
                // time of the same kind.
                element.SetAttribute("CreateTime", XmlConvert.ToString(item.CreateTime, XmlDateTimeSerializationMode.RoundtripKind));
                root.AppendChild(element);
            }
        }
    }
}
